using System;
using System.CodeDom.Compiler;
using System.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Data.Resources;
using LANSANIA.Adapter.Data.Definition;

namespace LANSANIA.Adapter.Data
{
	[Serializable]
	public class AisProperty : IAisProperty, IAisNode
	{
		#region private fields

		// the actual AIS value of this property
		private object aisPropertyValue;

		// the associated AIS document
		private AisDocument aisDocument;

		// the associated AIS property type
		private AisPropertyType aisPropertyType;

		// extensions
		private AisExtensionCollection aisExtensionCollection;

		// the identety provider, because it only makes 
		// sense for AIS string in combination with an identity
		private string identityProviderName;

		// specifies if the row is changed
		private bool isAdded;
		private bool isUpdated;
		private bool isDeleted;

		// the tag
		private object tag;

		#endregion

		#region "Constructors"

		/// <summary>
		/// A property takes its starting value from its type: a fresh value when the type is not
		/// nullable without a default or asks for an instance, otherwise the type's default.
		/// </summary>
		internal AisProperty(AisDocument aisDocument, AisPropertyType aisPropertyType)
		{
			this.aisDocument = aisDocument;
			this.aisPropertyType = aisPropertyType;
			
			// a non nullable property type must have a value, except by
			// its defaultValue is an AisDocument instance
			if ((!aisPropertyType.Nullable && aisPropertyType.DefaultValue == null)
                || (aisPropertyType.DefaultValueType == AisDefaultValueType.Instance))
			{
				// none of the atomic types is special
				switch (aisPropertyType.ValueType)
				{
					case AisType.AisDocument:
						// Document values are created through the Value setter, so the new
						// document joins this document's DataSet and gets this property as its
						// parent.
						this.AddNewDocument();
						break;
					case AisType.AisDocumentCollection:
						this.AddNewDocumentCollection();
						break;
					default:
						// Atomic kinds get a fresh value from GetSystemInstanceFromAisType; it
						// goes through the Value setter, which also raises OnDocumentChanged.
						this.Value = AisCommonHelper.GetSystemInstanceFromAisType(aisPropertyType.ValueType);
						break;
				}
			}
			else
			{
				// assign the default value
				this.aisPropertyValue = aisPropertyType.DefaultValue;
			}

			this.aisExtensionCollection = new AisExtensionCollection();

			// set the initial values
			this.identityProviderName = aisPropertyType.IdentityProviderName;

			// A new property starts with no pending add, update or delete flags.
			this.isAdded = false;
			this.isUpdated = false;
			this.isDeleted = false;
		}
		#endregion

		#region "properties"

		internal AisPropertyType AisPropertyType 
        {
			get
			{
				return this.aisPropertyType;
			}
            set
            {
                this.aisPropertyType = value;
            }
		}

		internal AisDocument AisDocument 
        {
			get
			{
				return this.aisDocument;
			}
            set
            {
                this.aisDocument = value;
            }
		}

		internal AisExtensionCollection AisExtensions 
        {
			get
			{
				return this.aisExtensionCollection;
			}
            set
            {
                this.aisExtensionCollection = value;
            }
		}
		#endregion			

		#region "methods"

		public IAisProperty GetIProperty()
		{
			return this;
		}
	
