/*
 * Wraps lookups of localized text and objects behind static helpers and a family of one-key
 * classes. A nested singleton creates the ResourceManager on first use under a lock, and all the
 * static ResourceFormatter methods read through it. Each Resource_* class hard-codes one key. Its
 * static GetString takes either no argument or a single argument. Its IStringResource instance
 * methods return the text either raw or formatted with arguments the caller supplies.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Drawing;

namespace LANSANIA.Clients.Resources {
	#region ResourceManagerSingleton

	/// <summary>
	/// Shared entry point for every localized string, image and icon in this assembly. All lookups
	/// use one ResourceManager over the "LANSANIA.Clients.Resources.Local" resources, with the current
	/// UI culture.
	/// </summary>
	internal class ResourceFormatter {
		/// <summary>
		/// Returns the text as the ResourceManager resolves it; a key with no entry yields null.
		/// </summary>
		public static string GetString(string resourceId) {
			return ResourceManagerSingleton.Instance.GetString(resourceId);
		}

		/// <summary>
		/// Formats the stored text with the arguments: for example, text "File {0} is invalid" with
		/// objects {"a.xml"} gives "File a.xml is invalid". A missing key makes string.Format throw
		/// ArgumentNullException, and a placeholder index beyond the supplied arguments throws
		/// FormatException.
		/// </summary>
		public static string GetString(string resourceId, params object[] objects) {
			string val = ResourceManagerSingleton.Instance.GetString(resourceId);
			return string.Format(val, objects);
		}

		/// <summary>
		/// Returns the raw resource object, which may be a string, an image or any other type
		/// stored under the key.
		/// </summary>
		public static object GetObject(string resourceId) {
			return ResourceManagerSingleton.Instance.GetObject(resourceId);
		}

		/// <summary>
		/// as gives null, instead of throwing, when the resource exists but is not an Image.
		/// </summary>
		public static Image GetImage(string resourceId) {
			return ResourceManagerSingleton.Instance.GetObject(resourceId) as Image;
		}

		/// <summary>
		/// Same null-on-mismatch behaviour for icons.
		/// </summary>
		public static Icon GetIcon(string resourceId) {
			return ResourceManagerSingleton.Instance.GetObject(resourceId) as Icon;
		}

		/// <summary>
		/// Holds the single ResourceManager; the private constructor leaves only the static members
		/// usable.
		/// </summary>
		private class ResourceManagerSingleton {
			/// <summary>
			/// Created lazily by Instance and then kept for the life of the application domain.
			/// </summary>
			private static System.Resources.ResourceManager _instance;

			private ResourceManagerSingleton() {}

			/// <summary>
			/// The base name is the namespace-qualified name of the embedded resources, looked up
			/// in the assembly that contains this code.
			/// </summary>
			protected static System.Resources.ResourceManager CreateInstance() {
				string resourceFile = "LANSANIA.Clients.Resources.Local";
				return new System.Resources.ResourceManager(resourceFile, Assembly.GetExecutingAssembly());
			}

			public static System.Resources.ResourceManager Instance {
				get {
					// Every read takes the lock, so two threads arriving at the first access
					// together still create only one ResourceManager. Later reads still pay for
					// the lock but return the cached instance.
					lock(typeof(ResourceManagerSingleton)) {
						if(_instance == null) {
							_instance = CreateInstance();
						}
						return _instance;
					}
				}
			}
		}
	}

	#endregion
    
	#region Resource_InvalidServerSettingsException_XMLFileNotValid
	/// <summary>
	/// One-argument message: its static accessor fills placeholder {0} of the stored text.
	/// </summary>
	internal class Resource_InvalidServerSettingsException_XMLFileNotValid : IStringResource {
		/// <summary>
		/// Wraps the single argument in an array so that the formatting overload of
		/// ResourceFormatter.GetString is used.
		/// </summary>
		public static string GetString(object arg0) {
			return ResourceFormatter.GetString("InvalidServerSettingsException.XMLFileNotValid", new object [] { arg0 });
		}
		/// <summary>
		/// Returns the text unformatted, so any placeholders stay exactly as stored.
		/// </summary>
		public string GetResource() {
			return ResourceFormatter.GetString("InvalidServerSettingsException.XMLFileNotValid");
		}
		/// <summary>
		/// A null args array returns the raw text. A call with no arguments passes an empty array,
		/// not null, so the text still goes through string.Format, where a {0} placeholder would
		/// throw FormatException.
		/// </summary>
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("InvalidServerSettingsException.XMLFileNotValid");
			} else {
				return ResourceFormatter.GetString("InvalidServerSettingsException.XMLFileNotValid", args );
			}
		}
	}

	#endregion

	#region Resource_InvalidServerSettingsException_XMLFileNotExisting
	/// <summary>
	/// Same one-argument shape as the class above, for a different key.
	/// </summary>
	internal class Resource_InvalidServerSettingsException_XMLFileNotExisting : IStringResource {
		/// <summary>
		/// Example: GetString("x.xml") formats the stored text with "x.xml" as {0}.
		/// </summary>
		public static string GetString(object arg0) {
			return ResourceFormatter.GetString("InvalidServerSettingsException.XMLFileNotExisting", new object [] { arg0 });
		}
		public string GetResource() {
			return ResourceFormatter.GetString("InvalidServerSettingsException.XMLFileNotExisting");
		}
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("InvalidServerSettingsException.XMLFileNotExisting");
			} else {
				return ResourceFormatter.GetString("InvalidServerSettingsException.XMLFileNotExisting", args );
			}
		}
	}

	#endregion

	#region Resource_AisConnectException_ServerSuspended
	/// <summary>
	/// Zero-argument message: the static accessor returns the stored text as is.
	/// </summary>
	internal class Resource_AisConnectException_ServerSuspended : IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AisConnectException.ServerSuspended");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("AisConnectException.ServerSuspended");
		}
		/// <summary>
		/// Arguments passed here are still applied with string.Format, even though the static
		/// accessor never formats this key.
		/// </summary>
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("AisConnectException.ServerSuspended");
			} else {
				return ResourceFormatter.GetString("AisConnectException.ServerSuspended", args );
			}
		}
	}

	#endregion

	#region Resource_AisConnectException_ServerStopped
	/// <summary>
	/// Same zero-argument shape; only the resource key differs.
	/// </summary>
	internal class Resource_AisConnectException_ServerStopped : IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AisConnectException.ServerStopped");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("AisConnectException.ServerStopped");
		}
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("AisConnectException.ServerStopped");
			} else {
				return ResourceFormatter.GetString("AisConnectException.ServerStopped", args );
			}
		}
	}

	#endregion

	#region Resource_AisConnectException_ServerUnstarted
	/// <summary>
	/// Same zero-argument shape, with its own key.
	/// </summary>
	internal class Resource_AisConnectException_ServerUnstarted : IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AisConnectException.ServerUnstarted");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("AisConnectException.ServerUnstarted");
		}
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("AisConnectException.ServerUnstarted");
			} else {
				return ResourceFormatter.GetString("AisConnectException.ServerUnstarted", args );
			}
		}
	}

	#endregion

	#region Resource_AisConnectException_ServerDown
	/// <summary>
	/// Same zero-argument shape as the other AisConnectException messages.
	/// </summary>
	internal class Resource_AisConnectException_ServerDown : IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AisConnectException.ServerDown");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("AisConnectException.ServerDown");
		}
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("AisConnectException.ServerDown");
			} else {
				return ResourceFormatter.GetString("AisConnectException.ServerDown", args );
			}
		}
	}

	#endregion

	#region Resource_AisException_CollaborationInfoNotExisting
	/// <summary>
	/// Zero-argument message under an AisException key.
	/// </summary>
	internal class Resource_AisException_CollaborationInfoNotExisting : IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AisException.CollaborationInfoNotExisting");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("AisException.CollaborationInfoNotExisting");
		}
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("AisException.CollaborationInfoNotExisting");
			} else {
				return ResourceFormatter.GetString("AisException.CollaborationInfoNotExisting", args );
			}
		}
	}

	#endregion

	#region Resource_AisPasswordException_NotCorrect
	/// <summary>
	/// Zero-argument message; the instance methods behave like those of the other zero-argument
	/// classes.
	/// </summary>
	internal class Resource_AisPasswordException_NotCorrect : IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AisPasswordException.NotCorrect");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("AisPasswordException.NotCorrect");
		}
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("AisPasswordException.NotCorrect");
			} else {
				return ResourceFormatter.GetString("AisPasswordException.NotCorrect", args );
			}
		}
	}

	#endregion

	#region Resource_AisException_CollaborationInfoServiceNotExisting
	/// <summary>
	/// Zero-argument message under its own AisException key.
	/// </summary>
	internal class Resource_AisException_CollaborationInfoServiceNotExisting : IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AisException.CollaborationInfoServiceNotExisting");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("AisException.CollaborationInfoServiceNotExisting");
		}
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("AisException.CollaborationInfoServiceNotExisting");
			} else {
				return ResourceFormatter.GetString("AisException.CollaborationInfoServiceNotExisting", args );
			}
		}
	}

	#endregion

	#region Resource_ArgumentException_TargetComponentPath
	/// <summary>
	/// One-argument message: its single argument fills placeholder {0}.
	/// </summary>
	internal class Resource_ArgumentException_TargetComponentPath : IStringResource {
		/// <summary>
		/// The argument is boxed into a one-element array before formatting.
		/// </summary>
		public static string GetString(object arg0) {
			return ResourceFormatter.GetString("ArgumentException.TargetComponentPath", new object [] { arg0 });
		}
		public string GetResource() {
			return ResourceFormatter.GetString("ArgumentException.TargetComponentPath");
		}
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("ArgumentException.TargetComponentPath");
			} else {
				return ResourceFormatter.GetString("ArgumentException.TargetComponentPath", args );
			}
		}
	}

	#endregion

	#region Resource_AisException_AisServer_ClientsAssemblyVersion
	/// <summary>
	/// Zero-argument message; its key has three dot-separated parts rather than two.
	/// </summary>
	internal class Resource_AisException_AisServer_ClientsAssemblyVersion : IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AisException.AisServer.ClientsAssemblyVersion");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("AisException.AisServer.ClientsAssemblyVersion");
		}
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("AisException.AisServer.ClientsAssemblyVersion");
			} else {
				return ResourceFormatter.GetString("AisException.AisServer.ClientsAssemblyVersion", args );
			}
		}
	}

	#endregion

	#region Resource_AisComponentNotExistingException_Collaboration
	/// <summary>
	/// One-argument message, following the same pattern as the other one-argument classes.
	/// </summary>
	internal class Resource_AisComponentNotExistingException_Collaboration : IStringResource {
		/// <summary>
		/// Example: GetString("Main") formats the stored text with "Main" as {0}.
		/// </summary>
		public static string GetString(object arg0) {
			return ResourceFormatter.GetString("AisComponentNotExistingException.Collaboration", new object [] { arg0 });
		}
		public string GetResource() {
			return ResourceFormatter.GetString("AisComponentNotExistingException.Collaboration");
		}
		public string GetResource(params object[] args) {
			if(args == null) {
				return ResourceFormatter.GetString("AisComponentNotExistingException.Collaboration");
			} else {
				return ResourceFormatter.GetString("AisComponentNotExistingException.Collaboration", args );
			}
		}
	}

	#endregion
}
