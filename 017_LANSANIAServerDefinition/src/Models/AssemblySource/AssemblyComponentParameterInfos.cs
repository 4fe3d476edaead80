/*
 * Typed collection of AssemblyComponentParameterInfo elements over ElementCollectionBase: Add
 * accepts only that type, and both indexers cast what the base returns.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;
namespace LANSANIA.Server.Definition.Models.AssemblySource
{
	[Serializable]
	public class AssemblyComponentParameterInfos : ElementCollectionBase
	{
		public AssemblyComponentParameterInfos() : base()
		{
		}

		public new AssemblyComponentParameterInfos Clone()
		{
			return (AssemblyComponentParameterInfos)base.Clone();
		}

		public void Add(AssemblyComponentParameterInfo assemblyComponentParameterInfo)
		{
			base.Add(assemblyComponentParameterInfo);
		}

		public new AssemblyComponentParameterInfo this[int index]
		{
			get
			{
				return (AssemblyComponentParameterInfo)base[index];
			}
		}

		public new AssemblyComponentParameterInfo this[string name]
		{
			get
			{
				// Lookup by name goes through FindDocumentWithName, and the cast requires the
				// entry found to be an AssemblyComponentParameterInfo.
				return (AssemblyComponentParameterInfo)FindDocumentWithName(name);
			}
		}
	}	
}
