using System;
using System.Collections;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data.Resources;

namespace LANSANIA.Adapter.Data.Definition
{
	/// <summary>
	/// The property types of a document type, in the order they were added. Adding and removing
	/// raise the document type's change event, which keeps its documents in step.
	/// </summary>
	[Serializable]
	public class AisPropertyTypeCollection : CollectionBase
	{
		private AisDocumentType aisDocumentType;

		internal AisPropertyTypeCollection(AisDocumentType aisDocumentType)
		{
			this.aisDocumentType = aisDocumentType;
		}

		public AisPropertyType Add(string name, AisValueType aisValueType)
		{
			CheckName(name);
			return Add(new AisPropertyType(this.aisDocumentType, name, aisValueType));
		}

		/// <summary>
		/// Adds a document or document collection property; the complex type and its type set
		/// join the document type's type set.
		/// </summary>
		public AisPropertyType Add(string name, AisComplexTypeBase aisComplexTypeBase)
		{
			CheckName(name);
			return Add(new AisPropertyType(this.aisDocumentType, name, aisComplexTypeBase));
		}

		/// <summary>
		/// Adds a property referring to a complex type already in the document type's type set.
		/// </summary>
		public AisPropertyType Add(string name, AisComplexType aisComplexType, string aisComplexTypeName)
		{
			CheckName(name);
			return Add(new AisPropertyType(this.aisDocumentType, name, aisComplexType, aisComplexTypeName));
		}

		private void CheckName(string name)
		{
			if (Contains(name))
			{
				throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisPropertyTypeCollection.PropertyTypeAlreadyExists"), name, this.aisDocumentType.Name));
			}
		}

		private AisPropertyType Add(AisPropertyType aisPropertyType)
		{
			InnerList.Add(aisPropertyType);
			this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Add, aisPropertyType);
			return aisPropertyType;
		}

		public void Remove(string name)
		{
			AisPropertyType aisPropertyType = this[name];
			if (aisPropertyType != null)
			{
				InnerList.Remove(aisPropertyType);
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Delete, aisPropertyType);
			}
		}

		public bool Contains(string name)
		{
			return this[name] != null;
		}

		public AisPropertyType this[int index]
		{
			get { return (AisPropertyType)InnerList[index]; }
		}

		/// <summary>
		/// The property type of that name, or null.
		/// </summary>
		public AisPropertyType this[string name]
		{
			get
			{
				foreach (AisPropertyType aisPropertyType in InnerList)
				{
					if (aisPropertyType.Name == name)
					{
						return aisPropertyType;
					}
				}
				return null;
			}
		}
	}
}
