/*
 * Typed wrapper over DocumentCollectionBase for ApplicationInfo items. It narrows Add, both
 * indexers and Clone to that type.
 */
using System;
namespace LANSANIA.Server.Definition.Models
{
  [Serializable]
  public class ApplicationInfos : DocumentCollectionBase
  {
    public void Add(ApplicationInfo applicationInfo)
    {
      base.Add(applicationInfo);
    }
    public new ApplicationInfo this[int index]
    {
      get { return (ApplicationInfo) base[index]; }
    }
    public new ApplicationInfo this[string name]
    {
      // Name lookup goes through FindDocumentWithName, and a null result passes through the cast
      // as null.
      get { return (ApplicationInfo) FindDocumentWithName(name); }
    }
    public new ApplicationInfos Clone()
    {
      return (ApplicationInfos) base.Clone();
    }
  }
}
