/*
 * Identifies a report by name plus a display name, outside the application name hierarchy.
 * Equality and hashing use only the report name and the exact runtime type, so the display name
 * never affects a match. The constructors with arguments and the setters reject null.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  public class GlobalReportName {

    String reportName;
    String displayName;

    /// <summary>
    /// Leaves both names null until XmlSerializer or a caller sets them.
    /// </summary>
    public GlobalReportName() {
    }

    public GlobalReportName(GlobalReportName reportName) {
      if (reportName == null)
        throw new ArgumentNullException("reportName");

      this.reportName = reportName.reportName;
      this.displayName = reportName.displayName;
    }

    /// <summary>
    /// The name doubles as the display name: "Monthly" gives ToString "Monthly,Monthly".
    /// </summary>
    public GlobalReportName(String reportName) : this(reportName, reportName) {
    }

    public GlobalReportName(String reportName, String displayName) {
      if (reportName == null)
        throw new ArgumentNullException("reportName");

      if (displayName == null)
        throw new ArgumentNullException("displayName");

      this.reportName = reportName;
      this.displayName = displayName; 
    }

    public String ReportName {
      get { return reportName; }
      set {
        if (value == null)
          throw new ArgumentNullException("reportName");
        reportName = value;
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
      GlobalReportName o = obj as GlobalReportName;
      if (o == null)
        return false;

      // This is an exact type test, so an instance of a subclass never matches.
      if (!this.GetType().Equals(o.GetType()))
        return false;

      return reportName.Equals(o.reportName);
    }

    public override int GetHashCode() {
      return reportName.GetHashCode();
    }

    public override string ToString() {
      return ReportName + ',' + DisplayName;
    }
  }
}
