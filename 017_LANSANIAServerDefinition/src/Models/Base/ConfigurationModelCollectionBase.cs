/*
 * Ordered list of child models that locks on itself, makes itself the parent of each added item,
 * and increments a generation counter on structural changes. The element type is either passed in
 * or derived by replacing "Infos" with "Info" in the full class name. It is used to create blank
 * elements while importing XML. Enumeration uses a custom enumerator that rereads Count and the
 * indexer under the collection lock at each step. Cloning builds a new instance of the runtime
 * type and adds a deep clone of each element. Writing XML emits one wrapper element that contains
 * each child's own output.
 */
using System;
using System.Collections;
using System.Xml;

namespace LANSANIA.Server.Definition.Models.Base
{
    [Serializable]
    public abstract class ConfigurationModelCollectionBase : ConfigurationModelBase, IEnumerable
    {
        /// <summary>
        /// Stays null if Type.GetType cannot resolve the derived name. An unqualified name is only
        /// searched in the calling assembly and the core library.
        /// </summary>
        private Type elementType;

        private ArrayList models;
        /// <summary>
        /// Incremented by Remove, RemoveFirst, Clear, Add and AddSorted, but not by the indexer
        /// setter. It is exposed through Generation and captured by each enumerator.
        /// </summary>
        private int generation;

        protected ConfigurationModelCollectionBase()
        {
            // Example: "LANSANIA.Server.Definition.Models.SyncLogInfos" becomes
            // "...Models.SyncLogInfo". Replace changes every occurrence, including any in the
            // namespace.
            string elementName = GetType().FullName.Replace("Infos", "Info");
            elementType = Type.GetType(elementName);

            models = new ArrayList();
            generation = 0;
        }

        protected ConfigurationModelCollectionBase(string typeCaption)
            : base(typeCaption)
        {
            string elementName = GetType().FullName.Replace("Infos", "Info");
            elementType = Type.GetType(elementName);

            models = new ArrayList();
            generation = 0;
        }

        protected ConfigurationModelCollectionBase(Type elementType)
        {
            this.elementType = elementType;

            models = new ArrayList();
            generation = 0;
        }

        protected ConfigurationModelCollectionBase(string typeCaption, Type elementType)
            : base(typeCaption)
        {
            this.elementType = elementType;

            models = new ArrayList();
            generation = 0;
        }

