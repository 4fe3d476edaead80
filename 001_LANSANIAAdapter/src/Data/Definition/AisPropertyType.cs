using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Data.Resources;

namespace LANSANIA.Adapter.Data.Definition
{
	/// <summary>
	///	The closure stores rules for the containing property type of an AIS document type.
	/// </summary>
	[Serializable]
	public class AisPropertyType : IAisNodeType, ISerializable
	{
		#region private fields

		// the instance of the actual AIS document type
		private AisDocumentType aisDocumentType;

		// the name of the property type
		private string name;

		// the caption of the property type
		private string caption;

		// the description of the property type
		private string description;

		// the name of the referenced complex type
		private string complexTypeName;

		// the name of the identity provider if there is one
		private string identityProviderName;

		// the AIS value type of the property type
		private AisType aisType;

		// the AIS default value type of the property type
		private AisDefaultValueType aisDefaultValueType;

		// the default value of the property type
		private object defaultValue;

		// Specifies whether the property type is permanent
		// false = temporary; true = permanent
		private bool isPermanent;

		// determines if property type is nullable
		private bool isNullable;

		// determines if property type is readonly
		private bool isReadOnly;

		// determines if property type is required
		private bool isRequired;

		// determines if property type is an identity
		private bool isIdentity;

		// the maximum length of the property type
		private int maxLength;

		// stores the extension instances
		private AisExtensionCollection aisExtensionCollection;

		// the general purpose tag
		private object tag;

		#endregion

		#region "constructors"

		internal AisPropertyType(AisDocumentType aisDocumentType, string name, AisValueType aisValueType)
		{
			// check the validty of the seed
			if (!CodeGenerator.IsValidLanguageIndependentIdentifier(name))
			{
				// The name must be a valid language-independent identifier, so names like "1st" or
				// "my-prop" are rejected before any field is set.
				throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisPropertyType.InvalidNameFormat"), name));
			}

			// set close values first
			this.aisDocumentType = aisDocumentType;
			// The caption starts as the name, and description, complex type name and provider name
			// start empty, so Equals, GetHashCode and ToString never meet a null string here.
			this.name = name;
			this.caption = name;
			this.description = string.Empty;
			this.complexTypeName = string.Empty;
			this.identityProviderName = string.Empty;
			this.isIdentity = false;

			// The value type is mapped to AisType by enum member name, so every AisValueType
			// member needs an AisType member of the same name, or Enum.Parse throws
			// ArgumentException.
			this.aisType = (AisType) Enum.Parse(typeof(AisType), aisValueType.ToString());

			// set default values
			this.aisDefaultValueType = AisDefaultValueType.None;
			this.defaultValue = null;
			this.isPermanent = true;
			this.isNullable = true;
			this.isReadOnly = false;
			this.isRequired = false;
			// Int32.MaxValue means no length limit until MaxLength is set.
			this.maxLength = Int32.MaxValue;

			this.aisExtensionCollection = new AisExtensionCollection();
		}

		/// <summary>
		/// This constructor registers the complex type in the document type's type set before the
		/// property refers to it by name.
		/// </summary>
		internal AisPropertyType(AisDocumentType aisDocumentType, string name, AisComplexTypeBase aisComplexTypeBase)
		{
			// check the validty of the seed
			if (!CodeGenerator.IsValidLanguageIndependentIdentifier(name))
			{
				throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisPropertyType.InvalidNameFormat"), name));
			}

			// add the (hopefully available) ComplexType
			aisDocumentType.TypeSet.AddComplexType(aisComplexTypeBase);

			this.aisDocumentType = aisDocumentType;
			this.name = name;
			this.caption = name;
			this.description = string.Empty;
			this.complexTypeName = aisComplexTypeBase.Name;
			this.identityProviderName = string.Empty;
			this.isIdentity = false;
			// The AisType comes from the complex type's own Type, mapped by enum member name.
			this.aisType = (AisType) Enum.Parse(typeof(AisType), aisComplexTypeBase.Type.ToString());

			// set default values
			this.aisDefaultValueType = AisDefaultValueType.None;
			this.defaultValue = null;
			this.isPermanent = true;
			this.isNullable = true;
			this.isReadOnly = false;
			this.isRequired = false;
			this.maxLength = Int32.MaxValue;

			this.aisExtensionCollection = new AisExtensionCollection();
		}

