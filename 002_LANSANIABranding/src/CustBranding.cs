/*
 * Exposes named branding strings and one image, with one small class per resource key that passes
 * its key to ResourceFormatter. Callers can use a class's static GetString or GetImage directly.
 * They can also give a dotted key to ResourceFactory, which rebuilds the class name by reflection,
 * creates an instance and returns it through one of the four resource interfaces. The mapping
 * works purely by name: "Resource_" plus the key with dots turned into underscores, in the
 * LANSANIA.Branding namespace. A new resource needs a class whose name follows that pattern
 * exactly, letter case included, and that implements the interface the caller will request.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: System.Reflection.AssemblyVersion("2.2.2240.0")]
[assembly: System.Reflection.AssemblyTitle("Branding")]
[assembly: System.Reflection.AssemblyDescription("")]
[assembly: System.Reflection.AssemblyConfiguration("")]
[assembly: System.Reflection.AssemblyProduct("AIS 2.0")]
namespace LANSANIA.Branding {
	using System;

	/// <summary>
	/// Each string resource class below has the same shape: a static GetString for direct typed
	/// calls, plus the two IStringResource overloads for callers that get an instance from
	/// ResourceFactory. In this class all three use the same literal key, and that key must equal
	/// the class name minus "Resource_", with underscores turned back into dots.
	/// </summary>
	internal class Resource_MMC_RootForm_Description : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("MMC.RootForm.Description");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("MMC.RootForm.Description");
		}
		/// <summary>
		/// A null array and an empty array take different routes. GetResource(null) reaches the
		/// first branch and asks for the key alone. GetResource((object)null) passes a one-element
		/// array holding null, and GetResource(new object[0]) passes an empty array; both take the
		/// second branch.
		/// </summary>
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("MMC.RootForm.Description");
			} else {
				return ResourceFormatter.GetString("MMC.RootForm.Description", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_MMC_RootForm_Title : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("MMC.RootForm.Title");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("MMC.RootForm.Title");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("MMC.RootForm.Title");
			} else {
				return ResourceFormatter.GetString("MMC.RootForm.Title", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_MMC_SnapIn_About_Description : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("MMC.SnapIn.About.Description");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("MMC.SnapIn.About.Description");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("MMC.SnapIn.About.Description");
			} else {
				return ResourceFormatter.GetString("MMC.SnapIn.About.Description", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	/// <summary>
	/// The key uses "Snapin" while the description key above uses "SnapIn". Type.GetType matches
	/// names case-sensitively by default, so a factory lookup with "MMC.SnapIn.About.Name" finds no
	/// class and yields null.
	/// </summary>
	internal class Resource_MMC_Snapin_About_Name : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("MMC.Snapin.About.Name");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("MMC.Snapin.About.Name");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("MMC.Snapin.About.Name");
			} else {
				return ResourceFormatter.GetString("MMC.Snapin.About.Name", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_Systray_AboutForm_Caption : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.AboutForm.Caption");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.AboutForm.Caption");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.AboutForm.Caption");
			} else {
				return ResourceFormatter.GetString("Systray.AboutForm.Caption", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_Systray_AboutForm_Name : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.AboutForm.Name");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.AboutForm.Name");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.AboutForm.Name");
			} else {
				return ResourceFormatter.GetString("Systray.AboutForm.Name", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	/// <summary>
	/// This class and the next differ only by the ".Caption" suffix, so their names stay distinct
	/// after the dot-to-underscore step: Resource_Systray_AlreadyRunning and
	/// Resource_Systray_AlreadyRunning_Caption.
	/// </summary>
	internal class Resource_Systray_AlreadyRunning : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.AlreadyRunning");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.AlreadyRunning");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.AlreadyRunning");
			} else {
				return ResourceFormatter.GetString("Systray.AlreadyRunning", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_Systray_AlreadyRunning_Caption : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.AlreadyRunning.Caption");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.AlreadyRunning.Caption");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.AlreadyRunning.Caption");
			} else {
				return ResourceFormatter.GetString("Systray.AlreadyRunning.Caption", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_Systray_ServerHandler_RemoteObjectError_Caption : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.ServerHandler.RemoteObjectError.Caption");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.ServerHandler.RemoteObjectError.Caption");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.ServerHandler.RemoteObjectError.Caption");
			} else {
				return ResourceFormatter.GetString("Systray.ServerHandler.RemoteObjectError.Caption", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_Systray_SystrayForm_AISServerError : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.SystrayForm.AISServerError");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.SystrayForm.AISServerError");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.SystrayForm.AISServerError");
			} else {
				return ResourceFormatter.GetString("Systray.SystrayForm.AISServerError", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_Systray_SystrayForm_Disconnected : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.SystrayForm.Disconnected");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.SystrayForm.Disconnected");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.SystrayForm.Disconnected");
			} else {
				return ResourceFormatter.GetString("Systray.SystrayForm.Disconnected", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_Systray_SystrayForm_Text : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.SystrayForm.Text");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.SystrayForm.Text");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.SystrayForm.Text");
			} else {
				return ResourceFormatter.GetString("Systray.SystrayForm.Text", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	/// <summary>
	/// Only this class has a static accessor that needs arguments. It has no parameterless static
	/// GetString.
	/// </summary>
	internal class Resource_Systray_SystrayStarter_ErrorStartingMMC : IStringResource {

		/// <summary>
		/// arg0 and arg1 go into a two-element array in that order, and the array is handed to
		/// ResourceFormatter with the key. A caller that has a different number of values must use
		/// the instance GetResource(params object[]) instead.
		/// </summary>
		public static string GetString(object arg0, object arg1) {
			 string resourceName = "Systray.SystrayStarter.ErrorStartingMMC"; 
			 object[] args = { arg0, arg1 }; 
			 return ResourceFormatter.GetString(resourceName, args);
		}
		/// <summary>
		/// Unlike the static GetString above, this overload passes no arguments, so the caller gets
		/// whatever ResourceFormatter returns for the bare key.
		/// </summary>
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.SystrayStarter.ErrorStartingMMC");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.SystrayStarter.ErrorStartingMMC");
			} else {
				return ResourceFormatter.GetString("Systray.SystrayStarter.ErrorStartingMMC", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	/// <summary>
	/// The key ends in a lowercase ".caption", while the other caption keys end in ".Caption". A
	/// factory lookup must use this exact casing to reach the class.
	/// </summary>
	internal class Resource_Systray_SystrayStarter_ErrorStartingMMC_caption : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.SystrayStarter.ErrorStartingMMC.caption");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.SystrayStarter.ErrorStartingMMC.caption");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.SystrayStarter.ErrorStartingMMC.caption");
			} else {
				return ResourceFormatter.GetString("Systray.SystrayStarter.ErrorStartingMMC.caption", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_Systray_SystrayStarter_IntegrationServiceAdministrator : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.SystrayStarter.IntegrationServiceAdministrator");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.SystrayStarter.IntegrationServiceAdministrator");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.SystrayStarter.IntegrationServiceAdministrator");
			} else {
				return ResourceFormatter.GetString("Systray.SystrayStarter.IntegrationServiceAdministrator", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_Systray_SystrayStarter_IntegrationServiceManager : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.SystrayStarter.IntegrationServiceManager");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.SystrayStarter.IntegrationServiceManager");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.SystrayStarter.IntegrationServiceManager");
			} else {
				return ResourceFormatter.GetString("Systray.SystrayStarter.IntegrationServiceManager", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	/// <summary>
	/// Implements only IImageResource, so it has no GetString and no argument overload.
	/// CreateStringResource("WizardLeftPaneImage") still constructs this class, but the "as
	/// IStringResource" cast then yields null.
	/// </summary>
	internal class Resource_WizardLeftPaneImage : IImageResource {

		/// <summary>
		/// The static accessor and the instance method both ask ResourceFormatter for the same
		/// image key, so either route yields the image ResourceFormatter provides for that key.
		/// </summary>
		public static System.Drawing.Image GetImage() {
			return ResourceFormatter.GetImage("WizardLeftPaneImage");
		}
		public System.Drawing.Image GetResource() {
			return ResourceFormatter.GetImage("WizardLeftPaneImage");
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_Systray_StartService : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.StartService");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.StartService");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.StartService");
			} else {
				return ResourceFormatter.GetString("Systray.StartService", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_Systray_StopService : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("Systray.StopService");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("Systray.StopService");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("Systray.StopService");
			} else {
				return ResourceFormatter.GetString("Systray.StopService", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_MMC_Wizard_NewServerRoot_CompletionPage_DefaultSelected : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.CompletionPage.DefaultSelected");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.CompletionPage.DefaultSelected");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.CompletionPage.DefaultSelected");
			} else {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.CompletionPage.DefaultSelected", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_MMC_Wizard_NewServerRoot_CompletionPage_Title : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.CompletionPage.Title");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.CompletionPage.Title");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.CompletionPage.Title");
			} else {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.CompletionPage.Title", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_MMC_Wizard_NewServerRoot_ConnectionTypePage_RadioBtn2 : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.ConnectionTypePage.RadioBtn2");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.ConnectionTypePage.RadioBtn2");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.ConnectionTypePage.RadioBtn2");
			} else {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.ConnectionTypePage.RadioBtn2", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_MMC_Wizard_NewServerRoot_ConnectionTypePage_Title : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.ConnectionTypePage.Title");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.ConnectionTypePage.Title");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.ConnectionTypePage.Title");
			} else {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.ConnectionTypePage.Title", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_MMC_Wizard_NewServerRoot_DetailPage_lblUri : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.DetailPage.lblUri");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.DetailPage.lblUri");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.DetailPage.lblUri");
			} else {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.DetailPage.lblUri", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_MMC_Wizard_NewServerRoot_WelcomePage_Description : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.WelcomePage.Description");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.WelcomePage.Description");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.WelcomePage.Description");
			} else {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.WelcomePage.Description", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	internal class Resource_MMC_Wizard_NewServerRoot_WelcomePage_Title : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.WelcomePage.Title");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.WelcomePage.Title");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.WelcomePage.Title");
			} else {
				return ResourceFormatter.GetString("MMC.Wizard.NewServerRoot.WelcomePage.Title", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;

	/// <summary>
	/// The value comes back as a string, like every other IStringResource. Any conversion to a
	/// colour is left to the caller.
	/// </summary>
	internal class Resource_ForeColor : IStringResource {

		public static string GetString() {
			return ResourceFormatter.GetString("ForeColor");
		}
		public string GetResource() {
			return ResourceFormatter.GetString("ForeColor");
		}
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return ResourceFormatter.GetString("ForeColor");
			} else {
				return ResourceFormatter.GetString("ForeColor", args);
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;
	using System.Reflection;

	/// <summary>
	/// All five methods build the type name in the same three steps and return null when no type of
	/// that name exists. They differ in the interface the instance is cast to, and in that only
	/// GetResourceAsObject catches exceptions.
	/// </summary>
	internal class ResourceFactory {

		/// <summary>
		/// Maps a key such as "WizardLeftPaneImage" to the type
		/// "LANSANIA.Branding.Resource_WizardLeftPaneImage" and instantiates it. The result is null
		/// when no such type exists, or when the type exists but does not implement IImageResource.
		/// Exceptions from Activator.CreateInstance are not caught here.
		/// </summary>
		public static IImageResource CreateImageResource(string resourceName) {
			// The prefix, the dot-to-underscore replacement and the namespace must stay in step
			// with the class names below. For example, "MMC.RootForm.Title" becomes
			// "LANSANIA.Branding.Resource_MMC_RootForm_Title". Because dots become underscores, the
			// keys "A.B" and "A_B" reach the same class.
			resourceName = ("Resource_" + resourceName);
			resourceName = resourceName.Replace(".", "_");
			resourceName = ("LANSANIA.Branding." + resourceName);
			// Given a namespace-qualified name without an assembly name, Type.GetType searches
			// only the calling assembly and mscorlib. Resource classes therefore have to live in
			// this assembly to be found.
			Type resourceType = Type.GetType(resourceName);
			if ((resourceType == null)) {
				return null;
			} else {
				return (Activator.CreateInstance(resourceType) as IImageResource);
			}
		}

		/// <summary>
		/// Same steps as CreateImageResource. No class in this file implements IIconResource, so
		/// for every key defined here the instance is created and then the cast yields null.
		/// </summary>
		public static IIconResource CreateIconResource(string resourceName) {
			resourceName = ("Resource_" + resourceName);
			resourceName = resourceName.Replace(".", "_");
			resourceName = ("LANSANIA.Branding." + resourceName);
			Type resourceType = Type.GetType(resourceName);
			if ((resourceType == null)) {
				return null;
			} else {
				return (Activator.CreateInstance(resourceType) as IIconResource);
			}
		}

		/// <summary>
		/// No class in this file implements IObjectResource, so for each key defined here this
		/// returns null after constructing the instance.
		/// </summary>
		public static IObjectResource CreateObjectResource(string resourceName) {
			resourceName = ("Resource_" + resourceName);
			resourceName = resourceName.Replace(".", "_");
			resourceName = ("LANSANIA.Branding." + resourceName);
			Type resourceType = Type.GetType(resourceName);
			if ((resourceType == null)) {
				return null;
			} else {
				return (Activator.CreateInstance(resourceType) as IObjectResource);
			}
		}

		/// <summary>
		/// Example: "Systray.StartService" becomes
		/// "LANSANIA.Branding.Resource_Systray_StartService", and the cast succeeds. "ForeColor"
		/// also succeeds, but "WizardLeftPaneImage" yields null because that class is not an
		/// IStringResource.
		/// </summary>
		public static IStringResource CreateStringResource(string resourceName) {
			resourceName = ("Resource_" + resourceName);
			resourceName = resourceName.Replace(".", "_");
			resourceName = ("LANSANIA.Branding." + resourceName);
			Type resourceType = Type.GetType(resourceName);
			if ((resourceType == null)) {
				return null;
			} else {
				return (Activator.CreateInstance(resourceType) as IStringResource);
			}
		}

		/// <summary>
		/// Returns the result of the parameterless GetResource without the caller knowing the
		/// interface: a string for the string classes, an Image for Resource_WizardLeftPaneImage. A
		/// failed lookup, constructor or invocation yields null instead of an exception.
		/// </summary>
		public static Object GetResourceAsObject(string resourceName) {
			try {
				resourceName = ("Resource_" + resourceName);
				resourceName = resourceName.Replace(".", "_");
				resourceName = ("LANSANIA.Branding." + resourceName);
				Type resourceType = Type.GetType(resourceName);
				// An empty key becomes "LANSANIA.Branding.Resource_", which names no class here,
				// so the method returns null.
				if ((resourceType == null)) {
					return null;
				}
				Object resourceObj = null;
				// If the type has no public parameterless GetResource, the GetMethod call below
				// returns null. GetParameters then throws, and the catch turns that into a null
				// result.
				resourceObj = Activator.CreateInstance(resourceType);
				// GetMethod looks up the parameterless "GetResource", which every resource class
				// declares, so types that also declare other overloads of it still resolve.
				System.Reflection.ParameterInfo[] parms = resourceType.GetMethod("GetResource", Type.EmptyTypes).GetParameters();
				// methodArgs gets one slot per parameter of the overload found. For the
				// parameterless GetResource that is zero slots, so the loop body never runs and
				// InvokeMember receives an empty array.
				Object[] methodArgs = new Object[parms.Length];
				for ( int i = 0; (i < parms.Length); i = (i + 1) ) {
					methodArgs[i] = parms[i].Name;
				}
				BindingFlags methodInvoke = System.Reflection.BindingFlags.InvokeMethod;
				// InvokeMember looks GetResource up again by name on the instance created above.
				// The empty argument array is what steers it to the parameterless overload.
				return resourceType.InvokeMember("GetResource", methodInvoke, null, resourceObj, methodArgs);
			} catch (Exception) {
				return null;
			}
		}
	}
}
namespace LANSANIA.Branding {

	using System;
	using System.Drawing;

	/// <summary>
	/// Icon counterpart of IImageResource, which CreateIconResource casts to.
	/// </summary>
	internal interface IIconResource {

		Icon GetResource();
	}
}
namespace LANSANIA.Branding {

	using System;
	using System.Drawing;

	/// <summary>
	/// Only Resource_WizardLeftPaneImage implements this. CreateImageResource returns it, and the
	/// caller then calls GetResource to obtain the Image.
	/// </summary>
	internal interface IImageResource {

		Image GetResource();
	}
}
namespace LANSANIA.Branding {

	using System;

	/// <summary>
	/// Interface that CreateObjectResource casts to, for resources returned as a plain object.
	/// </summary>
	internal interface IObjectResource {

		object GetResource();
	}
}
namespace LANSANIA.Branding {

	using System;

	/// <summary>
	/// A call written GetResource() with no arguments binds to the parameterless member, not to the
	/// params overload with an empty array. The params overload runs only when an argument list or
	/// an explicit array is supplied.
	/// </summary>
	internal interface IStringResource {

		/// <summary>
		/// Can receive a null array when the caller passes null directly. Each implementation in
		/// this file then falls back to the key without arguments.
		/// </summary>
		string GetResource(params object[] args);

		string GetResource();
	}
}
