using System;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models 
{
  /// <summary>
  /// Report informations collection.
  /// </summary>
  [Serializable]
  public class ReportInfos : DocumentCollectionBase
  {
    /// <summary>
    /// Adds a <see cref="ReportInfo">ReportInfo</see> to the <see cref="ReportInfos">ReportInfos</see>
    /// </summary>
    /// <param name="reportInfo"><see cref="ReportInfo">ReportInfo</see> to be added</param>
    public void Add(ReportInfo reportInfo) 
    {
      base.Add(reportInfo);
    }

    /// <summary>
    /// Gets a report information specified by index.
    /// </summary>
    public new ReportInfo this[int index] 
    {
      // The cast throws if the base collection holds a non-ReportInfo entry.
      get {return (ReportInfo)base[index];}
    }

    /// <summary>
    /// Gets a report information specified by name.
    /// </summary>
    public new ReportInfo this[string name] 
    {
      // A name that is not found gives null.
      get {return (ReportInfo)FindDocumentWithName(name); }
    }

    /// <summary>
    /// The clone of the <see cref="ReportInfos">ReportInfos</see> object.
    /// </summary>
    /// <returns>The clone of the collection.</returns>
    public ReportInfos Clone()
    {
      return (ReportInfos)base.Clone();
    }
  }
}
