/*
 * Typed collection of TransformationInfo documents; every member delegates to
 * DocumentCollectionBase and casts the result. Unlike IdentityInfos and
 * AssemblySourceReferenceInfos, it passes no collection name to the base constructor.
 */
using System;
using LANSANIA.Adapter.Integration.Runtime;

namespace LANSANIA.Server.Definition.Models
{
	[Serializable]
	public class TransformationInfos : DocumentCollectionBase
	{
		public void Add(TransformationInfo transformationInfo)
		{
			base.Add(transformationInfo);
		}

		public TransformationInfo this[int index]  
		{
			get  
			{
				return (TransformationInfo)base[index];
			}
		}

		public TransformationInfo this[string name]  
		{
			get  
			{
				return (TransformationInfo)this.FindDocumentWithName(name);
			}
		}

		public new TransformationInfos Clone()
		{
			return (TransformationInfos)base.Clone();
		}
	}
}
