using System;
using LANSANIA.Server.Definition.Models.Collections;

namespace LANSANIA.Server.Definition.Models 
{
  /// <summary>
  /// Reportlet informations collection.
  /// </summary>
  [Serializable]
  public class ReportletInfos : DocumentCollectionBase
  {
    /// <summary>
    /// Adds a <see cref="ReportletInfo">ReportletInfo</see> to the <see cref="ReportletInfos">ReportletInfos</see>
    /// </summary>
    /// <param name="reportletInfo"><see cref="ReportletInfo">ReportletInfo</see> to be added</param>
    public void Add(ReportletInfo reportletInfo) 
    {
      base.Add(reportletInfo);
    }

    /// <summary>
    /// Gets a reportlet information specified by index.
    /// </summary>
    public new ReportletInfo this[int index] 
    {
      // The cast throws if some other document type was added through the base collection.
      get {return (ReportletInfo)base[index];}
    }

    /// <summary>
    /// Gets a reportlet information specified by name.
    /// </summary>
    public new ReportletInfo this[string name] 
    {
      // Returns null when no document has this name, because the as-free cast of null gives null.
      get {return (ReportletInfo)FindDocumentWithName(name); }
    }

    /// <summary>
    /// The clone of the <see cref="ReportletInfos">ReportletInfos</see> object.
    /// </summary>
    /// <returns>The clone of the collection.</returns>
    public ReportletInfos Clone()
    {
      return (ReportletInfos)base.Clone();
    }
  }
}
