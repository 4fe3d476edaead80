/*
 * Maps each wizard text key to a small stateless class whose members all fetch that key through
 * ResourceFormatter.GetString, so callers name a text by type instead of typing the key string.
 * Each class offers a static GetString for direct use and two instance GetResource overloads that
 * implement IStringResource, letting code hold a text as an interface value and resolve it at a
 * later point. No class has fields, so every call asks ResourceFormatter afresh and no setup or
 * call order is needed. Five classes take one or two objects in their static GetString and wrap
 * them in a new array before the call; the rest take none.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Wrappers for the texts of the wizards, one per key, in the pattern of Resource.2.cs.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Description_Association : IStringResource {
		/// <summary>
		/// The static form needs no instance and goes straight to the one-argument
		/// ResourceFormatter.GetString with the key, so it is the shortest route when the text is
		/// known at compile time.
		/// </summary>
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Association"); }

		/// <summary>
		/// A call with no arguments binds to this parameterless overload rather than the params
		/// one, because C# prefers a method applicable in its normal form over one applicable only
		/// in expanded form; the lookup is the same as the static GetString.
		/// </summary>
		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Association"); }

		/// <summary>
		/// Reached only when the caller passes at least one value or an explicit array:
		/// GetResource("x") arrives as args = {"x"}, and GetResource(arr) with an object[] arr
		/// passes arr itself, not a new array wrapping it.
		/// </summary>
		public string GetResource(params object[] args) {
			// The null test covers a caller passing a literal null or a null object[] variable,
			// which C# hands over as a null array rather than as an array holding null; that case
			// falls back to the key-only lookup instead of forwarding null.
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Association");
			}
			// An explicit empty array, as in GetResource(new object[0]), is not null and so takes
			// this two-argument call with zero items; GetResource((object)null) lands here too,
			// with args = {null} of length one.
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Association", args);
		}
	}

	/// <summary>
	/// Same shape as the Association wrapper above, for the Entity variant; the key literal appears
	/// four times in the class and every copy must match, or the static and instance routes would
	/// read different keys.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Description_Entity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Entity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Entity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Entity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Entity", args);
		}
	}

	/// <summary>
	/// EventAgent variant; since the class holds no fields, one instance can be shared by any
	/// number of callers, and each GetResource call asks ResourceFormatter again rather than
	/// returning a stored string.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Description_EventAgent : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.EventAgent"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.EventAgent"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.EventAgent");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.EventAgent", args);
		}
	}

	/// <summary>
	/// Identity variant; GetString() and GetResource() here issue the identical call, so code may
	/// switch between the static and the interface route without any change in the returned text.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Description_Identity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Identity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Identity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Identity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Identity", args);
		}
	}

	/// <summary>
	/// Journal variant; a caller holding it as IStringResource and calling GetResource("n") gets
	/// the two-argument formatter call with args = {"n"}, while GetResource() gets the key alone.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Description_Journal : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Journal"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Journal"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Journal");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Journal", args);
		}
	}

	/// <summary>
	/// Query variant; the class name is the key with each dot turned into an underscore and a
	/// Resource_ prefix, so Wizard.AdapterExtension.CompletePage.Description.Query yields the name
	/// on this line.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Description_Query : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Query"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Query"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Query");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Query", args);
		}
	}

	/// <summary>
	/// Reportlet variant; the null branch and the parameterless overload reach the same key-only
	/// call, so only a non-null array, even an empty one, takes the overload that receives
	/// arguments.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Description_Reportlet : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Reportlet"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Reportlet"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Reportlet");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Reportlet", args);
		}
	}

	/// <summary>
	/// Service variant, last of the eight complete-page Description keys (Association, Entity,
	/// EventAgent, Identity, Journal, Query, Reportlet, Service), the same order used by the
	/// NameInSummary, Title and SelectionPage Application groups below.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Description_Service : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Service"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Service"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Service");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Description.Service", args);
		}
	}

	/// <summary>
	/// Starts the NameInSummary group, one wrapper per item kind in the same eight-name order; each
	/// key differs from its Description sibling only in that middle segment, so the two must not be
	/// swapped when editing literals.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Association : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Association"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Association"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Association");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Association", args);
		}
	}

	/// <summary>
	/// Entity name text; GetResource(a, b) builds args = {a, b} and forwards that array, so the
	/// order of arguments at the call is the order ResourceFormatter receives.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Entity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Entity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Entity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Entity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Entity", args);
		}
	}

	/// <summary>
	/// EventAgent name text; as in all but five wrappers here, the static GetString takes no
	/// values, so a caller needing to pass any must go through an instance and the params overload.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_EventAgent : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.EventAgent"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.EventAgent"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.EventAgent");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.EventAgent", args);
		}
	}

	/// <summary>
	/// Identity name text; the static GetString is reachable only through the class name, not
	/// through an IStringResource reference, so a holder of the interface value sees just the two
	/// GetResource overloads.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Identity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Identity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Identity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Identity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Identity", args);
		}
	}

	/// <summary>
	/// Journal name text; creating a new instance per call costs only an allocation, since the
	/// default constructor C# provides sets no state and every lookup goes through
	/// ResourceFormatter.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Journal : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Journal"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Journal"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Journal");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Journal", args);
		}
	}

	/// <summary>
	/// Query name text; changing the key means editing all four literals here, and keeping the
	/// class name in step follows the dot-to-underscore rule used by every wrapper in this
	/// namespace.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Query : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Query"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Query"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Query");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Query", args);
		}
	}

	/// <summary>
	/// Reportlet name text; GetResource(null) binds to the params overload with a null array, trips
	/// the null test and makes the same key-only call as GetResource().
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Reportlet : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Reportlet"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Reportlet"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Reportlet");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Reportlet", args);
		}
	}

	/// <summary>
	/// Service name text, closing the NameInSummary group; the key string is the only thing that
	/// distinguishes this class from the other seven in the group.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Service : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Service"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Service"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Service");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.NameInSummary.Service", args);
		}
	}

	/// <summary>
	/// A single key with no per-kind variants, placed between the NameInSummary and Title groups in
	/// key order; it is reached the same three ways as any other wrapper here.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Selected : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Selected"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Selected"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Selected");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Selected", args);
		}
	}

	/// <summary>
	/// Starts the Title group for the complete page, again one wrapper per item kind in the same
	/// eight-name order; GetString() and GetResource() both pass only the key.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Title_Association : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Association"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Association"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Association");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Association", args);
		}
	}

	/// <summary>
	/// Entity title; an instance stored once in an IStringResource field can be asked repeatedly,
	/// each call re-reading the text, since nothing in the class caches a result.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Title_Entity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Entity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Entity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Entity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Entity", args);
		}
	}

	/// <summary>
	/// EventAgent title; GetResource(x) with x already an object[] passes that very array, because
	/// an argument matching the params type is taken in normal form rather than being wrapped.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Title_EventAgent : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.EventAgent"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.EventAgent"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.EventAgent");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.EventAgent", args);
		}
	}

	/// <summary>
	/// Identity title; GetResource((object[])null) is the way to reach the null branch with a typed
	/// value, after which the key-only lookup runs as in the static call.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Title_Identity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Identity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Identity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Identity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Identity", args);
		}
	}

	/// <summary>
	/// Journal title; whichever of its three members is called, exactly one
	/// ResourceFormatter.GetString call is made and its return value comes back unchanged.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Title_Journal : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Journal"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Journal"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Journal");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Journal", args);
		}
	}

	/// <summary>
	/// Query title; a single string argument such as GetResource("q") is wrapped as args = {"q"},
	/// which is non-null and so takes the two-argument call.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Title_Query : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Query"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Query"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Query");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Query", args);
		}
	}

	/// <summary>
	/// Reportlet title; the null-array branch and the parameterless overload share the same
	/// key-only call, so both have to be edited together if either one changes.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Title_Reportlet : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Reportlet"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Reportlet"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Reportlet");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Reportlet", args);
		}
	}

	/// <summary>
	/// Service title, last of the Title group; the members are public but the class is internal, so
	/// the wrapper can be used anywhere in this assembly and nowhere outside it.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_CompletePage_Title_Service : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Service"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Service"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Service");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.CompletePage.Title.Service", args);
		}
	}

	/// <summary>
	/// Starts the SelectionPage Application group in the same eight-name order used for the
	/// complete page; only the page and field segments of the key differ from those groups.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Application_Association : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Association"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Association"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Association");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Association", args);
		}
	}

	/// <summary>
	/// Entity application text; GetResource(1) boxes the int into args = {1}, so value-type
	/// arguments reach ResourceFormatter as objects.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Application_Entity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Entity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Entity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Entity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Entity", args);
		}
	}

	/// <summary>
	/// EventAgent application text; no constructor is declared, so the parameterless default
	/// constructor is the only way to create an instance.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Application_EventAgent : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.EventAgent"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.EventAgent"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.EventAgent");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.EventAgent", args);
		}
	}

	/// <summary>
	/// Identity application text; like its group siblings, the static GetString takes no values and
	/// returns the same lookup as the instance GetResource().
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Application_Identity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Identity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Identity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Identity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Identity", args);
		}
	}

	/// <summary>
	/// Journal application text; GetResource("a", 2) yields args = {"a", 2} and forwards it in that
	/// order, the int being boxed.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Application_Journal : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Journal"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Journal"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Journal");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Journal", args);
		}
	}

	/// <summary>
	/// Query application text; no member touches shared state in this class, so concurrent calls
	/// from several threads depend only on how ResourceFormatter itself behaves.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Application_Query : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Query"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Query"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Query");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Query", args);
		}
	}

	/// <summary>
	/// Reportlet application text; the key literal is the only data in the class, so copying it for
	/// a new key means replacing all four occurrences and the class name together.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Application_Reportlet : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Reportlet"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Reportlet"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Reportlet");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Reportlet", args);
		}
	}

	/// <summary>
	/// Service application text, closing the group; GetResource(new object[] {}) forwards an empty
	/// array through the two-argument call rather than falling back to the key-only call.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Application_Service : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Service"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Service"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Service");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Application.Service", args);
		}
	}

	/// <summary>
	/// Starts the SelectionPage Description group, which has seven wrappers: Association,
	/// EventAgent, Identity, Journal, Query, Reportlet and Service, in that order.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Description_Association : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Association"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Association"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Association");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Association", args);
		}
	}

	/// <summary>
	/// EventAgent selection description; the params overload tests only whether the array is null,
	/// not its items, so args = {null} still takes the two-argument call.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Description_EventAgent : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.EventAgent"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.EventAgent"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.EventAgent");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.EventAgent", args);
		}
	}

	/// <summary>
	/// Identity selection description; the instance overloads let this text be passed around as an
	/// IStringResource value and resolved at a point chosen by whoever holds it.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Description_Identity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Identity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Identity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Identity");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Identity", args);
		}
	}

	/// <summary>
	/// Journal selection description; every entry point ends in one formatter call and no member
	/// catches anything, so any exception raised there passes straight to the caller.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Description_Journal : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Journal"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Journal"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Journal");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Journal", args);
		}
	}

	/// <summary>
	/// Query selection description; GetResource() and GetResource(null) give the same key-only
	/// lookup, while GetResource(new object[0]) uses the argument-taking overload instead.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Description_Query : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Query"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Query"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Query");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Query", args);
		}
	}

	/// <summary>
	/// Reportlet selection description; the static and instance members are independent of each
	/// other, so calling one never changes what the others return.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Description_Reportlet : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Reportlet"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Reportlet"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Reportlet");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Reportlet", args);
		}
	}

	/// <summary>
	/// Service selection description, last of the AdapterExtension wrappers; from the next class
	/// on, keys leave the AdapterExtension branch and belong to other wizards.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_SelectionPage_Description_Service : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Service"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Service"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Service");
			}
			return ResourceFormatter.GetString("Wizard.AdapterExtension.SelectionPage.Description.Service", args);
		}
	}

	/// <summary>
	/// Text under Wizard.Application.ExistsAlready, paired by key with the Caption class after it;
	/// each resolves its own key, so the two can be read separately or together with no shared
	/// call.
	/// </summary>
	internal class Resource_Wizard_Application_ExistsAlready : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Application.ExistsAlready"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Application.ExistsAlready"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Application.ExistsAlready");
			}
			return ResourceFormatter.GetString("Wizard.Application.ExistsAlready", args);
		}
	}

	/// <summary>
	/// The key differs from the one above only by its Caption suffix; all four literals must carry
	/// the suffix, or this wrapper would resolve the same key as its sibling.
	/// </summary>
	internal class Resource_Wizard_Application_ExistsAlreadyCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Application.ExistsAlreadyCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Application.ExistsAlreadyCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Application.ExistsAlreadyCaption");
			}
			return ResourceFormatter.GetString("Wizard.Application.ExistsAlreadyCaption", args);
		}
	}

	/// <summary>
	/// Selected-adapter text of the application wizard; GetResource("x") sends args = {"x"} to the
	/// two-argument overload, GetResource() sends the key alone.
	/// </summary>
	internal class Resource_Wizard_Application_SelectedAdapter : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Application.SelectedAdapter"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Application.SelectedAdapter"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Application.SelectedAdapter");
			}
			return ResourceFormatter.GetString("Wizard.Application.SelectedAdapter", args);
		}
	}

	/// <summary>
	/// First of the Correlation wizard texts, which run in key order from CantCreate to
	/// TargetIdentityProviderName; this key and its Caption sibling use the same paired layout as
	/// the application wrappers above.
	/// </summary>
	internal class Resource_Wizard_Correlation_CantCreate : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.CantCreate"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.CantCreate"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.CantCreate");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.CantCreate", args);
		}
	}

	/// <summary>
	/// Caption companion of the correlation CantCreate key; both calls inside each member use the
	/// identical literal, so whichever overload runs, only this key is asked for.
	/// </summary>
	internal class Resource_Wizard_Correlation_CantCreateCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.CantCreateCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.CantCreateCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.CantCreateCaption");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.CantCreateCaption", args);
		}
	}

	/// <summary>
	/// Lookup through this wrapper depends on all four literals matching the resource key character
	/// for character, including case, since the key is passed on exactly as written.
	/// </summary>
	internal class Resource_Wizard_Correlation_CorrelatioName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.CorrelatioName"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.CorrelatioName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.CorrelatioName");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.CorrelatioName", args);
		}
	}

	/// <summary>
	/// Correlation direction label; GetResource(a) reaches the formatter as args = {a}, and a call
	/// with no arguments reaches it as the bare key.
	/// </summary>
	internal class Resource_Wizard_Correlation_CorrelationDirection : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.CorrelationDirection"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.CorrelationDirection"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.CorrelationDirection");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.CorrelationDirection", args);
		}
	}

	/// <summary>
	/// Correlation type label; being internal, the class can only be referenced from this assembly,
	/// yet its public members let any code there call it.
	/// </summary>
	internal class Resource_Wizard_Correlation_CorrelationType : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.CorrelationType"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.CorrelationType"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.CorrelationType");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.CorrelationType", args);
		}
	}

	/// <summary>
	/// Definition method label; the static GetString, the parameterless GetResource and
	/// GetResource(null) all make the same key-only call, so three of the four entry routes agree
	/// by construction.
	/// </summary>
	internal class Resource_Wizard_Correlation_DefinitionMethod : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.DefinitionMethod"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.DefinitionMethod"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.DefinitionMethod");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.DefinitionMethod", args);
		}
	}

	/// <summary>
	/// ExistsAlready text for correlations; it shares its last segment with the application,
	/// journal and query keys but differs in the Correlation segment, so each wizard resolves its
	/// own text.
	/// </summary>
	internal class Resource_Wizard_Correlation_ExistsAlready : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.ExistsAlready"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.ExistsAlready"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.ExistsAlready");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.ExistsAlready", args);
		}
	}

	/// <summary>
	/// Caption companion of the correlation ExistsAlready key; as with every wrapper, GetResource
	/// with an empty array still uses the argument-taking formatter overload.
	/// </summary>
	internal class Resource_Wizard_Correlation_ExistsAlreadyCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.ExistsAlreadyCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.ExistsAlreadyCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.ExistsAlreadyCaption");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.ExistsAlreadyCaption", args);
		}
	}

	/// <summary>
	/// Source application label of the correlation wizard; TargetApplication further down has its
	/// own key, so the two labels resolve independently.
	/// </summary>
	internal class Resource_Wizard_Correlation_SourceApplication : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.SourceApplication"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.SourceApplication"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.SourceApplication");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.SourceApplication", args);
		}
	}

	/// <summary>
	/// Source identity provider name label; GetResource("p", "q") forwards args = {"p", "q"}, while
	/// GetResource() forwards only the key.
	/// </summary>
	internal class Resource_Wizard_Correlation_SourceIdentityProviderName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.SourceIdentityProviderName"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.SourceIdentityProviderName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.SourceIdentityProviderName");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.SourceIdentityProviderName", args);
		}
	}

	/// <summary>
	/// Target application label; no member checks the key or the result, so whatever
	/// ResourceFormatter returns is handed back as is.
	/// </summary>
	internal class Resource_Wizard_Correlation_TargetApplication : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.TargetApplication"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.TargetApplication"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.TargetApplication");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.TargetApplication", args);
		}
	}

	/// <summary>
	/// Target identity provider name label, last of the Correlation group; it mirrors the source
	/// wrapper above except for the Target segment of the key.
	/// </summary>
	internal class Resource_Wizard_Correlation_TargetIdentityProviderName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Correlation.TargetIdentityProviderName"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Correlation.TargetIdentityProviderName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Correlation.TargetIdentityProviderName");
			}
			return ResourceFormatter.GetString("Wizard.Correlation.TargetIdentityProviderName", args);
		}
	}

	/// <summary>
	/// Wizard.Description has only two key segments, the shortest key in this set, and is looked up
	/// the same way as the deeper keys.
	/// </summary>
	internal class Resource_Wizard_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Description");
			}
			return ResourceFormatter.GetString("Wizard.Description", args);
		}
	}

	/// <summary>
	/// ExportError text on the export model complete page; unlike the wrapper that follows, its
	/// static GetString takes no values.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_ExportError : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.ExportError"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.ExportError"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.ExportError");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.ExportError", args);
		}
	}

	/// <summary>
	/// First wrapper whose static GetString takes a value: GetString(e) builds new object[] {e} and
	/// so always makes the two-argument call, even when e is null, because the array itself is
	/// never null.
	/// </summary>
	internal class Resource_Wizard_ExportModel_CompletePage_UnknownExportError : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.UnknownExportError", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.UnknownExportError"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.UnknownExportError");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.CompletePage.UnknownExportError", args);
		}
	}

	/// <summary>
	/// ExportFile label of the export model wizard; like the other no-argument static forms,
	/// GetString() returns the same lookup as the instance GetResource().
	/// </summary>
	internal class Resource_Wizard_ExportModel_ExportFile : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ExportModel.ExportFile"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ExportModel.ExportFile"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ExportModel.ExportFile");
			}
			return ResourceFormatter.GetString("Wizard.ExportModel.ExportFile", args);
		}
	}

	/// <summary>
	/// CollaborationName label of the import collaboration wizard; GetResource(s) with a single
	/// string s is sent as args = {s}.
	/// </summary>
	internal class Resource_Wizard_ImportCollaboration_CollaborationName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportCollaboration.CollaborationName"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportCollaboration.CollaborationName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportCollaboration.CollaborationName");
			}
			return ResourceFormatter.GetString("Wizard.ImportCollaboration.CollaborationName", args);
		}
	}

	/// <summary>
	/// CouldntImport text of the import collaboration complete page, paired with the Caption
	/// wrapper next; either of the pair can be held as IStringResource and resolved later.
	/// </summary>
	internal class Resource_Wizard_ImportCollaboration_CompletePage_CouldntImport : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportCollaboration.CompletePage.CouldntImport"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportCollaboration.CompletePage.CouldntImport"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportCollaboration.CompletePage.CouldntImport");
			}
			return ResourceFormatter.GetString("Wizard.ImportCollaboration.CompletePage.CouldntImport", args);
		}
	}

	/// <summary>
	/// Caption companion of CouldntImport; its key joins Caption directly onto the last segment,
	/// unlike the Transformation caption key near the end, which adds it as a separate dotted
	/// segment.
	/// </summary>
	internal class Resource_Wizard_ImportCollaboration_CompletePage_CouldntImportCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportCollaboration.CompletePage.CouldntImportCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportCollaboration.CompletePage.CouldntImportCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportCollaboration.CompletePage.CouldntImportCaption");
			}
			return ResourceFormatter.GetString("Wizard.ImportCollaboration.CompletePage.CouldntImportCaption", args);
		}
	}

	/// <summary>
	/// ImportFolder label; the class needs no setup of its own, so GetString() can be called
	/// without ever creating an instance.
	/// </summary>
	internal class Resource_Wizard_ImportCollaboration_ImportFolder : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportCollaboration.ImportFolder"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportCollaboration.ImportFolder"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportCollaboration.ImportFolder");
			}
			return ResourceFormatter.GetString("Wizard.ImportCollaboration.ImportFolder", args);
		}
	}

	/// <summary>
	/// Second single-value wrapper: GetString(e) wraps e as {e}, so for e = "disk full"
	/// ResourceFormatter receives the key together with a one-item array.
	/// </summary>
	internal class Resource_Wizard_ImportModel_CompletePage_UnknownImportError : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.UnknownImportError", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.UnknownImportError"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.UnknownImportError");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.CompletePage.UnknownImportError", args);
		}
	}

	/// <summary>
	/// ComponentsToImport label; in key order it follows CompletePage.UnknownImportError because
	/// "Compl" sorts before "Compo".
	/// </summary>
	internal class Resource_Wizard_ImportModel_ComponentsToImport : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.ComponentsToImport"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.ComponentsToImport"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.ComponentsToImport");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.ComponentsToImport", args);
		}
	}

	/// <summary>
	/// The only ExistsAlready wrapper whose static GetString needs a value: GetString(n) sends {n},
	/// whereas the Application, Correlation, Journal and Query ExistsAlready wrappers send the key
	/// alone.
	/// </summary>
	internal class Resource_Wizard_ImportModel_ExistsAlready : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("Wizard.ImportModel.ExistsAlready", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.ExistsAlready"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.ExistsAlready");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.ExistsAlready", args);
		}
	}

	/// <summary>
	/// ImportError text, a key separate from CompletePage.UnknownImportError above; its static form
	/// takes no value.
	/// </summary>
	internal class Resource_Wizard_ImportModel_ImportError : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.ImportError"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.ImportError"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.ImportError");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.ImportError", args);
		}
	}

	/// <summary>
	/// ImportFile label; GetResource(path) passes args = {path}, and any object is accepted because
	/// the parameter type is object[].
	/// </summary>
	internal class Resource_Wizard_ImportModel_ImportFile : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.ImportFile"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.ImportFile"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.ImportFile");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.ImportFile", args);
		}
	}

	/// <summary>
	/// RenamedTo text; its static GetString takes no value, so any value meant for it can only be
	/// passed through an instance with GetResource(args).
	/// </summary>
	internal class Resource_Wizard_ImportModel_RenamedTo : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.ImportModel.RenamedTo"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.RenamedTo"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.RenamedTo");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.RenamedTo", args);
		}
	}

	/// <summary>
	/// Third ImportModel wrapper with a value-taking static form: GetString(e) makes {e}, and
	/// GetString(null) still sends a one-item array holding null.
	/// </summary>
	internal class Resource_Wizard_ImportModel_UnknownValidateImportFileError : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("Wizard.ImportModel.UnknownValidateImportFileError", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.ImportModel.UnknownValidateImportFileError"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.ImportModel.UnknownValidateImportFileError");
			}
			return ResourceFormatter.GetString("Wizard.ImportModel.UnknownValidateImportFileError", args);
		}
	}

	/// <summary>
	/// Journal wizard CantCreate text; with its Caption, ExistsAlready and ExistsAlreadyCaption
	/// siblings it forms the same four-key layout that the Query wizard uses further down.
	/// </summary>
	internal class Resource_Wizard_Journal_CantCreate : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Journal.CantCreate"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Journal.CantCreate"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Journal.CantCreate");
			}
			return ResourceFormatter.GetString("Wizard.Journal.CantCreate", args);
		}
	}

	/// <summary>
	/// Caption for the journal CantCreate key; the two keys differ only by the Caption suffix,
	/// which all four literals here carry.
	/// </summary>
	internal class Resource_Wizard_Journal_CantCreateCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Journal.CantCreateCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Journal.CantCreateCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Journal.CantCreateCaption");
			}
			return ResourceFormatter.GetString("Wizard.Journal.CantCreateCaption", args);
		}
	}

	/// <summary>
	/// Journal ExistsAlready text; GetResource() and GetString() make the same lookup, so either
	/// serves when no values are needed.
	/// </summary>
	internal class Resource_Wizard_Journal_ExistsAlready : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Journal.ExistsAlready"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Journal.ExistsAlready"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Journal.ExistsAlready");
			}
			return ResourceFormatter.GetString("Wizard.Journal.ExistsAlready", args);
		}
	}

	/// <summary>
	/// Caption companion of the journal ExistsAlready key; a null array given to GetResource lands
	/// on the key-only call, the same one the parameterless overload makes.
	/// </summary>
	internal class Resource_Wizard_Journal_ExistsAlreadyCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Journal.ExistsAlreadyCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Journal.ExistsAlreadyCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Journal.ExistsAlreadyCaption");
			}
			return ResourceFormatter.GetString("Wizard.Journal.ExistsAlreadyCaption", args);
		}
	}

	/// <summary>
	/// The new adapter extension page has three key pairs, AdapterError, Exception and
	/// NamingConflictException, each a base key plus the same key ending in Caption; this wrapper
	/// holds the first base key.
	/// </summary>
	internal class Resource_Wizard_NewAdapterExtensionPage_AdapterError : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.AdapterError"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.AdapterError"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.AdapterError");
			}
			return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.AdapterError", args);
		}
	}

	/// <summary>
	/// Caption of AdapterError; one object argument is sent as args = {a}, an explicit empty array
	/// as zero items, and a null array falls back to the key alone.
	/// </summary>
	internal class Resource_Wizard_NewAdapterExtensionPage_AdapterErrorCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.AdapterErrorCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.AdapterErrorCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.AdapterErrorCaption");
			}
			return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.AdapterErrorCaption", args);
		}
	}

	/// <summary>
	/// Exception text of the page; the name belongs to the key only, and the class raises nothing
	/// itself, each member just returning the formatter's result.
	/// </summary>
	internal class Resource_Wizard_NewAdapterExtensionPage_Exception : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.Exception"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.Exception"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.Exception");
			}
			return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.Exception", args);
		}
	}

	/// <summary>
	/// Exception caption; as its own class it can be handed around as a distinct IStringResource
	/// value while having the same call shape as its base key.
	/// </summary>
	internal class Resource_Wizard_NewAdapterExtensionPage_ExceptionCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.ExceptionCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.ExceptionCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.ExceptionCaption");
			}
			return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.ExceptionCaption", args);
		}
	}

	/// <summary>
	/// NamingConflictException text; GetResource(x, y) forwards {x, y} in call order.
	/// </summary>
	internal class Resource_Wizard_NewAdapterExtensionPage_NamingConflictException : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.NamingConflictException"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.NamingConflictException"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.NamingConflictException");
			}
			return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.NamingConflictException", args);
		}
	}

	/// <summary>
	/// Caption of NamingConflictException and the last of the page's pairs; its key differs from
	/// the previous one only by the Caption suffix.
	/// </summary>
	internal class Resource_Wizard_NewAdapterExtensionPage_NamingConflictExceptionCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.NamingConflictExceptionCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.NamingConflictExceptionCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.NamingConflictExceptionCaption");
			}
			return ResourceFormatter.GetString("Wizard.NewAdapterExtensionPage.NamingConflictExceptionCaption", args);
		}
	}

	/// <summary>
	/// Only wrapper with a two-value static form: GetString(a, b) builds {a, b}, so for a = "S" and
	/// b = "T" the formatter receives the key with a two-item array in that order.
	/// </summary>
	internal class Resource_Wizard_NewCorrelation_CorrelationTableBasedTargetPage_PleaseSelectTarget : IStringResource {
		public static string GetString(object arg0, object arg1) { return ResourceFormatter.GetString("Wizard.NewCorrelation.CorrelationTableBasedTargetPage.PleaseSelectTarget", new object[] {arg0, arg1}); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewCorrelation.CorrelationTableBasedTargetPage.PleaseSelectTarget"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewCorrelation.CorrelationTableBasedTargetPage.PleaseSelectTarget");
			}
			return ResourceFormatter.GetString("Wizard.NewCorrelation.CorrelationTableBasedTargetPage.PleaseSelectTarget", args);
		}
	}

	/// <summary>
	/// SourceManually text on the same target page; unlike PleaseSelectTarget above, its static
	/// GetString takes nothing.
	/// </summary>
	internal class Resource_Wizard_NewCorrelation_CorrelationTableBasedTargetPage_SourceManually : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.NewCorrelation.CorrelationTableBasedTargetPage.SourceManually"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.NewCorrelation.CorrelationTableBasedTargetPage.SourceManually"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.NewCorrelation.CorrelationTableBasedTargetPage.SourceManually");
			}
			return ResourceFormatter.GetString("Wizard.NewCorrelation.CorrelationTableBasedTargetPage.SourceManually", args);
		}
	}

	/// <summary>
	/// OperationTypes label of the predefined method wizard; a holder keeping many wrappers in one
	/// collection of IStringResource values can resolve this one with the same call as the others.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_OperationTypes : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypes"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypes"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypes");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.OperationTypes", args);
		}
	}

	/// <summary>
	/// SelectedIntegrationMethod label; its sibling below adds Name to the same key, so the two
	/// stay apart only through that suffix in all four literals.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_SelectedIntegrationMethod : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectedIntegrationMethod"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectedIntegrationMethod"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectedIntegrationMethod");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectedIntegrationMethod", args);
		}
	}

	/// <summary>
	/// SelectedIntegrationMethodName label; GetResource("m") sends args = {"m"} to the two-argument
	/// overload.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_SelectedIntegrationMethodName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectedIntegrationMethodName"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectedIntegrationMethodName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectedIntegrationMethodName");
			}
			return ResourceFormatter.GetString("Wizard.PredefinedMethod.SelectedIntegrationMethodName", args);
		}
	}

	/// <summary>
	/// Process wizard text under AlreadyExists; the Process, Report and Transformation keys use
	/// AlreadyExists where the Application, Correlation, Journal, Query and ImportModel keys use
	/// ExistsAlready, so each literal must keep the word order its class has.
	/// </summary>
	internal class Resource_Wizard_Process_AlreadyExists : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Process.AlreadyExists"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Process.AlreadyExists"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Process.AlreadyExists");
			}
			return ResourceFormatter.GetString("Wizard.Process.AlreadyExists", args);
		}
	}

	/// <summary>
	/// Caption for the process AlreadyExists key; paired by key with the class above and resolved
	/// independently of it.
	/// </summary>
	internal class Resource_Wizard_Process_AlreadyExistsCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Process.AlreadyExistsCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Process.AlreadyExistsCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Process.AlreadyExistsCaption");
			}
			return ResourceFormatter.GetString("Wizard.Process.AlreadyExistsCaption", args);
		}
	}

	/// <summary>
	/// Process CantCreate text; an explicit empty array goes to the two-argument call, a null one
	/// to the key-only call.
	/// </summary>
	internal class Resource_Wizard_Process_CantCreate : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Process.CantCreate"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Process.CantCreate"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Process.CantCreate");
			}
			return ResourceFormatter.GetString("Wizard.Process.CantCreate", args);
		}
	}

	/// <summary>
	/// Caption for the process CantCreate key, joined as a suffix of the last segment as in the
	/// Journal and Query caption keys.
	/// </summary>
	internal class Resource_Wizard_Process_CantCreateCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Process.CantCreateCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Process.CantCreateCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Process.CantCreateCaption");
			}
			return ResourceFormatter.GetString("Wizard.Process.CantCreateCaption", args);
		}
	}

	/// <summary>
	/// ProcessName label; no member stores its result, so whatever ResourceFormatter returns on a
	/// later call is what the next caller gets.
	/// </summary>
	internal class Resource_Wizard_Process_ProcessName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Process.ProcessName"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Process.ProcessName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Process.ProcessName");
			}
			return ResourceFormatter.GetString("Wizard.Process.ProcessName", args);
		}
	}

	/// <summary>
	/// SelectedProcess label; GetString() and GetResource() make the same call and may be used
	/// interchangeably.
	/// </summary>
	internal class Resource_Wizard_Process_SelectedProcess : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Process.SelectedProcess"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Process.SelectedProcess"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Process.SelectedProcess");
			}
			return ResourceFormatter.GetString("Wizard.Process.SelectedProcess", args);
		}
	}

	/// <summary>
	/// Query wizard CantCreate text, first of the four-key set laid out like the Journal wrappers
	/// above.
	/// </summary>
	internal class Resource_Wizard_Query_CantCreate : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Query.CantCreate"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Query.CantCreate"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Query.CantCreate");
			}
			return ResourceFormatter.GetString("Wizard.Query.CantCreate", args);
		}
	}

	/// <summary>
	/// Caption for the query CantCreate key; GetResource(1, 2) boxes both ints into args = {1, 2}.
	/// </summary>
	internal class Resource_Wizard_Query_CantCreateCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Query.CantCreateCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Query.CantCreateCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Query.CantCreateCaption");
			}
			return ResourceFormatter.GetString("Wizard.Query.CantCreateCaption", args);
		}
	}

	/// <summary>
	/// Query ExistsAlready text; its static form takes no value, unlike the ImportModel
	/// ExistsAlready wrapper.
	/// </summary>
	internal class Resource_Wizard_Query_ExistsAlready : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Query.ExistsAlready"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Query.ExistsAlready"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Query.ExistsAlready");
			}
			return ResourceFormatter.GetString("Wizard.Query.ExistsAlready", args);
		}
	}

	/// <summary>
	/// Caption for the query ExistsAlready key, closing the Query set; a null array falls back to
	/// the key alone.
	/// </summary>
	internal class Resource_Wizard_Query_ExistsAlreadyCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Query.ExistsAlreadyCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Query.ExistsAlreadyCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Query.ExistsAlreadyCaption");
			}
			return ResourceFormatter.GetString("Wizard.Query.ExistsAlreadyCaption", args);
		}
	}

	/// <summary>
	/// Report wizard AlreadyExists text, paired with the Caption wrapper next and using the same
	/// AlreadyExists word order as the Process keys.
	/// </summary>
	internal class Resource_Wizard_Report_AlreadyExists : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Report.AlreadyExists"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Report.AlreadyExists"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Report.AlreadyExists");
			}
			return ResourceFormatter.GetString("Wizard.Report.AlreadyExists", args);
		}
	}

	/// <summary>
	/// Caption for the report AlreadyExists key; each of its members asks for this one key and no
	/// other.
	/// </summary>
	internal class Resource_Wizard_Report_AlreadyExistsCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Report.AlreadyExistsCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Report.AlreadyExistsCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Report.AlreadyExistsCaption");
			}
			return ResourceFormatter.GetString("Wizard.Report.AlreadyExistsCaption", args);
		}
	}

	/// <summary>
	/// Report CantCreate text; GetResource(new object[0]) reaches the argument-taking overload with
	/// zero items rather than the key-only call.
	/// </summary>
	internal class Resource_Wizard_Report_CantCreate : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Report.CantCreate"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Report.CantCreate"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Report.CantCreate");
			}
			return ResourceFormatter.GetString("Wizard.Report.CantCreate", args);
		}
	}

	/// <summary>
	/// Caption for the report CantCreate key, with the suffix joined to the last segment rather
	/// than added as its own segment.
	/// </summary>
	internal class Resource_Wizard_Report_CantCreateCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Report.CantCreateCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Report.CantCreateCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Report.CantCreateCaption");
			}
			return ResourceFormatter.GetString("Wizard.Report.CantCreateCaption", args);
		}
	}

	/// <summary>
	/// ReportName label; GetResource(name) forwards the one-item array {name}.
	/// </summary>
	internal class Resource_Wizard_Report_ReportName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Report.ReportName"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Report.ReportName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Report.ReportName");
			}
			return ResourceFormatter.GetString("Wizard.Report.ReportName", args);
		}
	}

	/// <summary>
	/// SelectedApplication label of the report wizard; SelectedEntity below has its own key, so
	/// each resolves only its own text.
	/// </summary>
	internal class Resource_Wizard_Report_SelectedApplication : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Report.SelectedApplication"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Report.SelectedApplication"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Report.SelectedApplication");
			}
			return ResourceFormatter.GetString("Wizard.Report.SelectedApplication", args);
		}
	}

	/// <summary>
	/// SelectedEntity label; GetString() and GetResource() give the same lookup, and
	/// GetResource(null) does too via the null branch.
	/// </summary>
	internal class Resource_Wizard_Report_SelectedEntity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Report.SelectedEntity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Report.SelectedEntity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Report.SelectedEntity");
			}
			return ResourceFormatter.GetString("Wizard.Report.SelectedEntity", args);
		}
	}

	/// <summary>
	/// Transformation wizard AlreadyExists text, with its Caption sibling right after it.
	/// </summary>
	internal class Resource_Wizard_Transformation_AlreadyExists : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Transformation.AlreadyExists"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Transformation.AlreadyExists"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Transformation.AlreadyExists");
			}
			return ResourceFormatter.GetString("Wizard.Transformation.AlreadyExists", args);
		}
	}

	/// <summary>
	/// Caption for the transformation AlreadyExists key; here the suffix is joined to the last
	/// segment, unlike the transformation CantCreate caption two classes on.
	/// </summary>
	internal class Resource_Wizard_Transformation_AlreadyExistsCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Transformation.AlreadyExistsCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Transformation.AlreadyExistsCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Transformation.AlreadyExistsCaption");
			}
			return ResourceFormatter.GetString("Wizard.Transformation.AlreadyExistsCaption", args);
		}
	}

	/// <summary>
	/// Transformation CantCreate text; its caption key adds Caption as a separate dotted segment,
	/// which is why the next class is named with _CantCreate_Caption rather than CantCreateCaption.
	/// </summary>
	internal class Resource_Wizard_Transformation_CantCreate : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Transformation.CantCreate"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Transformation.CantCreate"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Transformation.CantCreate");
			}
			return ResourceFormatter.GetString("Wizard.Transformation.CantCreate", args);
		}
	}

	/// <summary>
	/// The caption key keeps the dot, as Wizard.Transformation.CantCreate.Caption, and all four
	/// literals must keep it, since the undotted form would be a different key.
	/// </summary>
	internal class Resource_Wizard_Transformation_CantCreate_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Transformation.CantCreate.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Transformation.CantCreate.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Transformation.CantCreate.Caption");
			}
			return ResourceFormatter.GetString("Wizard.Transformation.CantCreate.Caption", args);
		}
	}

	/// <summary>
	/// Name label of the transformation wizard; any argument passed through GetResource is
	/// forwarded in a single array, none through the static form.
	/// </summary>
	internal class Resource_Wizard_Transformation_Name : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Transformation.Name"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Transformation.Name"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Transformation.Name");
			}
			return ResourceFormatter.GetString("Wizard.Transformation.Name", args);
		}
	}

	/// <summary>
	/// Source application label of the transformation wizard; the Correlation group has a key with
	/// the same last segment, but the Transformation segment keeps the two apart.
	/// </summary>
	internal class Resource_Wizard_Transformation_SourceApplication : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Transformation.SourceApplication"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Transformation.SourceApplication"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Transformation.SourceApplication");
			}
			return ResourceFormatter.GetString("Wizard.Transformation.SourceApplication", args);
		}
	}

	/// <summary>
	/// Source entity label; GetResource(e) sends {e}, and GetResource() sends the key alone.
	/// </summary>
	internal class Resource_Wizard_Transformation_SourceEntity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Transformation.SourceEntity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Transformation.SourceEntity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Transformation.SourceEntity");
			}
			return ResourceFormatter.GetString("Wizard.Transformation.SourceEntity", args);
		}
	}

	/// <summary>
	/// Target application label; it pairs with the source wrapper two classes above, each resolving
	/// only its own key.
	/// </summary>
	internal class Resource_Wizard_Transformation_TargetApplication : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Transformation.TargetApplication"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Transformation.TargetApplication"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Transformation.TargetApplication");
			}
			return ResourceFormatter.GetString("Wizard.Transformation.TargetApplication", args);
		}
	}

	/// <summary>
	/// Target entity label, the last wrapper here; like the others it has no state, so adding a new
	/// wrapper after it means copying the shape and replacing the four key literals and the class
	/// name.
	/// </summary>
	internal class Resource_Wizard_Transformation_TargetEntity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Wizard.Transformation.TargetEntity"); }

		public string GetResource() { return ResourceFormatter.GetString("Wizard.Transformation.TargetEntity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Wizard.Transformation.TargetEntity");
			}
			return ResourceFormatter.GetString("Wizard.Transformation.TargetEntity", args);
		}
	}
}