		/// <summary>
		/// This constructor only refers to a complex type that is already registered;
		/// aisComplexType gives the kind and aisComplexTypeName gives the name that is looked up.
		/// </summary>
		internal AisPropertyType(AisDocumentType aisDocumentType, string name, 
			AisComplexType aisComplexType, string aisComplexTypeName)
		{
			// check the validty of the seed
			if (!CodeGenerator.IsValidLanguageIndependentIdentifier(name))
			{
				throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisPropertyType.InvalidNameFormat"), name));
			}

			// the ComplexType must exist
			if (!aisDocumentType.TypeSet.ComplexTypes.Contains(aisComplexTypeName))
			{
				// The name is looked up in the type set here because HasChildNodes, ChildNodes and
				// the Get...Type methods index the type set by this name later.
				throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisTypeSet.ComplexTypeDoesNotExist"), aisComplexTypeName));
			}

			this.aisDocumentType = aisDocumentType;
			this.name = name;
			this.caption = name;
			this.description = string.Empty;
			this.complexTypeName = aisComplexTypeName;
			this.identityProviderName = string.Empty;
			this.isIdentity = false;

			// The kind comes from aisComplexType mapped by enum member name, while the referenced
			// type is found through aisComplexTypeName.
			this.aisType = (AisType) Enum.Parse(typeof(AisType), aisComplexType.ToString());

			// set default values
			this.aisDefaultValueType = AisDefaultValueType.None;
			this.defaultValue = null;
			this.isPermanent = true;
			this.isNullable = true;
			this.isReadOnly = false;
			this.isRequired = false;
			this.maxLength = Int32.MaxValue;

			this.aisExtensionCollection = new AisExtensionCollection();
		}

		#endregion

		#region IAisBaseNode Members

		/// <summary>
		///	Name of the property type
		/// </summary>
		public string Name
		{
			get
			{
                return this.name;
			}
		}

        /// <summary>
        /// Gets or sets the caption of the property type
        /// </summary>
		public string Caption
		{
			get
			{
                return this.caption;
			}
			set
			{
				this.caption = value;

				// set hasChanges of DataSet
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
			}
		}

        /// <summary>
        /// Gets or sets the description of the property type
        /// </summary>
		public string Description
		{
			get
			{
                return this.description;
			}
			set
			{
				this.description = value;

				// set hasChanges of DataSet
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
			}
		}

		/// <summary>
		///	AIS node type
		/// </summary>
		public AisNodeType Type
		{
			get
			{
                return AisNodeType.AisProperty;
			}
		}
		#endregion

		#region IAisNode Members

		/// <summary>
		///	Indicates whether the referenced ComplexTypeproperty references a DDC or not
		/// </summary>
		public bool HasChildNodes
		{
			get
			{
				// Only document and document collection kinds refer to a complex type; for any
				// other kind complexTypeName is empty and is not looked up.
				return ((this.aisType == AisType.AisDocument) || (this.aisType == AisType.AisDocumentCollection))
					&& ((IAisNodeType) this.aisDocumentType.TypeSet.ComplexTypes[complexTypeName]).HasChildNodes;
			}
		}

		/// <summary>
		///	Referenced ComplexTypeproperty if DDC, otherwise null
		/// </summary>
		public AisNodeTypeCollection ChildNodes
		{
			get
			{
				// ChildNodes is null for every kind except document and document collection, never
				// an empty collection.
				return ((this.aisType == AisType.AisDocument) || (this.aisType == AisType.AisDocumentCollection))? 
					((IAisNodeType) this.aisDocumentType.TypeSet.ComplexTypes[complexTypeName]).ChildNodes : null;
			}
		}

		/// <summary>
		///	Gets the extensions of this node
		/// </summary>
		/// <returns>An extension collection</returns>
		public AisExtensionCollection GetExtensions()
		{
			return this.aisExtensionCollection;
		}

		/// <summary>
		///	The user application tag
		/// </summary>
		public object Tag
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

		#region public properties

		/// <summary>
		///	AIS Doucment type
		/// </summary>
		public AisDocumentType DocumentType
		{
			get
			{
                return this.aisDocumentType;
			}
		}

        /// <summary>
        /// AIS property type
        /// </summary>
		public AisType ValueType
		{
			get
			{
				return this.aisType;
			}
		}

        /// <summary>
        /// Gets or sets the AIS default value type of the property type
        /// </summary>
        public AisDefaultValueType DefaultValueType
        {
            get
            {
                return this.aisDefaultValueType;
            }
            set
            {
                this.aisDefaultValueType = value;

                // set hasChanges of DataSet
                this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
            }
        }

