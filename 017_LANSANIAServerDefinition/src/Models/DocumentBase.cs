/*
 * Abstract base for configuration documents. It holds the descriptive, assembly and state
 * properties shared by every document type, plus runtime-only links to a service, a referenced
 * component and a context. Construction sets defaults first, then allocates Changes, then tries to
 * create a matching context by naming convention, so for example a ScheduleInfo gets a
 * ScheduleContext from the start. Update converts incoming string values to each property's
 * AisType before assigning them. Cloning copies the runtime links, so a clone acts through the
 * same context and service as its original.
 */
namespace LANSANIA.Server.Definition.Models
{
    using LANSANIA.Adapter.Data.Definition;
    using LANSANIA.Adapter.Integration.Runtime.Context;
    using LANSANIA.Server.Definition.Models.Base;
    using LANSANIA.Server.Definition.Models.Contexts;
    using LANSANIA.Server.Definition.Services;
    using System;
    using System.Collections.Specialized;

    [Serializable]
    public abstract class DocumentBase : NamedConfigurationModelBase
    {
        /// <summary>
        /// The context is created from the runtime type name and shared by reference with clones
        /// (see Cloned).
        /// </summary>
        private IContext context;
        /// <summary>
        /// Contexts cast this object to IInfoService, IInfoServices or INotificationServices, and
        /// the ConfigExclude attribute keeps it out of configuration.
        /// </summary>
        private object service;
        private object reference;
        private string displayName;
        private string description;
        private string category;
        private string componentName;
        private string componentParent;
        private bool hasConfiguration;
        private bool isConfigured;
        private string configuration;
        private string typeFullName;
        private string assemblyName;
        private string assemblyType;
        private bool hasReference;
        private bool isReferencing;
        private bool hasChanged;
        private DateTime dateCreated;
        private DateTime dateModified;
        private bool isDynamic;

        /// <summary>
        /// Excluded from binary serialization, so a deserialized instance does not carry the
        /// recorded changes.
        /// </summary>
        [NonSerialized]
        public NameValueCollection Changes;

        [ConfigExclude()]
        public IContext Context
        {
            get
            {
                // Context creation is tried again whenever none exists; the result can still be
                // null when no matching context type is found.
                if (context == null)
                    InitializeEnvironment();

                return context;
            }
        }

        [ConfigExclude()]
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

        [ConfigExclude()]
        public object Reference
        {
            get
            {
                return reference;
            }
            set
            {
                reference = value;
            }
        }

        protected DocumentBase()
        {
            // Defaults are set before the context is built, so a context created in this
            // constructor sees initialized values.
            InitializePropertyValues();

            Changes = new NameValueCollection();

            InitializeEnvironment();
        }

        protected DocumentBase(string modelName)
            : base(modelName)
        {
            // Same order of steps as the parameterless constructor; modelName is handled by the
            // base class.
            InitializePropertyValues();

            Changes = new NameValueCollection();

            InitializeEnvironment();
        }

        public ComponentType GetComponentType()
        {
            // The type name is mapped by removing every "Info": ScheduleInfo gives Schedule, and
            // ApplicationInfo is the one exception, mapping to Adapter.
            string name = base.GetType().Name;
            ComponentType componentType;

            if (name.Equals("ApplicationInfo"))
            {
                componentType = ComponentType.Adapter;
            }
            else
            {
                // Enum.Parse here is case-sensitive and throws ArgumentException when the stripped
                // name is not a ComponentType member.
                componentType = (ComponentType)Enum.Parse(typeof(ComponentType), name.Replace("Info", string.Empty));
            }

            return componentType;
        }

        public void Update(NameValueCollection updatedValues)
        {
            // Keys are applied in AllKeys order and unknown names are ignored. A conversion error
            // stops the loop after earlier keys were already set, and HasChanged is not touched
            // here.
            foreach (string name in updatedValues.AllKeys)
            {
                if (HasProperty(name))
                {
                    // NameValueCollection.Get joins repeated values with commas: two "Category"
                    // entries, "a" and "b", give "a,b" before conversion.
                    this[name] = this.MapParameterToProperty(this.GetPropertyValueType(name), updatedValues.Get(name));
                }
            }
        }

