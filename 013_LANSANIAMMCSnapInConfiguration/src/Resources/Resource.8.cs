/*
 * Turns fixed resource keys into strings through ResourceFormatter, with one small class per key,
 * each implementing IStringResource. Every class offers three entry points. A static GetString
 * serves callers without an instance, and two GetResource overloads serve callers holding the
 * interface; all three pass the same literal key. The params overload sends a null array to the
 * key-only call, and any other array, even an empty one, to the call that also takes the
 * arguments. No class keeps fields, so an instance gives the same result as the static method, and
 * no call order or setup is needed.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wrappers for keys that are never named in code but built at run time and looked up by
	/// ResourceFactory: the ExecutionState and ExecutionResult names (ActivitiesForm, HistoryNode),
	/// True/False and "CorrelationType.{name}" (LocalisationHelper) and the per-type titles of the
	/// import, export and predefined method wizards.
	/// </summary>
	internal class Resource_Connected : IStringResource {
		/// <summary>
		/// Static entry for callers that hold no IStringResource instance. It passes the key
		/// "Connected" alone, with no format arguments, exactly as the parameterless GetResource
		/// below does.
		/// </summary>
		public static string GetString() { return ResourceFormatter.GetString("Connected"); }

		/// <summary>
		/// Interface form of the same lookup. The class has no fields, so calling it on any
		/// instance returns what the static GetString returns.
		/// </summary>
		public string GetResource() { return ResourceFormatter.GetString("Connected"); }

		/// <summary>
		/// A call written as GetResource() with no arguments binds to the parameterless overload
		/// above, not to this one, because C# prefers a method applicable in normal form over one
		/// needing the expanded params form. This overload is reached with one or more arguments or
		/// an explicit array.
		/// </summary>
		public string GetResource(params object[] args) {
			// An explicit null array, as in GetResource((object[])null), lands here and falls back
			// to the key-only lookup. By contrast, GetResource((object)null) builds a one-element
			// array holding null and takes the formatting path below.
			if (args == null) {
				return ResourceFormatter.GetString("Connected");
			}
			// Any non-null array reaches here, including an empty one such as new object[0]. The
			// key and the arguments go together to ResourceFormatter, and this method does nothing
			// more with the result than return it.
			return ResourceFormatter.GetString("Connected", args);
		}
	}

	/// <summary>
	/// Wraps the key "Continuing". Like every class here it holds no fields, so the key literal is
	/// all it carries, and that literal is repeated in each of the three members below.
	/// </summary>
	internal class Resource_Continuing : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Continuing"); }

		public string GetResource() { return ResourceFormatter.GetString("Continuing"); }

		public string GetResource(params object[] args) {
			// This is the same null test as in every GetResource(params) in this file: only a null
			// array reference skips the argument-taking call.
			if (args == null) {
				return ResourceFormatter.GetString("Continuing");
			}
			return ResourceFormatter.GetString("Continuing", args);
		}
	}

	/// <summary>
	/// Wraps "CorrelationType.ExpressionDriven". The class name is this key with the dot replaced
	/// by an underscore and Resource_ put in front, a mapping every class in this file keeps.
	/// </summary>
	internal class Resource_CorrelationType_ExpressionDriven : IStringResource {
		/// <summary>
		/// The dotted key is passed whole as one string. Nothing here splits it or assembles it
		/// from parts.
		/// </summary>
		public static string GetString() { return ResourceFormatter.GetString("CorrelationType.ExpressionDriven"); }

		public string GetResource() { return ResourceFormatter.GetString("CorrelationType.ExpressionDriven"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CorrelationType.ExpressionDriven");
			}
			return ResourceFormatter.GetString("CorrelationType.ExpressionDriven", args);
		}
	}

	/// <summary>
	/// Wraps "CorrelationType.TableDriven", the sibling of the key above under the same
	/// "CorrelationType." prefix. The two keys differ only in their last segment.
	/// </summary>
	internal class Resource_CorrelationType_TableDriven : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CorrelationType.TableDriven"); }

		public string GetResource() { return ResourceFormatter.GetString("CorrelationType.TableDriven"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CorrelationType.TableDriven");
			}
			return ResourceFormatter.GetString("CorrelationType.TableDriven", args);
		}
	}

	/// <summary>
	/// Wraps "Executing". A change to this key has to be made in all three members, since each
	/// repeats the literal instead of sharing a constant.
	/// </summary>
	internal class Resource_Executing : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Executing"); }

		public string GetResource() { return ResourceFormatter.GetString("Executing"); }

		/// <summary>
		/// With args such as new object[] { 3 }, the array is forwarded unchanged after the key.
		/// What is done with those values is decided inside ResourceFormatter, not here.
		/// </summary>
		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Executing");
			}
			return ResourceFormatter.GetString("Executing", args);
		}
	}

	/// <summary>
	/// Wraps "FinishedSuccessfully". A single-segment key like this one maps to its class name by
	/// adding the Resource_ prefix only, as there is no dot to convert.
	/// </summary>
	internal class Resource_FinishedSuccessfully : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("FinishedSuccessfully"); }

		public string GetResource() { return ResourceFormatter.GetString("FinishedSuccessfully"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("FinishedSuccessfully");
			}
			return ResourceFormatter.GetString("FinishedSuccessfully", args);
		}
	}

	/// <summary>
	/// Wraps "FinishedWithError", built the same way as its neighbour: one literal and three
	/// lookups. Nothing is cached, so each call goes to ResourceFormatter again.
	/// </summary>
	internal class Resource_FinishedWithError : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("FinishedWithError"); }

		public string GetResource() { return ResourceFormatter.GetString("FinishedWithError"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("FinishedWithError");
			}
			return ResourceFormatter.GetString("FinishedWithError", args);
		}
	}

	/// <summary>
	/// Wraps "Initialized". An instance can be created freely with new, since there is no
	/// constructor logic and no state to set before the calls.
	/// </summary>
	internal class Resource_Initialized : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Initialized"); }

		public string GetResource() { return ResourceFormatter.GetString("Initialized"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Initialized");
			}
			return ResourceFormatter.GetString("Initialized", args);
		}
	}

	/// <summary>
	/// Wraps "Initializing". The static and interface paths issue the same lookup, so callers may
	/// use either without a difference in result.
	/// </summary>
	internal class Resource_Initializing : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Initializing"); }

		public string GetResource() { return ResourceFormatter.GetString("Initializing"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Initializing");
			}
			return ResourceFormatter.GetString("Initializing", args);
		}
	}

	/// <summary>
	/// Wraps "Loaded". Both GetResource overloads satisfy IStringResource, so code holding the
	/// interface reaches this key without naming the class.
	/// </summary>
	internal class Resource_Loaded : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Loaded"); }

		public string GetResource() { return ResourceFormatter.GetString("Loaded"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Loaded");
			}
			return ResourceFormatter.GetString("Loaded", args);
		}
	}

	/// <summary>
	/// Wraps "New". The class name Resource_New keeps the key's spelling and letter case exactly.
	/// </summary>
	internal class Resource_New : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("New"); }

		public string GetResource() { return ResourceFormatter.GetString("New"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("New");
			}
			return ResourceFormatter.GetString("New", args);
		}
	}

	/// <summary>
	/// Wraps "NoState", a different key from "None" below. Each class keeps its own literal, so the
	/// two return whatever their separate keys resolve to.
	/// </summary>
	internal class Resource_NoState : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("NoState"); }

		public string GetResource() { return ResourceFormatter.GetString("NoState"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("NoState");
			}
			return ResourceFormatter.GetString("NoState", args);
		}
	}

	/// <summary>
	/// Wraps "None". As elsewhere, GetResource() and GetResource((object[])null) both end in the
	/// key-only call.
	/// </summary>
	internal class Resource_None : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("None"); }

		public string GetResource() { return ResourceFormatter.GetString("None"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("None");
			}
			return ResourceFormatter.GetString("None", args);
		}
	}

	/// <summary>
	/// Wraps "Offline". Nothing in this class checks whether the key exists, so a missing entry is
	/// handled, if at all, inside ResourceFormatter.
	/// </summary>
	internal class Resource_Offline : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Offline"); }

		public string GetResource() { return ResourceFormatter.GetString("Offline"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Offline");
			}
			return ResourceFormatter.GetString("Offline", args);
		}
	}

	/// <summary>
	/// Wraps "Online", the counterpart in naming of "Offline" above. Each keeps its own literal and
	/// its own three members.
	/// </summary>
	internal class Resource_Online : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Online"); }

		public string GetResource() { return ResourceFormatter.GetString("Online"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Online");
			}
			return ResourceFormatter.GetString("Online", args);
		}
	}

	/// <summary>
	/// Wraps "Paused". The key-only and argument-taking calls differ only in whether args is passed
	/// along.
	/// </summary>
	internal class Resource_Paused : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Paused"); }

		public string GetResource() { return ResourceFormatter.GetString("Paused"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Paused");
			}
			return ResourceFormatter.GetString("Paused", args);
		}
	}

	/// <summary>
	/// Wraps "Pausing". Trace GetResource("x"): the compiler builds new object[] { "x" }, which is
	/// not null, so the key goes out with that one-element array.
	/// </summary>
	internal class Resource_Pausing : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Pausing"); }

		public string GetResource() { return ResourceFormatter.GetString("Pausing"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Pausing");
			}
			return ResourceFormatter.GetString("Pausing", args);
		}
	}

	/// <summary>
	/// Wraps "Ready". The static GetString has no argument-taking form, so formatted text for this
	/// key needs an instance and the params overload.
	/// </summary>
	internal class Resource_Ready : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Ready"); }

		public string GetResource() { return ResourceFormatter.GetString("Ready"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Ready");
			}
			return ResourceFormatter.GetString("Ready", args);
		}
	}

	/// <summary>
	/// Wraps "Resuming". The key has no dots, so the class name is just Resource_ followed by the
	/// key.
	/// </summary>
	internal class Resource_Resuming : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Resuming"); }

		public string GetResource() { return ResourceFormatter.GetString("Resuming"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Resuming");
			}
			return ResourceFormatter.GetString("Resuming", args);
		}
	}

	/// <summary>
	/// Wraps "ShutDown", with the capital D kept both in the key and in the class name.
	/// </summary>
	internal class Resource_ShutDown : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ShutDown"); }

		public string GetResource() { return ResourceFormatter.GetString("ShutDown"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ShutDown");
			}
			return ResourceFormatter.GetString("ShutDown", args);
		}
	}

	/// <summary>
	/// Wraps "Started". Each member is a single call that returns what ResourceFormatter returns,
	/// with no added checks or conversion.
	/// </summary>
	internal class Resource_Started : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Started"); }

		public string GetResource() { return ResourceFormatter.GetString("Started"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Started");
			}
			return ResourceFormatter.GetString("Started", args);
		}
	}

	/// <summary>
	/// Wraps "Starting". Its three members share no code, so an edit to one does not reach the
	/// other two.
	/// </summary>
	internal class Resource_Starting : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Starting"); }

		public string GetResource() { return ResourceFormatter.GetString("Starting"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Starting");
			}
			return ResourceFormatter.GetString("Starting", args);
		}
	}

	/// <summary>
	/// Wraps "Stopped". Being internal, the class and its key are reachable only from within this
	/// assembly.
	/// </summary>
	internal class Resource_Stopped : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Stopped"); }

		public string GetResource() { return ResourceFormatter.GetString("Stopped"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Stopped");
			}
			return ResourceFormatter.GetString("Stopped", args);
		}
	}

	/// <summary>
	/// Wraps "Stopping". A null array goes to the key-only call, and an empty array goes to the
	/// call with args.
	/// </summary>
	internal class Resource_Stopping : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Stopping"); }

		public string GetResource() { return ResourceFormatter.GetString("Stopping"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Stopping");
			}
			return ResourceFormatter.GetString("Stopping", args);
		}
	}

	/// <summary>
	/// Wraps "Suspending", with the same three-member shape as every other wrapper in this file.
	/// </summary>
	internal class Resource_Suspending : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Suspending"); }

		public string GetResource() { return ResourceFormatter.GetString("Suspending"); }

		public string GetResource(params object[] args) {
			// No argument count is checked here. However many values the array holds, they all go
			// to the formatter unchanged.
			if (args == null) {
				return ResourceFormatter.GetString("Suspending");
			}
			return ResourceFormatter.GetString("Suspending", args);
		}
	}

	/// <summary>
	/// Wraps "Terminated". A caller holding only IStringResource reaches this text through either
	/// GetResource overload.
	/// </summary>
	internal class Resource_Terminated : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Terminated"); }

		public string GetResource() { return ResourceFormatter.GetString("Terminated"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Terminated");
			}
			return ResourceFormatter.GetString("Terminated", args);
		}
	}

	/// <summary>
	/// Wraps "TransitionCompleted". As with the other single-segment keys, Resource_ plus the key
	/// gives the class name.
	/// </summary>
	internal class Resource_TransitionCompleted : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransitionCompleted"); }

		public string GetResource() { return ResourceFormatter.GetString("TransitionCompleted"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransitionCompleted");
			}
			return ResourceFormatter.GetString("TransitionCompleted", args);
		}
	}

	/// <summary>
	/// Wraps "True". The literal passed is the four-letter text "True", not the Boolean value, and
	/// the class is named after that text.
	/// </summary>
	internal class Resource_True : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("True"); }

		public string GetResource() { return ResourceFormatter.GetString("True"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("True");
			}
			return ResourceFormatter.GetString("True", args);
		}
	}

	/// <summary>
	/// Wraps "Undefined". Nothing is cached here, so each call asks ResourceFormatter again for the
	/// current text.
	/// </summary>
	internal class Resource_Undefined : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Undefined"); }

		public string GetResource() { return ResourceFormatter.GetString("Undefined"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Undefined");
			}
			return ResourceFormatter.GetString("Undefined", args);
		}
	}

	/// <summary>
	/// Wraps "Unloading". The static GetString is the shortest path to its text, as it needs no
	/// object.
	/// </summary>
	internal class Resource_Unloading : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Unloading"); }

		public string GetResource() { return ResourceFormatter.GetString("Unloading"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Unloading");
			}
			return ResourceFormatter.GetString("Unloading", args);
		}
	}

	/// <summary>
	/// Wraps "Unstarted", the last of the single-segment keys in this file. From here on, keys have
	/// several dotted segments.
	/// </summary>
	internal class Resource_Unstarted : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Unstarted"); }

		public string GetResource() { return ResourceFormatter.GetString("Unstarted"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Unstarted");
			}
			return ResourceFormatter.GetString("Unstarted", args);
		}
	}

	/// <summary>
	/// Wraps "Wizard.ExportModel.CompletePage.Titel.Applications". Each dot becomes an underscore
	/// in the class name, and the segment "Titel" is kept exactly as it appears in the key.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Applications : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Applications"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Applications"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Applications");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Applications", args);
		}
	}

	/// <summary>
	/// Wraps the ExportModel key ending in "Associations". These ExportModel keys share the prefix
	/// "Wizard.ExportModel.CompletePage.Titel." and differ only in their last segment.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Associations : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Associations"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Associations"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Associations");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Associations", args);
		}
	}

	/// <summary>
	/// The last segment here is "Correlations". Apart from that segment, the key matches its
	/// ExportModel neighbours character for character.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Correlations : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Correlations"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Correlations"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Correlations");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Correlations", args);
		}
	}

	/// <summary>
	/// Ends in "Entities". The full key is passed in one piece to ResourceFormatter by all three
	/// members.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Entities : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Entities"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Entities"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Entities");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Entities", args);
		}
	}

	/// <summary>
	/// Ends in "Identities". The class name again follows from the key by replacing every dot with
	/// an underscore.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Identities : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Identities"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Identities"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Identities");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Identities", args);
		}
	}

	/// <summary>
	/// Ends in "Journals". Formatted output for this title needs the params overload, since the
	/// static form takes no arguments.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Journals : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Journals"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Journals"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Journals");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Journals", args);
		}
	}

	/// <summary>
	/// Ends in "Processes". It has the same null rule as above: only a null array drops the
	/// arguments.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Processes : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Processes"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Processes"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Processes");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Processes", args);
		}
	}

	/// <summary>
	/// Ends in "Queries". An instance of this class and of any other ExportModel wrapper differ
	/// only in the literal they pass.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Queries : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Queries"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Queries"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Queries");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Queries", args);
		}
	}

	/// <summary>
	/// Ends in "Reportlets", a separate key from "Reports" below. Each resolves on its own.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Reportlets : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Reportlets"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Reportlets"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Reportlets");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Reportlets", args);
		}
	}

	/// <summary>
	/// Ends in "Reports". Renaming the key means editing the literal in all three members together.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Reports : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Reports"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Reports"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Reports");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Reports", args);
		}
	}

	/// <summary>
	/// Ends in "Schedules". No state is kept, so calls from several places need no coordination.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Schedules : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Schedules"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Schedules"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Schedules");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Schedules", args);
		}
	}

	/// <summary>
	/// Ends in "Services". It follows the same shape and null handling as the rest of the
	/// ExportModel group.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Services : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Services"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Services"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Services");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Services", args);
		}
	}

	/// <summary>
	/// Ends in "Transformations", the last of the ExportModel keys. The ImportModel group that
	/// follows uses the same last segments in the same order.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_Titel_Transformations : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Transformations"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Transformations"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Transformations");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.Titel.Transformations", args);
		}
	}

	/// <summary>
	/// Wraps "Wizard.ImportModel.CompletePage.Titel.Applications". It mirrors the ExportModel key
	/// of the same ending, with ImportModel in place of ExportModel, and is a distinct key.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Applications : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Applications"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Applications"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Applications");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Applications", args);
		}
	}

	/// <summary>
	/// Ends in "Associations" under the ImportModel prefix. Its result is independent of the
	/// ExportModel class with the same ending.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Associations : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Associations"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Associations"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Associations");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Associations", args);
		}
	}

	/// <summary>
	/// Ends in "Correlations". The dotted key maps to the class name by turning each dot into an
	/// underscore.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Correlations : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Correlations"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Correlations"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Correlations");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Correlations", args);
		}
	}

	/// <summary>
	/// Ends in "Entities". All three members pass the same literal, so they stay in step only if
	/// edited together.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Entities : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Entities"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Entities"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Entities");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Entities", args);
		}
	}

	/// <summary>
	/// Ends in "Identities". A null args array falls back to the key-only lookup, as everywhere
	/// here.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Identities : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Identities"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Identities"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Identities");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Identities", args);
		}
	}

	/// <summary>
	/// Ends in "Journals". Calling GetResource with values builds an array that is forwarded after
	/// the key.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Journals : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Journals"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Journals"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Journals");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Journals", args);
		}
	}

	/// <summary>
	/// Ends in "Processes". Like every wrapper, it caches nothing and returns the formatter's
	/// result as is.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Processes : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Processes"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Processes"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Processes");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Processes", args);
		}
	}

	/// <summary>
	/// Ends in "Queries". The static GetString and the parameterless GetResource give the same
	/// text.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Queries : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Queries"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Queries"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Queries");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Queries", args);
		}
	}

	/// <summary>
	/// Ends in "Reportlets", kept separate from "Reports" by its own literal.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Reportlets : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Reportlets"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Reportlets"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Reportlets");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Reportlets", args);
		}
	}

	/// <summary>
	/// Ends in "Reports". An empty args array still takes the argument-taking branch, since only
	/// null is tested.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Reports : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Reports"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Reports"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Reports");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Reports", args);
		}
	}

	/// <summary>
	/// Ends in "Schedules". The segment "Titel" is kept exactly as spelled in the key, as in every
	/// model wizard key.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Schedules : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Schedules"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Schedules"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Schedules");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Schedules", args);
		}
	}

	/// <summary>
	/// Ends in "Services". Being internal, it is reachable only inside this assembly.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Services : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Services"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Services"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Services");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Services", args);
		}
	}

	/// <summary>
	/// Ends in "Transformations", closing the ImportModel group. The remaining keys belong to the
	/// predefined method wizard.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_Titel_Transformations : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Transformations"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Transformations"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Transformations");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.Titel.Transformations", args);
		}
	}

	/// <summary>
	/// Wraps "Wizard.PredefinedMethod.CompletePage.Journals.FinishDescription". In these keys the
	/// Journals or Queries segment comes before the last segment, rather than being the last
	/// segment as in the model wizard keys.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_CompletePage_Journals_FinishDescription : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Journals.FinishDescription"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Journals.FinishDescription"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Journals.FinishDescription");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Journals.FinishDescription", args);
		}
	}

	/// <summary>
	/// Ends in "Journals.Title". This group spells the segment "Title", while the model wizard keys
	/// use "Titel"; each literal is passed exactly as written.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_CompletePage_Journals_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Journals.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Journals.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Journals.Title");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Journals.Title", args);
		}
	}

	/// <summary>
	/// The Queries counterpart of the Journals FinishDescription key above. Only the fourth segment
	/// differs.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_CompletePage_Queries_FinishDescription : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Queries.FinishDescription"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Queries.FinishDescription"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Queries.FinishDescription");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Queries.FinishDescription", args);
		}
	}

	/// <summary>
	/// Ends in "Queries.Title" on the CompletePage. It has the same three-member shape and null
	/// rule as its Journals twin.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_CompletePage_Queries_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Queries.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Queries.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Queries.Title");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.CompletePage.Queries.Title", args);
		}
	}

	/// <summary>
	/// Wraps "Wizard.PredefinedMethod.OperationTypePage.Journals.Display". The OperationTypePage
	/// keys come in Display, SubTitle and Title forms for each of Journals and Queries.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_OperationTypePage_Journals_Display : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.Display"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.Display"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.Display");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.Display", args);
		}
	}

	/// <summary>
	/// Ends in "Journals.SubTitle". The mixed case of SubTitle is carried over unchanged into the
	/// class name.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_OperationTypePage_Journals_SubTitle : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.SubTitle"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.SubTitle"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.SubTitle");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.SubTitle", args);
		}
	}

	/// <summary>
	/// Ends in "Journals.Title" on the OperationTypePage. It is distinct from the CompletePage and
	/// SelectMethodPage keys with the same last two segments.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_OperationTypePage_Journals_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.Title");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Journals.Title", args);
		}
	}

	/// <summary>
	/// The Queries form of the Display key. It differs from the Journals one only in the fourth
	/// segment.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_OperationTypePage_Queries_Display : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.Display"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.Display"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.Display");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.Display", args);
		}
	}

	/// <summary>
	/// Ends in "Queries.SubTitle". A null array sends it to the key-only lookup.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_OperationTypePage_Queries_SubTitle : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.SubTitle"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.SubTitle"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.SubTitle");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.SubTitle", args);
		}
	}

	/// <summary>
	/// Ends in "Queries.Title" on the OperationTypePage. As with the others, all three members
	/// repeat the literal.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_OperationTypePage_Queries_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.Title");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypePage.Queries.Title", args);
		}
	}

	/// <summary>
	/// Wraps "Wizard.PredefinedMethod.SelectMethodPage.Journals.SubTitle". The SelectMethodPage
	/// keys have SubTitle and Title forms only, with no Display form.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_SelectMethodPage_Journals_SubTitle : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Journals.SubTitle"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Journals.SubTitle"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Journals.SubTitle");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Journals.SubTitle", args);
		}
	}

	/// <summary>
	/// Ends in "Journals.Title" on the SelectMethodPage. Its class name follows from the key by
	/// replacing each dot with an underscore.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_SelectMethodPage_Journals_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Journals.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Journals.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Journals.Title");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Journals.Title", args);
		}
	}

	/// <summary>
	/// Ends in "Queries.SubTitle" on the SelectMethodPage. It has the same null handling as every
	/// other wrapper.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_SelectMethodPage_Queries_SubTitle : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Queries.SubTitle"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Queries.SubTitle"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Queries.SubTitle");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Queries.SubTitle", args);
		}
	}

	/// <summary>
	/// Wraps "Wizard.PredefinedMethod.SelectMethodPage.Queries.Title", the last key in this file.
	/// Like the rest, it holds no state and passes its literal unchanged to ResourceFormatter.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_SelectMethodPage_Queries_Title : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Queries.Title"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Queries.Title"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Queries.Title");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectMethodPage.Queries.Title", args);
		}
	}
}
