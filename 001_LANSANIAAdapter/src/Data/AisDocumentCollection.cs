/*
 * Keeps an ordered list of documents of one document type and ties the collection, its type and
 * every contained document to a single AisDataSet. Adding through Add, IList.Add or IList.Insert
 * goes through AddDocument. AddDocument checks the document's parent, data set and type name, then
 * moves the document into this collection's data set and raises the change event. Removing gives
 * the document a fresh data set built from a clone of its type, clears its parent and raises a
 * Delete event. Assigning DataSet moves the collection, its type binding and all children into
 * another data set together.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Data.Resources;


namespace LANSANIA.Adapter.Data
{
    /// <summary>
    /// The event delegate and the tag are marked NonSerialized, so subscribers and caller-attached
    /// objects are not carried through serialization.
    /// </summary>
    [Serializable()]
    public class AisDocumentCollection : AisComplexBase, IAisDocumentCollection, IAisNode, IList, ICollection, IEnumerable
    {
        /// <summary>
        /// Add and Insert place only AisDocument instances here, in the order callers add or insert
        /// them.
        /// </summary>
        private ArrayList documentList;                         // AisDocument objects collection
        /// <summary>
        /// One-to-one with this collection: the collection registers itself in this data set's
        /// ComplexInstances, and each child document is given the same data set.
        /// </summary>
        private AisDataSet aisDataSet;
        /// <summary>
        /// Starts as a private clone made in Initialize; after DataSet is reassigned it is the type
        /// of the same name taken from the new data set's type set.
        /// </summary>
        private AisDocumentCollectionType aisDocumentCollectionType;
        /// <summary>
        /// May be an AisProperty; IAisNode.Parent then skips it and reports the property's own
        /// parent.
        /// </summary>
        private IAisNode parentIAisNode;
        /// <summary>
        /// These flags change only through the IAisNode Added, Updated and Deleted setters; adding
        /// or removing documents does not touch them.
        /// </summary>
        private bool isAdded;
        private bool isUpdated;
        private bool isDeleted;

        [NonSerialized()]
        private object tag;
        [NonSerialized()]
        private AisDocumentCollectionChangedEventHandler documentCollectionChangedEvent;

        #region Event definitions

        /// <summary>
        /// Event which will be fired every time when any 
        /// change occurs in the AisDocumentCollection.
        /// </summary>
        public event AisDocumentCollectionChangedEventHandler DocumentCollectionChangedEvent 
        {
            // Subscription changes take a lock on this instance, the same object that
            // ICollection.SyncRoot returns.
            add
            {
                lock(this)
                    documentCollectionChangedEvent += value;
            }
            remove
            {
                lock(this)
                    documentCollectionChangedEvent -= value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Derives the collection type from the runtime class through the reflection helper, so a
        /// subclass can be created without passing a type; the cast fails if the helper returns
        /// another kind of type.
        /// </summary>
        protected internal AisDocumentCollection()
        {
            AisDocumentCollectionType act = (AisDocumentCollectionType)AisReflectionHelper.DeriveAisComplexType(GetType());
            Initialize(act);
        }

        public AisDocumentCollection(AisDocumentCollectionType aisDocumentCollectionType)
        {
            Initialize(aisDocumentCollectionType);
        }

        /// <summary>
        /// Both constructors end here, so every instance has a cloned type, its own data set, an
        /// empty list and a subscription to the type's change event.
        /// </summary>
        private void Initialize(AisDocumentCollectionType aisDocumentCollectionType)
        {
            if (aisDocumentCollectionType == null) 
            {
                throw new ArgumentNullException("AisDocumentCollectionType");
            }
            // Clone TypeSets!
            this.aisDocumentCollectionType = aisDocumentCollectionType.Clone();
            // Create a new DataSet = one-to-one relationship
            aisDataSet = new AisDataSet(this.aisDocumentCollectionType.TypeSet);
            // Registration must follow creation of the data set; the DataSet and ID setters later
            // remove the entry by ID and add it again.
            aisDataSet.ComplexInstances.Add(this);
            isAdded = false;
            isUpdated = false;
            isDeleted = false;
            documentList = new ArrayList();
            // Listen to internal changes of the DocumentType
            this.aisDocumentCollectionType.InternalDocumentCollectionTypeChangedEvent += new AisDocumentCollectionTypeChangedEventHandler(DocumentCollectionTypeChanged);
        }
        #endregion

        #region Event routing
        /// <summary>
        /// OnDocumentCollectionChanged method 
        /// is fired every time when an action occurs 
        /// in the AisDocumentCollection.
        /// </summary>
        /// <param name="aisDataAction"></param>
        /// <param name="aisDocument"></param>
        internal virtual void OnDocumentCollectionChanged(AisDataAction aisDataAction, AisDocument aisDocument)
        {
            // Event arguments are built only when at least one handler is subscribed.
            if (documentCollectionChangedEvent != null) 
            {
                AisDocumentCollectionChangedEventArgs args = new AisDocumentCollectionChangedEventArgs(aisDataAction, aisDocument);
                documentCollectionChangedEvent(this, args);
            }
        }

        #endregion

        /// <summary>
        /// Removes itself from its old DataSet and insert into a different DataSet.
        /// AisDocumentType will also be replaced in inner data structure.
        /// </summary>
        internal AisDataSet DataSet
        {
            get
            {
                return aisDataSet;
            }
            // The order matters: the entry is removed by ID from the old data set before the field
            // is replaced, otherwise it would stay registered in the old set.
            set
            {
                // Because each instance may exist in only one dataset turn,
                // it is a neccessary operation to remove itselfs from its 
                // old dataset
                // and
                // it is a must to insert into a new dataset, because this object could
                // not live without a dataset
                // Removing IAisComplexBase instance from DataSet
                aisDataSet.ComplexInstances.Remove(ID);
                // Assign new DataSet
                aisDataSet = value;
                aisDataSet.ComplexInstances.Add(this);

                // Release obsolete type from its old dataset
                aisDocumentCollectionType.InternalDocumentCollectionTypeChangedEvent -= new AisDocumentCollectionTypeChangedEventHandler(DocumentCollectionTypeChanged);
                // The type is looked up by name in the new data set's type set, so that set is
                // expected to hold a collection type with the same name.
                aisDocumentCollectionType = (AisDocumentCollectionType)aisDataSet.AisTypeSet[aisDocumentCollectionType.Name];
                aisDocumentCollectionType.InternalDocumentCollectionTypeChangedEvent += new AisDocumentCollectionTypeChangedEventHandler(DocumentCollectionTypeChanged);

                // Assign instance children to the new DataSet
                foreach (AisDocument aisDocument in documentList)
                {
                    // Children follow the collection, so the whole tree keeps sharing one data
                    // set.
                    aisDocument.DataSet = value;
                }
            }
        }

        #region Internal AisDocumentCollection methods
        /// <summary>
        /// Exposes the explicitly implemented IAisDocumentCollection members, such as the ID
        /// setter, which are not reachable on the class type.
        /// </summary>
        public IAisDocumentCollection GetIDocumentCollection()
        {
            return (IAisDocumentCollection)this;
        }
        #endregion
        #region Internal private methods
        
        /// <summary>
        /// An index below zero appends; zero or more inserts at that position. Returns the position
        /// the document ends up at.
        /// </summary>
        private int AddDocument(AisDocument newAisDocument, int index)
        {
            // is the document contained in another tree
            if (newAisDocument.GetIDocument().Parent != null)
            {
                // A document may have only one parent, so it must be removed from its old
                // collection first.
                throw new AisDataException(AisRes.GetString("AisDocumentCollection.DocumentIsAlreadyChild"));
            }
            // is the document contained in the collection tree = no cyclic reference
            if (newAisDocument.DataSet.ID.Equals(aisDataSet.ID))
            {
                // A document already sharing this data set belongs to this tree, so inserting it
                // again would create a cycle.
                throw new AisDataException(AisRes.GetString("AisDocumentCollection.DocumentCyclicInsertion"));
            }
            // is the document type matching the certain collection type
            if (!newAisDocument.GetDocumentType().Name.Equals(aisDocumentCollectionType.GetDocumentType().Name))
            {
                // Only the type name is compared, so a document whose type has the same name but a
                // different definition passes this check.
                throw new AisDataException(String.Format(AisRes.GetString("AisDocumentCollection.DocumentInvalidType"), newAisDocument.GetDocumentType().Name, aisDocumentCollectionType.GetDocumentType().Name));
            }
            // The document's type is registered in this collection's type set before the document
            // is moved into the data set that uses it.
            aisDocumentCollectionType.TypeSet.AddComplexType(newAisDocument.GetDocumentType());
            // assign every resource to the new document
            newAisDocument.DataSet = aisDataSet;
            newAisDocument.SetParent(this);
            if (index < 0)
            {
                // ArrayList.Add returns the new element's position, e.g. 3 when the list held 3
                // documents.
                index = documentList.Add(newAisDocument);
            }
            else
            {
                // ArrayList.Insert accepts positions from 0 to Count inclusive and throws
                // ArgumentOutOfRangeException outside that range.
                documentList.Insert(index, newAisDocument);
            }
            // Raised only after the list holds the document, so handlers can already find it by
            // index.
            OnDocumentCollectionChanged(AisDataAction.Add, newAisDocument);
            return index;
        }
        #endregion
        #region Internal methods
        internal void SetParent(IAisNode parentIAisNode)
        {
            this.parentIAisNode = parentIAisNode;
        }
        #endregion
        #region Public Default Indexer (Unique in instance scope) Implementation

        #region indexers
        /// <summary>
        /// Read-only typed view over the IList indexer; the cast assumes the slot holds an
        /// AisDocument.
        /// </summary>
        public AisDocument this[int index]
        {
            get
            {
                return (AisDocument)((IList)this)[index];
            }
        }
        #endregion

        #endregion
        #region DocumentEventRouting Implementation 
        public void DocumentCollectionTypeChanged(object sender, AisDocumentCollectionTypeChangedEventArgs args)
        {
            switch (args.AisDataAction)
            {
                case AisDataAction.Nothing: break;
                case AisDataAction.Add: break;
                case AisDataAction.Update: break;
                case AisDataAction.AddUpdate: break;
                case AisDataAction.Delete: break;
            }
        }
        #endregion

        #region IAisDocumentCollection methods
        /// <summary>
        /// The data set's instance registry is keyed by ID, so the entry is taken out under the old
        /// ID and added again under the new one; changing ID without this would leave a stale key.
        /// </summary>
        string IAisDocumentCollection.ID
        {
            get
            {
                return ID;
            }
            set
            {
                // Removing the instance from the complex collection
                aisDataSet.ComplexInstances.Remove(ID);
                ID = value;
                // Reinserting the instance by the new ID
                aisDataSet.ComplexInstances.Add(this);
            }
        }
        #endregion

        #region Public AisDocumentCollection methods
        /// <summary>
        /// Validation and the change event come from AddDocument through IList.Add.
        /// </summary>
        public int Add(AisDocument aisDocument)
        {
            int index = ((IList)this).Add(aisDocument);
            return index;
        }
        /// <summary>
        /// Throws AisDataException if the document is not in this collection.
        /// </summary>
        public void Remove(AisDocument aisDocument)
        {
            ((IList)this).Remove(aisDocument);
        }
        public int IndexOf(AisDocument aisDocument)
        {
            return ((IList)this).IndexOf(aisDocument);
        }
        /// <summary>
        /// Creates a document of the collection's document type and adds it, so it passes the same
        /// checks as any other added document.
        /// </summary>
        public AisDocument AddNewDocument()
        {
            AisDocument newAisDocument;
            AisDocumentType documentType = aisDocumentCollectionType.GetDocumentType();
            if (documentType.SystemType == null)
            {
                newAisDocument = new AisDocument(documentType);
                this.Add(newAisDocument);
            }
            else
            {
                // When the document type names a CLR class, that class is created through its
                // public parameterless constructor and must derive from AisDocument for the cast
                // to succeed.
                newAisDocument = (AisDocument)(Activator.CreateInstance(documentType.SystemType));
                this.Add(newAisDocument);
            }
            return newAisDocument;
        }        
        public AisDocumentCollectionType GetDocumentCollectionType()
        {
            return aisDocumentCollectionType;
        }
        #endregion
        #region IAisNode Members

        /// <summary>
        /// Name, Caption, Description and Type all come from the collection type and are not stored
        /// on the instance.
        /// </summary>
        string IAisNode.Name
        {
            get
            {
                return aisDocumentCollectionType.Name;
            }
        }
        string IAisNode.Caption
        {
            get
            {
                return aisDocumentCollectionType.Caption;
            }
        }
        string IAisNode.Description 
        {
            get
            {
                return aisDocumentCollectionType.Description;
            }
        }
        AisNodeType IAisNode.Type
        {
            get
            {
                return aisDocumentCollectionType.Type;
            }
        }
        public IAisNodeType GetNodeType()
        {
            return aisDocumentCollectionType;
        }

        /// <summary>
        /// Convert.ToBoolean on an int gives true for any non-zero count, so an empty collection
        /// reports no child nodes.
        /// </summary>
        bool IAisNode.HasChildNodes
        {
            get
            {
                return Convert.ToBoolean(Count);
            }
        }
        /// <summary>
        /// A new AisNodeCollection wrapper is built on every call.
        /// </summary>
        AisNodeCollection IAisNode.ChildNodes
        {
            get
            {
                return new AisNodeCollection(this);
            }
        }
        bool IAisNode.Added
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
        bool IAisNode.Updated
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
        bool IAisNode.Deleted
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
        /// <summary>
        /// When the collection is held by a property, the property is skipped, so the collection
        /// appears directly under the node that owns the property.
        /// </summary>
        IAisNode IAisNode.Parent
        {
            get
            {
                if (parentIAisNode == null)
                {
                    return null;
                }
                else if (parentIAisNode is AisProperty)
                {
                    return parentIAisNode.Parent;
                }
                else
                {
                    return parentIAisNode;
                }
            }
        }
        object IAisNode.Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }
        #endregion
        #region IList Members
        /// <summary>
        /// Always removes the first element through Remove, so each document is detached, gets its
        /// own data set and raises its own Delete event; each pass shrinks the list, so the loop
        /// ends, and an empty collection does nothing.
        /// </summary>
        public void Clear()
        {
            while (documentList.Count > 0)
            {
                Remove((AisDocument)((IList)this)[0]);
            }
        }
        /// <summary>
        /// An index outside the list makes the ArrayList indexer throw ArgumentOutOfRangeException
        /// before anything is detached.
        /// </summary>
        public void RemoveAt(int index)
        {
            Remove((AisDocument)documentList[index]);
        }
        /// <summary>
        /// Null and non-document arguments both throw ArgumentException naming "obj".
        /// </summary>
        int IList.Add(object obj)
        {
            if (obj != null)
            {
                if (obj is AisDocument)
                {
                    return AddDocument((AisDocument)obj, -1);
                }
                else
                {
                    throw new ArgumentException(String.Format(AisRes.GetString("AisDocumentCollection.InvalidParameterType"), "AisDocument"), "obj");
                }
            }
            else
            {
                throw new ArgumentException(String.Format(AisRes.GetString("AisDocumentCollection.InvalidParameterType"), "AisDocument"), "obj");
            }
        }
        /// <summary>
        /// Contains and IndexOf use the ArrayList's Equals-based search over the stored documents.
        /// </summary>
        bool IList.Contains(object value)
        {
            return documentList.Contains(value);
        }
        int IList.IndexOf(object value)
        {
            return documentList.IndexOf(value);
        }
        /// <summary>
        /// Same checks as IList.Add, but inserts at the given position, and the resulting index is
        /// not returned.
        /// </summary>
        void IList.Insert(int index, object obj)
        {
            if (obj != null)
            {
                if (obj is AisDocument)
                {
                    AddDocument((AisDocument)obj, index);
                }
                else
                {
                    throw new ArgumentException(String.Format(AisRes.GetString("AisDocumentCollection.InvalidParameterType"), "AisDocument"), "obj");
                }
            }
            else
            {
                throw new ArgumentException(String.Format(AisRes.GetString("AisDocumentCollection.InvalidParameterType"), "AisDocument"), "obj");
            }
        }
        bool IList.IsFixedSize
        {
            get
            {
                return documentList.IsFixedSize;
            }
        }
        bool IList.IsReadOnly
        {
            get
            {
                return documentList.IsReadOnly;
            }
        }

        /// <summary>
        /// A document not in the list throws AisDataException instead of being ignored.
        /// </summary>
        void IList.Remove(object value)
        {
            // Extraction of children from tree
            int aisDocumentIndex = documentList.IndexOf(value);
            if (aisDocumentIndex > -1)
            {
                AisDocument aisDocument = (AisDocument)value;
                // The AisDocument instance must get its own AisDocumentType clone
                AisDocumentType documentType = aisDocument.GetDocumentType().Clone();
                AisDataSet dataset = new AisDataSet(documentType.TypeSet);
                // Assign the AisDataSet to the AisDocument
                aisDocument.DataSet = dataset;

                // The parent is cleared so the document can later pass the parent check in
                // AddDocument of another collection.
                aisDocument.SetParent(null);
                documentList.Remove(value);
                // The Delete event fires after the document has left the list.
                OnDocumentCollectionChanged(AisDataAction.Delete, aisDocument);
            }
            else
            {
                throw new AisDataException(AisRes.GetString("AisDocumentCollection.DocumentNotFound"));
            }
        }        
        object IList.this[int index]
        {
            get 
            {
                return documentList[index];
            }
            set 
            {
                documentList[index] = value;
            }
        }
        #endregion
        #region ICollection Members
        /// <summary>
        /// Always throws, so callers of ICollection.CopyTo must copy elements one at a time through
        /// the indexer or the enumerator.
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
        {
            throw new AisDataException(AisRes.GetString("AisDocumentCollection.MethodNotSupported"));
        }
        public int Count
        {
            get { return documentList.Count; }
        }
        /// <summary>
        /// The collection does no locking of its own for list access; callers that need it can lock
        /// on SyncRoot, which is this instance.
        /// </summary>
        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }
        object ICollection.SyncRoot
        {
            get
            {
                return this;
            }
        }
        #endregion
        #region IEnumerable Members
        #region members
        #region Class AisDocumentCollectionEnumerator
        /// <summary>
        /// Walks the collection by position: index starts at -1, MoveNext increments it and
        /// compares it with the live Count, so documents added during enumeration are visited.
        /// </summary>
        [Serializable()]
        public class AisDocumentCollectionEnumerator : IEnumerator
        {
            AisDocumentCollection aisDocumentCollection;
            int index;
            public AisDocumentCollectionEnumerator(AisDocumentCollection aisDocumentCollection)
            {
                this.aisDocumentCollection = aisDocumentCollection;
                index = -1;
            }
            #region IEnumerator Members
            public void Reset()
            {
                index = -1;
            }
            public bool MoveNext()
            {
                index++;
                return (index < aisDocumentCollection.Count);
            }
            public AisDocument Current
            {
                get
                {
                    // Reading Current before the first MoveNext or after it returns false reaches
                    // the ArrayList indexer with an out-of-range index, which throws.
                    return (AisDocument)((IList)aisDocumentCollection)[index];
                }
            }
            object IEnumerator.Current
            {
                get { return Current; }
            }
            #endregion
        }
        #endregion
        #endregion
        /// <summary>
        /// Returning the concrete enumerator lets foreach on the class type receive typed
        /// AisDocument values without a cast.
        /// </summary>
        public AisDocumentCollectionEnumerator GetEnumerator()
        {
            return new AisDocumentCollectionEnumerator(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)GetEnumerator();
        }   
        #endregion
        #region Clone Members
        /// <summary>
        /// Delegates to the ICloneable implementation and casts the result back to this class.
        /// </summary>
        public AisDocumentCollection Clone()
        {
            return (AisDocumentCollection)((ICloneable)this).Clone();
        }

        /// <summary>
        /// Virtual hook with an empty body that subclasses can override; it takes the original
        /// collection as its argument.
        /// </summary>
        protected internal virtual void Cloned(AisDocumentCollection originalAisDocumentCollection)
        {
        }

        #endregion

        #region ToString override
        /// <summary>
        /// The string form is the collection's XML written by AisDocumentCollectionHelper.
        /// </summary>
        public override string ToString()
        {
            return AisDocumentCollectionHelper.WriteXml(this);
        }
        #endregion
    }

    /// <summary>
    /// Exception type used for the rule checks above; the message comes from the resource strings.
    /// </summary>
    [Serializable()]
    public class AisDataException : ApplicationException
    {
        public AisDataException(string message) : base(message)
        {
        }
        /// <summary>
        /// The SerializationInfo constructor lets the exception be rebuilt when it is deserialized.
        /// </summary>
        public AisDataException(SerializationInfo info, StreamingContext context) : base (info, context)
        {
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context); 
        }
    }
}
