/*
 * Typed wrapper over ElementCollectionBase for AssemblyComponentInvocationInfo items. Add, both
 * indexers and Clone delegate to the base collection and cast the results, so callers never handle
 * untyped elements.
 */
using System;
using System.Xml.Serialization;
using LANSANIA.Server.Definition.Resources;

namespace LANSANIA.Server.Definition.Models.AssemblySource
{
	/// <summary>
	/// Strong typed collection
	/// </summary>
	[Serializable()]
	public class AssemblyComponentInvocationInfos : ElementCollectionBase
	{
		public void Add(AssemblyComponentInvocationInfo assemblyComponentInvocationInfo) 
		{
			base.Add(assemblyComponentInvocationInfo);
		}

		public AssemblyComponentInvocationInfo this[int index]  
		{
			get  
			{
				return (AssemblyComponentInvocationInfo)base[index];
			}
		}

		public AssemblyComponentInvocationInfo this[string name]  
		{
			get  
			{
				return (AssemblyComponentInvocationInfo)this.FindDocumentWithName(name);
			}
		}

		/// <summary>
		/// Hides the base Clone rather than overriding it, so only callers holding this type get
		/// the typed copy.
		/// </summary>
		public new AssemblyComponentInvocationInfos Clone()
		{
			return (AssemblyComponentInvocationInfos)base.Clone();
		}
	}
}