        /// <summary>
        /// Gets or sets the default value of the property type
        /// </summary>
		public object DefaultValue
		{
			set
			{
                // Non-null values are converted to the CLR type of the value type before being
                // stored; null is stored as it is.
                if (value != null)
                {
                    SetPropertyTypeDefaultValue(value);
                }
                else
                {
                    this.defaultValue = value;
                }

				// set hasChanges of DataSet
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
			}
            get
            {
                return this.defaultValue;
            }
		}

        /// <summary>
        /// Gets or sets if the property tpye is permanent or not
        /// </summary>
		public bool Permanent
		{
			get
			{
                return this.isPermanent;
			}
			set
			{
                this.isPermanent = value;

				// set hasChanges of DataSet
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
			}
		}

        /// <summary>
        /// Gets or sets if the property tpye is nullable or not
        /// </summary>
		public bool Nullable
		{
			get
			{
                return this.isNullable;
			}
			set
			{
                this.isNullable = value;

				// set hasChanges of DataSet
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
			}
		}

        /// <summary>
        /// Gets or sets if the property type is readonly or not
        /// </summary>
		public bool ReadOnly
		{
			get
			{
                return this.isReadOnly;
			}
			set
			{
                this.isReadOnly = value;

				// set hasChanges of DataSet
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
			}
		}

        /// <summary>
        /// Gets or sets if the property type is required or not
        /// </summary>
		public bool Required
		{
			get
			{
                return this.isRequired;
			}
			set
			{
                this.isRequired = value;

				// set hasChanges of DataSet
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
			}
		}

        /// <summary>
        /// Gets or sets the maximum length of the property type
        /// </summary>
		public int MaxLength
		{
			get
			{
                return this.maxLength;
			}
			set
			{
                this.maxLength = value;

				// set hasChanges of DataSet
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
			}
		}

        /// <summary>
        /// Gets or sets the identity of the property type
        /// </summary>
		public bool Identity
		{
			get
			{
                return this.isIdentity;
			}
			set
			{
				// A document or document collection property can never become an identity;
				// clearing the flag is allowed for any kind.
				if (value && ((this.aisType == AisType.AisDocument) || (this.aisType == AisType.AisDocumentCollection)))
				{
					throw new AisDataDefinitionException(AisRes.GetString("AisPropertyType.InvalidComplexTypeAsIdentity"));
				}

                this.isIdentity = value;
				// Clearing the identity also clears the provider name, so a provider name is kept
				// only while the property is an identity.
				if (!this.isIdentity)
				{
					this.identityProviderName = string.Empty;
				}

				// set hasChanges of DataSet
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
			}
		}

        /// <summary>
        /// Gets or sets if the identity of the document type is the primary one or not
        /// </summary>
		public bool PrimaryIdentity
		{
			get
			{
                // A property is primary only while it is an identity and its name equals the
                // document type's PrimaryIdentityName.
                return (this.isIdentity && this.name.Equals(this.aisDocumentType.PrimaryIdentityName));
			}
			set
			{
				if (value)
				{
					// Setting primary goes through Identity first, so the document and collection
					// check runs before the document type records this name.
					this.Identity = value;
					this.aisDocumentType.PrimaryIdentityName = this.name;
				}
				else if (this.aisDocumentType.PrimaryIdentityName == this.name)
				{
					this.aisDocumentType.PrimaryIdentityName = string.Empty;
				}

				// set hasChanges of DataSet
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
			}
		}

        /// <summary>
        /// Gets or sets the identity provider name of the property type
        /// </summary>
		public string IdentityProviderName
		{
			get
			{
                return this.identityProviderName;
			}
			set
			{
				// Null or empty clears the provider name and returns at once, without changing
				// Identity and without raising the change event.
				if ((value == null) || (value.Length == 0))
				{
					this.identityProviderName = string.Empty;
					return;
				}

				if ((this.aisType == AisType.AisDocument) || (this.aisType == AisType.AisDocumentCollection))
				{
					throw new AisDataDefinitionException(AisRes.GetString("AisPropertyType.InvalidComplexTypeAsIdentity"));
				}

				// The provider name must have exactly two identifier parts separated by a dot,
				// such as "Providers.Counter"; "a.b.c" and "Counter" are rejected.
				string[] splitString = value.Split('.');
				if ((splitString.Length != 2) || !CodeGenerator.IsValidLanguageIndependentIdentifier(splitString[0])
					|| !CodeGenerator.IsValidLanguageIndependentIdentifier(splitString[1]))
				{
					throw new AisDataDefinitionException(AisRes.GetString("AisPropertyType.NoValidIdentityProviderName"));
				}

				// Setting a provider name makes the property an identity; this goes through the
				// Identity setter, which also raises the change event.
				this.Identity = true;
                this.identityProviderName = value;

				// set hasChanges of DataSet
				this.aisDocumentType.OnDocumentTypeChanged(AisDataAction.Update, this);
			}
		}
		#endregion

