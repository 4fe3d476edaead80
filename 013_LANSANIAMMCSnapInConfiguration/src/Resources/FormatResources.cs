/*
 * Wraps each of a set of dotted resource keys for the adapter-extension and application wizards in
 * its own small class, so a caller can fetch text by naming a type instead of spelling the key.
 * Every class follows one pattern: a static GetString and an instance GetResource both pass the
 * class's fixed key to ResourceFormatter.GetString, and a GetResource(params object[]) overload
 * passes the caller's arguments along with that key. No class has fields, so instances are
 * interchangeable and the methods can be called in any order. Lookup and formatting of the text
 * are left to ResourceFormatter; each class only picks its key and which of the two
 * ResourceFormatter.GetString overloads to call.
 */
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	/// <summary>
	/// Resolves key Wizard.AdapterExtension.SelectionPage.DescriptionEntity. Its three methods show
	/// the shape every class below repeats with only the key string changed. The key is written
	/// three times per class, so a rename has to touch all three literals, or the static path and
	/// the instance paths will return different entries.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_DescriptionEntity : IStringResource
	{
		/// <summary>
		/// Static entry point for code that has no instance. It makes the same lookup as the
		/// parameterless GetResource below, so either can be used.
		/// </summary>
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.DescriptionEntity");
		}

		/// <summary>
		/// Instance form of the same key-only lookup. A call written as GetResource() with no
		/// arguments binds here, not to the params overload, because C# prefers a candidate that
		/// needs no expanded params form.
		/// </summary>
		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.DescriptionEntity");
		}

		/// <summary>
		/// The params array is passed through as is. GetResource("x") arrives as args = { "x" };
		/// GetResource(null) arrives with args itself null; GetResource((object)null) arrives as a
		/// one-element array holding null.
		/// </summary>
		public string GetResource(params object[] args)
		{
			// A null array is sent to the key-only overload instead of being handed to formatting,
			// so GetResource(null) returns the same as GetResource().
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.DescriptionEntity");
			}
			// Any non-null array reaches the formatting overload, including an empty one passed
			// explicitly as new object[0], and a one-element array whose only item is null.
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.DescriptionEntity", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.AdapterExtension.SelectionPage.Selection, a key directly under the selection
	/// page and outside its Title and SubTitle groups.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Selection : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Selection");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Selection");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Selection");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Selection", args);
		}
	}
	/// <summary>
	/// Begins the SelectionPage.SubTitle group. The classes from here through the Service suffix
	/// each bind one suffix: Association, Entity, EventAgent, Identity, Journal, Query, Report,
	/// Reportlet and Service.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Association : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Association");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Association");
		}

		/// <summary>
		/// With args = { "a", "b" }, the call passes key SelectionPage.SubTitle.Association
		/// together with that two-item array to the formatting overload.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Association");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Association", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.SubTitle.Entity, written with a dot. This is a separate key from the
	/// SubTitleEntity entry further down.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Entity : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Entity");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Entity");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Entity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Entity", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.SubTitle.EventAgent; the suffix keeps its internal capital, and the
	/// key string must match the resource entry exactly as written.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_EventAgent : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.EventAgent");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.EventAgent");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.EventAgent");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.EventAgent", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.SubTitle.Identity using the same three-method shape as the rest.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Identity : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Identity");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Identity");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Identity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Identity", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.SubTitle.Journal.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Journal : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Journal");
		}

		/// <summary>
		/// The class keeps no copy of the returned text, so each call repeats the lookup through
		/// ResourceFormatter.
		/// </summary>
		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Journal");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Journal");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Journal", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.SubTitle.Query.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Query : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Query");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Query");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Query");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Query", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.SubTitle.Report, which is a distinct key from the Reportlet entry
	/// that follows.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Report : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Report");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Report");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Report");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Report", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.SubTitle.Reportlet.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Reportlet : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Reportlet");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Reportlet");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Reportlet");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Reportlet", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.SubTitle.Service, the last suffix of the dotted SubTitle group.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Service : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Service");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Service");
		}

		/// <summary>
		/// When args is null, this takes the key-only path; otherwise the caller's array goes to
		/// the formatting overload as it is.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Service");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitle.Service", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.SubTitleEntity, with no dot between SubTitle and Entity. It is
	/// therefore a different entry from SelectionPage.SubTitle.Entity above, and the two classes
	/// can return different text.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_SubTitleEntity : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitleEntity");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitleEntity");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitleEntity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.SubTitleEntity", args);
		}
	}
	/// <summary>
	/// Begins the SelectionPage.Title group. The classes through the Service suffix bind
	/// Association, Entity, EventAgent, Identity, Journal, Query, Reportlet and Service.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Title_Association : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Association");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Association");
		}

		/// <summary>
		/// This class's key, SelectionPage.Title.Association, differs from the SubTitle.Association
		/// key only in its third segment, so check the segment when choosing a class.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Association");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Association", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.Title.Entity.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Title_Entity : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Entity");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Entity");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Entity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Entity", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.Title.EventAgent.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Title_EventAgent : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.EventAgent");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.EventAgent");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.EventAgent");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.EventAgent", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.Title.Identity.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Title_Identity : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Identity");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Identity");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Identity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Identity", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.Title.Journal.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Title_Journal : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Journal");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Journal");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Journal");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Journal", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.Title.Query.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Title_Query : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Query");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Query");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Query");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Query", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.Title.Reportlet.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Title_Reportlet : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Reportlet");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Reportlet");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Reportlet");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Reportlet", args);
		}
	}
	/// <summary>
	/// Resolves SelectionPage.Title.Service, the last key in the selection page's Title group.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Title_Service : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Service");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Service");
		}

		/// <summary>
		/// Because the method has no fields to read, creating a throwaway instance just to call it
		/// changes nothing but the allocation.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Service");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Title.Service", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.AdapterExtension.ServiceCapital, a key directly under AdapterExtension
	/// rather than under SelectionPage.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_ServiceCapital : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.ServiceCapital");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.ServiceCapital");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.ServiceCapital");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.ServiceCapital", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.AdapterExtension.Services, the other key at this level. Its plural name
	/// makes it a separate entry from ServiceCapital and from the Service-suffixed keys.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_Services : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Services");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Services");
		}

		/// <summary>
		/// Passing an empty array built by the caller still reaches the formatting overload,
		/// because only a null array is checked here.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.Services");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Services", args);
		}
	}
	/// <summary>
	/// Begins the Wizard.AdapterExtension.Title group. It has the same suffixes as
	/// SelectionPage.Title but no SelectionPage segment, so each class here names a different key
	/// from its look-alike above.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_Title_Association : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Association");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Association");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Association");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Association", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.AdapterExtension.Title.Entity, which is not the SelectionPage.Title.Entity
	/// key.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_Title_Entity : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Entity");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Entity");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Entity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Entity", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.AdapterExtension.Title.EventAgent.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_Title_EventAgent : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.EventAgent");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.EventAgent");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.EventAgent");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.EventAgent", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.AdapterExtension.Title.Identity.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_Title_Identity : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Identity");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Identity");
		}

		/// <summary>
		/// Sending GetResource(null) here returns the same as the static GetString, because both
		/// end in the key-only overload.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Identity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Identity", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.AdapterExtension.Title.Journal.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_Title_Journal : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Journal");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Journal");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Journal");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Journal", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.AdapterExtension.Title.Query.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_Title_Query : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Query");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Query");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Query");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Query", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.AdapterExtension.Title.Reportlet.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_Title_Reportlet : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Reportlet");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Reportlet");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Reportlet");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Reportlet", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.AdapterExtension.Title.Service, the last class under the AdapterExtension
	/// prefix.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_Title_Service : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Service");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Service");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Service");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.Title.Service", args);
		}
	}
	/// <summary>
	/// Begins the Wizard.Application keys. The pattern is unchanged; only the second key segment
	/// differs from the classes above.
	/// </summary>
	internal class Resource_Wizard_Application_ApplicationAlerts : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.Application.ApplicationAlerts");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.Application.ApplicationAlerts");
		}

		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.Application.ApplicationAlerts");
			}
			return ResourceFormatter.GetString("Wizard.Application.ApplicationAlerts", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.Application.ApplicationName.
	/// </summary>
	internal class Resource_Wizard_Application_ApplicationName : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.Application.ApplicationName");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.Application.ApplicationName");
		}

		/// <summary>
		/// With args = { 3 }, the call passes key Wizard.Application.ApplicationName and that
		/// one-item array to the formatting overload; the method does nothing with the value
		/// itself.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.Application.ApplicationName");
			}
			return ResourceFormatter.GetString("Wizard.Application.ApplicationName", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.Application.CantCreate. This key and the caption key below are fetched by
	/// separate calls, so arguments given to one are not applied to the other.
	/// </summary>
	internal class Resource_Wizard_Application_CantCreate : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.Application.CantCreate");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.Application.CantCreate");
		}

		/// <summary>
		/// Only this overload forwards arguments; GetString and the parameterless GetResource
		/// always use the key-only lookup.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.Application.CantCreate");
			}
			return ResourceFormatter.GetString("Wizard.Application.CantCreate", args);
		}
	}
	/// <summary>
	/// Resolves Wizard.Application.CantCreateCaption, the last class in the file, built on the same
	/// three-method shape as every class before it.
	/// </summary>
	internal class Resource_Wizard_Application_CantCreateCaption : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("Wizard.Application.CantCreateCaption");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Wizard.Application.CantCreateCaption");
		}

		public string GetResource(params object[] args)
		{
			// Keeps the same null rule as every other class, so GetResource(null) and
			// GetResource() give the same result for this key.
			if (args == null)
			{
				return ResourceFormatter.GetString("Wizard.Application.CantCreateCaption");
			}
			return ResourceFormatter.GetString("Wizard.Application.CantCreateCaption", args);
		}
	}
}