		/// <summary>
		/// Validation functions
		/// </summary>
		/// <param name="obj">The new value</param>
		private void SetValue(object obj)
		{
			switch (this.aisPropertyType.ValueType)
			{
				case AisType.AisDocument:
					this.SetDocumentValue(obj);
					break;
				case AisType.AisDocumentCollection:
					this.SetDocumentCollectionValue(obj);
					break;
				default:
					// Null is accepted for atomic kinds only when the type is nullable.
					if (obj == null)
					{
						if (!this.aisPropertyType.Nullable)
						{
							throw new AisDataException(string.Format(AisRes.GetString("AisProperty.InvalidUseOfNull"), this.aisPropertyType.Name));
						}

						this.aisPropertyValue = obj;
					}
					else
					{
						AisValueType actualValueType = AisCommonHelper.MapSystemTypeToAisValueType(obj.GetType());
						// The runtime type of the value must map to exactly the declared kind; for
						// example an int is rejected by a long property.
						if (actualValueType != (AisValueType) this.aisPropertyType.ValueType)
						{
							throw new AisDataException(string.Format(AisRes.GetString("AisProperty.InvalidValueType"), this.aisPropertyType.ValueType.ToString(), actualValueType.ToString()));
						}

						// Values that wrap a system value are unwrapped, so the raw system value
						// is what is stored.
						IAisValueType aisValueTypeImpl = obj as IAisValueType;
						if (aisValueTypeImpl != null)
						{
							this.aisPropertyValue = aisValueTypeImpl.SystemValue;
						}
						else
						{
							this.aisPropertyValue = obj;
						}
					}

					// set HasChanges in associated document
					this.aisDocument.OnDocumentChanged(AisDataAction.Update, this);
					break;
			}
		}

		private void SetDocumentValue(object obj)
		{
			AisDocument aisDocument;
			if (obj == null)
			{
				aisDocument = null;
			}
			else
			{
				if (!(obj is AisDocument))
				{
					throw new AisDataException(AisRes.GetString("AisProperty.InvalidNoDocument"));
				}

				aisDocument = (AisDocument) obj;
			}

			// insert or replace a document
			if (aisDocument != null)
			{
				// A document that already has a parent is rejected, so one document is never held
				// by two properties.
				if (aisDocument.GetIDocument().Parent != null)
				{
					throw new AisDataException(AisRes.GetString("AisProperty.DocumentIsAlreadyChild"));
				}

				// A document from the same DataSet as this container is rejected as a cyclic
				// insertion.
				if (aisDocument.DataSet.ID.Equals(this.aisDocument.DataSet.ID))
				{
					throw new AisDataException(AisRes.GetString("AisProperty.DocumentCyclicInsertion"));
				}

				// prevent anything other than a document of the expected type
				if (!aisDocument.GetDocumentType().Name.Equals(this.aisPropertyType.ComplexTypeName))
				{
					throw new AisDataException(string.Format(AisRes.GetString("AisProperty.DocumentInvalidType"),
						aisDocument.GetDocumentType().Name, this.aisPropertyType.ComplexTypeName));
				}
			}

			// remove old base document
			if (this.aisPropertyValue != null)
			{
				// free the old content from AisDataSet
				AisDocument tmpOldDocument = (AisDocument) this.aisPropertyValue;
				// The replaced document gets a cloned type and its own new DataSet before its
				// parent is cleared, so it stays usable after leaving this DataSet.
				AisDocumentType newDocumentType = tmpOldDocument.GetDocumentType().Clone();
				AisDataSet newDataSet = new AisDataSet(newDocumentType.TypeSet);
				tmpOldDocument.DataSet = newDataSet;
				tmpOldDocument.SetParent(null);
			}

			// set the base document equal to the AIS document
			if (aisDocument != null)
			{
				// if the document has not the same TypeSet object ... add
				// related types like ComplexTypes to the documents DataSet
				// but only if the paramater AisDocument != null
				this.aisDocument.GetDocumentType().TypeSet.AddComplexType(aisDocument.GetDocumentType());
				
				// new document has TypeSet and DataSet of container document
				aisDocument.DataSet = this.aisDocument.DataSet;

				// new document has a reference to its container property
				aisDocument.SetParent(this);
			}

			// The value is stored only after every check has passed, so a failed assignment leaves
			// the old value in place.
			this.aisPropertyValue = aisDocument;

			// set HasChanges in associated document
			this.aisDocument.OnDocumentChanged(AisDataAction.Update, this);
		}

