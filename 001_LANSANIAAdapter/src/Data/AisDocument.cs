namespace LANSANIA.Adapter.Data
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    
    using LANSANIA.Adapter.Data.Definition;
    using LANSANIA.Adapter.Data.Helpers;

    /// <summary>
    /// Represents an Ais DataDocument. An Ais DataDocument is a special Ais Document
    /// composed of Ais Data Properties. A Ais Data Document is always serialized/De-serialized as an
    /// NT+ DataSource with a matching table structure with one and only one row.
    /// </summary>
	[Serializable()]
	public class AisDocument : AisComplexBase, IAisDocument, IAisNode 
    {

        #region Events
        [NonSerializedAttribute()]
        private AisDocumentChangedEventHandler DocumentChanged;
        #endregion // Events

        #region Local Variables
	    private AisPropertyCollection aisPropertyCollection;
	    private AisDataSet aisDataSet;
	    private AisDocumentType aisDocumentType;
	    private IAisNode parentIAisNode;
	    private bool isAdded;
	    private bool isUpdated;
	    private bool isDeleted;
        #endregion // Local Variables

		#region SerializationExclusions
		[NonSerializedAttribute()]
		private object tag;
        #endregion // SerializationExclusions

        #region Constructors
        /// <summary>
        /// The constructor to support the internal .Net type system
        /// Warning: Cannot define a data model this way; is only used for 
        /// constructing the .Net framework properties
        /// </summary>
		protected internal AisDocument() : base() {
			// The parameterless path builds the document type by reflection over the runtime type,
			// so a subclass gets its own schema without passing one in.
			AisDocumentType aisDocumentType = (AisDocumentType) (AisReflectionHelper.DeriveAisComplexType(this.GetType()));
			this.Initialize(aisDocumentType);
		}

		/// <summary>
		/// AisDocument Constructor
		/// </summary>
		/// <param name="aisDocumentType">The Document Class Name</param>
		public AisDocument(AisDocumentType aisDocumentType) : base() {
			if (aisDocumentType == null) {
				throw new ArgumentNullException("aisDocumentType");
			}
			this.Initialize(aisDocumentType);
		}


		private void Initialize(AisDocumentType aisDocumentType) {
			// The document works on a clone of the type, so later changes to the caller's type
			// object do not reach this document.
			this.aisDocumentType = aisDocumentType.Clone();
			this.aisDataSet = new AisDataSet(this.aisDocumentType.TypeSet);
			// The document indexes itself in its own data set, by ID, before any property is
			// created.
			this.aisDataSet.ComplexInstances.Add(this);

			this.isAdded = false;
			this.isUpdated = false;
			this.isDeleted = false;
			// Properties are built from the cloned type, so the collection must come after the
			// type is set.
			this.aisPropertyCollection = new AisPropertyCollection(this);

			// The handler keeps the property collection in step when property types are added to
			// or deleted from the type.
			this.aisDocumentType.InternalDocumentTypeChangedEvent += new AisDocumentTypeChangedEventHandler(DocumentTypeChanged);
		}
		#endregion // Constructors


		#region Event Generator
		/// <summary>
		/// Event that the AisDocument is Changed
		/// </summary>
		public event AisDocumentChangedEventHandler DocumentChangedEvent {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				// Synchronized accessors lock the instance, so concurrent add and remove calls do
				// not lose a handler.
				DocumentChanged = (AisDocumentChangedEventHandler) System.Delegate.Combine(DocumentChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				DocumentChanged = (AisDocumentChangedEventHandler) System.Delegate.Remove(DocumentChanged, value);
			}
		}

		/// <summary>
		/// Generates the Document Changed event
		/// </summary>
		/// <param name="aisDataAction"></param>
		/// <param name="aisProperty"></param>
		internal virtual void OnDocumentChanged(AisDataAction aisDataAction, AisProperty aisProperty) {
			// With no subscriber the event args object is never built.
			if (DocumentChanged != null) {
				AisDocumentChangedEventArgs aisDocumentChangedEventArgs = new AisDocumentChangedEventArgs(aisDataAction, aisProperty);
				DocumentChanged(this, aisDocumentChangedEventArgs); //invoke callback
			}
		}
		#endregion // Event Generator

		#region Internal Methods
		/// <summary>
		/// Get/Set/Switch document DataSet
		/// </summary>
		internal AisDataSet DataSet {
			set {
				// Removal goes by the current ID and must happen before the switch, or the old
				// data set keeps a stale entry.
				this.aisDataSet.ComplexInstances.Remove(this.ID);
				this.aisDataSet = value;
				this.aisDataSet.ComplexInstances.Add(this);
				// The handler is unhooked from the old type before the lookup, or that type would
				// keep raising changes into this document.
				this.aisDocumentType.InternalDocumentTypeChangedEvent -= new AisDocumentTypeChangedEventHandler(DocumentTypeChanged);
				// The type is looked up by name in the new data set's type set, so that set must
				// hold a type with the same name.
				this.aisDocumentType = (AisDocumentType) aisDataSet.AisTypeSet[this.aisDocumentType.Name];
				this.aisDocumentType.InternalDocumentTypeChangedEvent += new AisDocumentTypeChangedEventHandler(DocumentTypeChanged);

				foreach (AisProperty aisProperty in this.aisPropertyCollection) {
					// Each property is rebound to the property type of the same name in the new
					// type.
					aisProperty.AisPropertyType = aisDocumentType.PropertyTypes[aisProperty.Name];

					// Nested documents and collections move to the same data set, so the whole
					// tree shares one index.
					if (aisProperty.ValueType == AisType.AisDocument) {
						if (aisProperty.Value != null) {
							((AisDocument) aisProperty.Value).DataSet = value;
						}
					} else {
						if (aisProperty.ValueType == AisType.AisDocumentCollection) {
							if (aisProperty.Value != null) {
								((AisDocumentCollection) aisProperty.Value).DataSet = value;
							}
						}
					}
				}
			}
			get {
				return this.aisDataSet; 
			}
		}

		/// <summary>
		/// Gets the Document
		/// </summary>
		public IAisDocument GetIDocument() {	
			return this;
		}

		/// <summary>
		/// Sets the parent
		/// </summary>
		/// <param name="parentIAisNode"></param>
		internal void SetParent (IAisNode parentIAisNode) {
			this.parentIAisNode = parentIAisNode;
		}
		#endregion // Internal Methods

		#region Properties
		/// <summary>
		/// Indexer for the AisProperty
		/// </summary>
		public AisProperty this[int index] {
			get {
				return this.aisPropertyCollection[index];
			}
		}

		/// <summary>
		/// Indexer for the AisProperty
		/// </summary>
		public AisProperty this[String name] {
			get {
				return this.aisPropertyCollection[name];
			}
		}
		#endregion // Properties

		#region Methods
		/// <summary>
		/// Changed event handler for AisProperty changed.
		/// </summary>
		/// <param name="sender">invoking object</param>
		/// <param name="args">event objects</param>
		public void DocumentTypeChanged(object sender, AisDocumentTypeChangedEventArgs args) {
			// Events with no property type are ignored; actions other than Add and Delete change
			// nothing.
			if (args.AisPropertyType == null) {
				return;
			}

			switch (args.AisDataAction) {
				case AisDataAction.Add :
					this.aisPropertyCollection.Add(args.AisPropertyType);
					break;
				case AisDataAction.Delete :
					this.aisPropertyCollection.Remove(args.AisPropertyType.Name);
					break;
			}
		}
        #endregion // Methods

        #region IAisDocument Members
        string IAisDocument.ID {
			get {
				return this.ID;
			}
			set {
				//Ensure that the Index is updated
				this.aisDataSet.ComplexInstances.Remove(this.ID);
				this.ID = value;
				this.aisDataSet.ComplexInstances.Add(this);
			}
		}

		AisProperty IAisDocument.PrimaryIdentity {
			get {
				AisPropertyType aisPropertyType = this.aisDocumentType.PrimaryIdentity;
				// When the type has no primary identity, null is returned instead of a property.
				if (aisPropertyType == null) {
					return null;
				}
				return this[aisPropertyType.Name];
			}
		}

		/// <summary>
		/// Get the AisProperties
		/// </summary>
		public AisPropertyCollection Properties {
			get {
				return this.aisPropertyCollection;
			}
		}

		/// <summary>
		/// Gets the name of the document type
		/// </summary>
		public string Name {
			get {
				return this.aisDocumentType.Name;
			}
		}

		/// <summary>
		/// Gets the document type
		/// </summary>
		/// <returns></returns>
		public AisDocumentType GetDocumentType () {
			return this.aisDocumentType;
		}

		#region IAisNode Interface
		string IAisNode.Name {
			get {
				return this.aisDocumentType.Name;
			}
		}

		string IAisNode.Caption {
			get {
				return this.aisDocumentType.Caption;
			}
		}
		 
		string IAisNode.Description {
			get {
				return this.aisDocumentType.Description;
			}
		}

		AisNodeType IAisNode.Type {
			get {
				return this.aisDocumentType.Type;
			}
		}

		/// <summary>
		/// Gets the node type
		/// </summary>
		/// <returns>the document type</returns>
		public IAisNodeType GetNodeType () {
			return this.aisDocumentType;
		}

		bool IAisNode.HasChildNodes {
			get {
				// Convert.ToBoolean on the count gives true for any count other than zero.
				return Convert.ToBoolean(this.aisPropertyCollection.Count);
			}
		}

		AisNodeCollection IAisNode.ChildNodes {
			get {
				return new AisNodeCollection(aisPropertyCollection); 
			}
		}

		bool IAisNode.Added {
			get {
				return this.isAdded;
			}
			set {
				this.isAdded = value;
			}
		}

		bool IAisNode.Updated {
			get {
				return this.isUpdated;
			}
			set {
				this.isUpdated = value;
			}
		}

		bool IAisNode.Deleted {
			get {
				return this.isDeleted;
			}
			set {
				this.isDeleted = value;
			}
		}

		void IAisNode.Clear() {
			foreach (AisProperty aisProperty in this.aisPropertyCollection) {
				aisProperty.GetIProperty().Clear();
			}
		}

		IAisNode IAisNode.Parent {
			get {
				if (this.parentIAisNode == null) {
					return null;
				}

				// When the parent is a property, the property's own parent is returned, so Parent
				// always reports the owning node.
				if (this.parentIAisNode is AisProperty) {
					return this.parentIAisNode.Parent;
				}
				return this.parentIAisNode;				
			}
		}

		object IAisNode.Tag {
			get {
				return this.tag;
			}
			set {
				this.tag = value;
			}
		}
		#endregion // IAisNode Interface

		#endregion // IAisDocument Members

		/// <summary>
		/// Clone current Document.
		/// </summary>
		/// <returns>Cloned Document</returns>
		public AisDocument Clone() {
			return (AisDocument)((ICloneable)this).Clone();
		}

		/// <summary>
		/// When overridden in a derived class, is invoked immediately following
		/// the Clone() method to alllow for post cloning customization.
		/// </summary>
		/// <param name="originalAisDocument">the orginal AisDocument instance</param>
		protected internal virtual void Cloned (AisDocument originalAisDocument) {
		}

		/// <summary>
		/// Converts the AisDocument to an XML string
		/// </summary>
		/// <returns>the XML string</returns>
		public override string ToString () {
             return LANSANIA.Adapter.Data.Helpers.AisDocumentHelper.WriteXml(this);
		}
    }
}
