/*
 * Identifies an application by name plus a display name, and is the base of the entity, identity
 * and service names. Equality and hashing use only the application name and the exact runtime
 * type, so the display name never affects a match. The constructors with arguments and the setters
 * reject null.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  [XmlInclude(typeof(GlobalEntityName)), XmlInclude(typeof(GlobalServiceName)), XmlInclude(typeof(GlobalIdentityName))]
  public class GlobalApplicationName {

    String applicationName;
    String displayName;

    public GlobalApplicationName() {
    }

    public GlobalApplicationName(GlobalApplicationName applicationName) {
      if (applicationName == null)
        throw new ArgumentNullException("applicationName");

      this.applicationName = applicationName.applicationName;
      this.displayName = applicationName.displayName;
    }

    /// <summary>
    /// The name doubles as the display name: "Sales" gives ToString "Sales,Sales".
    /// </summary>
    public GlobalApplicationName(String applicationName) : this(applicationName, applicationName) {
    }

    public GlobalApplicationName(String applicationName, String displayName) {
      if (applicationName == null)
        throw new ArgumentNullException("applicationName");

      if (displayName == null)
        throw new ArgumentNullException("displayName");

      this.applicationName = applicationName;
      this.displayName = displayName; 
    }

    public String ApplicationName {
      get { return applicationName; }
      set {
        if (value == null)
          throw new ArgumentNullException("applicationName");
        applicationName = value;
      }
    }

    public String DisplayName {
      get { return displayName; }
      set {
        if (value == null)
          throw new ArgumentNullException("displayName");
        displayName = value;
      }
    }

    public override bool Equals(object obj) {
      GlobalApplicationName o = obj as GlobalApplicationName;
      if (o == null)
        return false;

      // This is an exact type test, so an entity name never equals an application name, even when
      // both carry the same application name.
      if (!this.GetType().Equals(o.GetType()))
        return false;

      return applicationName.Equals(o.applicationName);
    }

    public override int GetHashCode() {
      return applicationName.GetHashCode();
    }

    public override string ToString() {
      return ApplicationName + ',' + DisplayName;
    }
  }
}
