using System;

namespace LANSANIA.Server.Definition.Models
{
  /// <summary>
  /// Collection of EntityInfo class
  /// </summary>
  [Serializable]
  public class EntityInfos : DocumentCollectionBase
  {
    /// <summary>
    /// The name passed to the base is the collection name used for the entities element.
    /// </summary>
    public EntityInfos() : base("Entities")
    {
    }

    public void Add(EntityInfo entityInfo)
    {
      base.Add(entityInfo);
    }

    public new EntityInfo this[int index]
    {
      get
      {
        return (EntityInfo)base[index];
      }
    }

    public new EntityInfo this[string name]
    {
      get
      {
        // Lookup by document name; the result is whatever FindDocumentWithName returns for an
        // absent name.
        return (EntityInfo)FindDocumentWithName(name);
      }
    }

    /// <summary>
    /// Returns a deep copy of an object
    /// </summary>
    /// <returns></returns>
    public new EntityInfos Clone()
    {
      return (EntityInfos)base.Clone();
    }
  }
}
