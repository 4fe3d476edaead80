namespace LANSANIA.Branding {

	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Resources;

	/// <summary>
	/// Shared entry point for every branding string, image and icon. All lookups use one
	/// ResourceManager over the "LANSANIA.Branding.Resources.Local" resources, with the current UI
	/// culture.
	/// </summary>
	internal class ResourceFormatter {
		public static string GetString(string resourceId) {
			return ResourceManagerSingleton.Instance.GetString(resourceId);
		}

		public static string GetString(string resourceId, params object[] objects) {
			return string.Format(ResourceManagerSingleton.Instance.GetString(resourceId), objects);
		}

		public static Image GetImage(string resourceId) {
			return ResourceManagerSingleton.Instance.GetObject(resourceId) as Image;
		}

		public static Icon GetIcon(string resourceId) {
			return ResourceManagerSingleton.Instance.GetObject(resourceId) as Icon;
		}

		internal class ResourceManagerSingleton {
			private static ResourceManager _instance;

			private ResourceManagerSingleton() {}

			public static ResourceManager Instance {
				get {
					lock(typeof(ResourceManagerSingleton)) {
						if(_instance == null) {
							_instance = new ResourceManager("LANSANIA.Branding.Resources.Local", Assembly.GetExecutingAssembly());
						}
						return _instance;
					}
				}
			}
		}
	}
}
