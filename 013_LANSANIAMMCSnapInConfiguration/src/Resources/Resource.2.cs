/*
 * Gives each display-string key its own small class that implements IStringResource, so callers
 * can fetch the text either through a static GetString call or through the interface. Each class
 * hard-codes one key literal and passes it to ResourceFormatter.GetString, with or without
 * arguments. No class holds state, and the methods need no particular call order. Keys whose
 * static accessor takes arguments (the delete questions and property sheet captions) pass those
 * values straight through. The instance GetResource(params) overload falls back to the key-only
 * call when handed a null array.
 */
using System.Text;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps the key "AIS.SnapIn.Task.RegisterHostProcess". The same literal appears in all four
	/// calls, so renaming the key means editing every one of them, or the static and interface
	/// paths will fetch different entries.
	/// </summary>
	internal class Resource_AIS_SnapIn_Task_RegisterHostProcess : IStringResource {
		/// <summary>
		/// Static accessor for call sites that know the concrete class. It takes no arguments, so
		/// it always uses the key-only ResourceFormatter.GetString form.
		/// </summary>
		public static string GetString() { return ResourceFormatter.GetString("AIS.SnapIn.Task.RegisterHostProcess"); }

		/// <summary>
		/// Interface form with no arguments. A call written as GetResource() binds here rather than
		/// to the params overload, because C# prefers the candidate that needs no expanded params
		/// array.
		/// </summary>
		public string GetResource() { return ResourceFormatter.GetString("AIS.SnapIn.Task.RegisterHostProcess"); }

		/// <summary>
		/// Reached only with at least one argument or an explicit array. For example,
		/// GetResource(new object[0]) arrives with an empty array and takes the else branch, while
		/// GetResource(null) arrives with args itself null.
		/// </summary>
		public string GetResource(params object[] args) {
			// A null array is routed to the key-only call, so no null argument list is passed on
			// from here. GetResource((object)null) is different: it builds a one-element array
			// holding null and takes the else branch.
			if (args == null) {
				return ResourceFormatter.GetString("AIS.SnapIn.Task.RegisterHostProcess");
			} else {
				// The array is passed on unchanged, so element order is what the formatter sees.
				// In GetResource("a", "b"), "a" is args[0] and "b" is args[1].
				return ResourceFormatter.GetString("AIS.SnapIn.Task.RegisterHostProcess", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Same pattern as the class above, but keyed on "AIS.SnapIn.Task.RegisterHostProcess.Status".
	/// Only the extra ".Status" segment distinguishes the two entries, so a typo here silently
	/// selects the other key's text.
	/// </summary>
	internal class Resource_AIS_SnapIn_Task_RegisterHostProcess_Status : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AIS.SnapIn.Task.RegisterHostProcess.Status"); }

		public string GetResource() { return ResourceFormatter.GetString("AIS.SnapIn.Task.RegisterHostProcess.Status"); }

		public string GetResource(params object[] args) {
			// Same null check as the other classes. A null array means "no arguments", not "one
			// null argument".
			if (args == null) {
				return ResourceFormatter.GetString("AIS.SnapIn.Task.RegisterHostProcess.Status");
			} else {
				return ResourceFormatter.GetString("AIS.SnapIn.Task.RegisterHostProcess.Status", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AIS.SnapIn.Transformation.CodeLanguages". Its static accessor takes no arguments, so
	/// any values must go through the interface overload taking params.
	/// </summary>
	internal class Resource_AIS_SnapIn_Transformation_CodeLanguages : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.CodeLanguages"); }

		public string GetResource() { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.CodeLanguages"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.CodeLanguages");
			} else {
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.CodeLanguages", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AIS.SnapIn.Transformation.Delete.Caption". It is paired by key prefix with the
	/// Delete.Question class below, and the two keys are fetched independently.
	/// </summary>
	internal class Resource_AIS_SnapIn_Transformation_Delete_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.Delete.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.Delete.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.Delete.Caption");
			} else {
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.Delete.Caption", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AIS.SnapIn.Transformation.Delete.Question". It is the only class here whose static
	/// accessor takes four arguments.
	/// </summary>
	internal class Resource_AIS_SnapIn_Transformation_Delete_Question : IStringResource {
		/// <summary>
		/// Forwards arg0 through arg3 in that order. Swapping the parameters here would swap them
		/// in the returned text without any compile error, since all four are typed as object.
		/// </summary>
		public static string GetString(object arg0, object arg1, object arg2, object arg3) { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.Delete.Question", arg0, arg1, arg2, arg3); }

		/// <summary>
		/// Passes no arguments, unlike the static accessor. An interface caller who wants the four
		/// values applied must call GetResource with four values instead.
		/// </summary>
		public string GetResource() { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.Delete.Question"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.Delete.Question");
			} else {
				// With four values, for example GetResource(a, b, c, d), this branch hands the
				// formatter the same arguments the static GetString(a, b, c, d) would.
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.Delete.Question", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AIS.SnapIn.Transformation.ExportSource". It has an argument-free static accessor, the
	/// same shape as the other keys that take no values.
	/// </summary>
	internal class Resource_AIS_SnapIn_Transformation_ExportSource : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.ExportSource"); }

		public string GetResource() { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.ExportSource"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.ExportSource");
			} else {
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.ExportSource", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AIS.SnapIn.Transformation.NoApplication". All three methods use the identical
	/// literal.
	/// </summary>
	internal class Resource_AIS_SnapIn_Transformation_NoApplication : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.NoApplication"); }

		public string GetResource() { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.NoApplication"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.NoApplication");
			} else {
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.NoApplication", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AIS.SnapIn.Transformation.UseTemplate". The interface overloads let code holding only
	/// an IStringResource fetch this text without naming the class.
	/// </summary>
	internal class Resource_AIS_SnapIn_Transformation_UseTemplate : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.UseTemplate"); }

		public string GetResource() { return ResourceFormatter.GetString("AIS.SnapIn.Transformation.UseTemplate"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.UseTemplate");
			} else {
				return ResourceFormatter.GetString("AIS.SnapIn.Transformation.UseTemplate", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AIS.SnapIn.TransformationTemplateCollection". This key has no dot between
	/// Transformation and TemplateCollection, unlike the Transformation.* keys above.
	/// </summary>
	internal class Resource_AIS_SnapIn_TransformationTemplateCollection : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AIS.SnapIn.TransformationTemplateCollection"); }

		public string GetResource() { return ResourceFormatter.GetString("AIS.SnapIn.TransformationTemplateCollection"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AIS.SnapIn.TransformationTemplateCollection");
			} else {
				return ResourceFormatter.GetString("AIS.SnapIn.TransformationTemplateCollection", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps the single-segment key "Aliases". The class name is the key with "Resource_" in front,
	/// because there are no dots to turn into underscores.
	/// </summary>
	internal class Resource_Aliases : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Aliases"); }

		public string GetResource() { return ResourceFormatter.GetString("Aliases"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Aliases");
			} else {
				return ResourceFormatter.GetString("Aliases", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AllNodes.Export". The dot becomes an underscore in the class name,
	/// Resource_AllNodes_Export, following the naming used by every class here.
	/// </summary>
	internal class Resource_AllNodes_Export : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AllNodes.Export"); }

		public string GetResource() { return ResourceFormatter.GetString("AllNodes.Export"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AllNodes.Export");
			} else {
				return ResourceFormatter.GetString("AllNodes.Export", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AllNodes.Export.Hint", a separate key from "AllNodes.Export". The two are looked up
	/// independently, so each needs its own entry.
	/// </summary>
	internal class Resource_AllNodes_Export_Hint : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AllNodes.Export.Hint"); }

		public string GetResource() { return ResourceFormatter.GetString("AllNodes.Export.Hint"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AllNodes.Export.Hint");
			} else {
				return ResourceFormatter.GetString("AllNodes.Export.Hint", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AllNodes.Import". It has the same shape as the Export class, with a static accessor
	/// that takes no arguments.
	/// </summary>
	internal class Resource_AllNodes_Import : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AllNodes.Import"); }

		public string GetResource() { return ResourceFormatter.GetString("AllNodes.Import"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AllNodes.Import");
			} else {
				return ResourceFormatter.GetString("AllNodes.Import", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AllNodes.Import.Hint". It is fetched separately from "AllNodes.Import".
	/// </summary>
	internal class Resource_AllNodes_Import_Hint : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AllNodes.Import.Hint"); }

		public string GetResource() { return ResourceFormatter.GetString("AllNodes.Import.Hint"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AllNodes.Import.Hint");
			} else {
				return ResourceFormatter.GetString("AllNodes.Import.Hint", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps the single-segment key "Application". Do not confuse it with the plural "Applications"
	/// class further down, which uses a different key.
	/// </summary>
	internal class Resource_Application : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Application"); }

		public string GetResource() { return ResourceFormatter.GetString("Application"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Application");
			} else {
				return ResourceFormatter.GetString("Application", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationNode.Delete.Caption". Its static accessor takes no arguments, while the
	/// matching Question class below takes one.
	/// </summary>
	internal class Resource_ApplicationNode_Delete_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ApplicationNode.Delete.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("ApplicationNode.Delete.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationNode.Delete.Caption");
			} else {
				return ResourceFormatter.GetString("ApplicationNode.Delete.Caption", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationNode.Delete.Question". Its static accessor takes exactly one value.
	/// </summary>
	internal class Resource_ApplicationNode_Delete_Question : IStringResource {
		/// <summary>
		/// Passes arg0 as the single extra argument after the key. Any further values must go
		/// through GetResource(params).
		/// </summary>
		public static string GetString(object arg0) { return ResourceFormatter.GetString("ApplicationNode.Delete.Question", arg0); }

		/// <summary>
		/// Supplies no argument even though the static accessor always supplies one. Interface
		/// callers pass the value through the overload below instead, for example
		/// GetResource(name).
		/// </summary>
		public string GetResource() { return ResourceFormatter.GetString("ApplicationNode.Delete.Question"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationNode.Delete.Question");
			} else {
				return ResourceFormatter.GetString("ApplicationNode.Delete.Question", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationNode.PropertySheet.Caption". Its static accessor takes one argument, like
	/// the other PropertySheet.Caption classes here.
	/// </summary>
	internal class Resource_ApplicationNode_PropertySheet_Caption : IStringResource {
		/// <summary>
		/// Forwards arg0 alongside the key. The instance GetResource() in this class sends the key
		/// alone.
		/// </summary>
		public static string GetString(object arg0) { return ResourceFormatter.GetString("ApplicationNode.PropertySheet.Caption", arg0); }

		public string GetResource() { return ResourceFormatter.GetString("ApplicationNode.PropertySheet.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationNode.PropertySheet.Caption");
			} else {
				return ResourceFormatter.GetString("ApplicationNode.PropertySheet.Caption", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps the plural key "Applications". It is distinct from "Application" and from
	/// "ApplicationsNode.DisplayName".
	/// </summary>
	internal class Resource_Applications : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Applications"); }

		public string GetResource() { return ResourceFormatter.GetString("Applications"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Applications");
			} else {
				return ResourceFormatter.GetString("Applications", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationsNode.ColumnHeader.Adapter". It is the first of four ColumnHeader keys
	/// under ApplicationsNode, each in its own class.
	/// </summary>
	internal class Resource_ApplicationsNode_ColumnHeader_Adapter : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Adapter"); }

		public string GetResource() { return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Adapter"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Adapter");
			} else {
				return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Adapter", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationsNode.ColumnHeader.ApplicationName". Its static accessor takes no
	/// arguments.
	/// </summary>
	internal class Resource_ApplicationsNode_ColumnHeader_ApplicationName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.ApplicationName"); }

		public string GetResource() { return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.ApplicationName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.ApplicationName");
			} else {
				return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.ApplicationName", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationsNode.ColumnHeader.Description". The AssociationNode class further down
	/// has its own, separately keyed Description header.
	/// </summary>
	internal class Resource_ApplicationsNode_ColumnHeader_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Description");
			} else {
				return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Description", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationsNode.ColumnHeader.Email". Its static accessor takes no arguments, the
	/// same as the other ColumnHeader classes.
	/// </summary>
	internal class Resource_ApplicationsNode_ColumnHeader_Email : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Email"); }

		public string GetResource() { return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Email"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Email");
			} else {
				return ResourceFormatter.GetString("ApplicationsNode.ColumnHeader.Email", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationsNode.DisplayName", which is a different key from the plain
	/// "Applications".
	/// </summary>
	internal class Resource_ApplicationsNode_DisplayName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ApplicationsNode.DisplayName"); }

		public string GetResource() { return ResourceFormatter.GetString("ApplicationsNode.DisplayName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationsNode.DisplayName");
			} else {
				return ResourceFormatter.GetString("ApplicationsNode.DisplayName", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationsNode.NewMenu.NewApplication". The ".Hint" variant that follows is a
	/// separate class and a separate key.
	/// </summary>
	internal class Resource_ApplicationsNode_NewMenu_NewApplication : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ApplicationsNode.NewMenu.NewApplication"); }

		public string GetResource() { return ResourceFormatter.GetString("ApplicationsNode.NewMenu.NewApplication"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationsNode.NewMenu.NewApplication");
			} else {
				return ResourceFormatter.GetString("ApplicationsNode.NewMenu.NewApplication", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationsNode.NewMenu.NewApplication.Hint". This is the longest key in this group,
	/// and it appears verbatim in all four calls.
	/// </summary>
	internal class Resource_ApplicationsNode_NewMenu_NewApplication_Hint : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ApplicationsNode.NewMenu.NewApplication.Hint"); }

		public string GetResource() { return ResourceFormatter.GetString("ApplicationsNode.NewMenu.NewApplication.Hint"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationsNode.NewMenu.NewApplication.Hint");
			} else {
				return ResourceFormatter.GetString("ApplicationsNode.NewMenu.NewApplication.Hint", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationsNode.NoApplication.Text". It is paired by prefix with the Title class
	/// below, but each key is fetched on its own.
	/// </summary>
	internal class Resource_ApplicationsNode_NoApplication_Text : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ApplicationsNode.NoApplication.Text"); }

		public string GetResource() { return ResourceFormatter.GetString("ApplicationsNode.NoApplication.Text"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationsNode.NoApplication.Text");
			} else {
				return ResourceFormatter.GetString("ApplicationsNode.NoApplication.Text", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "ApplicationsNode.NoApplication.Title". Its static accessor takes no arguments.
	/// </summary>
	internal class Resource_ApplicationsNode_NoApplication_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ApplicationsNode.NoApplication.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("ApplicationsNode.NoApplication.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ApplicationsNode.NoApplication.Title");
			} else {
				return ResourceFormatter.GetString("ApplicationsNode.NoApplication.Title", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AssociationJournalNode.PropertySheet.Caption". Its static accessor requires one
	/// argument, which it forwards as arg0.
	/// </summary>
	internal class Resource_AssociationJournalNode_PropertySheet_Caption : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("AssociationJournalNode.PropertySheet.Caption", arg0); }

		public string GetResource() { return ResourceFormatter.GetString("AssociationJournalNode.PropertySheet.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AssociationJournalNode.PropertySheet.Caption");
			} else {
				return ResourceFormatter.GetString("AssociationJournalNode.PropertySheet.Caption", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AssociationNode.ColumnHeader.Description". This is the first of four AssociationNode
	/// column header keys.
	/// </summary>
	internal class Resource_AssociationNode_ColumnHeader_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AssociationNode.ColumnHeader.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("AssociationNode.ColumnHeader.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AssociationNode.ColumnHeader.Description");
			} else {
				return ResourceFormatter.GetString("AssociationNode.ColumnHeader.Description", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AssociationNode.ColumnHeader.IdentityProvider". The next class's key only adds "Name"
	/// to this one, so the two literals must not be swapped.
	/// </summary>
	internal class Resource_AssociationNode_ColumnHeader_IdentityProvider : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AssociationNode.ColumnHeader.IdentityProvider"); }

		public string GetResource() { return ResourceFormatter.GetString("AssociationNode.ColumnHeader.IdentityProvider"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AssociationNode.ColumnHeader.IdentityProvider");
			} else {
				return ResourceFormatter.GetString("AssociationNode.ColumnHeader.IdentityProvider", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AssociationNode.ColumnHeader.IdentityProviderName". It is a separate key from
	/// IdentityProvider above.
	/// </summary>
	internal class Resource_AssociationNode_ColumnHeader_IdentityProviderName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AssociationNode.ColumnHeader.IdentityProviderName"); }

		public string GetResource() { return ResourceFormatter.GetString("AssociationNode.ColumnHeader.IdentityProviderName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AssociationNode.ColumnHeader.IdentityProviderName");
			} else {
				return ResourceFormatter.GetString("AssociationNode.ColumnHeader.IdentityProviderName", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AssociationNode.ColumnHeader.Name". Its static accessor takes no arguments.
	/// </summary>
	internal class Resource_AssociationNode_ColumnHeader_Name : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AssociationNode.ColumnHeader.Name"); }

		public string GetResource() { return ResourceFormatter.GetString("AssociationNode.ColumnHeader.Name"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AssociationNode.ColumnHeader.Name");
			} else {
				return ResourceFormatter.GetString("AssociationNode.ColumnHeader.Name", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AssociationNode.Delete.Caption". Its static accessor takes no arguments, while the
	/// Question class below takes one.
	/// </summary>
	internal class Resource_AssociationNode_Delete_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AssociationNode.Delete.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("AssociationNode.Delete.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AssociationNode.Delete.Caption");
			} else {
				return ResourceFormatter.GetString("AssociationNode.Delete.Caption", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AssociationNode.Delete.Question". It follows the same one-argument static shape as
	/// ApplicationNode.Delete.Question.
	/// </summary>
	internal class Resource_AssociationNode_Delete_Question : IStringResource {
		/// <summary>
		/// Forwards arg0 with the key, so the static GetString(x) call and the instance
		/// GetResource(x) call pass the formatter the same key and value.
		/// </summary>
		public static string GetString(object arg0) { return ResourceFormatter.GetString("AssociationNode.Delete.Question", arg0); }

		public string GetResource() { return ResourceFormatter.GetString("AssociationNode.Delete.Question"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AssociationNode.Delete.Question");
			} else {
				return ResourceFormatter.GetString("AssociationNode.Delete.Question", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AssociationNode.PropertySheet.Caption". Its static accessor takes one argument, like
	/// the other PropertySheet.Caption classes here.
	/// </summary>
	internal class Resource_AssociationNode_PropertySheet_Caption : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("AssociationNode.PropertySheet.Caption", arg0); }

		public string GetResource() { return ResourceFormatter.GetString("AssociationNode.PropertySheet.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AssociationNode.PropertySheet.Caption");
			} else {
				return ResourceFormatter.GetString("AssociationNode.PropertySheet.Caption", args);
			}
		}
}
}

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wraps "AssociationQueryNode.PropertySheet.Caption". This is the last one-argument caption
	/// class here.
	/// </summary>
	internal class Resource_AssociationQueryNode_PropertySheet_Caption : IStringResource {
		/// <summary>
		/// Passes arg0 through after the key. GetResource() in this class omits the argument, so
		/// interface callers should pass the value through the params overload.
		/// </summary>
		public static string GetString(object arg0) { return ResourceFormatter.GetString("AssociationQueryNode.PropertySheet.Caption", arg0); }

		public string GetResource() { return ResourceFormatter.GetString("AssociationQueryNode.PropertySheet.Caption"); }

		public string GetResource(params object[] args) {
			// Here too a null array selects the key-only call. Only a non-null array, even an
			// empty one, reaches the formatting branch below.
			if (args == null) {
				return ResourceFormatter.GetString("AssociationQueryNode.PropertySheet.Caption");
			} else {
				return ResourceFormatter.GetString("AssociationQueryNode.PropertySheet.Caption", args);
			}
		}
}
}
