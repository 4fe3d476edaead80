/*
 * Typed wrapper over ElementCollectionBase for AssemblyComponentInfo items. It restricts Add and
 * narrows both indexers and Clone to that element type.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models.AssemblySource
{
  [Serializable]
  public class AssemblyComponentInfos : ElementCollectionBase
  {
    public void Add(AssemblyComponentInfo assemblyComponentInfo)
    {
      base.Add(assemblyComponentInfo);
    }
    public new AssemblyComponentInfo this[int index]
    {
      get { return (AssemblyComponentInfo) base[index]; }
    }
    public new AssemblyComponentInfo this[string name]
    {
      // A name with no match gives null, because casting a null reference succeeds.
      get { return (AssemblyComponentInfo) FindDocumentWithName(name); }
    }
    public new AssemblyComponentInfos Clone()
    {
      return (AssemblyComponentInfos) base.Clone();
    }
  }
}