		private void SetDocumentCollectionValue(object obj)
		{
			AisDocumentCollection aisDocumentCollection;
			if (obj == null)
			{
				aisDocumentCollection = null;
			}
			else
			{
				if (!(obj is AisDocumentCollection))
				{
					throw new AisDataException(AisRes.GetString("AisProperty.InvalidNoDocumentCollection"));
				}

				aisDocumentCollection = (AisDocumentCollection) obj;
			}

			// insert or replace a document collection
			if (aisDocumentCollection != null)
			{
				// Collections follow the same rules as documents: no existing parent, no same
				// DataSet, matching type name.
				if (aisDocumentCollection.GetIDocumentCollection().Parent != null)
				{
					throw new AisDataException(AisRes.GetString("AisProperty.DocumentCollectionIsAlreadyChild"));
				}

				if (aisDocumentCollection.DataSet.ID.Equals(this.aisDocument.DataSet.ID))
				{
					throw new AisDataException(AisRes.GetString("AisProperty.DocumentCollectionCyclicInsertion"));
				}

				// prevent anything other than a document of the expected type
				if (!aisDocumentCollection.GetDocumentCollectionType().Name.Equals(this.aisPropertyType.ComplexTypeName))
				{
					throw new AisDataException(string.Format(AisRes.GetString("AisProperty.DocumentCollectionInvalidType"),
						aisDocumentCollection.GetDocumentCollectionType().Name, this.aisPropertyType.ComplexTypeName));
				}
			}

			// remove old base document
			if (this.aisPropertyValue != null)
			{
				// free the old content from AisDataSet
				AisDocumentCollection tmpOldDocument = (AisDocumentCollection) this.aisPropertyValue;
				// The replaced collection is detached into its own new DataSet with a cloned type
				// before its parent is cleared.
				AisDocumentCollectionType newDocumentCollectionType = tmpOldDocument.GetDocumentCollectionType().Clone();
				AisDataSet newDataSet = new AisDataSet(newDocumentCollectionType.TypeSet);
				tmpOldDocument.DataSet = newDataSet;
				tmpOldDocument.SetParent(null);
			}

			// set the base document equal to the AIS document
			if (aisDocumentCollection != null)
			{
				// if the document has not the same TypeSet object ... add
				// related types like ComplexTypes to the documents DataSet
				// but only if the paramater AisDocument != null
				this.aisDocument.GetDocumentType().TypeSet.AddComplexType(aisDocumentCollection.GetDocumentCollectionType());
				
				// new document has TypeSet and DataSet of container document
				aisDocumentCollection.DataSet = this.aisDocument.DataSet;

				// new document has a reference to its container property
				aisDocumentCollection.SetParent(this);
			}

			this.aisPropertyValue = aisDocumentCollection;

			// set HasChanges in associated document
			this.aisDocument.OnDocumentChanged(AisDataAction.Update, this);
		}
		#endregion

		#region IAisBaseProperty Members

		/// <summary>
		/// Gets or sets the value of the property.
		/// </summary>
		public object Value
		{
			get
			{
                return this.aisPropertyValue;
			}
            set
            {
                SetValue(value);
            }
		}

        /// <summary>
        /// Gets the value type of the property
        /// </summary>
		public AisType ValueType
		{
			get
			{
				return this.aisPropertyType.ValueType;
			}
		}

        /// <summary>
        /// Gets if the property is readonly
        /// </summary>
		public bool ReadOnly
		{
			get
			{
				return this.aisPropertyType.ReadOnly;
			}
		}

        /// <summary>
        /// Gets if the property is required
        /// </summary>
		public bool Required
		{
			get
			{
				return this.aisPropertyType.Required;
			}
		}

        /// <summary>
        /// Gets the maximum length of the property
        /// </summary>
		public int MaxLength
		{
			get
			{
				return this.aisPropertyType.MaxLength;
			}
		}

        /// <summary>
        /// Gets if the property is an identity or not
        /// </summary>
		public bool Identity
		{
			get
			{
				return this.aisPropertyType.Identity;
			}
		}

        /// <summary>
        /// Gets if the property is the primary identity or not
        /// </summary>
		public bool PrimaryIdentity
		{
			get
			{
				return this.aisPropertyType.PrimaryIdentity;
			}
		}

