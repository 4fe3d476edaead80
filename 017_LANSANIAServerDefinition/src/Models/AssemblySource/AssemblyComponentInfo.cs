/*
 * Describes one component found in an assembly as a serializable configuration element. It holds
 * string and flag properties for the component's name, type and install settings, plus child
 * collections of methods and nested components that are parented to it when it is built. The
 * assembly, assembly name and folder path are not stored but read on demand from the ancestors
 * GetParent returns, so they are null until the element sits under an AssemblyInfo or FolderInfo.
 * SetAisInterfaces takes the names of the interfaces the component's type implements, derives the
 * event agent kind and the IConfiguration flag from them, and then keeps the list.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Specialized;

using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Exceptions;

using LANSANIA.Server.Definition.Services;
namespace LANSANIA.Server.Definition.Models.AssemblySource
{
	// Represents a component implemented in an assembly.
	// This is the class for serializing AssemblyComponentInfo instances
	[Serializable]
	public class AssemblyComponentInfo : ElementBase
	{
		[ConfigExclude] // Not part of the configuration model
		public AssemblyInfo AssemblyInfo
		{
			// The as-cast yields null when GetParent returns no AssemblyInfo ancestor.
			get
			{
				return GetParent(typeof(AssemblyInfo)) as AssemblyInfo;
			}
		}

		[ConfigExclude] // Not part of the configuration model
		public string AssemblyPath
		{
			get
			{
				// The path is the Name of the FolderInfo ancestor; with no such ancestor the
				// result is null rather than an exception.
				object reference = GetParent(typeof(FolderInfo));
				if (reference == null)
				{
					return null;
				}
				return (reference as FolderInfo).Name;
			}
		}

		[ConfigExclude] // Not part of the configuration model
		public string AssemblyName
		{
			get
			{
				// Reads the AssemblyInfo ancestor the same way; the SetAisInterfaces error
				// messages use this value, where it may be null.
				object reference = GetParent(typeof(AssemblyInfo));
				if (reference == null)
				{
					return null;
				}
				return (reference as AssemblyInfo).Name;
			}
		}

		public AssemblyComponentInfo() : base()
		{
			displayName = String.Empty;
			description = String.Empty;
			// The component type is kept as the enum member's name string, starting at Undefined;
			// SetAisInterfaces compares it against the EventAgent name in the same form.
			componentType = LANSANIA.Server.Definition.Services.ComponentType.Undefined.ToString();
			componentParent = String.Empty;

			autoInstall = true;

			resourceName = String.Empty;
			typeAssemblyName = String.Empty;
			typeName = String.Empty;
			typeFullName = String.Empty;
			typeAssemblyQualifiedName = String.Empty;
			typeImplementsIConfiguration = false;

			// Both child collections get this element as their parent so their members can reach
			// the component and its assembly through GetParent.
			assemblyComponentMethodInfos = new AssemblyComponentMethodInfos();
			assemblyComponentMethodInfos.SetParent(this);

			assemblyComponentInfos = new AssemblyComponentInfos();
			assemblyComponentInfos.SetParent(this);

			// The interface list and the event agent kind stay unset until SetAisInterfaces runs.
			aisInterfaces = null;
            eventAgentType = EventAgentType.None;
		}

		private string displayName;

		public string DisplayName
		{
			get
			{
				return displayName;
			}
			set
			{
				displayName = Intern(value);
			}
		}

		private string description;

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = Intern(value);
			}
		}

		private string componentType;

		public string ComponentType
		{
			get
			{
				return componentType;
			}
			set
			{
				componentType = Intern(value);
			}
		}

		private string componentParent;

		public string ComponentParent
		{
			get
			{
				return componentParent;
			}
			set
			{
				componentParent = Intern(value);
			}
		}

		private bool autoInstall;

		public bool AutoInstall
		{
			get
			{
				return autoInstall;
			}
			set
			{
				autoInstall = value;
			}
		}

		private string resourceName;

		public string ResourceName
		{
			get
			{
				return resourceName;
			}
			set
			{
				resourceName = Intern(value);
			}
		}

		private string typeAssemblyName;

		public string TypeAssemblyName
		{
			get
			{
				return typeAssemblyName;
			}
			set
			{
				typeAssemblyName = Intern(value);
			}
		}

		private string typeName;

		public string TypeName
		{
			get
			{
				return typeName;
			}
			set
			{
				typeName = Intern(value);
			}
		}

		private string typeFullName;

		public string TypeFullName
		{
			get
			{
				return typeFullName;
			}
			set
			{
				typeFullName = Intern(value);
			}
		}

		private string typeAssemblyQualifiedName;

		public string TypeAssemblyQualifiedName
		{
			get
			{
				return typeAssemblyQualifiedName;
			}
			set
			{
				typeAssemblyQualifiedName = Intern(value);
			}
		}

		private bool typeImplementsIConfiguration;

		public bool TypeImplementsIConfiguration
		{
			get
			{
				return typeImplementsIConfiguration;
			}
			set
			{
				typeImplementsIConfiguration = value;
			}
		}

		private AssemblyComponentMethodInfos assemblyComponentMethodInfos;

		public AssemblyComponentMethodInfos AssemblyComponentMethodInfos
		{
			get
			{
				return assemblyComponentMethodInfos;
			}
			set
			{
				assemblyComponentMethodInfos = (AssemblyComponentMethodInfos)Intern(value);
			}
		}

		private AssemblyComponentInfos assemblyComponentInfos = null;

		public AssemblyComponentInfos AssemblyComponentInfos
		{
			get
			{
				return assemblyComponentInfos;
			}
			set
			{
				assemblyComponentInfos = (AssemblyComponentInfos)Intern(value);
			}
		}

        private StringCollection aisInterfaces = null;

        private EventAgentType eventAgentType;

        /// <summary>
        /// Both interfaces and ComponentType are dereferenced, so neither may be null. An event
        /// agent needs exactly one of the active or passive marker interfaces: a list with only the
        /// passive name yields Passive, a list with both throws, and a list with neither throws.
        /// Either throw happens before the later steps, so a failing call leaves
        /// TypeImplementsIConfiguration and the stored list unchanged. For other component types
        /// the event agent kind is not touched.
        /// </summary>
        public void SetAisInterfaces(StringCollection interfaces)
        {
            if (ComponentType.Equals(LANSANIA.Server.Definition.Services.ComponentType.EventAgent.ToString()))
            {
                eventAgentType = EventAgentType.None ;
                if (interfaces.Contains("LANSANIA.Adapter.Integration.IEventAgentActiveType"))
                {
                    eventAgentType = EventAgentType.Active;
                }
                if (interfaces.Contains("LANSANIA.Adapter.Integration.IEventAgentPassiveType"))
                {
                    // Active was set by the previous check, so reaching this branch means both
                    // interfaces are present.
                    if (eventAgentType == EventAgentType.Active)
                    {
                        // Both active and passive types are not valid;
                        eventAgentType = EventAgentType.None;
                        throw new ConventionException("More than one implementation of an IEventAgentType interface for the event agent '" + Name + "' in assembly '" + AssemblyName + "' has been detected.");
                    }
                    eventAgentType = EventAgentType.Passive;
                }
                if (eventAgentType == EventAgentType.None)
                {
                    throw new ConventionException("At least one implementation of an IEventAgentType interface for the event agent '" + Name + "' in assembly '" + AssemblyName + "' has to exist.");
                }
            }
            // The flag is only raised here and never cleared, so a later call with a list lacking
            // IConfiguration leaves an earlier true in place.
            if (interfaces.Contains("LANSANIA.Adapter.Integration.IConfiguration"))
            {
                typeImplementsIConfiguration = true;
            }
            // The list is stored only after all checks have passed.
            aisInterfaces = interfaces;
        }

        [ConfigExclude]
        public EventAgentType EventAgentType
        {
            get
            {
                return eventAgentType;
            }
        }

		new public AssemblyComponentInfo Clone()
		{
			// Returns the result of base.Clone typed as AssemblyComponentInfo, so callers need no
			// cast.
			return (AssemblyComponentInfo)base.Clone();
		}
	}
}
