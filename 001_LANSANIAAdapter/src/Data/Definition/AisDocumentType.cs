using System;

namespace LANSANIA.Adapter.Data.Definition
{
	public delegate void AisDocumentTypeChangedEventHandler(object sender, AisDocumentTypeChangedEventArgs args);

	/// <summary>
	/// The change of a document type: a property type added, updated or deleted.
	/// </summary>
	[Serializable]
	public class AisDocumentTypeChangedEventArgs : EventArgs
	{
		private AisDataAction aisDataAction;
		private AisPropertyType aisPropertyType;

		public AisDocumentTypeChangedEventArgs(AisDataAction aisDataAction, AisPropertyType aisPropertyType)
		{
			this.aisDataAction = aisDataAction;
			this.aisPropertyType = aisPropertyType;
		}

		public AisDataAction AisDataAction
		{
			get { return this.aisDataAction; }
		}

		public AisPropertyType AisPropertyType
		{
			get { return this.aisPropertyType; }
		}
	}

	/// <summary>
	/// The type of a document: its property types and its primary identity.
	/// </summary>
	[Serializable]
	public class AisDocumentType : AisComplexTypeBase
	{
		private AisPropertyTypeCollection aisPropertyTypeCollection;
		private string primaryIdentityName;
		[NonSerialized]
		private AisDocumentTypeChangedEventHandler internalDocumentTypeChanged;

		/// <summary>
		/// Creates a document type in a type set of its own.
		/// </summary>
		public AisDocumentType(string name) : this(name, new AisTypeSet())
		{
		}

		internal AisDocumentType(string name, AisTypeSet aisTypeSet) : base(name, aisTypeSet)
		{
			this.aisPropertyTypeCollection = new AisPropertyTypeCollection(this);
			this.primaryIdentityName = string.Empty;
		}

		public event AisDocumentTypeChangedEventHandler InternalDocumentTypeChangedEvent
		{
			add { this.internalDocumentTypeChanged += value; }
			remove { this.internalDocumentTypeChanged -= value; }
		}

		internal void OnDocumentTypeChanged(AisDataAction aisDataAction, AisPropertyType aisPropertyType)
		{
			if (this.internalDocumentTypeChanged != null)
			{
				this.internalDocumentTypeChanged(this, new AisDocumentTypeChangedEventArgs(aisDataAction, aisPropertyType));
			}
		}

		protected override void OnChanged()
		{
			OnDocumentTypeChanged(AisDataAction.Update, null);
		}

		public override AisNodeType Type
		{
			get { return AisNodeType.AisDocument; }
		}

		public override bool HasChildNodes
		{
			get { return this.aisPropertyTypeCollection.Count > 0; }
		}

		public override AisNodeTypeCollection ChildNodes
		{
			get { return new AisNodeTypeCollection(this.aisPropertyTypeCollection); }
		}

		public AisPropertyTypeCollection PropertyTypes
		{
			get { return this.aisPropertyTypeCollection; }
		}

		public AisPropertyType this[string name]
		{
			get { return this.aisPropertyTypeCollection[name]; }
		}

		/// <summary>
		/// The name of the primary identity property, or an empty string.
		/// </summary>
		public string PrimaryIdentityName
		{
			get { return this.primaryIdentityName; }
			set { this.primaryIdentityName = (value == null) ? string.Empty : value; }
		}

		/// <summary>
		/// The primary identity property type, or null when there is none.
		/// </summary>
		public AisPropertyType PrimaryIdentity
		{
			get
			{
				AisPropertyType aisPropertyType = this.aisPropertyTypeCollection[this.primaryIdentityName];
				return (aisPropertyType != null && aisPropertyType.PrimaryIdentity) ? aisPropertyType : null;
			}
		}

		/// <summary>
		/// A deep copy in a new type set, with every complex type it refers to.
		/// </summary>
		public AisDocumentType Clone()
		{
			return (AisDocumentType)LANSANIA.Adapter.Data.Helpers.AisCommonHelper.CloneAisComplexTypeBase(this);
		}

		/// <summary>
		/// Equal document types have the same name and equal property types in the same order.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!base.Equals(obj))
			{
				return false;
			}

			AisPropertyTypeCollection other = ((AisDocumentType)obj).PropertyTypes;
			if (other.Count != this.aisPropertyTypeCollection.Count)
			{
				return false;
			}

			for (int i = 0; i < other.Count; i++)
			{
				if (!other[i].Equals(this.aisPropertyTypeCollection[i]))
				{
					return false;
				}
			}

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
