using System;
using System.Collections;
using System.Collections.ObjectModel;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Helpers;

namespace LANSANIA.Adapter.Data
{
	/// <summary>
	/// The base of documents and document collections: an ID (a new Guid), extensions, and a deep
	/// Clone through AisCommonHelper.CloneAisComplexBase.
	/// </summary>
	[Serializable()]
	public abstract class AisComplexBase : ICloneable
	{
		private string id;
		private AisExtensionCollection aisExtensionCollection;

		protected AisComplexBase()
		{
			this.id = Guid.NewGuid().ToString();
			this.aisExtensionCollection = new AisExtensionCollection();
		}

		/// <summary>
		/// The ID is the key in the data set, so it is changed only through IAisDocument.ID or
		/// IAisDocumentCollection.ID, which re-index it.
		/// </summary>
		public string ID
		{
			get { return this.id; }
			protected internal set { this.id = value; }
		}

		internal AisExtensionCollection AisExtensions
		{
			get { return this.aisExtensionCollection; }
			set { this.aisExtensionCollection = value; }
		}

		object ICloneable.Clone()
		{
			return AisCommonHelper.CloneAisComplexBase(this);
		}

		public override string ToString()
		{
			return this.id;
		}
	}

	/// <summary>
	/// The complex instances of one data set, keyed by ID.
	/// </summary>
	[Serializable()]
	public class AisComplexBaseCollection : KeyedCollection<string, AisComplexBase>
	{
		private AisDataSet aisDataSet;

		internal AisComplexBaseCollection(AisDataSet aisDataSet)
		{
			this.aisDataSet = aisDataSet;
		}

		protected override string GetKeyForItem(AisComplexBase item)
		{
			return item.ID;
		}
	}

	/// <summary>
	/// A read-only snapshot of the child nodes of a node.
	/// </summary>
	public class AisNodeCollection : ReadOnlyCollectionBase
	{
		public AisNodeCollection(AisDocumentCollection aisDocumentCollection) : this((IEnumerable)aisDocumentCollection)
		{
		}

		public AisNodeCollection(AisPropertyCollection aisPropertyCollection) : this((IEnumerable)aisPropertyCollection)
		{
		}

		private AisNodeCollection(IEnumerable nodes)
		{
			foreach (IAisNode node in nodes)
			{
				InnerList.Add(node);
			}
		}

		public IAisNode this[int index]
		{
			get { return (IAisNode)InnerList[index]; }
		}
	}

	/// <summary>
	/// The properties of a document, one for each property type, in the type's order.
	/// </summary>
	[Serializable()]
	public class AisPropertyCollection : CollectionBase
	{
		private AisDocument aisDocument;

		internal AisPropertyCollection(AisDocument aisDocument)
		{
			this.aisDocument = aisDocument;
			foreach (AisPropertyType aisPropertyType in aisDocument.GetDocumentType().PropertyTypes)
			{
				Add(aisPropertyType);
			}
		}

		internal void Add(AisPropertyType aisPropertyType)
		{
			InnerList.Add(new AisProperty(this.aisDocument, aisPropertyType));
		}

		internal void Remove(string name)
		{
			int index = IndexOf(name);
			if (index >= 0)
			{
				InnerList.RemoveAt(index);
			}
		}

		/// <summary>
		/// The position of the property of that name, or -1.
		/// </summary>
		public int IndexOf(string name)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				if (((AisProperty)InnerList[i]).Name == name)
				{
					return i;
				}
			}
			return -1;
		}

		public AisProperty this[int index]
		{
			get { return (AisProperty)InnerList[index]; }
		}

		/// <summary>
		/// The property of that name, or null.
		/// </summary>
		public AisProperty this[string name]
		{
			get
			{
				int index = IndexOf(name);
				return (index < 0) ? null : (AisProperty)InnerList[index];
			}
		}
	}
}
