/*
 * Typed collection of AssemblyInfo elements with the collection caption "Assemblies". It narrows
 * the base Add, indexers and Clone to AssemblyInfo so callers need no casts.
 */
namespace LANSANIA.Server.Definition.Models.AssemblySource
{
    using System;

    [Serializable]
    public class AssemblyInfos : ElementCollectionBase
    {
        public AssemblyInfos()
            : base("Assemblies")
        {
        }

        public void Add(AssemblyInfo assemblyInfo)
        {
            base.Add(assemblyInfo);
        }

        public new AssemblyInfo this[int index]
        {
            get
            {
                return (AssemblyInfo) base[index];
            }
        }

        public new AssemblyInfo this[string name]
        {
            get
            {
                // Uses the base name search, which ignores case and returns null when no element
                // has the name.
                return (AssemblyInfo)base.FindDocumentWithName(name);
            }
        }

        public new AssemblyInfos Clone()
        {
            return (AssemblyInfos) base.Clone();
        }
    }
}
