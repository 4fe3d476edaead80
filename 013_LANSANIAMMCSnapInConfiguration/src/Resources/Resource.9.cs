/*
 * Wraps each localized text key in its own small class, so callers name a text by type rather than
 * by repeating a string key. Every class pairs one fixed dotted key with
 * ResourceFormatter.GetString in three ways. A static GetString serves direct lookups, and the two
 * IStringResource instance methods let an instance be handed to code that takes the interface and
 * read the text later. The instance overload with arguments picks the formatter's one- or
 * two-parameter call depending on whether the array is null. No class has fields and nothing is
 * cached, so each call asks the formatter again and returns its result unchanged.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Texts of the wizard pages and forms written for the snap-in's missing windows (name and
	/// location pages, the completion pages, the connection wizard).
	/// </summary>

	internal class Resource_Wizard_NamePage_Title : IStringResource {
		/// <summary>
		/// Static lookup that needs no instance. The key is the class name with "Resource_" removed
		/// and each underscore turned into a dot, so Resource_Wizard_NamePage_Title gives
		/// "Wizard.NamePage.Title". Every class in this file follows that mapping, which makes the
		/// key for any class easy to derive when searching the resource store.
		/// </summary>
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NamePage.Title"); }

		/// <summary>
		/// Instance form of the same lookup, required by IStringResource. It repeats the literal
		/// used by GetString above, so the static and instance paths return the same text only
		/// while both strings stay identical. The compiler does not check the two strings against
		/// each other.
		/// </summary>
		public string GetResource() { return ResourceFormatter.GetString("Wizard.NamePage.Title"); }

		/// <summary>
		/// A call with no arguments never reaches this method. C# prefers the parameterless
		/// GetResource above, which applies in its normal form, over this one, which would need
		/// params expansion. This overload therefore runs only for an explicit array, an explicit
		/// null, or one or more values.
		/// </summary>
		public string GetResource(params object[] args) {
			// A null array, as from GetResource(null) or GetResource((object[])null), goes down
			// the unformatted path, so null never reaches the formatting call.
			// GetResource((object)null) behaves differently: it builds a one-element array holding
			// null, args is not null, and the formatted branch below runs with that single null
			// argument.
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NamePage.Title");
			}
			// Any non-null array lands here, an empty one included. GetResource(new object[0])
			// calls the two-parameter formatter with zero values instead of taking the plain
			// lookup, so whether the two give different text is decided by ResourceFormatter, not
			// by this class.
			return ResourceFormatter.GetString("Wizard.NamePage.Title", args);
		}
	}

	/// <summary>
	/// Looks up "Wizard.NamePage.SubTitle". The key literal appears four times in the class, once
	/// per return. Renaming the entry means editing all four, or the static and instance paths
	/// start reading different keys.
	/// </summary>
	internal class Resource_Wizard_NamePage_SubTitle : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NamePage.SubTitle"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NamePage.SubTitle"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NamePage.SubTitle");
			}
			return ResourceFormatter.GetString("Wizard.NamePage.SubTitle", args);
		}
	}

	/// <summary>
	/// Bound to "Wizard.NamePage.Name". With no fields, instances carry no state: one shared
	/// instance and a fresh one per call return the same text, so either can be stored wherever an
	/// IStringResource is expected.
	/// </summary>
	internal class Resource_Wizard_NamePage_Name : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NamePage.Name"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NamePage.Name"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NamePage.Name");
			}
			return ResourceFormatter.GetString("Wizard.NamePage.Name", args);
		}
	}

	/// <summary>
	/// Key "Wizard.NamePage.Description". Its static GetString takes no arguments, so a caller that
	/// needs to fill placeholders in this text has to create an instance and pass the values to
	/// GetResource.
	/// </summary>
	internal class Resource_Wizard_NamePage_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NamePage.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NamePage.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NamePage.Description");
			}
			return ResourceFormatter.GetString("Wizard.NamePage.Description", args);
		}
	}

	/// <summary>
	/// Key "Wizard.NewCorrelation.IdentifierTypeTarget.Title". Removing "Resource_" from the class
	/// name leaves Wizard_NewCorrelation_IdentifierTypeTarget_Title, and turning its three
	/// underscores into dots gives the four-segment key passed below.
	/// </summary>
	internal class Resource_Wizard_NewCorrelation_IdentifierTypeTarget_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierTypeTarget.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierTypeTarget.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierTypeTarget.Title");
			}
			return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierTypeTarget.Title", args);
		}
	}

	/// <summary>
	/// Differs from the class above only in the last key segment, SubTitle instead of Title. A typo
	/// in either literal is not caught at compile time; it simply sends a different key to the
	/// formatter.
	/// </summary>
	internal class Resource_Wizard_NewCorrelation_IdentifierTypeTarget_SubTitle : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierTypeTarget.SubTitle"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierTypeTarget.SubTitle"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierTypeTarget.SubTitle");
			}
			return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierTypeTarget.SubTitle", args);
		}
	}

	/// <summary>
	/// Key "Wizard.NewCorrelation.IdentifierType.Text". Its third segment is IdentifierType, not
	/// IdentifierTypeTarget as in the two classes above, so this entry sits under a different
	/// parent key even though the class names look alike.
	/// </summary>
	internal class Resource_Wizard_NewCorrelation_IdentifierType_Text : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierType.Text"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierType.Text"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierType.Text");
			}
			return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierType.Text", args);
		}
	}

	/// <summary>
	/// Sibling of the Text class under "Wizard.NewCorrelation.IdentifierType.". Both expose the
	/// same three methods, so code holding either as IStringResource reads it the same way and gets
	/// whichever key that instance wraps.
	/// </summary>
	internal class Resource_Wizard_NewCorrelation_IdentifierType_Number : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierType.Number"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierType.Number"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierType.Number");
			}
			return ResourceFormatter.GetString("Wizard.NewCorrelation.IdentifierType.Number", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Collaboration.WebServiceRootUrl.Title". It is the first of three classes sharing
	/// that prefix; SubTitle and Url follow.
	/// </summary>
	internal class Resource_Wizard_Collaboration_WebServiceRootUrl_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.Title");
			}
			return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.Title", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Collaboration.WebServiceRootUrl.SubTitle". As in every class here, GetResource
	/// with arguments passes the caller's array to the formatter without counting it or checking it
	/// against the placeholders in the text.
	/// </summary>
	internal class Resource_Wizard_Collaboration_WebServiceRootUrl_SubTitle : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.SubTitle"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.SubTitle"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.SubTitle");
			}
			return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.SubTitle", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Collaboration.WebServiceRootUrl.Url". The string returned is whatever the
	/// formatter resolves for this key. Nothing here trims, parses or validates it, so any parsing
	/// is the caller's job.
	/// </summary>
	internal class Resource_Wizard_Collaboration_WebServiceRootUrl_Url : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.Url"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.Url"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.Url");
			}
			return ResourceFormatter.GetString("Wizard.Collaboration.WebServiceRootUrl.Url", args);
		}
	}

	/// <summary>
	/// First of four classes under "Wizard.Collaboration.CompletePage.": Title, Description, Name
	/// and EMail. Each wraps its own key and none calls another, so they can be changed or removed
	/// one at a time.
	/// </summary>
	internal class Resource_Wizard_Collaboration_CompletePage_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Title");
			}
			return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Title", args);
		}
	}

	internal class Resource_Wizard_Collaboration_CompletePage_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Description");
			}
			return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Description", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Collaboration.CompletePage.Name". Compare "Wizard.NamePage.Name" at the top of
	/// the file: the last segment matches, but the full keys differ, and the formatter receives the
	/// full literal.
	/// </summary>
	internal class Resource_Wizard_Collaboration_CompletePage_Name : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Name"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Name"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Name");
			}
			return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.Name", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Collaboration.CompletePage.EMail", written with a capital M. The literal goes to
	/// the formatter exactly as spelled, casing included.
	/// </summary>
	internal class Resource_Wizard_Collaboration_CompletePage_EMail : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.EMail"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.EMail"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.EMail");
			}
			return ResourceFormatter.GetString("Wizard.Collaboration.CompletePage.EMail", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Collaboration.CantCreate.Caption", the only key in the file with a CantCreate
	/// segment. Like the rest, it is fetched fresh on each call and never cached.
	/// </summary>
	internal class Resource_Wizard_Collaboration_CantCreate_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Collaboration.CantCreate.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Collaboration.CantCreate.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Collaboration.CantCreate.Caption");
			}
			return ResourceFormatter.GetString("Wizard.Collaboration.CantCreate.Caption", args);
		}
	}

	/// <summary>
	/// Key "Wizard.NewServerRoot.Caption". It sits one level above the four classes that follow,
	/// which add a CompletionPage segment between NewServerRoot and their last part.
	/// </summary>
	internal class Resource_Wizard_NewServerRoot_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewServerRoot.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewServerRoot.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewServerRoot.Caption");
			}
			return ResourceFormatter.GetString("Wizard.NewServerRoot.Caption", args);
		}
	}

	/// <summary>
	/// Opens the "Wizard.NewServerRoot.CompletionPage." group of Title, Description, Default and
	/// Details. Of these four, only Details offers a static GetString that takes arguments.
	/// </summary>
	internal class Resource_Wizard_NewServerRoot_CompletionPage_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Title");
			}
			return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Title", args);
		}
	}

	internal class Resource_Wizard_NewServerRoot_CompletionPage_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Description");
			}
			return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Description", args);
		}
	}

	/// <summary>
	/// Key "Wizard.NewServerRoot.CompletionPage.Default". Unlike the Details class below, this
	/// class has no static overload with params, so callers that want arguments formatted into this
	/// text must use an instance.
	/// </summary>
	internal class Resource_Wizard_NewServerRoot_CompletionPage_Default : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Default"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Default"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Default");
			}
			return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Default", args);
		}
	}

	/// <summary>
	/// Key "Wizard.NewServerRoot.CompletionPage.Details". Besides the usual members, it adds a
	/// static overload that takes arguments. It is one of three classes in this file that do so;
	/// the other two are the property-sheet caption and the delete question near the end.
	/// </summary>
	internal class Resource_Wizard_NewServerRoot_CompletionPage_Details : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Details"); }

		/// <summary>
		/// Static formatting entry. The args array, null included, is handed to the two-parameter
		/// formatter call as it is, because the null test exists only in GetResource below. A call
		/// with no arguments binds to the parameterless GetString above, since normal-form
		/// overloads win over params expansion.
		/// </summary>
		public static string GetString(params object[] args) { return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Details", args); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Details"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Details");
			}
			return ResourceFormatter.GetString("Wizard.NewServerRoot.CompletionPage.Details", args);
		}
	}

	/// <summary>
	/// Key "Wizard.ComponentSelectionPage.Component". This class and the Assembly class below share
	/// the ComponentSelectionPage segment directly under Wizard.
	/// </summary>
	internal class Resource_Wizard_ComponentSelectionPage_Component : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ComponentSelectionPage.Component"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ComponentSelectionPage.Component"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ComponentSelectionPage.Component");
			}
			return ResourceFormatter.GetString("Wizard.ComponentSelectionPage.Component", args);
		}
	}

	/// <summary>
	/// Key "Wizard.ComponentSelectionPage.Assembly". Apart from that literal, this class is
	/// identical to the one above, so the two can be swapped behind IStringResource with no other
	/// change.
	/// </summary>
	internal class Resource_Wizard_ComponentSelectionPage_Assembly : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ComponentSelectionPage.Assembly"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ComponentSelectionPage.Assembly"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ComponentSelectionPage.Assembly");
			}
			return ResourceFormatter.GetString("Wizard.ComponentSelectionPage.Assembly", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Application.SelectionPage.Title". The Application group here and the Process
	/// group below mirror each other. Each has SelectionPage.Title, SelectionPage.SubTitle and
	/// Caption, with only the second segment changed.
	/// </summary>
	internal class Resource_Wizard_Application_SelectionPage_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Application.SelectionPage.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Application.SelectionPage.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Application.SelectionPage.Title");
			}
			return ResourceFormatter.GetString("Wizard.Application.SelectionPage.Title", args);
		}
	}

	internal class Resource_Wizard_Application_SelectionPage_SubTitle : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Application.SelectionPage.SubTitle"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Application.SelectionPage.SubTitle"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Application.SelectionPage.SubTitle");
			}
			return ResourceFormatter.GetString("Wizard.Application.SelectionPage.SubTitle", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Application.Caption". It is one level shorter than the two SelectionPage keys
	/// above because it has no page segment.
	/// </summary>
	internal class Resource_Wizard_Application_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Application.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Application.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Application.Caption");
			}
			return ResourceFormatter.GetString("Wizard.Application.Caption", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Process.SelectionPage.Title", the Process counterpart of the Application title
	/// above. The two keys differ only in their second segment.
	/// </summary>
	internal class Resource_Wizard_Process_SelectionPage_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Process.SelectionPage.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Process.SelectionPage.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Process.SelectionPage.Title");
			}
			return ResourceFormatter.GetString("Wizard.Process.SelectionPage.Title", args);
		}
	}

	internal class Resource_Wizard_Process_SelectionPage_SubTitle : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Process.SelectionPage.SubTitle"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Process.SelectionPage.SubTitle"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Process.SelectionPage.SubTitle");
			}
			return ResourceFormatter.GetString("Wizard.Process.SelectionPage.SubTitle", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Process.Caption", which ends the Process group. The next several classes each
	/// wrap a three-segment Caption key directly under Wizard, such as "Wizard.Report.Caption".
	/// </summary>
	internal class Resource_Wizard_Process_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Process.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Process.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Process.Caption");
			}
			return ResourceFormatter.GetString("Wizard.Process.Caption", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Report.Caption", the only key in this file under Wizard.Report.
	/// </summary>
	internal class Resource_Wizard_Report_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Report.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Report.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Report.Caption");
			}
			return ResourceFormatter.GetString("Wizard.Report.Caption", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Schedule.Caption". The later classes under "Wizard.Schedule.CompletePage." share
	/// the Schedule segment but are separate entries, so changing this key leaves them untouched.
	/// </summary>
	internal class Resource_Wizard_Schedule_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Schedule.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Schedule.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Schedule.Caption");
			}
			return ResourceFormatter.GetString("Wizard.Schedule.Caption", args);
		}
	}

	/// <summary>
	/// Key "Wizard.ExportModel.Caption", the only ExportModel entry here.
	/// </summary>
	internal class Resource_Wizard_ExportModel_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.Caption");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.Caption", args);
		}
	}

	/// <summary>
	/// Key "Wizard.ImportCollaboration.Caption". Its export counterpart is the next class, and the
	/// two keys differ only in the Import or Export prefix of the second segment.
	/// </summary>
	internal class Resource_Wizard_ImportCollaboration_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportCollaboration.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportCollaboration.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportCollaboration.Caption");
			}
			return ResourceFormatter.GetString("Wizard.ImportCollaboration.Caption", args);
		}
	}

	/// <summary>
	/// Key "Wizard.ExportCollaboration.Caption". Further ExportCollaboration keys below add a third
	/// segment, such as AdminPassword or CompletePage, and each has its own class.
	/// </summary>
	internal class Resource_Wizard_ExportCollaboration_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportCollaboration.Caption");
			}
			return ResourceFormatter.GetString("Wizard.ExportCollaboration.Caption", args);
		}
	}

	/// <summary>
	/// Key "Wizard.ExportLocationPage.Title". The export and import location pages below use
	/// matching Title and SubTitle pairs, so these four classes differ only in the Export or Import
	/// prefix and the last segment.
	/// </summary>
	internal class Resource_Wizard_ExportLocationPage_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportLocationPage.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportLocationPage.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportLocationPage.Title");
			}
			return ResourceFormatter.GetString("Wizard.ExportLocationPage.Title", args);
		}
	}

	internal class Resource_Wizard_ExportLocationPage_SubTitle : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportLocationPage.SubTitle"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportLocationPage.SubTitle"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportLocationPage.SubTitle");
			}
			return ResourceFormatter.GetString("Wizard.ExportLocationPage.SubTitle", args);
		}
	}

	/// <summary>
	/// Key "Wizard.ImportLocationPage.Title". Its code matches the export class above line for
	/// line, so swapping the two would change only which literal is sent.
	/// </summary>
	internal class Resource_Wizard_ImportLocationPage_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportLocationPage.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportLocationPage.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportLocationPage.Title");
			}
			return ResourceFormatter.GetString("Wizard.ImportLocationPage.Title", args);
		}
	}

	internal class Resource_Wizard_ImportLocationPage_SubTitle : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportLocationPage.SubTitle"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportLocationPage.SubTitle"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportLocationPage.SubTitle");
			}
			return ResourceFormatter.GetString("Wizard.ImportLocationPage.SubTitle", args);
		}
	}

	/// <summary>
	/// Key "Wizard.ExportCollaboration.AdminPassword". The class returns only the resource text for
	/// this key and has no fields, so nothing passed to it is kept after the call.
	/// </summary>
	internal class Resource_Wizard_ExportCollaboration_AdminPassword : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.AdminPassword"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.AdminPassword"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportCollaboration.AdminPassword");
			}
			return ResourceFormatter.GetString("Wizard.ExportCollaboration.AdminPassword", args);
		}
	}

	/// <summary>
	/// Key "Wizard.ExportCollaboration.UserPassword", a separate entry from AdminPassword above;
	/// editing one text leaves the other as it is.
	/// </summary>
	internal class Resource_Wizard_ExportCollaboration_UserPassword : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.UserPassword"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.UserPassword"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportCollaboration.UserPassword");
			}
			return ResourceFormatter.GetString("Wizard.ExportCollaboration.UserPassword", args);
		}
	}

	/// <summary>
	/// Key "Wizard.ExportCollaboration.Expires". Any values passed to GetResource are formatted by
	/// ResourceFormatter, so how they are rendered is decided there, not in this class.
	/// </summary>
	internal class Resource_Wizard_ExportCollaboration_Expires : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.Expires"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.Expires"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportCollaboration.Expires");
			}
			return ResourceFormatter.GetString("Wizard.ExportCollaboration.Expires", args);
		}
	}

	/// <summary>
	/// Key "Wizard.ExportCollaboration.CompletePage.Title". It is a four-segment key under
	/// ExportCollaboration, distinct from the Collaboration.CompletePage keys near the top even
	/// though their last two segments match.
	/// </summary>
	internal class Resource_Wizard_ExportCollaboration_CompletePage_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.CompletePage.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.CompletePage.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportCollaboration.CompletePage.Title");
			}
			return ResourceFormatter.GetString("Wizard.ExportCollaboration.CompletePage.Title", args);
		}
	}

	internal class Resource_Wizard_ExportCollaboration_CompletePage_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.CompletePage.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportCollaboration.CompletePage.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportCollaboration.CompletePage.Description");
			}
			return ResourceFormatter.GetString("Wizard.ExportCollaboration.CompletePage.Description", args);
		}
	}

	/// <summary>
	/// First of four "Wizard.Schedule.CompletePage." classes: Title, Description, Name and
	/// Processes. Each returns its own entry, and they share no code beyond the common formatter
	/// call.
	/// </summary>
	internal class Resource_Wizard_Schedule_CompletePage_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Title");
			}
			return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Title", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Schedule.CompletePage.Description". It is one of several keys ending in
	/// Description in this file, and only the full dotted literal tells them apart.
	/// </summary>
	internal class Resource_Wizard_Schedule_CompletePage_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Description");
			}
			return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Description", args);
		}
	}

	internal class Resource_Wizard_Schedule_CompletePage_Name : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Name"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Name"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Name");
			}
			return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Name", args);
		}
	}

	/// <summary>
	/// Key "Wizard.Schedule.CompletePage.Processes", the last Wizard key in the file. The classes
	/// after it switch to the PropertyPage root.
	/// </summary>
	internal class Resource_Wizard_Schedule_CompletePage_Processes : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Processes"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Processes"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Processes");
			}
			return ResourceFormatter.GetString("Wizard.Schedule.CompletePage.Processes", args);
		}
	}

	/// <summary>
	/// Key "PropertyPage.DefaultPage.Name". From here on, keys start with PropertyPage instead of
	/// Wizard. The file uses five top-level segments in all: Wizard, PropertyPage, EntityNode,
	/// HelpFile and RulesForm.
	/// </summary>
	internal class Resource_PropertyPage_DefaultPage_Name : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.DefaultPage.Name"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.DefaultPage.Name"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.DefaultPage.Name");
			}
			return ResourceFormatter.GetString("PropertyPage.DefaultPage.Name", args);
		}
	}

	/// <summary>
	/// Key "PropertyPage.DefaultPage.DisplayName". It and Name above are separate entries, so
	/// changing one text does not change the other.
	/// </summary>
	internal class Resource_PropertyPage_DefaultPage_DisplayName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.DefaultPage.DisplayName"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.DefaultPage.DisplayName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.DefaultPage.DisplayName");
			}
			return ResourceFormatter.GetString("PropertyPage.DefaultPage.DisplayName", args);
		}
	}

	/// <summary>
	/// Key "PropertyPage.DefaultPage.NameMissing". The static method here takes no arguments, so if
	/// the text carries placeholders a caller fills them through an instance.
	/// </summary>
	internal class Resource_PropertyPage_DefaultPage_NameMissing : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.DefaultPage.NameMissing"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.DefaultPage.NameMissing"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.DefaultPage.NameMissing");
			}
			return ResourceFormatter.GetString("PropertyPage.DefaultPage.NameMissing", args);
		}
	}

	/// <summary>
	/// Key "PropertyPage.CategoryPage.Category", the only CategoryPage entry in this file.
	/// </summary>
	internal class Resource_PropertyPage_CategoryPage_Category : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.CategoryPage.Category"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.CategoryPage.Category"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.CategoryPage.Category");
			}
			return ResourceFormatter.GetString("PropertyPage.CategoryPage.Category", args);
		}
	}

	/// <summary>
	/// Key "PropertyPage.DetailPage.Created", the first of three DetailPage classes; LastUpdated
	/// and Description follow.
	/// </summary>
	internal class Resource_PropertyPage_DetailPage_Created : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.DetailPage.Created"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.DetailPage.Created"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.DetailPage.Created");
			}
			return ResourceFormatter.GetString("PropertyPage.DetailPage.Created", args);
		}
	}

	internal class Resource_PropertyPage_DetailPage_LastUpdated : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.DetailPage.LastUpdated"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.DetailPage.LastUpdated"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.DetailPage.LastUpdated");
			}
			return ResourceFormatter.GetString("PropertyPage.DetailPage.LastUpdated", args);
		}
	}

	/// <summary>
	/// Key "PropertyPage.DetailPage.Description". It shares its last segment with the wizard
	/// description keys above, but its PropertyPage root makes it a different entry.
	/// </summary>
	internal class Resource_PropertyPage_DetailPage_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.DetailPage.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.DetailPage.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.DetailPage.Description");
			}
			return ResourceFormatter.GetString("PropertyPage.DetailPage.Description", args);
		}
	}

	/// <summary>
	/// Opens four "PropertyPage.LicensingPage." classes: Protected, Rights, Expiration and
	/// NoExpiration. Each is a separate entry, and none of these classes computes or checks
	/// anything; they only return text.
	/// </summary>
	internal class Resource_PropertyPage_LicensingPage_Protected : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.LicensingPage.Protected"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.LicensingPage.Protected"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.LicensingPage.Protected");
			}
			return ResourceFormatter.GetString("PropertyPage.LicensingPage.Protected", args);
		}
	}

	internal class Resource_PropertyPage_LicensingPage_Rights : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.LicensingPage.Rights"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.LicensingPage.Rights"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.LicensingPage.Rights");
			}
			return ResourceFormatter.GetString("PropertyPage.LicensingPage.Rights", args);
		}
	}

	internal class Resource_PropertyPage_LicensingPage_Expiration : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.LicensingPage.Expiration"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.LicensingPage.Expiration"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.LicensingPage.Expiration");
			}
			return ResourceFormatter.GetString("PropertyPage.LicensingPage.Expiration", args);
		}
	}

	/// <summary>
	/// Key "PropertyPage.LicensingPage.NoExpiration", a separate entry from Expiration above.
	/// Neither class looks at any value, so choosing which of the two to show is up to the calling
	/// code.
	/// </summary>
	internal class Resource_PropertyPage_LicensingPage_NoExpiration : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.LicensingPage.NoExpiration"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.LicensingPage.NoExpiration"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.LicensingPage.NoExpiration");
			}
			return ResourceFormatter.GetString("PropertyPage.LicensingPage.NoExpiration", args);
		}
	}

	/// <summary>
	/// Key "PropertyPage.ServerDefaultPage.Version", the first of three ServerDefaultPage classes
	/// with Instance and Collaborations. The result is the resource string for this key, not a
	/// version read at run time.
	/// </summary>
	internal class Resource_PropertyPage_ServerDefaultPage_Version : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Version"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Version"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Version");
			}
			return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Version", args);
		}
	}

	internal class Resource_PropertyPage_ServerDefaultPage_Instance : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Instance"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Instance"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Instance");
			}
			return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Instance", args);
		}
	}

	/// <summary>
	/// Key "PropertyPage.ServerDefaultPage.Collaborations". The class reads no data, so any count
	/// or list shown with this text must come from the caller's arguments to GetResource.
	/// </summary>
	internal class Resource_PropertyPage_ServerDefaultPage_Collaborations : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Collaborations"); }

		public string GetResource() { return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Collaborations"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Collaborations");
			}
			return ResourceFormatter.GetString("PropertyPage.ServerDefaultPage.Collaborations", args);
		}
	}

	/// <summary>
	/// Key "EntityNode.PropertySheet.Caption". This is the second class in the file with a static
	/// overload that takes arguments, after the NewServerRoot Details class.
	/// </summary>
	internal class Resource_EntityNode_PropertySheet_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EntityNode.PropertySheet.Caption"); }

		/// <summary>
		/// Passes args unchanged to the two-parameter formatter call, with no null branch as in
		/// GetResource below. GetString("x") builds a one-element array and takes this path, while
		/// GetString() binds to the parameterless overload above.
		/// </summary>
		public static string GetString(params object[] args) { return ResourceFormatter.GetString("EntityNode.PropertySheet.Caption", args); }

		public string GetResource() { return ResourceFormatter.GetString("EntityNode.PropertySheet.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntityNode.PropertySheet.Caption");
			}
			return ResourceFormatter.GetString("EntityNode.PropertySheet.Caption", args);
		}
	}

	/// <summary>
	/// Key "EntityNode.Delete.Caption". The delete question below sits beside it under
	/// EntityNode.Delete.
	/// </summary>
	internal class Resource_EntityNode_Delete_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EntityNode.Delete.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("EntityNode.Delete.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntityNode.Delete.Caption");
			}
			return ResourceFormatter.GetString("EntityNode.Delete.Caption", args);
		}
	}

	/// <summary>
	/// Key "EntityNode.Delete.Question", the third and last class here with a static overload that
	/// takes arguments.
	/// </summary>
	internal class Resource_EntityNode_Delete_Question : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EntityNode.Delete.Question"); }

		/// <summary>
		/// Formats through the static path, so no instance is needed. A call with several values,
		/// such as GetString(a, b), collects them into one array in the order given, and the
		/// formatter receives that array as it is.
		/// </summary>
		public static string GetString(params object[] args) { return ResourceFormatter.GetString("EntityNode.Delete.Question", args); }

		public string GetResource() { return ResourceFormatter.GetString("EntityNode.Delete.Question"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntityNode.Delete.Question");
			}
			return ResourceFormatter.GetString("EntityNode.Delete.Question", args);
		}
	}

	/// <summary>
	/// Key "HelpFile.EntityNode.PropertyPage". Although it contains EntityNode, its root is
	/// HelpFile, so it is a different entry from the EntityNode keys above.
	/// </summary>
	internal class Resource_HelpFile_EntityNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.EntityNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.EntityNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.EntityNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.EntityNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// Key "RulesForm.Description", the file's only two-segment key. Keys ending in Description
	/// also appear under Wizard and PropertyPage, but each full key is distinct, and for callers
	/// the class name keeps them apart.
	/// </summary>
	internal class Resource_RulesForm_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("RulesForm.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("RulesForm.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("RulesForm.Description");
			}
			return ResourceFormatter.GetString("RulesForm.Description", args);
		}
	}
}
