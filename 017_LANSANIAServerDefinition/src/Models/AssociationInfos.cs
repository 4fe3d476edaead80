/*
 * Typed collection of AssociationInfo documents: Add takes only AssociationInfo, the integer
 * indexer casts by position, and the string indexer looks up by name through FindDocumentWithName.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;
namespace LANSANIA.Server.Definition.Models
{
	[Serializable]
	public class AssociationInfos : DocumentCollectionBase
	{
		public AssociationInfos() : base()
		{
		}

		new public AssociationInfos Clone()
		{
			return (AssociationInfos)base.Clone();
		}

		public void Add(AssociationInfo associationInfo)
		{
			base.Add(associationInfo);
		}

		public new AssociationInfo this[int index]
		{
			get
			{
				return (AssociationInfo)base[index];
			}
		}

		public new AssociationInfo this[string name]
		{
			get
			{
				return (AssociationInfo)FindDocumentWithName(name);
			}
		}
	}
}