        /// <summary>
        /// Gets or sets the identity provider name of the property
        /// </summary>
		public string IdentityProviderName
		{
			get
			{
                return this.identityProviderName;
			}
			set
			{
				if ((value == null) || (value.Length == 0))
				{
					this.identityProviderName = string.Empty;
					return;
				}

				if ((this.aisPropertyType.ValueType == AisType.AisDocument) || (this.aisPropertyType.ValueType == AisType.AisDocumentCollection))
				{
					throw new AisDataDefinitionException(AisRes.GetString("AisPropertyType.InvalidComplexTypeAsIdentity"));
				}

				string[] splitString = value.Split('.');
				if ((splitString.Length != 2) || !CodeGenerator.IsValidLanguageIndependentIdentifier(splitString[0])
					|| !CodeGenerator.IsValidLanguageIndependentIdentifier(splitString[1]))
				{
					throw new AisDataDefinitionException(AisRes.GetString("AisPropertyType.NoValidIdentityProviderName"));
				}

				// The property-level provider name only accepts a value when its type is an
				// identity; unlike the type's setter, it never turns the identity on.
				if (!this.Identity)
				{
					throw new AisDataDefinitionException(AisRes.GetString("AisPropertyType.PropertyIsNoIdentity"));
				}

                this.identityProviderName = value;
			}
		}
		#endregion

		#region methods

        /// <summary>
        /// Adds and return a new referenced AIS document of a AIS document property
        /// </summary>
        /// <returns>New referenced AIS document</returns>
		public AisDocument AddNewDocument()
		{
			if (this.ValueType != AisType.AisDocument)
			{
				throw new AisDataException(string.Format(string.Format(AisRes.GetString("AisProperty.NotOfTypeAisDocument"), this.Name)));
			}

			AisDocument aisDocument;

			// A referenced type with a SystemType is created as that class by its parameterless
			// constructor; without one a plain AisDocument is built.
			AisDocumentType documentType = (AisDocumentType) this.aisPropertyType.AisDocumentType.TypeSet[this.aisPropertyType.ComplexTypeName];
			
			// if there is no Type, just generate a new AisDocument
			if (documentType.SystemType == null)
			{
				aisDocument = new AisDocument(documentType);
				
				// set value ALWYYS through setter, whenever AIS objects
				// are inserted to track for inserts, deletes and updates
				this.Value = aisDocument;
			}
			else
			{
				aisDocument = (AisDocument) Activator.CreateInstance(documentType.SystemType);

				// set value ALWYYS through setter, whenever AIS objects
				// are inserted to track for inserts, deletes and updates
				this.Value = aisDocument;
			}
			
			return aisDocument;
		}

        /// <summary>
        /// Adds and returns a new referenced AIS document collection of a AIS document collection property
        /// </summary>
        /// <returns>New referenced AIS document collection</returns>
		public AisDocumentCollection AddNewDocumentCollection()
		{
			if (this.ValueType != AisType.AisDocumentCollection)
			{
				throw new AisDataException(string.Format(string.Format(AisRes.GetString("AisProperty.NotOfTypeAisDocumentCollection"), this.Name)));
			}

			AisDocumentCollection aisDocumentCollection;

			// The same rule applies to collections: a SystemType means an instance of that class,
			// otherwise a plain AisDocumentCollection.
			AisDocumentCollectionType documentCollectionType = (AisDocumentCollectionType) this.aisPropertyType.AisDocumentType.TypeSet[this.aisPropertyType.ComplexTypeName];

			// if there is no Type, just generate a new AisDocumentCollection
			if (documentCollectionType.SystemType == null)
			{
				aisDocumentCollection = new AisDocumentCollection(documentCollectionType);
				
				// set value ALWYYS through setter, whenever AIS objects
				// are inserted to track for inserts, deletes and updates
				this.Value = aisDocumentCollection;
			}
			else
			{
				aisDocumentCollection = (AisDocumentCollection) Activator.CreateInstance(documentCollectionType.SystemType);

				// set value ALWYYS through setter, whenever AIS objects
				// are inserted to track for inserts, deletes and updates
				this.Value = aisDocumentCollection;
			}
			
			return aisDocumentCollection;
		}

