/*
 * Exposes each branding text, icon, image and colour through a static getter on a class of its
 * own, so callers name a resource by type rather than by key string. Strings either pass through
 * to the matching Resource_* class or, like the icons, images and background colour, go straight
 * to ResourceFormatter, which reads one shared ResourceManager. Nothing is cached in these
 * classes: each call repeats the lookup, so for the keys read through ResourceFormatter the
 * current UI culture at the time of the call decides the result.
 */
namespace LANSANIA.Branding {

	using System;
	using System.Drawing;

	// The public face of the branding resources for the console snap-in and the tray tool: one
	// class per key. Where an internal Resource_* class holds the key, it is passed through; the
	// other keys (icons, images, BackgroundColor, MMC.AIS.Application.Name) are read here.

	public class BrandingResource_MMC_SnapIn_About_Description {
		/// <summary>
		/// Each pass-through getter returns whatever the Resource_* class returns; no text is
		/// changed or given a default here.
		/// </summary>
		public static string GetString() {
			return Resource_MMC_SnapIn_About_Description.GetString();
		}
	}

	public class BrandingResource_MMC_Snapin_About_Name {
		public static string GetString() {
			return Resource_MMC_Snapin_About_Name.GetString();
		}
	}

	public class BrandingResource_MMC_Wizard_NewServerRoot_ConnectionTypePage_RadioBtn2 {
		public static string GetString() {
			return Resource_MMC_Wizard_NewServerRoot_ConnectionTypePage_RadioBtn2.GetString();
		}
	}

	public class BrandingResource_MMC_Wizard_NewServerRoot_ConnectionTypePage_Title {
		public static string GetString() {
			return Resource_MMC_Wizard_NewServerRoot_ConnectionTypePage_Title.GetString();
		}
	}

	public class BrandingResource_MMC_Wizard_NewServerRoot_DetailPage_lblUri {
		public static string GetString() {
			return Resource_MMC_Wizard_NewServerRoot_DetailPage_lblUri.GetString();
		}
	}

	public class BrandingResource_Systray_AboutForm_Caption {
		public static string GetString() {
			return Resource_Systray_AboutForm_Caption.GetString();
		}
	}

	public class BrandingResource_Systray_AboutForm_Name {
		public static string GetString() {
			return Resource_Systray_AboutForm_Name.GetString();
		}
	}

	public class BrandingResource_Systray_AlreadyRunning {
		public static string GetString() {
			return Resource_Systray_AlreadyRunning.GetString();
		}
	}

	public class BrandingResource_Systray_AlreadyRunning_Caption {
		public static string GetString() {
			return Resource_Systray_AlreadyRunning_Caption.GetString();
		}
	}

	public class BrandingResource_Systray_ServerHandler_RemoteObjectError_Caption {
		public static string GetString() {
			return Resource_Systray_ServerHandler_RemoteObjectError_Caption.GetString();
		}
	}

	public class BrandingResource_Systray_StartService {
		public static string GetString() {
			return Resource_Systray_StartService.GetString();
		}
	}

	public class BrandingResource_Systray_StopService {
		public static string GetString() {
			return Resource_Systray_StopService.GetString();
		}
	}

	public class BrandingResource_Systray_SystrayForm_AISServerError {
		public static string GetString() {
			return Resource_Systray_SystrayForm_AISServerError.GetString();
		}
	}

	public class BrandingResource_Systray_SystrayForm_Disconnected {
		public static string GetString() {
			return Resource_Systray_SystrayForm_Disconnected.GetString();
		}
	}

	public class BrandingResource_Systray_SystrayForm_Text {
		public static string GetString() {
			return Resource_Systray_SystrayForm_Text.GetString();
		}
	}

	public class BrandingResource_Systray_SystrayStarter_ErrorStartingMMC_caption {
		public static string GetString() {
			return Resource_Systray_SystrayStarter_ErrorStartingMMC_caption.GetString();
		}
	}

	public class BrandingResource_Systray_SystrayStarter_IntegrationServiceAdministrator {
		public static string GetString() {
			return Resource_Systray_SystrayStarter_IntegrationServiceAdministrator.GetString();
		}
	}

	public class BrandingResource_Systray_SystrayStarter_IntegrationServiceManager {
		public static string GetString() {
			return Resource_Systray_SystrayStarter_IntegrationServiceManager.GetString();
		}
	}

	public class BrandingResource_Systray_SystrayStarter_ErrorStartingMMC {
		/// <summary>
		/// The two arguments are handed on unchanged and in order; how they enter the text is left
		/// to the Resource_* class.
		/// </summary>
		public static string GetString(object arg0, object arg1) {
			return Resource_Systray_SystrayStarter_ErrorStartingMMC.GetString(arg0, arg1);
		}
	}

	public class BrandingResource_MMC_AIS_Application_Name {
		public static string GetString() {
			// The key is written out here with its dots; a key missing from the resources gives
			// null, since ResourceManager.GetString returns null for an unknown name.
			return ResourceFormatter.GetString("MMC.AIS.Application.Name");
		}
	}

	public class BrandingResource_Icon_AIS_Small {
		public static Icon GetIcon() {
			// GetObject returns null for an unknown name, and the as cast turns a resource of
			// another type into null, so callers get null in both cases rather than an exception.
			return ResourceFormatter.GetIcon("Icon_AIS_Small");
		}
	}

	public class BrandingResource_Icon_AIS_Disabled_Small {
		public static Icon GetIcon() {
			return ResourceFormatter.GetIcon("Icon_AIS_Disabled_Small");
		}
	}

	public class BrandingResource_Icon_AIS_Medium {
		public static Icon GetIcon() {
			return ResourceFormatter.GetIcon("Icon_AIS_Medium");
		}
	}

	public class BrandingResource_Icon_App_Medium {
		public static Icon GetIcon() {
			return ResourceFormatter.GetIcon("Icon_App_Medium");
		}
	}

	public class BrandingResource_Image_AIS_Large {
		/// <summary>
		/// Same rules as the icons: a missing key or an entry that is not an Image yields null.
		/// </summary>
		public static Image GetImage() {
			return ResourceFormatter.GetImage("Image_AIS_Large");
		}
	}

	public class BrandingResource_Image_AIS_Medium {
		public static Image GetImage() {
			return ResourceFormatter.GetImage("Image_AIS_Medium");
		}
	}

	public class BrandingResource_Image_PRIDALIN_Large {
		public static Image GetImage() {
			return ResourceFormatter.GetImage("Image_PRIDALIN_Large");
		}
	}

	public class BrandingResource_FormView_AIS {
		public static Image GetImage() {
			return ResourceFormatter.GetImage("FormView_AIS");
		}
	}

	public class BrandingResource_FormView_Arrows {
		public static Image GetImage() {
			return ResourceFormatter.GetImage("FormView_Arrows");
		}
	}

	// The colours are stored as text ("#RRGGBB" or a colour name).
	public class BrandingResource_ForeColor {
		public static Color GetColor() {
			// FromHtml parses the text, so "#1E90FF" gives R 30, G 144, B 255.
			return ColorTranslator.FromHtml(Resource_ForeColor.GetString());
		}
	}

	public class BrandingResource_BackgroundColor {
		public static Color GetColor() {
			// A null or empty text yields Color.Empty, while text that FromHtml cannot parse
			// throws instead of falling back.
			return ColorTranslator.FromHtml(ResourceFormatter.GetString("BackgroundColor"));
		}
	}
}