        public ConfigurationModelBase this[int index]
        {
            get
            {
                // Every member locks on the collection instance itself, which is also what
                // SyncRoot returns.
                lock (this) return (ConfigurationModelBase)models[index];
            }

            set
            {
                lock (this)
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException("value", "A configuration model collection can't contain null values");
                    }

                    ConfigurationModelBase configurationModel = (ConfigurationModelBase)value;
                    // The displaced element at this index keeps its own parent link.
                    if (!ReferenceEquals(configurationModel.GetParent(), this))
                    {
                        configurationModel.SetParent(this);
                    }

                    models[index] = configurationModel;
                }
            }
        }

        public void Remove(ConfigurationModelBase model)
        {
            lock (this)
            {
                // ArrayList.Remove drops only the first Equals match and does nothing if there is
                // none; the generation is incremented in either case. The removed model keeps its
                // parent link.
                models.Remove(model);
                generation++;
            }
        }

        public void RemoveFirst(int count)
        {
            lock (this)
            {
                // RemoveRange throws if count is negative or larger than Count.
                models.RemoveRange(0, count);
                generation++;
            }
        }

        public void Clear()
        {
            lock (this)
            {
                models.Clear();
                generation++;
            }
        }

        public int Add(ConfigurationModelBase model)
        {
            lock (this)
            {
                // Returns the position of the new item, which equals the previous Count.
                int result = models.Add(model);
                model.SetParent(this);
                generation++;
                return result;
            }
        }

        public int Count
        {
            get
            {
                lock (this) return models.Count;
            }
        }

        public Object SyncRoot
        {
            // Returning the collection itself lets outside code lock on the same monitor the
            // members use.
            get { return this; }
        }

        public IEnumerator GetEnumerator()
        {
            lock (this) return new ConfigurationModelCollectionEnumerator(this);
        }

        #region Fields for CollectionBase subclass ConfigurationModelCollectionEnumerator

        [Serializable]
        internal class ConfigurationModelCollectionEnumerator : IEnumerator
        {
            private ConfigurationModelCollectionBase configurationModelCollection;

            private int generation;
            private int index;
            private bool hasNext;
            private ConfigurationModelBase currentModel;

            internal ConfigurationModelCollectionEnumerator(ConfigurationModelCollectionBase configurationModelCollection)
            {
                this.configurationModelCollection = configurationModelCollection;
                this.generation = configurationModelCollection.generation;
                this.index = -1;
                this.hasNext = false;
                this.currentModel = null;
            }

            public void Reset()
            {
                generation = configurationModelCollection.generation;
                this.index = -1;
                this.hasNext = false;
                this.currentModel = null;
            }

            /// <summary>
            /// Count is read again on each step, so items added mid-loop are visited and removals
            /// shift later items down by one index.
            /// </summary>
            public bool MoveNext()
            {
                lock (configurationModelCollection.SyncRoot)
                {
                    index++;
                    hasNext = index < configurationModelCollection.Count;
                    if (hasNext)
                    {
                        // The indexer locks again; Monitor locks are reentrant, so this nested
                        // lock does not block.
                        currentModel = configurationModelCollection[index];
                    }
                }
                return hasNext;
            }

            public ConfigurationModelBase Current
            {
                get
                {
                    // Throws before the first MoveNext and after MoveNext has returned false.
                    if (!hasNext)
                    {
                        throw new InvalidOperationException();
                    }
                    return currentModel;
                }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }
        }

        #endregion

        #region functions, that have to be implemented in every "inherited subclass" - some are abstract, some are virtual

        internal int Generation
        {
            get
            {
                lock (this) return generation;
            }
        }

        //--------------

        protected internal override ConfigurationModelBase DoClone()
        {
            Type collectionType = GetType();
            // Activator.CreateInstance(Type) needs a public parameterless constructor on the
            // concrete subclass; the constructors here are protected.
            ConfigurationModelCollectionBase clone = (ConfigurationModelCollectionBase)Activator.CreateInstance(collectionType);

            ArrayList tmpArray;

            lock (this)
            {
                // Takes a snapshot under the lock and clones outside it, so nested Clone calls do
                // not hold this collection's lock.
                tmpArray = new ArrayList(this.models);
            }

            foreach (ConfigurationModelBase model in tmpArray)
            {
                ConfigurationModelBase cloneElement = (ConfigurationModelBase)model.Clone();
                // Add makes the new collection the parent of each cloned element.
                clone.Add(cloneElement);
            }

            return clone;
        }

        //--------------

        public virtual ConfigurationModelPropertyBase CreateElementInstance()
        {
            // The element type must derive from ConfigurationModelPropertyBase or the cast throws;
            // a null elementType makes CreateInstance throw.
            ConfigurationModelPropertyBase newElementInstance = (ConfigurationModelPropertyBase)Activator.CreateInstance(elementType);
            return newElementInstance;
        }

        protected ConfigurationModelPropertyBase AddNewModel()
        {
            ConfigurationModelPropertyBase newElementInstance = CreateElementInstance();
            Add(newElementInstance);
            return newElementInstance;
        }

        //--------------

        public void AddSorted(ConfigurationModelPropertyBase newConfigurationModel, string propertyName)
        {
            lock (this)
            {
                // The parent link is set and the generation incremented before the insert position
                // is found.
                newConfigurationModel.SetParent(this);
                generation++;

                // suche nach IComparable Instanz
                IComparable newModelComparable = newConfigurationModel[propertyName] as IComparable;
                // A value that does not implement IComparable, including null, goes to the front.
                if (newModelComparable == null)
                {
                    models.Insert(0, newConfigurationModel);
                    return;
                }

                int index = 0;
                // The new model is inserted before the first existing element whose value is
                // greater, so equal values go after existing ones. For example, with existing
                // values 1, 3 and 5, a new 3 lands at index 2. The method returns right after
                // inserting, so the enumerator never advances past a change.
                foreach (ConfigurationModelPropertyBase model in this)
                {
                    if (newModelComparable.CompareTo(model[propertyName]) < 0)
                    {
                        models.Insert(index, newConfigurationModel);
                        return;
                    }
                    index++;
                }

                models.Add(newConfigurationModel);
            }
        }

        protected internal override void DoImportXml(XmlReader xmlReader)
        {
            // An empty element such as <X/> has no end tag, so reading further would consume
            // content that follows the collection.
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.IsEmptyElement)
            { // Element ist leer
                return;
            }

            // Each child element becomes a new element instance that imports itself. Text and
            // other node types are ignored. The loop ends at the collection's own end tag, which
            // depends on each child leaving the reader at its own end.
            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:

                        ConfigurationModelPropertyBase newDocument = AddNewModel();
                        newDocument.DoImportXml(xmlReader);

                        break;

                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        protected internal override void DoWriteXml(XmlWriter xmlWriter, bool isRoot)
        {
            // The element name is the runtime class name, which is the name ImportXml expects for
            // the root.
            xmlWriter.WriteStartElement(GetTypeName());
            if (isRoot)
            {
                xmlWriter.WriteAttributeString("xmlns", "xsi", null, W3CSchemaInstance);
                xmlWriter.WriteAttributeString("xmlns", "xs", null, W3CSchema);
                xmlWriter.WriteAttributeString("xmlns", "aisdata", null, PRIDALINDataSchema);
            }

            foreach (ConfigurationModelPropertyBase document in this)
            {
                // Children are written with isRoot set to false, so namespace declarations appear
                // only on the outermost element.
                document.DoWriteXml(xmlWriter, false);
            }

            xmlWriter.WriteEndElement();
        }

        #endregion
    }
}
