/*
 * Identifies a process by name plus a display name, outside the application name hierarchy.
 * Equality and hashing use only the process name and the exact runtime type, so two instances that
 * differ only in display name are equal. The constructors with arguments and the setters reject
 * null.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  public class GlobalProcessName {

    String processName;
    String displayName;

    /// <summary>
    /// Leaves both names null until XmlSerializer or a caller sets them.
    /// </summary>
    public GlobalProcessName() {
    }

    public GlobalProcessName(GlobalProcessName processName) {
      if (processName == null)
        throw new ArgumentNullException("processName");

      this.processName = processName.processName;
      this.displayName = processName.displayName;
    }

    /// <summary>
    /// The name doubles as the display name: "Import" gives ToString "Import,Import".
    /// </summary>
    public GlobalProcessName(String processName) : this(processName, processName) {
    }

    public GlobalProcessName(String processName, String displayName) {
      if (processName == null)
        throw new ArgumentNullException("processName");

      if (displayName == null)
        throw new ArgumentNullException("displayName");

      this.processName = processName;
      this.displayName = displayName; 
    }

    public String ProcessName {
      get { return processName; }
      set {
        if (value == null)
          throw new ArgumentNullException("processName");
        processName = value;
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
      GlobalProcessName o = obj as GlobalProcessName;
      if (o == null)
        return false;

      // This is an exact type test, so an instance of a subclass never equals a plain
      // GlobalProcessName.
      if (!this.GetType().Equals(o.GetType()))
        return false;

      return processName.Equals(o.processName);
    }

    public override int GetHashCode() {
      return processName.GetHashCode();
    }

    public override string ToString() {
      return ProcessName + ',' + DisplayName;
    }
  }
}
