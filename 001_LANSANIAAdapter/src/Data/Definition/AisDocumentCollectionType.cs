using System;

namespace LANSANIA.Adapter.Data.Definition
{
	public delegate void AisDocumentCollectionTypeChangedEventHandler(object sender, AisDocumentCollectionTypeChangedEventArgs args);

	[Serializable]
	public class AisDocumentCollectionTypeChangedEventArgs : EventArgs
	{
		private AisDataAction aisDataAction;

		public AisDocumentCollectionTypeChangedEventArgs(AisDataAction aisDataAction)
		{
			this.aisDataAction = aisDataAction;
		}

		public AisDataAction AisDataAction
		{
			get { return this.aisDataAction; }
		}
	}

	/// <summary>
	/// The type of a document collection. It refers to its item document type by name, within
	/// its own type set.
	/// </summary>
	[Serializable]
	public class AisDocumentCollectionType : AisComplexTypeBase
	{
		private string documentTypeName;
		[NonSerialized]
		private AisDocumentCollectionTypeChangedEventHandler internalDocumentCollectionTypeChanged;

		/// <summary>
		/// Creates a collection type in the type set of its item document type.
		/// </summary>
		public AisDocumentCollectionType(string name, AisDocumentType aisDocumentType)
			: this(name, aisDocumentType.TypeSet, aisDocumentType)
		{
		}

		internal AisDocumentCollectionType(string name, AisTypeSet aisTypeSet, AisDocumentType aisDocumentType)
			: this(name, aisTypeSet, aisDocumentType.Name)
		{
			aisTypeSet.AddComplexType(aisDocumentType);
		}

		/// <summary>
		/// The item document type need not exist yet; it is looked up by name when needed.
		/// </summary>
		internal AisDocumentCollectionType(string name, AisTypeSet aisTypeSet, string documentTypeName)
			: base(name, aisTypeSet)
		{
			this.documentTypeName = documentTypeName;
		}

		public event AisDocumentCollectionTypeChangedEventHandler InternalDocumentCollectionTypeChangedEvent
		{
			add { this.internalDocumentCollectionTypeChanged += value; }
			remove { this.internalDocumentCollectionTypeChanged -= value; }
		}

		protected override void OnChanged()
		{
			if (this.internalDocumentCollectionTypeChanged != null)
			{
				this.internalDocumentCollectionTypeChanged(this, new AisDocumentCollectionTypeChangedEventArgs(AisDataAction.Update));
			}
		}

		public override AisNodeType Type
		{
			get { return AisNodeType.AisDocumentCollection; }
		}

		public override bool HasChildNodes
		{
			get { return true; }
		}

		/// <summary>
		/// The single child node is the item document type.
		/// </summary>
		public override AisNodeTypeCollection ChildNodes
		{
			get { return new AisNodeTypeCollection(new IAisNodeType[] { GetDocumentType() }); }
		}

		public AisDocumentType GetDocumentType()
		{
			return (AisDocumentType)TypeSet[this.documentTypeName];
		}

		public AisDocumentCollectionType Clone()
		{
			return (AisDocumentCollectionType)LANSANIA.Adapter.Data.Helpers.AisCommonHelper.CloneAisComplexTypeBase(this);
		}

		public override bool Equals(object obj)
		{
			return base.Equals(obj) && ((AisDocumentCollectionType)obj).documentTypeName == this.documentTypeName;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
