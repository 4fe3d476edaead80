/*
 * Adds an entity name under an application name. Equality requires the same entity name and then
 * defers to the base test of exact type and application name. The hash XORs both names, so equal
 * objects share a hash.
 */
using System;
using System.Xml.Serialization;

using LANSANIA.Web.WebService.Data;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  [XmlInclude(typeof(GlobalServiceName)), XmlInclude(typeof(GlobalIdentityName))]
  public class GlobalEntityName : GlobalApplicationName {

    String entityName;

    public GlobalEntityName() {
    }

    /// <summary>
    /// The base constructor runs first, so a null argument is rejected there, with the parameter
    /// name applicationName, before this check is reached.
    /// </summary>
    public GlobalEntityName(GlobalEntityName entityName) : base(entityName) {
      if (entityName == null)
        throw new ArgumentNullException("entityName");

      this.entityName = entityName.EntityName;
    }

    /// <summary>
    /// Takes the application and display names from the given object; only the entity name comes
    /// from the string.
    /// </summary>
    public GlobalEntityName(GlobalApplicationName applicationName, String entityName) : base(applicationName) {
      if (entityName == null)
        throw new ArgumentNullException("entityName");
      
      this.entityName = entityName;
    }

    /// <summary>
    /// The entity name doubles as the display name: ("Sales", "Order") gives ToString
    /// "Sales.Order,Order".
    /// </summary>
    public GlobalEntityName(String applicationName, String entityName) : this(applicationName, entityName, entityName) {
    }

    public GlobalEntityName(String applicationName, String entityName, String displayName) : base(applicationName, displayName) {
      if (entityName == null)
        throw new ArgumentNullException("entityName");

      this.entityName = entityName;
    }

    public String EntityName {
      get { return entityName; }
      set {
        if (value == null)
          throw new ArgumentNullException("EntityName");

        entityName = value;
      }
    }
    
    public override bool Equals(object obj) {
      GlobalEntityName o = obj as GlobalEntityName;
      if (o == null)
        return false;

      if (!this.entityName.Equals(o.entityName))
        return false;

      return base.Equals(obj);
    }

    public override int GetHashCode() {
      return (base.GetHashCode() ^ entityName.GetHashCode());
    }

    public override string ToString() {
      return ApplicationName + '.' + EntityName + ',' + DisplayName;
    }
  }
}