        #region IWellKnownPropertySet

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                this.displayName = this.Intern(value);
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                this.description = this.Intern(value);
            }
        }

        public string Category
        {
            get
            {
                return category;
            }
            set
            {
                this.category = this.Intern(value);
            }
        }

        public string ComponentName
        {
            get
            {
                return componentName;
            }
            set
            {
                this.componentName = this.Intern(value);
            }
        }

        public string ComponentParent
        {
            get
            {
                return componentParent;
            }
            set
            {
                this.componentParent = this.Intern(value);
            }
        }

        public bool HasConfiguration
        {
            get
            {
                return hasConfiguration;
            }
            set
            {
                hasConfiguration = value;
            }
        }

        [ConfigProperty(Permanent = false)]
        public bool IsConfigured
        {
            get
            {
                return isConfigured;
            }
            set
            {
                isConfigured = value;
            }
        }

        public string Configuration
        {
            get
            {
                return configuration;
            }
            set
            {
                this.configuration = this.Intern(value);
            }
        }

        public string TypeFullName
        {
            get
            {
                return typeFullName;
            }
            set
            {
                this.typeFullName = this.Intern(value);
            }
        }

        public string AssemblyName
        {
            get
            {
                return assemblyName;
            }
            set
            {
                this.assemblyName = this.Intern(value);
            }
        }

        public string AssemblyType
        {
            get
            {
                return assemblyType;
            }
            set
            {
                this.assemblyType = this.Intern(value);
            }
        }

        public bool HasReference
        {
            get
            {
                return hasReference;
            }
            set
            {
                hasReference = value;
            }
        }

        [ConfigProperty(Permanent=false)]
        public bool IsReferencing
        {
            get
            {
                return isReferencing;
            }
            set
            {
                isReferencing = value;
            }
        }

        [ConfigProperty(Permanent = false)]
        public bool HasChanged
        {
            get
            {
                return hasChanged;
            }
            set
            {
                hasChanged = value;
            }
        }

        public DateTime DateCreated
        {
            get
            {
                return dateCreated;
            }
            set
            {
                dateCreated = value;
            }
        }

        public DateTime DateModified
        {
            get
            {
                return dateModified;
            }
            set
            {
                dateModified = value;
            }
        }

        public bool IsDynamic
        {
            get
            {
                return isDynamic;
            }
            set
            {
                isDynamic = value;
            }
        }

        #endregion

        private void InitializePropertyValues()
        {
            displayName = string.Empty;
            description = string.Empty;
            category = string.Empty;
            componentName = string.Empty;
            componentParent = string.Empty;
            hasConfiguration = false;
            isConfigured = false;
            configuration = string.Empty;
            typeFullName = string.Empty;
            assemblyName = string.Empty;
            // AssemblyType is the only string given a non-empty default; the other strings start
            // empty rather than null.
            assemblyType = "Application";
            hasReference = false;
            isReferencing = false;
            hasChanged = false;
            // Both dates stay at DateTime.MinValue until something assigns them.
            dateCreated = DateTime.MinValue;
            dateModified = DateTime.MinValue;
            isDynamic = false;
        }

        private void InitializeEnvironment()
        {
            if (context == null)
            {
                // ScheduleInfo gives "...Contexts.ScheduleContext". Every "Info" in the name is
                // removed, and an unqualified Type.GetType only searches the calling assembly and
                // mscorlib.
                Type contextType = System.Type.GetType("LANSANIA.Server.Definition.Models.Contexts." + GetType().Name.Replace("Info", string.Empty) + "Context");
                if (contextType != null)
                {
                    // The context constructor must take this document, and it runs inside the base
                    // constructor before any subclass constructor body has set its own fields.
                    context = (IContext) Activator.CreateInstance(contextType, this);
                }
                else
                {
                    context = null;
                }
            }
        }

        /// <summary>
        /// Converts values for Update, using the same table as ContextBase's private copy:
        /// AisBoolean with "true" gives true. A null value throws in the Guid and Binary cases
        /// because GetType is called on it.
        /// </summary>
        private object MapParameterToProperty(AisType aisType, object defaultValue)
        {
            switch (aisType)
            {
                case AisType.AisString:
                    {
                        return Convert.ToString(defaultValue);
                    }
                case AisType.AisBoolean:
                    {
                        return Convert.ToBoolean(defaultValue);
                    }
                case AisType.AisByte:
                    {
                        return Convert.ToByte(defaultValue);
                    }
                case AisType.AisDateTime:
                    {
                        return Convert.ToDateTime(defaultValue);
                    }
                case AisType.AisDecimal:
                    {
                        return Convert.ToDecimal(defaultValue);
                    }
                case AisType.AisFloat:
                    {
                        return Convert.ToDouble(defaultValue);
                    }
                case AisType.AisGuid:
                    {
                        if (defaultValue.GetType() == typeof(Guid))
                        {
                            return defaultValue;
                        }
                        else if (defaultValue.GetType() == typeof(string))
                        {
                            return new Guid((string)defaultValue);
                        }
                        return null;
                    }
                case AisType.AisShort:
                    {
                        return Convert.ToInt16(defaultValue);
                    }
                case AisType.AisInt:
                    {
                        return Convert.ToInt32(defaultValue);
                    }
                case AisType.AisLong:
                    {
                        return Convert.ToInt64(defaultValue);
                    }
                case AisType.AisSingle:
                    {
                        return Convert.ToSingle(defaultValue);
                    }
                case AisType.AisBinary:
                    {
                        if (defaultValue.GetType() == typeof(byte[]))
                        {
                            return defaultValue;
                        }
                        return null;
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        public new DocumentBase Clone()
        {
            // The base Clone is expected to produce an instance of the same runtime type, which
            // the cast relies on.
            return (DocumentBase)base.Clone();
        }

        protected override void Cloned(ConfigurationModelBase originalConfigurationModel)
        {
            // The original must be a DocumentBase; otherwise the as cast gives null and the next
            // line throws.
            DocumentBase originalDocumentBase = originalConfigurationModel as DocumentBase;
            // The shared context still wraps the original document, so its properties read the
            // original, not this clone.
            this.context = originalDocumentBase.context;
            this.service = originalDocumentBase.service;
            this.reference = originalDocumentBase.reference;
        }
    }
}
