/*
 * Collection of DocumentBase elements that finds companion container types by naming convention.
 * It creates each one with itself as the constructor argument: a contexts object from the
 * Models.Contexts namespace and a components object from the Models.Collections namespace. Typed
 * wrappers cast base results to DocumentBase, and the name lookups back Contains and IndexOf.
 * Cloning replaces the copy's service and containers with the original's references.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.Server.Definition.Models
{
    [Serializable()]
    public class DocumentCollectionBase : NamedConfigurationModelCollectionBase
    {
        #region Fields

        /// <summary>
        /// Stays null when no matching type exists; the property getters then retry the lookup on
        /// each access.
        /// </summary>
        private object contextCollection;
        private object componentCollection;

        private object service;

        #endregion

        //----------------------------------------------------------------

        #region Properties

        public object ContextCollection
        {
            get
            {
                if (contextCollection == null)
                {
                    InitializeEnvironment();
                }
                return contextCollection;
            }
        }

        public object ComponentCollection
        {
            get
            {
                if (componentCollection == null)
                {
                    InitializeEnvironment();
                }
                return componentCollection;
            }
        }

        public object Service
        {
            get
            {
                return service;
            }
            set
            {
                service = value;
            }
        }

        #endregion

        //----------------------------------------------------------------

        #region Constructors / Destructor

        protected DocumentCollectionBase()
        {
            // GetType already returns the runtime subclass here, so the naming convention uses the
            // concrete class name.
            InitializeEnvironment();
        }

        protected DocumentCollectionBase(string modelName)
            : base(modelName)
        {
            InitializeEnvironment();
        }

        #endregion

        //----------------------------------------------------------------

        #region Public Methods

        new public void Add(DocumentBase documentBase)
        {
            // Hides the base Add to accept only DocumentBase; the base overload is still reachable
            // through a base-typed reference.
            base.Add(documentBase);
        }

        public ComponentType GetElementComponentType()
        {
            // Example: "SyncLogInfos" becomes "SyncLog" and is parsed case-insensitively.
            // Enum.Parse throws ArgumentException when no member has that name, and "Application"
            // maps to Adapter instead.
            string type = GetType().Name.Replace("Infos", string.Empty);
            if ("Application".Equals(type))
            {
                return ComponentType.Adapter;
            }
            else
            {
                return (ComponentType)Enum.Parse(typeof(ComponentType), type, true);
            }
        }

        new public DocumentBase CreateElementInstance()
        {
            return (DocumentBase)base.CreateElementInstance();
        }

        new public DocumentBase this[int index]
        {
            get { return base[index] as DocumentBase; }
            set { base[index] = value; }
        }

        new public DocumentBase FindDocumentWithName(string name)
        {
            return (DocumentBase)base.FindDocumentWithName(name);
        }

        public DocumentBase FindDocumentWithDisplayName(string displayName)
        {
            foreach (DocumentBase document in this)
            {
                if (document.DisplayName.Equals(displayName))
                {
                    return document;
                }
            }
            return null;
        }

        public bool Contains(DocumentBase document)
        {
            // Membership is decided by Name, not by reference, so a different instance with the
            // same name counts as contained.
            if (this.FindDocumentWithName(document.Name) != null)
            {
                return true;
            }

            return false;
        }

        public int IndexOf(DocumentBase document)
        {
            int pos = -1;
            foreach (DocumentBase item in this)
            {
                pos++;
                if (item.Name.Equals(document.Name))
                {
                    return pos;
                }
            }
            return -1;
        }

        private void InitializeEnvironment()
        {
            Type type;
            // Example: "SyncLogInfos" becomes "SyncLog", so the contexts type looked up is
            // "LANSANIA.Server.Definition.Models.Contexts.SyncLogContexts".
            string t = GetType().Name.Replace("Infos", string.Empty);

            /************************************************/
            // create Contexts container
            if (this.contextCollection == null)
            {
                type = Type.GetType("LANSANIA.Server.Definition.Models.Contexts." + t + "Contexts");
                if (type != null)
                {
                    // The found type needs a public constructor that accepts this collection.
                    this.contextCollection = Activator.CreateInstance(type, new object[] { this });
                }
                else
                {
                    contextCollection = null;
                }
            }

            /************************************************/
            // create Components container
            if (this.componentCollection == null)
            {
                // These two collection types never get a components container; returning here also
                // skips the name rewriting below.
                if (this is IntegrationMethodInfos || this is IntegrationParameterInfos)
                {
                    return;
                }

                // Plural spelling rules: "Entity" becomes "Entitie" and then "Entities", "Class"
                // becomes "Classe" and then "Classes", and "SyncLog" simply becomes "SyncLogs".
                if (t.EndsWith("y"))
                {
                    t = t.Substring(0, t.Length - 1) + "ie";
                }

                if (t.EndsWith("ss"))
                {
                    t = t + "e";
                }


                type = Type.GetType("LANSANIA.Server.Definition.Models.Collections." + t + "s");
                if (type != null)
                {
                    this.componentCollection = Activator.CreateInstance(type, new object[] { this });
                }
                else
                {
                    componentCollection = null;
                }
            }
        }

        #endregion

        #region cloning

        new public DocumentCollectionBase Clone()
        {
            return (DocumentCollectionBase)base.Clone();
        }

        protected override void Cloned(ConfigurationModelBase originalConfigurationModel)
        {
            DocumentCollectionBase originalDocumentCollection = (DocumentCollectionBase)originalConfigurationModel;
            // The references overwrite the containers created by the copy's own constructor. The
            // copy therefore shares the original's container objects, which were constructed with
            // the original collection as their argument.
            this.service = originalDocumentCollection.service;
            this.contextCollection = originalDocumentCollection.contextCollection;
            this.componentCollection = originalDocumentCollection.componentCollection;
        }
        #endregion
    }
}
