/*
 * Typed collection of AssemblySourceReferenceInfo documents built on DocumentCollectionBase and
 * constructed with the name "Assemblies". Every member delegates to the base collection and casts
 * the result.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Server.Definition.Models
{
	/// <summary>
	/// Strong typed collection
	/// </summary>
	[Serializable()]
	public class AssemblySourceReferenceInfos : DocumentCollectionBase 
	{
		public AssemblySourceReferenceInfos() : base ("Assemblies") 
		{ 
		}

		public void Add(AssemblySourceReferenceInfo assemblySourceReference) 
		{
			base.Add(assemblySourceReference);
		}

		public AssemblySourceReferenceInfo this[int index]  
		{
			get  
			{
				return (AssemblySourceReferenceInfo)base[index];
			}
		}

		/// <summary>
		/// Casts whatever FindDocumentWithName returns, so a null from the lookup passes through as
		/// null.
		/// </summary>
		public AssemblySourceReferenceInfo this[string name]  
		{
			get  
			{
				return (AssemblySourceReferenceInfo)this.FindDocumentWithName(name);
			}
		}

		public new AssemblySourceReferenceInfos Clone()
		{
			return (AssemblySourceReferenceInfos)base.Clone();
		}
	}
}
