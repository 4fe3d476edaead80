using System;
using LANSANIA.Server.Definition.Models.Collections;

namespace LANSANIA.Server.Definition.Models 
{
  /// <summary>
  /// Function informations collection.
  /// </summary>
  [Serializable]
  public class FunctoidInfos : DocumentCollectionBase
  {
    /// <summary>
    /// Adds a <see cref="FunctoidInfo">Functoid</see> to the <see cref="FunctoidInfos">FunctoidInfos</see>
    /// </summary>
    /// <param name="functoidInfo"><see cref="FunctoidInfo">FunctoidInfo</see> to be added</param>
    public void Add(FunctoidInfo functoidInfo) 
    {
      base.Add(functoidInfo);
    }

    /// <summary>
    /// Gets a functoid information specified by index.
    /// </summary>
    public new FunctoidInfo this[int index] 
    {
      // The cast throws if the base collection holds a different document type.
      get {return (FunctoidInfo)base[index];}
    }

    /// <summary>
    /// Gets a functoid information specified by name.
    /// </summary>
    public new FunctoidInfo this[string name] 
    {
      // A name that is not found gives null.
      get {return (FunctoidInfo)FindDocumentWithName(name); }
    }

    /// <summary>
    /// The clone of the <see cref="FunctoidInfos">FunctoidInfos</see> object.
    /// </summary>
    /// <returns>The clone of the collection.</returns>
    public FunctoidInfos Clone()
    {
      return (FunctoidInfos)base.Clone();
    }
  }
}
