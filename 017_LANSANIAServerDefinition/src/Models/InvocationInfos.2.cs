using System;
using LANSANIA.Server.Definition.Models.Collections;

namespace LANSANIA.Server.Definition.Models 
{
  /// <summary>
  /// The invocation informations collection.
  /// </summary>
  [Serializable]
  public class InvocationInfos : DocumentCollectionBase
  {
    /// <summary>
    /// Adds a <see cref="InvocationInfo">Invocation</see> to the <see cref="InvocationInfos">InvocationInfos</see>
    /// </summary>
    /// <param name="invocationInfo"><see cref="InvocationInfo">InvocationInfo</see> to be added</param>
    public void Add(InvocationInfo invocationInfo) 
    {
      base.Add(invocationInfo);
    }

    /// <summary>
    /// Gets an invocation information specified by index.
    /// </summary>
    public new InvocationInfo this[int index] 
    {
      // The cast throws if the base collection holds a different document type.
      get {return (InvocationInfo)base[index];}
    }

    /// <summary>
    /// Gets an invocation information specified by name.
    /// </summary>
    public new InvocationInfo this[string name] 
    {
      // A name that is not found gives null.
      get {return (InvocationInfo)FindDocumentWithName(name); }
    }

    /// <summary>
    /// The clone of the <see cref="InvocationInfos">InvocationInfos</see> object.
    /// </summary>
    /// <returns>The clone of the collection.</returns>
    public InvocationInfos Clone()
    {
      return (InvocationInfos)base.Clone();
    }
  }
}
