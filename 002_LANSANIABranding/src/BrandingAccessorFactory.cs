namespace LANSANIA.Branding {

	using System;

	/// <summary>
	/// Sets up the branding accessors (the BrandingResource_* classes) before the snap-in or the
	/// tray tool shows anything: the branding resources of this assembly are opened at once, so a
	/// missing resource set shows at start and not in the middle of a window.
	/// </summary>
	public sealed class BrandingAccessorFactory {

		private BrandingAccessorFactory() {}

		/// <summary>The accessor the icon lists ask for branding icons.</summary>
		public static readonly BrandingAccessorFactory Current = new BrandingAccessorFactory();

		/// <summary>The branding icon of that name, or null where the branding has none.</summary>
		public System.Drawing.Icon GetIcon(string name) {
			return ResourceFormatter.GetIcon(name);
		}

		public static void Initialize() {
			ResourceFormatter.ResourceManagerSingleton.Instance.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true);
		}

		/// <summary>
		/// Called again with each server connection (an IServerService proxy). The server's own
		/// branding (Branding.xml) stays on the server, so the client's texts and images come from
		/// this assembly's resources; the proxy is taken as an object so that this assembly needs
		/// no reference to the server definitions, and no call is made on it.
		/// </summary>
		public static void Initialize(object serverService) {
			Initialize();
		}
	}
}