        /// <summary>
        /// Gets the AIS property type of the AIS property
        /// </summary>
        /// <returns>AIS property type</returns>
		public AisPropertyType GetPropertyType()
		{
			return this.aisPropertyType;
		}
		#endregion

		#region "IAisNode Members"

		/// <summary>
		///	Gets the name of the AIS property (implements IAisNode)
		/// </summary>
		public string Name
		{
			get
			{
				return this.aisPropertyType.Name;
			}
		}

		/// <summary>
		///	Gets the caption of the AIS property (implements IAisNode)
		/// </summary>
		public string Caption
		{
			get
			{
				return this.aisPropertyType.Caption;
			}
		}

		/// <summary>
		///	Gets the description of the AIS property (implements IAisNode)
		/// </summary>
		public string Description
		{
			get
			{
				return this.aisPropertyType.Description;
			}
		}

		/// <summary>
		///	Node type (implments IAisNode)
		/// </summary>
		AisNodeType IAisNode.Type
		{
			get
			{
				return this.aisPropertyType.Type;
			}
		}

		public IAisNodeType GetNodeType()
		{
			return this.aisPropertyType;
		}

		/// <summary>
		///	Returns true if the AIS value is either 
		///	an AisDocument or AisDocumentCollection and 
		///	the referenced AIS object has child nodes
		/// </summary>
		bool IAisNode.HasChildNodes
		{
			get
			{
                if ((this.aisPropertyType.ValueType == AisType.AisDocument) || (this.aisPropertyType.ValueType == AisType.AisDocumentCollection))
                {
                    if (this.aisPropertyValue != null)
                    {
                        return ((IAisNode)this.aisPropertyValue).HasChildNodes;
                    }
                }

				return false;
			}
		}

		/// <summary>
		///	Returns the child node collection of a 
		///	referenced AIS document or document collection
		/// </summary>
		AisNodeCollection IAisNode.ChildNodes
		{
			get
			{
				if ((this.aisPropertyType.ValueType == AisType.AisDocument) || (this.aisPropertyType.ValueType == AisType.AisDocumentCollection))
				{
                    if (this.aisPropertyValue != null)
                    {
                        return ((IAisNode)this.aisPropertyValue).ChildNodes;
                    }
				}

				return null;
			}
		}

		/// <summary>
		///	Indicates whether a node is to be added or not
		/// </summary>
		public bool Added
		{
			get
			{
                return isAdded;
			}
			set
			{
                isAdded = value;
			}
		}

		/// <summary>
		///	Indicates whether a node is to be updated or not
		/// </summary>
		public bool Updated
		{
			get
			{
                return isUpdated;
			}
			set
			{
                isUpdated = value;
			}
		}

		/// <summary>
		///	Indicates whether a node is deleted or not
		/// </summary>
		public bool Deleted
		{
			get
			{
                return isDeleted;
			}
			set
			{
                isDeleted = value;
			}
		}

		void IAisNode.Clear()
		{
			// Clear gives a non-nullable property a fresh value instead of null, matching what the
			// constructor does when there is no default.
			if (!this.aisPropertyType.Nullable)
			{
				// none of the atomic types is special
				switch (this.aisPropertyType.ValueType)
				{
					case AisType.AisDocument:
						this.AddNewDocument();
						break;
					case AisType.AisDocumentCollection:
						this.AddNewDocumentCollection();
						break;
					default:
						this.Value = AisCommonHelper.GetSystemInstanceFromAisType(this.aisPropertyType.ValueType);
						break;
				}
			}
			else
			{
				// reset the value
				this.Value = null;
			}
		}

		/// <summary>
		///	Returns a reference to the containing document
		/// </summary>
		IAisNode IAisNode.Parent
		{
			get
			{
				return this.aisDocument;
			}
		}

		/// <summary>
		///	Gets a reference to the extenion collection
		/// </summary>
		public AisExtensionCollection GetExtensions()
		{
			return this.aisExtensionCollection;
		}

		object IAisNode.Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}
		#endregion
	}
}