		#region internal properties

		internal AisDocumentType AisDocumentType 
        {
			get
			{
				return this.aisDocumentType;
			}
            set
            {
                this.aisDocumentType = value;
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

		#region public methods
        
        /// <summary>
        /// Returns the referenced document type
        /// </summary>
        /// <returns>Document type</returns>
		public AisDocumentType GetDocumentType()
		{
			// The cast throws InvalidCastException if the referenced complex type is not a
			// document type.
			return (AisDocumentType) this.aisDocumentType.TypeSet.ComplexTypes[this.complexTypeName];
		}

        /// <summary>
        /// Returns the referenced document collection type
        /// </summary>
        /// <returns>Document collection type </returns>
		public AisDocumentCollectionType GetDocumentCollectionType()
		{
			return (AisDocumentCollectionType) this.aisDocumentType.TypeSet.ComplexTypes[this.complexTypeName];
		}
		#endregion

		#region internal methods

        internal string ComplexTypeName
        {
            get
            {
                return complexTypeName;
            }
        }

		/// <summary>
		/// Unlike the public setters, this sets the kind without validation and without raising the
		/// change event.
		/// </summary>
		internal void SetAisType(AisType aisType)
		{
            this.aisType = aisType;
		}
		#endregion

		#region private helpers

		/// <summary>
		///	Checks if the property type value conforms to the AIS property type
		/// </summary>
		/// <param name="defaultValue">A value</param>
		private void SetPropertyTypeDefaultValue(object defaultValue)
		{
			switch (this.aisType)
			{
				case AisType.AisString:
					this.defaultValue = Convert.ToString(defaultValue);
					return;
				case AisType.AisBoolean:
					this.defaultValue = Convert.ToBoolean(defaultValue);
					return;
				case AisType.AisByte:
					this.defaultValue = Convert.ToByte(defaultValue);
					return;
				case AisType.AisDateTime:
					this.defaultValue = Convert.ToDateTime(defaultValue);
					return;
				case AisType.AisDecimal:
					this.defaultValue = Convert.ToDecimal(defaultValue);
					return;
				case AisType.AisDouble:
					this.defaultValue = Convert.ToDouble(defaultValue);
					return;
				case AisType.AisGuid:
					// A Guid is taken only as a Guid or as a string it can be parsed from; any
					// other type falls through to the unsupported-type exception.
					if (defaultValue.GetType() == typeof(System.Guid))
					{
						this.defaultValue = defaultValue;
						return;
					}
					else if (defaultValue.GetType() == typeof(String))
					{
						this.defaultValue = new Guid(Convert.ToString(defaultValue));
						return;
					}
					break;
				case AisType.AisShort:
					this.defaultValue = Convert.ToInt16(defaultValue);
					return;
				case AisType.AisInt:
					this.defaultValue = Convert.ToInt32(defaultValue);
					return;
				case AisType.AisLong:
					this.defaultValue = Convert.ToInt64(defaultValue);
					return;
				case AisType.AisSingle:
					this.defaultValue = Convert.ToSingle(defaultValue);
					return;
				case AisType.AisBinary:
					// Binary is taken only as byte[], with no conversion.
					if (defaultValue.GetType() == typeof(byte[]))
					{
						this.defaultValue = defaultValue;
						return;
					}
					break;
			}

			// This is reached by a Guid or binary value of the wrong type and by every kind
			// without a case, including document kinds.
			throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisReflectionHelper.UnsupportedType"), defaultValue.GetType().FullName));
		}
		#endregion
		
		#region "helpers" (ToString, Equals, GetHashCode)

        public override string ToString()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append(GetType().FullName + "\n");
            result.Append("\t[Name]: ".PadRight(20) + this.name + "\n");
            result.Append("\t[Caption]: ".PadRight(20) + this.caption + "\n");
            result.Append("\t[Description]: ".PadRight(20) + this.description + "\n");
            result.Append("\t[AisType]: ".PadRight(20) + this.aisType.ToString() + "\n");
            result.Append("\t[ComplexTypName]: ".PadRight(20) + this.complexTypeName);

            return result.ToString();
        }
        
        /// <summary>
        /// Override of System.Object.GetHashCode
        /// </summary>
        /// <returns>int</returns>
		public override int GetHashCode()
		{
			// The hash uses only name, complex type name and kind, all of which Equals also
			// compares, so equal instances hash alike.
			return this.name.GetHashCode() ^ 
				   this.complexTypeName.GetHashCode() ^
				   this.aisType.GetHashCode();
		}
        
        /// <summary>
        /// Override of System.Object.Equals
        /// </summary>
        /// <returns>bool</returns>
        public override bool Equals(object obj)
        {
			if (obj == null)
			{
				return false;
			}

			// The object must have the same type
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

			// They can be the same AisPropertyType only
			AisPropertyType otherPropertyType = (AisPropertyType)obj;

			// Equals also compares the flags and MaxLength but not the caption, description,
			// default value, identity or document type.
			if (!this.name.Equals(otherPropertyType.name))
			{
				return false;
			}

			if (!this.complexTypeName.Equals(otherPropertyType.complexTypeName))
			{
				return false;
			}

			if (!this.aisType.Equals(otherPropertyType.aisType))
			{
				return false;
			}

			if (!this.isPermanent.Equals(otherPropertyType.isPermanent))
			{
				return false;
			}

			if (!this.isNullable.Equals(otherPropertyType.isNullable))
			{
				return false;
			}

			if (!this.isReadOnly.Equals(otherPropertyType.isReadOnly))
			{
				return false;
			}

			if (!this.isRequired.Equals(otherPropertyType.isRequired))
			{
				return false;
			}

			if (!this.maxLength.Equals(otherPropertyType.maxLength))
			{
				return false;
			}

			return true;
        }
		#endregion
		
		#region "Serialization"

		/// <summary>
		/// The key names here must match those written in GetObjectData.
		/// </summary>
		protected AisPropertyType(SerializationInfo info, StreamingContext context)
		{
			this.aisDocumentType = (AisDocumentType)info.GetValue("AisDocumentType", typeof(AisDocumentType));

			this.name = (string)info.GetValue("Name", typeof(string));
			this.caption = (string)info.GetValue("Caption", typeof(string));
			this.description = (string)info.GetValue("Description", typeof(string));
			this.complexTypeName = (string)info.GetValue("ComplexTypeName", typeof(string));
			this.aisType = (AisType)info.GetValue("AisType", typeof(AisType));
			this.defaultValue = info.GetValue("DefaultValue", typeof(object));
			this.aisDefaultValueType = (AisDefaultValueType)info.GetValue("AisDefaultValueType", typeof(AisDefaultValueType));
			this.isPermanent = (bool)info.GetValue("IsPermanent", typeof(bool));
			this.isNullable = (bool)info.GetValue("IsNullable", typeof(bool));
			this.isReadOnly = (bool)info.GetValue("IsReadOnly", typeof(bool));
			this.isRequired = (bool)info.GetValue("IsRequired", typeof(bool));
			this.maxLength = (int)info.GetValue("MaxLength", typeof(int));
			this.isIdentity = (bool)info.GetValue("IsIdentity", typeof(bool));
			this.identityProviderName = (string)info.GetValue("IdentityProviderName", typeof(string));
			this.aisExtensionCollection = (AisExtensionCollection)info.GetValue("AisExtensionCollection", typeof(AisExtensionCollection));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The owning document type is serialised with the property type, so it is written into
			// the same stream.
			info.AddValue("AisDocumentType", this.aisDocumentType, typeof(AisDocumentType));

			info.AddValue("Name", this.name, typeof(string));
			info.AddValue("Caption", this.caption, typeof(string));
			info.AddValue("Description", this.description, typeof(string));
			info.AddValue("ComplexTypeName", this.complexTypeName, typeof(string));
			info.AddValue("AisType", this.aisType, typeof(AisType));
			info.AddValue("DefaultValue", this.defaultValue, typeof(object));
			info.AddValue("AisDefaultValueType", this.aisDefaultValueType, typeof(AisDefaultValueType));
			info.AddValue("IsPermanent", this.isPermanent, typeof(bool));
			info.AddValue("IsNullable", this.isNullable, typeof(bool));
			info.AddValue("IsReadOnly", this.isReadOnly, typeof(bool));
			info.AddValue("IsRequired", this.isRequired, typeof(bool));
			info.AddValue("MaxLength", this.maxLength, typeof(int));
			info.AddValue("IsIdentity", this.isIdentity, typeof(bool));
			info.AddValue("IdentityProviderName", this.identityProviderName, typeof(string));
			info.AddValue("AisExtensionCollection", this.aisExtensionCollection, typeof(AisExtensionCollection));
		}
		#endregion
	}
}
