/*
 * Maps each resource key to a class of its own, so callers fetch its text through a typed name
 * instead of a bare key string. The classes hold no state, and each forwards to
 * ResourceFormatter.GetString with one fixed key. The static GetString is the entry point the
 * nodes, forms and pages call; for keys that take a value, it packs that single argument into a
 * one-element array. The two GetResource methods satisfy IStringResource for code that holds a
 * wrapper as an instance. A null argument array falls back to the key alone, so both instance
 * paths agree when no arguments are given.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// One wrapper per resource key that the nodes, forms and property pages call, in the pattern
	/// of Resource.2.cs: the class name is the key with every dot turned into an underscore.
	/// </summary>
	internal class Resource_AssociationServiceNode_PropertySheet_Caption : IStringResource {
		/// <summary>
		/// The single argument is wrapped in a one-element array, so GetString(name) reaches the
		/// formatter as this key with new object[] { name }.
		/// </summary>
		public static string GetString(object arg0) { return ResourceFormatter.GetString("AssociationServiceNode.PropertySheet.Caption", new object[] {arg0}); }

		/// <summary>
		/// Returns the key's text with no arguments at all, unlike the static GetString, which
		/// always sends one.
		/// </summary>
		public string GetResource() { return ResourceFormatter.GetString("AssociationServiceNode.PropertySheet.Caption"); }

		/// <summary>
		/// C# binds a call to GetResource() with no arguments to the parameterless overload. This
		/// overload therefore runs only when arguments or an array, possibly null, are passed.
		/// </summary>
		public string GetResource(params object[] args) {
			// An explicit null array takes the key-only path. GetResource((object)null) instead
			// builds a one-element array holding null and sends that to the formatter.
			if (args == null) {
				return ResourceFormatter.GetString("AssociationServiceNode.PropertySheet.Caption");
			}
			// Any non-null array goes through unchanged, even an empty one: GetResource(new
			// object[0]) calls the two-argument formatter overload, not the key-only one.
			return ResourceFormatter.GetString("AssociationServiceNode.PropertySheet.Caption", args);
		}
	}

	/// <summary>
	/// For a key without a value, the static getter takes no parameter. GetString() then matches
	/// GetResource() on an instance: both pass only the key AssociationsNode.DisplayName.
	/// </summary>
	internal class Resource_AssociationsNode_DisplayName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("AssociationsNode.DisplayName"); }

		public string GetResource() { return ResourceFormatter.GetString("AssociationsNode.DisplayName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("AssociationsNode.DisplayName");
			}
			return ResourceFormatter.GetString("AssociationsNode.DisplayName", args);
		}
	}

	/// <summary>
	/// The key string is repeated in all four calls of each class. A renamed key must change in
	/// every one of them, or the static and instance paths return different text.
	/// </summary>
	internal class Resource_CanExport_Collection_Empty : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CanExport.Collection.Empty"); }

		public string GetResource() { return ResourceFormatter.GetString("CanExport.Collection.Empty"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CanExport.Collection.Empty");
			}
			return ResourceFormatter.GetString("CanExport.Collection.Empty", args);
		}
	}

	/// <summary>
	/// No wrapper keeps or caches anything, so each call asks ResourceFormatter again for the text
	/// of its key.
	/// </summary>
	internal class Resource_CollaborationNode_CollaborationOptions_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CollaborationNode.CollaborationOptions.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.CollaborationOptions.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.CollaborationOptions.Caption");
			}
			return ResourceFormatter.GetString("CollaborationNode.CollaborationOptions.Caption", args);
		}
	}

	/// <summary>
	/// CollaborationNode.Delete.Caption is looked up separately from the Question and NotEmtpy keys
	/// that follow. The three classes share nothing but the key prefix.
	/// </summary>
	internal class Resource_CollaborationNode_Delete_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CollaborationNode.Delete.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.Delete.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.Delete.Caption");
			}
			return ResourceFormatter.GetString("CollaborationNode.Delete.Caption", args);
		}
	}

	/// <summary>
	/// The key is passed as CollaborationNode.Delete.NotEmtpy in all four calls, spelled exactly as
	/// the class name spells it.
	/// </summary>
	internal class Resource_CollaborationNode_Delete_NotEmtpy : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CollaborationNode.Delete.NotEmtpy"); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.Delete.NotEmtpy"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.Delete.NotEmtpy");
			}
			return ResourceFormatter.GetString("CollaborationNode.Delete.NotEmtpy", args);
		}
	}

	/// <summary>
	/// Unlike the Delete.Caption wrapper, this one takes one argument: GetString(x) sends new
	/// object[] { x } with the key CollaborationNode.Delete.Question.
	/// </summary>
	internal class Resource_CollaborationNode_Delete_Question : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("CollaborationNode.Delete.Question", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.Delete.Question"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.Delete.Question");
			}
			return ResourceFormatter.GetString("CollaborationNode.Delete.Question", args);
		}
	}

	/// <summary>
	/// ExportCollaboration and the Hint wrapper below are independent keys, so a caller that needs
	/// both makes two lookups.
	/// </summary>
	internal class Resource_CollaborationNode_ExportCollaboration : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CollaborationNode.ExportCollaboration"); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.ExportCollaboration"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.ExportCollaboration");
			}
			return ResourceFormatter.GetString("CollaborationNode.ExportCollaboration", args);
		}
	}

	/// <summary>
	/// The Hint key adds one segment to the ExportCollaboration key, and the class name adds one
	/// underscore to match.
	/// </summary>
	internal class Resource_CollaborationNode_ExportCollaboration_Hint : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CollaborationNode.ExportCollaboration.Hint"); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.ExportCollaboration.Hint"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.ExportCollaboration.Hint");
			}
			return ResourceFormatter.GetString("CollaborationNode.ExportCollaboration.Hint", args);
		}
	}

	/// <summary>
	/// Internal like every wrapper here, so only code in this assembly can reach the key
	/// CollaborationNode.LicensingPropertyPage.Caption through it.
	/// </summary>
	internal class Resource_CollaborationNode_LicensingPropertyPage_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CollaborationNode.LicensingPropertyPage.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.LicensingPropertyPage.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.LicensingPropertyPage.Caption");
			}
			return ResourceFormatter.GetString("CollaborationNode.LicensingPropertyPage.Caption", args);
		}
	}

	/// <summary>
	/// Only the params overload can send values with CollaborationNode.PropertyClose; the static
	/// getter always asks for the bare key.
	/// </summary>
	internal class Resource_CollaborationNode_PropertyClose : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CollaborationNode.PropertyClose"); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.PropertyClose"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.PropertyClose");
			}
			return ResourceFormatter.GetString("CollaborationNode.PropertyClose", args);
		}
	}

	/// <summary>
	/// GetString(null) still builds new object[] { null }, so it never reaches the key-only path
	/// that GetResource(null) takes.
	/// </summary>
	internal class Resource_CollaborationNode_PropertySheet_Caption : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("CollaborationNode.PropertySheet.Caption", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.PropertySheet.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.PropertySheet.Caption");
			}
			return ResourceFormatter.GetString("CollaborationNode.PropertySheet.Caption", args);
		}
	}

	/// <summary>
	/// Looks up CollaborationNode.UnlockCollaboration. The GrantedRights, GrantedRights.Caption and
	/// Hint wrappers that follow each look up their own, longer key.
	/// </summary>
	internal class Resource_CollaborationNode_UnlockCollaboration : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration"); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration");
			}
			return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration", args);
		}
	}

	/// <summary>
	/// One argument travels with this key. If the text needs a different number of values, this
	/// signature and every caller of it must change together.
	/// </summary>
	internal class Resource_CollaborationNode_UnlockCollaboration_GrantedRights : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.GrantedRights", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.GrantedRights"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.GrantedRights");
			}
			return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.GrantedRights", args);
		}
	}

	/// <summary>
	/// Parameterless, although its sibling GrantedRights takes one argument: each wrapper's
	/// signature is fixed per key, not per prefix.
	/// </summary>
	internal class Resource_CollaborationNode_UnlockCollaboration_GrantedRights_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.GrantedRights.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.GrantedRights.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.GrantedRights.Caption");
			}
			return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.GrantedRights.Caption", args);
		}
	}

	/// <summary>
	/// Code that holds this wrapper only as an IStringResource gets the same text from
	/// GetResource() as the static GetString returns.
	/// </summary>
	internal class Resource_CollaborationNode_UnlockCollaboration_Hint : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.Hint"); }

		public string GetResource() { return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.Hint"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.Hint");
			}
			return ResourceFormatter.GetString("CollaborationNode.UnlockCollaboration.Hint", args);
		}
	}

	/// <summary>
	/// The instance methods let code that only holds an IStringResource fetch the
	/// ConfigurationException text without knowing this class.
	/// </summary>
	internal class Resource_ConfigurationException : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ConfigurationException"); }

		public string GetResource() { return ResourceFormatter.GetString("ConfigurationException"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ConfigurationException");
			}
			return ResourceFormatter.GetString("ConfigurationException", args);
		}
	}

	/// <summary>
	/// The Caption key for the same prefix is looked up on its own, and GetResource() and
	/// GetString() both resolve it with no arguments.
	/// </summary>
	internal class Resource_ConfigurationException_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ConfigurationException.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("ConfigurationException.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ConfigurationException.Caption");
			}
			return ResourceFormatter.GetString("ConfigurationException.Caption", args);
		}
	}

	/// <summary>
	/// The static getter fetches EMailInvalid bare; values reach the formatter only through
	/// GetResource with a non-null array.
	/// </summary>
	internal class Resource_EMailInvalid : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EMailInvalid"); }

		public string GetResource() { return ResourceFormatter.GetString("EMailInvalid"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EMailInvalid");
			}
			return ResourceFormatter.GetString("EMailInvalid", args);
		}
	}

	/// <summary>
	/// Pairs with the EMailInvalid wrapper by name only; nothing in either class links the two
	/// lookups.
	/// </summary>
	internal class Resource_EMailInvalid_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EMailInvalid.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("EMailInvalid.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EMailInvalid.Caption");
			}
			return ResourceFormatter.GetString("EMailInvalid.Caption", args);
		}
	}

	/// <summary>
	/// GetResource("x") sends new object[] { "x" } with EntitiesNode.DisplayName, even though the
	/// static getter takes no argument.
	/// </summary>
	internal class Resource_EntitiesNode_DisplayName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EntitiesNode.DisplayName"); }

		public string GetResource() { return ResourceFormatter.GetString("EntitiesNode.DisplayName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntitiesNode.DisplayName");
			}
			return ResourceFormatter.GetString("EntitiesNode.DisplayName", args);
		}
	}

	/// <summary>
	/// EntitiesNode.New.Entity and its Hint sibling below are separate resource entries, each
	/// fetched by its own class.
	/// </summary>
	internal class Resource_EntitiesNode_New_Entity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EntitiesNode.New.Entity"); }

		public string GetResource() { return ResourceFormatter.GetString("EntitiesNode.New.Entity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntitiesNode.New.Entity");
			}
			return ResourceFormatter.GetString("EntitiesNode.New.Entity", args);
		}
	}

	/// <summary>
	/// The key's three dots become the three underscores in Resource_EntitiesNode_New_Entity_Hint.
	/// </summary>
	internal class Resource_EntitiesNode_New_Entity_Hint : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EntitiesNode.New.Entity.Hint"); }

		public string GetResource() { return ResourceFormatter.GetString("EntitiesNode.New.Entity.Hint"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntitiesNode.New.Entity.Hint");
			}
			return ResourceFormatter.GetString("EntitiesNode.New.Entity.Hint", args);
		}
	}

	/// <summary>
	/// A one-argument wrapper built like the other PropertySheet caption classes: the argument
	/// travels as a one-element array with EntityJournalNode.PropertySheet.Caption.
	/// </summary>
	internal class Resource_EntityJournalNode_PropertySheet_Caption : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("EntityJournalNode.PropertySheet.Caption", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("EntityJournalNode.PropertySheet.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntityJournalNode.PropertySheet.Caption");
			}
			return ResourceFormatter.GetString("EntityJournalNode.PropertySheet.Caption", args);
		}
	}

	/// <summary>
	/// The first of four EntityNode column header keys. Each wrapper returns one header's text, and
	/// none depends on another.
	/// </summary>
	internal class Resource_EntityNode_ColumnHeader_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EntityNode.ColumnHeader.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("EntityNode.ColumnHeader.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntityNode.ColumnHeader.Description");
			}
			return ResourceFormatter.GetString("EntityNode.ColumnHeader.Description", args);
		}
	}

	/// <summary>
	/// EntityNode.ColumnHeader.IdentityProvider is a key of its own, distinct from the
	/// IdentityProviderName key that follows, although one name begins the other.
	/// </summary>
	internal class Resource_EntityNode_ColumnHeader_IdentityProvider : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EntityNode.ColumnHeader.IdentityProvider"); }

		public string GetResource() { return ResourceFormatter.GetString("EntityNode.ColumnHeader.IdentityProvider"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntityNode.ColumnHeader.IdentityProvider");
			}
			return ResourceFormatter.GetString("EntityNode.ColumnHeader.IdentityProvider", args);
		}
	}

	/// <summary>
	/// All four calls pass the full key EntityNode.ColumnHeader.IdentityProviderName.
	/// </summary>
	internal class Resource_EntityNode_ColumnHeader_IdentityProviderName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EntityNode.ColumnHeader.IdentityProviderName"); }

		public string GetResource() { return ResourceFormatter.GetString("EntityNode.ColumnHeader.IdentityProviderName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntityNode.ColumnHeader.IdentityProviderName");
			}
			return ResourceFormatter.GetString("EntityNode.ColumnHeader.IdentityProviderName", args);
		}
	}

	/// <summary>
	/// Parameterless, yet GetResource(new object[0]) would still take the two-argument formatter
	/// call, with an empty array.
	/// </summary>
	internal class Resource_EntityNode_ColumnHeader_Name : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("EntityNode.ColumnHeader.Name"); }

		public string GetResource() { return ResourceFormatter.GetString("EntityNode.ColumnHeader.Name"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntityNode.ColumnHeader.Name");
			}
			return ResourceFormatter.GetString("EntityNode.ColumnHeader.Name", args);
		}
	}

	/// <summary>
	/// EntityQueryNode.PropertySheet.Caption takes one value, but GetResource() here returns the
	/// text without any value supplied.
	/// </summary>
	internal class Resource_EntityQueryNode_PropertySheet_Caption : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("EntityQueryNode.PropertySheet.Caption", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("EntityQueryNode.PropertySheet.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntityQueryNode.PropertySheet.Caption");
			}
			return ResourceFormatter.GetString("EntityQueryNode.PropertySheet.Caption", args);
		}
	}

	/// <summary>
	/// The same one-argument pattern for EntityReportNode.PropertySheet.Caption. GetResource(a, b)
	/// would pass both values, which the static getter cannot do.
	/// </summary>
	internal class Resource_EntityReportNode_PropertySheet_Caption : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("EntityReportNode.PropertySheet.Caption", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("EntityReportNode.PropertySheet.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntityReportNode.PropertySheet.Caption");
			}
			return ResourceFormatter.GetString("EntityReportNode.PropertySheet.Caption", args);
		}
	}

	/// <summary>
	/// The key has no dot between PropertySheet and Caption, so the class name has no underscore
	/// there: Resource_EntityServiceNode_PropertySheetCaption.
	/// </summary>
	internal class Resource_EntityServiceNode_PropertySheetCaption : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("EntityServiceNode.PropertySheetCaption", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("EntityServiceNode.PropertySheetCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("EntityServiceNode.PropertySheetCaption");
			}
			return ResourceFormatter.GetString("EntityServiceNode.PropertySheetCaption", args);
		}
	}

	/// <summary>
	/// The key Error has a single segment, so the class name is just the prefix and the key.
	/// </summary>
	internal class Resource_Error : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Error"); }

		public string GetResource() { return ResourceFormatter.GetString("Error"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Error");
			}
			return ResourceFormatter.GetString("Error", args);
		}
	}

	/// <summary>
	/// Parameterless static getter for Events.DisplayName; any values must come through the params
	/// overload.
	/// </summary>
	internal class Resource_Events_DisplayName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Events.DisplayName"); }

		public string GetResource() { return ResourceFormatter.GetString("Events.DisplayName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Events.DisplayName");
			}
			return ResourceFormatter.GetString("Events.DisplayName", args);
		}
	}

	/// <summary>
	/// The first of the HelpFile keys. Each HelpFile wrapper's static getter takes no argument and
	/// returns the text stored under its key.
	/// </summary>
	internal class Resource_HelpFile_AssociationServiceNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.AssociationServiceNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.AssociationServiceNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.AssociationServiceNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.AssociationServiceNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// HelpFile.CollaborationNode and HelpFile.CollaborationNode.PropertyPage below are separate
	/// entries, looked up by separate wrappers.
	/// </summary>
	internal class Resource_HelpFile_CollaborationNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.CollaborationNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.CollaborationNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.CollaborationNode");
			}
			return ResourceFormatter.GetString("HelpFile.CollaborationNode", args);
		}
	}

	/// <summary>
	/// The static getter and GetResource() resolve the same PropertyPage key, so help lookups give
	/// the same text whichever path a caller uses.
	/// </summary>
	internal class Resource_HelpFile_CollaborationNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.CollaborationNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.CollaborationNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.CollaborationNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.CollaborationNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// Both paths pass HelpFile.CorrelationNode with no arguments, so the static and instance
	/// getters return the same string.
	/// </summary>
	internal class Resource_HelpFile_CorrelationNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.CorrelationNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.CorrelationNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.CorrelationNode");
			}
			return ResourceFormatter.GetString("HelpFile.CorrelationNode", args);
		}
	}

	/// <summary>
	/// Renaming HelpFile.CorrelationNode.PropertyPage means editing all four literals in this class
	/// together.
	/// </summary>
	internal class Resource_HelpFile_CorrelationNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.CorrelationNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.CorrelationNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.CorrelationNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.CorrelationNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// GetResource(null) also lands on the key-only call for
	/// HelpFile.EntityJournalNode.PropertyPage.
	/// </summary>
	internal class Resource_HelpFile_EntityJournalNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.EntityJournalNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.EntityJournalNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.EntityJournalNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.EntityJournalNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// Holds no state, so any two instances are interchangeable and each call makes a fresh lookup
	/// of HelpFile.EntityNode.
	/// </summary>
	internal class Resource_HelpFile_EntityNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.EntityNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.EntityNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.EntityNode");
			}
			return ResourceFormatter.GetString("HelpFile.EntityNode", args);
		}
	}

	/// <summary>
	/// GetResource("a") would still send a one-element array with
	/// HelpFile.EntityQueryNode.PropertyPage, although the static getter sends none.
	/// </summary>
	internal class Resource_HelpFile_EntityQueryNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.EntityQueryNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.EntityQueryNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.EntityQueryNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.EntityQueryNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// Fetches HelpFile.EntityReportletNode.PropertyPage bare, in the same way as the neighbouring
	/// HelpFile wrappers.
	/// </summary>
	internal class Resource_HelpFile_EntityReportletNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.EntityReportletNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.EntityReportletNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.EntityReportletNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.EntityReportletNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// HelpFile.EntityServiceNode.PropertyPage goes to the formatter unchanged in each of the four
	/// calls.
	/// </summary>
	internal class Resource_HelpFile_EntityServiceNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.EntityServiceNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.EntityServiceNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.EntityServiceNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.EntityServiceNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// Looks up HelpFile.EventNode; the params overload is the only way to pass values with it.
	/// </summary>
	internal class Resource_HelpFile_EventNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.EventNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.EventNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.EventNode");
			}
			return ResourceFormatter.GetString("HelpFile.EventNode", args);
		}
	}

	/// <summary>
	/// HelpFile.HistoriesNode (plural) and HelpFile.HistoryNode.PropertyPage (singular) below are
	/// different keys.
	/// </summary>
	internal class Resource_HelpFile_HistoriesNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.HistoriesNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.HistoriesNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.HistoriesNode");
			}
			return ResourceFormatter.GetString("HelpFile.HistoriesNode", args);
		}
	}

	/// <summary>
	/// Key HelpFile.HistoryNode.PropertyPage, parameterless, fetched the same way by static and
	/// instance callers.
	/// </summary>
	internal class Resource_HelpFile_HistoryNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.HistoryNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.HistoryNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.HistoryNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.HistoryNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// HelpFile.IdentityNode and its PropertyPage key that follows are fetched independently.
	/// </summary>
	internal class Resource_HelpFile_IdentityNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.IdentityNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.IdentityNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.IdentityNode");
			}
			return ResourceFormatter.GetString("HelpFile.IdentityNode", args);
		}
	}

	/// <summary>
	/// An empty args array still routes HelpFile.IdentityNode.PropertyPage through the two-argument
	/// formatter call.
	/// </summary>
	internal class Resource_HelpFile_IdentityNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.IdentityNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.IdentityNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.IdentityNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.IdentityNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// Parameterless wrapper for HelpFile.JournalNode; both instance overloads agree when no values
	/// are given.
	/// </summary>
	internal class Resource_HelpFile_JournalNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.JournalNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.JournalNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.JournalNode");
			}
			return ResourceFormatter.GetString("HelpFile.JournalNode", args);
		}
	}

	/// <summary>
	/// Looks up HelpFile.ProcessNode; this is a separate lookup from the PropertyPage key in the
	/// next class.
	/// </summary>
	internal class Resource_HelpFile_ProcessNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.ProcessNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.ProcessNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.ProcessNode");
			}
			return ResourceFormatter.GetString("HelpFile.ProcessNode", args);
		}
	}

	/// <summary>
	/// All four literals here must stay equal to HelpFile.ProcessNode.PropertyPage so the static
	/// and instance results match.
	/// </summary>
	internal class Resource_HelpFile_ProcessNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.ProcessNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.ProcessNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.ProcessNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.ProcessNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// HelpFile.QueriesNode is passed bare by the static getter.
	/// </summary>
	internal class Resource_HelpFile_QueriesNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.QueriesNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.QueriesNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.QueriesNode");
			}
			return ResourceFormatter.GetString("HelpFile.QueriesNode", args);
		}
	}

	/// <summary>
	/// HelpFile.ReportNode and HelpFile.ReportNode.PropertyPage are two lookups by two wrappers.
	/// </summary>
	internal class Resource_HelpFile_ReportNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.ReportNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.ReportNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.ReportNode");
			}
			return ResourceFormatter.GetString("HelpFile.ReportNode", args);
		}
	}

	/// <summary>
	/// Parameterless static getter for HelpFile.ReportNode.PropertyPage.
	/// </summary>
	internal class Resource_HelpFile_ReportNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.ReportNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.ReportNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.ReportNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.ReportNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// HelpFile.ReportletNode is passed unchanged to ResourceFormatter.GetString.
	/// </summary>
	internal class Resource_HelpFile_ReportletNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.ReportletNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.ReportletNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.ReportletNode");
			}
			return ResourceFormatter.GetString("HelpFile.ReportletNode", args);
		}
	}

	/// <summary>
	/// Looks up HelpFile.RulesNode; values go with it only through GetResource with a non-null
	/// array.
	/// </summary>
	internal class Resource_HelpFile_RulesNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.RulesNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.RulesNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.RulesNode");
			}
			return ResourceFormatter.GetString("HelpFile.RulesNode", args);
		}
	}

	/// <summary>
	/// HelpFile.ScheduleNode.PropertyPage (singular) and HelpFile.SchedulesNode (plural) below are
	/// different keys.
	/// </summary>
	internal class Resource_HelpFile_ScheduleNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.ScheduleNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.ScheduleNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.ScheduleNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.ScheduleNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// Parameterless wrapper for HelpFile.SchedulesNode; a fresh lookup is made on each call.
	/// </summary>
	internal class Resource_HelpFile_SchedulesNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.SchedulesNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.SchedulesNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.SchedulesNode");
			}
			return ResourceFormatter.GetString("HelpFile.SchedulesNode", args);
		}
	}

	/// <summary>
	/// Looks up HelpFile.ServerNode.PropertyPage, fetched bare by the static getter.
	/// </summary>
	internal class Resource_HelpFile_ServerNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.ServerNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.ServerNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.ServerNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.ServerNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// Looks up HelpFile.ServiceNode; static and instance callers get the same text.
	/// </summary>
	internal class Resource_HelpFile_ServiceNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.ServiceNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.ServiceNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.ServiceNode");
			}
			return ResourceFormatter.GetString("HelpFile.ServiceNode", args);
		}
	}

	/// <summary>
	/// HelpFile.TransformationNode and its PropertyPage key in the next class are separate entries.
	/// </summary>
	internal class Resource_HelpFile_TransformationNode : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.TransformationNode"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.TransformationNode"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.TransformationNode");
			}
			return ResourceFormatter.GetString("HelpFile.TransformationNode", args);
		}
	}

	/// <summary>
	/// The last HelpFile wrapper, for HelpFile.TransformationNode.PropertyPage; GetResource(null)
	/// takes the key-only call.
	/// </summary>
	internal class Resource_HelpFile_TransformationNode_PropertyPage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HelpFile.TransformationNode.PropertyPage"); }

		public string GetResource() { return ResourceFormatter.GetString("HelpFile.TransformationNode.PropertyPage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HelpFile.TransformationNode.PropertyPage");
			}
			return ResourceFormatter.GetString("HelpFile.TransformationNode.PropertyPage", args);
		}
	}

	/// <summary>
	/// The first of three HistoriesNode column header keys, each in its own parameterless class.
	/// </summary>
	internal class Resource_HistoriesNode_ColumnHeader_Details : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.Details"); }

		public string GetResource() { return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.Details"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.Details");
			}
			return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.Details", args);
		}
	}

	/// <summary>
	/// HistoriesNode.ColumnHeader.EndTime is looked up without arguments by the static getter.
	/// </summary>
	internal class Resource_HistoriesNode_ColumnHeader_EndTime : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.EndTime"); }

		public string GetResource() { return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.EndTime"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.EndTime");
			}
			return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.EndTime", args);
		}
	}

	/// <summary>
	/// HistoriesNode.ColumnHeader.Name is a different key from the EntityNode, ReportsNode and
	/// TransformationsNode Name headers in this file.
	/// </summary>
	internal class Resource_HistoriesNode_ColumnHeader_Name : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.Name"); }

		public string GetResource() { return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.Name"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.Name");
			}
			return ResourceFormatter.GetString("HistoriesNode.ColumnHeader.Name", args);
		}
	}

	/// <summary>
	/// The key's first segment is passed exactly as written, and the class name keeps it in
	/// capitals.
	/// </summary>
	internal class Resource_PRIDALIN_SnapIn_Transformation_CodeLanguages : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("PRIDALIN.SnapIn.Transformation.CodeLanguages"); }

		public string GetResource() { return ResourceFormatter.GetString("PRIDALIN.SnapIn.Transformation.CodeLanguages"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("PRIDALIN.SnapIn.Transformation.CodeLanguages");
			}
			return ResourceFormatter.GetString("PRIDALIN.SnapIn.Transformation.CodeLanguages", args);
		}
	}

	/// <summary>
	/// The first of two QueriesNode column header keys; the static getter takes no value.
	/// </summary>
	internal class Resource_QueriesNode_ColumnHeader_IntegrationMethodPackage : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodPackage"); }

		public string GetResource() { return ResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodPackage"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodPackage");
			}
			return ResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodPackage", args);
		}
	}

	/// <summary>
	/// QueriesNode.ColumnHeader.IntegrationMethodType is fetched bare and is independent of the
	/// IntegrationMethodPackage header above.
	/// </summary>
	internal class Resource_QueriesNode_ColumnHeader_IntegrationMethodType : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodType"); }

		public string GetResource() { return ResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodType"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodType");
			}
			return ResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodType", args);
		}
	}

	/// <summary>
	/// QueriesNode.DisplayName is passed bare, and GetResource() returns the same string.
	/// </summary>
	internal class Resource_QueriesNode_DisplayName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("QueriesNode.DisplayName"); }

		public string GetResource() { return ResourceFormatter.GetString("QueriesNode.DisplayName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("QueriesNode.DisplayName");
			}
			return ResourceFormatter.GetString("QueriesNode.DisplayName", args);
		}
	}

	/// <summary>
	/// QueriesNode.New.Query and QueriesNode.New.QueryMethod below are distinct keys, although one
	/// name starts the other.
	/// </summary>
	internal class Resource_QueriesNode_New_Query : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("QueriesNode.New.Query"); }

		public string GetResource() { return ResourceFormatter.GetString("QueriesNode.New.Query"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("QueriesNode.New.Query");
			}
			return ResourceFormatter.GetString("QueriesNode.New.Query", args);
		}
	}

	/// <summary>
	/// Looks up QueriesNode.New.QueryMethod; its Hint key in the next class is fetched separately.
	/// </summary>
	internal class Resource_QueriesNode_New_QueryMethod : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("QueriesNode.New.QueryMethod"); }

		public string GetResource() { return ResourceFormatter.GetString("QueriesNode.New.QueryMethod"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("QueriesNode.New.QueryMethod");
			}
			return ResourceFormatter.GetString("QueriesNode.New.QueryMethod", args);
		}
	}

	/// <summary>
	/// Hint comes after QueryMethod in this key, giving the class name
	/// Resource_QueriesNode_New_QueryMethod_Hint.
	/// </summary>
	internal class Resource_QueriesNode_New_QueryMethod_Hint : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("QueriesNode.New.QueryMethod.Hint"); }

		public string GetResource() { return ResourceFormatter.GetString("QueriesNode.New.QueryMethod.Hint"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("QueriesNode.New.QueryMethod.Hint");
			}
			return ResourceFormatter.GetString("QueriesNode.New.QueryMethod.Hint", args);
		}
	}

	/// <summary>
	/// Looks up QueriesNode.New.Query.Hint, a parameterless key.
	/// </summary>
	internal class Resource_QueriesNode_New_Query_Hint : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("QueriesNode.New.Query.Hint"); }

		public string GetResource() { return ResourceFormatter.GetString("QueriesNode.New.Query.Hint"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("QueriesNode.New.Query.Hint");
			}
			return ResourceFormatter.GetString("QueriesNode.New.Query.Hint", args);
		}
	}

	/// <summary>
	/// QueriesNode.PredefinedQueryMethod is passed bare; GetResource(x) would add a one-element
	/// array.
	/// </summary>
	internal class Resource_QueriesNode_PredefinedQueryMethod : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("QueriesNode.PredefinedQueryMethod"); }

		public string GetResource() { return ResourceFormatter.GetString("QueriesNode.PredefinedQueryMethod"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("QueriesNode.PredefinedQueryMethod");
			}
			return ResourceFormatter.GetString("QueriesNode.PredefinedQueryMethod", args);
		}
	}

	/// <summary>
	/// QueriesNode.QueryMethod is a different key from QueriesNode.New.QueryMethod above.
	/// </summary>
	internal class Resource_QueriesNode_QueryMethod : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("QueriesNode.QueryMethod"); }

		public string GetResource() { return ResourceFormatter.GetString("QueriesNode.QueryMethod"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("QueriesNode.QueryMethod");
			}
			return ResourceFormatter.GetString("QueriesNode.QueryMethod", args);
		}
	}

	/// <summary>
	/// QueryNode.Delete.Caption takes no argument, while the Question key in the next class takes
	/// one.
	/// </summary>
	internal class Resource_QueryNode_Delete_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("QueryNode.Delete.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("QueryNode.Delete.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("QueryNode.Delete.Caption");
			}
			return ResourceFormatter.GetString("QueryNode.Delete.Caption", args);
		}
	}

	internal class Resource_QueryNode_Delete_Question : IStringResource {
		/// <summary>
		/// GetString("Q1") sends the key QueryNode.Delete.Question with new object[] { "Q1" }.
		/// </summary>
		public static string GetString(object arg0) { return ResourceFormatter.GetString("QueryNode.Delete.Question", new object[] {arg0}); }

		/// <summary>
		/// The instance getter leaves out the value the static one requires, so the text comes back
		/// without it.
		/// </summary>
		public string GetResource() { return ResourceFormatter.GetString("QueryNode.Delete.Question"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("QueryNode.Delete.Question");
			}
			return ResourceFormatter.GetString("QueryNode.Delete.Question", args);
		}
	}

	/// <summary>
	/// ReportNode.Delete.Caption is parameterless, like every Delete.Caption wrapper here.
	/// </summary>
	internal class Resource_ReportNode_Delete_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportNode.Delete.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportNode.Delete.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportNode.Delete.Caption");
			}
			return ResourceFormatter.GetString("ReportNode.Delete.Caption", args);
		}
	}

	/// <summary>
	/// Takes one argument, which is sent as a one-element array with ReportNode.Delete.Question.
	/// </summary>
	internal class Resource_ReportNode_Delete_Question : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("ReportNode.Delete.Question", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("ReportNode.Delete.Question"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportNode.Delete.Question");
			}
			return ResourceFormatter.GetString("ReportNode.Delete.Question", args);
		}
	}

	/// <summary>
	/// Passes one argument with ReportNode.PropertySheet.Caption; a null argument still arrives as
	/// an array holding null.
	/// </summary>
	internal class Resource_ReportNode_PropertySheet_Caption : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("ReportNode.PropertySheet.Caption", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("ReportNode.PropertySheet.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportNode.PropertySheet.Caption");
			}
			return ResourceFormatter.GetString("ReportNode.PropertySheet.Caption", args);
		}
	}

	/// <summary>
	/// ReportletNode.Delete.Caption is passed bare; it pairs with the Question wrapper that follows
	/// by name only.
	/// </summary>
	internal class Resource_ReportletNode_Delete_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportletNode.Delete.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportletNode.Delete.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportletNode.Delete.Caption");
			}
			return ResourceFormatter.GetString("ReportletNode.Delete.Caption", args);
		}
	}

	/// <summary>
	/// One argument, wrapped in an array, goes with ReportletNode.Delete.Question.
	/// </summary>
	internal class Resource_ReportletNode_Delete_Question : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("ReportletNode.Delete.Question", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("ReportletNode.Delete.Question"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportletNode.Delete.Question");
			}
			return ResourceFormatter.GetString("ReportletNode.Delete.Question", args);
		}
	}

	/// <summary>
	/// ReportletsNode.ColumnHeader.ReportName is the only ReportletsNode key in this file.
	/// </summary>
	internal class Resource_ReportletsNode_ColumnHeader_ReportName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportletsNode.ColumnHeader.ReportName"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportletsNode.ColumnHeader.ReportName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportletsNode.ColumnHeader.ReportName");
			}
			return ResourceFormatter.GetString("ReportletsNode.ColumnHeader.ReportName", args);
		}
	}

	/// <summary>
	/// The first of seven ReportsNode column header keys; each has its own parameterless class and
	/// its own lookup.
	/// </summary>
	internal class Resource_ReportsNode_ColumnHeader_Application : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Application"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Application"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Application");
			}
			return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Application", args);
		}
	}

	/// <summary>
	/// ReportsNode.ColumnHeader.Description is a separate key from
	/// EntityNode.ColumnHeader.Description above.
	/// </summary>
	internal class Resource_ReportsNode_ColumnHeader_Description : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Description"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Description"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Description");
			}
			return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Description", args);
		}
	}

	/// <summary>
	/// ReportsNode.ColumnHeader.Entity is passed bare in all four calls.
	/// </summary>
	internal class Resource_ReportsNode_ColumnHeader_Entity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Entity"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Entity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Entity");
			}
			return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Entity", args);
		}
	}

	/// <summary>
	/// ReportsNode.ColumnHeader.Name is looked up without arguments; GetResource(null) gives the
	/// same text.
	/// </summary>
	internal class Resource_ReportsNode_ColumnHeader_Name : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Name"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Name"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Name");
			}
			return ResourceFormatter.GetString("ReportsNode.ColumnHeader.Name", args);
		}
	}

	/// <summary>
	/// ReportsNode.ColumnHeader.ReportConfigurable is fetched fresh on each call.
	/// </summary>
	internal class Resource_ReportsNode_ColumnHeader_ReportConfigurable : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportConfigurable"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportConfigurable"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportConfigurable");
			}
			return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportConfigurable", args);
		}
	}

	/// <summary>
	/// ReportsNode.ColumnHeader.ReportDescription is a different key from the plain Description
	/// header above.
	/// </summary>
	internal class Resource_ReportsNode_ColumnHeader_ReportDescription : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportDescription"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportDescription"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportDescription");
			}
			return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportDescription", args);
		}
	}

	/// <summary>
	/// The last ReportsNode column header key, ReportsNode.ColumnHeader.ReportOrigin,
	/// parameterless.
	/// </summary>
	internal class Resource_ReportsNode_ColumnHeader_ReportOrigin : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportOrigin"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportOrigin"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportOrigin");
			}
			return ResourceFormatter.GetString("ReportsNode.ColumnHeader.ReportOrigin", args);
		}
	}

	/// <summary>
	/// ReportsNode.DisplayName is passed bare; static and instance paths agree.
	/// </summary>
	internal class Resource_ReportsNode_DisplayName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportsNode.DisplayName"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportsNode.DisplayName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportsNode.DisplayName");
			}
			return ResourceFormatter.GetString("ReportsNode.DisplayName", args);
		}
	}

	/// <summary>
	/// ReportsNode.New.Report is fetched without arguments by the static getter.
	/// </summary>
	internal class Resource_ReportsNode_New_Report : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("ReportsNode.New.Report"); }

		public string GetResource() { return ResourceFormatter.GetString("ReportsNode.New.Report"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("ReportsNode.New.Report");
			}
			return ResourceFormatter.GetString("ReportsNode.New.Report", args);
		}
	}

	/// <summary>
	/// TransformationEntityNotConfiguredError and its Caption key in the next class are two
	/// lookups, linked only by name.
	/// </summary>
	internal class Resource_TransformationEntityNotConfiguredError : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationEntityNotConfiguredError"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationEntityNotConfiguredError"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationEntityNotConfiguredError");
			}
			return ResourceFormatter.GetString("TransformationEntityNotConfiguredError", args);
		}
	}

	/// <summary>
	/// The dot before Caption becomes an underscore in the class name.
	/// </summary>
	internal class Resource_TransformationEntityNotConfiguredError_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationEntityNotConfiguredError.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationEntityNotConfiguredError.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationEntityNotConfiguredError.Caption");
			}
			return ResourceFormatter.GetString("TransformationEntityNotConfiguredError.Caption", args);
		}
	}

	/// <summary>
	/// TransformationGeneralException is passed bare; values only come through GetResource with a
	/// non-null array.
	/// </summary>
	internal class Resource_TransformationGeneralException : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationGeneralException"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationGeneralException"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationGeneralException");
			}
			return ResourceFormatter.GetString("TransformationGeneralException", args);
		}
	}

	/// <summary>
	/// TransformationGeneralException.Caption is looked up on its own.
	/// </summary>
	internal class Resource_TransformationGeneralException_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationGeneralException.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationGeneralException.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationGeneralException.Caption");
			}
			return ResourceFormatter.GetString("TransformationGeneralException.Caption", args);
		}
	}

	/// <summary>
	/// A three-segment key, TransformationModel.StartTransformationDesigner.Exception, that the
	/// static getter fetches without arguments.
	/// </summary>
	internal class Resource_TransformationModel_StartTransformationDesigner_Exception : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationModel.StartTransformationDesigner.Exception"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationModel.StartTransformationDesigner.Exception"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationModel.StartTransformationDesigner.Exception");
			}
			return ResourceFormatter.GetString("TransformationModel.StartTransformationDesigner.Exception", args);
		}
	}

	/// <summary>
	/// ExceptionCaption is one segment here, so the class name has no underscore before Caption,
	/// unlike ConfigurationException_Caption.
	/// </summary>
	internal class Resource_TransformationModel_StartTransformationDesigner_ExceptionCaption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationModel.StartTransformationDesigner.ExceptionCaption"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationModel.StartTransformationDesigner.ExceptionCaption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationModel.StartTransformationDesigner.ExceptionCaption");
			}
			return ResourceFormatter.GetString("TransformationModel.StartTransformationDesigner.ExceptionCaption", args);
		}
	}

	/// <summary>
	/// One argument travels as a one-element array with TransformationNode.Delete.Question.
	/// </summary>
	internal class Resource_TransformationNode_Delete_Question : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("TransformationNode.Delete.Question", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationNode.Delete.Question"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationNode.Delete.Question");
			}
			return ResourceFormatter.GetString("TransformationNode.Delete.Question", args);
		}
	}

	/// <summary>
	/// This Question.Caption key is parameterless, although the Question key it extends takes one
	/// argument.
	/// </summary>
	internal class Resource_TransformationNode_Delete_Question_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationNode.Delete.Question.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationNode.Delete.Question.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationNode.Delete.Question.Caption");
			}
			return ResourceFormatter.GetString("TransformationNode.Delete.Question.Caption", args);
		}
	}

	/// <summary>
	/// TransformationNode.EditTransformation and its Hint key that follows are fetched separately.
	/// </summary>
	internal class Resource_TransformationNode_EditTransformation : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationNode.EditTransformation"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationNode.EditTransformation"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationNode.EditTransformation");
			}
			return ResourceFormatter.GetString("TransformationNode.EditTransformation", args);
		}
	}

	/// <summary>
	/// TransformationNode.EditTransformation.Hint is passed bare.
	/// </summary>
	internal class Resource_TransformationNode_EditTransformation_Hint : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationNode.EditTransformation.Hint"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationNode.EditTransformation.Hint"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationNode.EditTransformation.Hint");
			}
			return ResourceFormatter.GetString("TransformationNode.EditTransformation.Hint", args);
		}
	}

	/// <summary>
	/// GetString(x) sends new object[] { x } with TransformationNode.PropertySheet.Caption;
	/// GetResource() sends no value.
	/// </summary>
	internal class Resource_TransformationNode_PropertySheet_Caption : IStringResource {
		public static string GetString(object arg0) { return ResourceFormatter.GetString("TransformationNode.PropertySheet.Caption", new object[] {arg0}); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationNode.PropertySheet.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationNode.PropertySheet.Caption");
			}
			return ResourceFormatter.GetString("TransformationNode.PropertySheet.Caption", args);
		}
	}

	/// <summary>
	/// The key is spelled Descrtiption, the same way in the class name and in all four calls.
	/// </summary>
	internal class Resource_TransformationsNode_ColumnHeader_Descrtiption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.Descrtiption"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.Descrtiption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.Descrtiption");
			}
			return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.Descrtiption", args);
		}
	}

	/// <summary>
	/// TransformationsNode.ColumnHeader.Name is fetched without arguments.
	/// </summary>
	internal class Resource_TransformationsNode_ColumnHeader_Name : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.Name"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.Name"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.Name");
			}
			return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.Name", args);
		}
	}

	/// <summary>
	/// The first of four Source and Target column header keys, each in its own parameterless class.
	/// </summary>
	internal class Resource_TransformationsNode_ColumnHeader_SourceApplication : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.SourceApplication"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.SourceApplication"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.SourceApplication");
			}
			return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.SourceApplication", args);
		}
	}

	/// <summary>
	/// TransformationsNode.ColumnHeader.SourceEntity is a separate lookup from SourceApplication.
	/// </summary>
	internal class Resource_TransformationsNode_ColumnHeader_SourceEntity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.SourceEntity"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.SourceEntity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.SourceEntity");
			}
			return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.SourceEntity", args);
		}
	}

	/// <summary>
	/// TransformationsNode.ColumnHeader.TargetApplication is passed bare in all four calls.
	/// </summary>
	internal class Resource_TransformationsNode_ColumnHeader_TargetApplication : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.TargetApplication"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.TargetApplication"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.TargetApplication");
			}
			return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.TargetApplication", args);
		}
	}

	/// <summary>
	/// TransformationsNode.ColumnHeader.TargetEntity, parameterless; GetResource(null) gives the
	/// same text.
	/// </summary>
	internal class Resource_TransformationsNode_ColumnHeader_TargetEntity : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.TargetEntity"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.TargetEntity"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.TargetEntity");
			}
			return ResourceFormatter.GetString("TransformationsNode.ColumnHeader.TargetEntity", args);
		}
	}

	/// <summary>
	/// TransformationsNode.DisplayName is fetched fresh on each call, with no caching.
	/// </summary>
	internal class Resource_TransformationsNode_DisplayName : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationsNode.DisplayName"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationsNode.DisplayName"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationsNode.DisplayName");
			}
			return ResourceFormatter.GetString("TransformationsNode.DisplayName", args);
		}
	}

	/// <summary>
	/// TransformationsNode.NewMenu.NewTransformation and its Hint key below are independent
	/// entries.
	/// </summary>
	internal class Resource_TransformationsNode_NewMenu_NewTransformation : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationsNode.NewMenu.NewTransformation"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationsNode.NewMenu.NewTransformation"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationsNode.NewMenu.NewTransformation");
			}
			return ResourceFormatter.GetString("TransformationsNode.NewMenu.NewTransformation", args);
		}
	}

	/// <summary>
	/// A four-segment key, so the class name has four underscores after the prefix.
	/// </summary>
	internal class Resource_TransformationsNode_NewMenu_NewTransformation_Hint : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("TransformationsNode.NewMenu.NewTransformation.Hint"); }

		public string GetResource() { return ResourceFormatter.GetString("TransformationsNode.NewMenu.NewTransformation.Hint"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("TransformationsNode.NewMenu.NewTransformation.Hint");
			}
			return ResourceFormatter.GetString("TransformationsNode.NewMenu.NewTransformation.Hint", args);
		}
	}

	/// <summary>
	/// Unknown is a single-segment key, fetched bare.
	/// </summary>
	internal class Resource_Unknown : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Unknown"); }

		public string GetResource() { return ResourceFormatter.GetString("Unknown"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Unknown");
			}
			return ResourceFormatter.GetString("Unknown", args);
		}
	}

	/// <summary>
	/// UrlInvalid and UrlInvalid.Caption below are separate lookups.
	/// </summary>
	internal class Resource_UrlInvalid : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("UrlInvalid"); }

		public string GetResource() { return ResourceFormatter.GetString("UrlInvalid"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("UrlInvalid");
			}
			return ResourceFormatter.GetString("UrlInvalid", args);
		}
	}

	/// <summary>
	/// Looks up UrlInvalid.Caption without arguments; the instance and static paths agree.
	/// </summary>
	internal class Resource_UrlInvalid_Caption : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("UrlInvalid.Caption"); }

		public string GetResource() { return ResourceFormatter.GetString("UrlInvalid.Caption"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("UrlInvalid.Caption");
			}
			return ResourceFormatter.GetString("UrlInvalid.Caption", args);
		}
	}

	/// <summary>
	/// Warning is a single-segment key, passed unchanged to the formatter.
	/// </summary>
	internal class Resource_Warning : IStringResource {
		public static string GetString() { return ResourceFormatter.GetString("Warning"); }

		public string GetResource() { return ResourceFormatter.GetString("Warning"); }

		public string GetResource(params object[] args) {
			if (args == null) {
				return ResourceFormatter.GetString("Warning");
			}
			return ResourceFormatter.GetString("Warning", args);
		}
	}

	internal class Resource_Yes : IStringResource {
		/// <summary>
		/// GetString() and GetResource() both fetch the key Yes with no arguments.
		/// </summary>
		public static string GetString() { return ResourceFormatter.GetString("Yes"); }

		public string GetResource() { return ResourceFormatter.GetString("Yes"); }

		public string GetResource(params object[] args) {
			// Only an explicit null array lands here; GetResource() binds to the parameterless
			// overload instead.
			if (args == null) {
				return ResourceFormatter.GetString("Yes");
			}
			// Any other array, empty or not, is passed along with the key Yes.
			return ResourceFormatter.GetString("Yes", args);
		}
	}
}
