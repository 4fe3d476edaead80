
/*
 * Binds fixed dotted string keys to CommonResourceFormatter.GetString, one key per class, so
 * callers can fetch text without writing key literals themselves. Each class offers the same
 * lookup three ways: a static GetString for code that holds no instance, and two GetResource
 * overloads for code that holds the object through IStringResource, with one of them passing
 * format arguments through. No class has fields, so every call goes to CommonResourceFormatter
 * again and no state is shared between classes or calls. Each class writes its key literal in all
 * three methods, so renaming a key means editing all three or the overloads will disagree.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// The class name is the key with a Resource_ prefix and each dot turned into an underscore;
	/// for example, Wizard.PredefinedMethod.WelcomePage.Description becomes this class name. The
	/// rest of the file follows the same mapping. Having no fields, any two instances behave the
	/// same, so sharing one instance or creating one per use makes no difference.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_WelcomePage_Description : IStringResource {
		/// <summary>
		/// Static form for callers that have no instance. A static method cannot implement an
		/// instance interface member, so code that holds the object as IStringResource must use
		/// GetResource instead. This method takes no arguments and so always uses the key-only
		/// lookup, the same call that the parameterless GetResource makes.
		/// </summary>
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.Description");
		}
		
		/// <summary>
		/// A call written as GetResource() binds here rather than to the params overload below,
		/// because C# prefers a method that applies in its normal form over one that applies only
		/// in expanded form.
		/// </summary>
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.Description");
		}
		
		/// <summary>
		/// How arguments arrive: GetResource("a", 2) gives args = {"a", 2}; GetResource(null)
		/// passes the null itself as the array, so args is null; GetResource((object)null) wraps
		/// the null, giving args = {null}, which is a non-null array and takes the formatted path.
		/// </summary>
		public string GetResource(params object[] args) {
			// A null array falls back to the key-only lookup, so the formatting overload of
			// CommonResourceFormatter.GetString is never given a null array from here.
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.Description");
			}
			else {
				// Any non-null array lands here, including an empty one from GetResource(new
				// object[0]). Filling placeholders, and what happens when their count differs from
				// args.Length, is left to CommonResourceFormatter.
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.Description", args);
			}
		}
	}
	
	/// <summary>
	/// Same shape as the class above, bound to Wizard.PredefinedMethod.WelcomePage.L1; only the key
	/// literal differs, and it appears three times below.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_WelcomePage_L1 : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.L1");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.L1");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.L1");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.L1", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.PredefinedMethod.WelcomePage.L2, numbered after L1 in the same key group; its
	/// null test and formatted path work exactly as traced in the first class.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_WelcomePage_L2 : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.L2");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.L2");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.L2");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.L2", args);
			}
		}
	}
	
	/// <summary>
	/// The key segment here is PredefinedMethods, plural, while the three classes above use
	/// PredefinedMethod. A lookup matches only the key as written, and the class name keeps the
	/// plural to follow the key-to-name mapping.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethods_WelcomePage_Title : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.WelcomePage.Title");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.WelcomePage.Title");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.WelcomePage.Title");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.WelcomePage.Title", args);
			}
		}
	}
	
	/// <summary>
	/// Begins the Wizard.Collaboration.WelcomePage keys: Description, L1, L2 and Title, the same
	/// four suffixes used by the PredefinedMethod group above, each in its own class.
	/// </summary>
	internal class Resource_Wizard_Collaboration_WelcomePage_Description : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.Description");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.Description");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.Description");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.Description", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.Collaboration.WelcomePage.L1; a caller that needs arguments goes through the
	/// params overload, because the static GetString has no argument form.
	/// </summary>
	internal class Resource_Wizard_Collaboration_WelcomePage_L1 : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.L1");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.L1");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.L1");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.L1", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.Collaboration.WelcomePage.L2, repeated in all three methods of this class.
	/// </summary>
	internal class Resource_Wizard_Collaboration_WelcomePage_L2 : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.L2");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.L2");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.L2");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.L2", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.Collaboration.WelcomePage.Title; unlike the PredefinedMethods title above, this
	/// key keeps the same segment spelling as the rest of its group.
	/// </summary>
	internal class Resource_Wizard_Collaboration_WelcomePage_Title : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.Title");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.Title");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.Title");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.Collaboration.WelcomePage.Title", args);
			}
		}
	}
	
	/// <summary>
	/// Begins the Wizard.ImportCollaboration.WelcomePage keys, with the same four suffixes as the
	/// Collaboration group. Import and Collaboration are joined into one segment, so the class name
	/// has no underscore between them.
	/// </summary>
	internal class Resource_Wizard_ImportCollaboration_WelcomePage_Description : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.Description");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.Description");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.Description");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.Description", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.ImportCollaboration.WelcomePage.L1.
	/// </summary>
	internal class Resource_Wizard_ImportCollaboration_WelcomePage_L1 : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.L1");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.L1");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.L1");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.L1", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.ImportCollaboration.WelcomePage.L2.
	/// </summary>
	internal class Resource_Wizard_ImportCollaboration_WelcomePage_L2 : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.L2");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.L2");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.L2");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.L2", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.ImportCollaboration.WelcomePage.Title.
	/// </summary>
	internal class Resource_Wizard_ImportCollaboration_WelcomePage_Title : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.Title");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.Title");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.Title");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.ImportCollaboration.WelcomePage.Title", args);
			}
		}
	}
	
	/// <summary>
	/// Begins the Wizard.ExportCollaboration.WelcomePage keys. This group has five classes, because
	/// besides Description, L1, L2 and Title it also has an L3 entry.
	/// </summary>
	internal class Resource_Wizard_ExportCollaboration_WelcomePage_Description : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.Description");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.Description");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.Description");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.Description", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.ExportCollaboration.WelcomePage.L1.
	/// </summary>
	internal class Resource_Wizard_ExportCollaboration_WelcomePage_L1 : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L1");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L1");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L1");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L1", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.ExportCollaboration.WelcomePage.L2.
	/// </summary>
	internal class Resource_Wizard_ExportCollaboration_WelcomePage_L2 : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L2");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L2");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L2");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L2", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.ExportCollaboration.WelcomePage.L3, the only L3 key in this file; the other
	/// welcome-page groups here stop at L2.
	/// </summary>
	internal class Resource_Wizard_ExportCollaboration_WelcomePage_L3 : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L3");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L3");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L3");
			}
			else {
				// Same formatted path as elsewhere: a non-null args array, even one holding only
				// nulls, is passed on unchanged together with the L3 key.
				return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.L3", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.ExportCollaboration.WelcomePage.Title, closing the ExportCollaboration group.
	/// </summary>
	internal class Resource_Wizard_ExportCollaboration_WelcomePage_Title : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.Title");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.Title");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.Title");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.ExportCollaboration.WelcomePage.Title", args);
			}
		}
	}
	
	/// <summary>
	/// Key ActivitiesForm.OperationFailed, the only key in this file whose first segment is not
	/// Wizard; the mapping still gives the class name Resource_ActivitiesForm_OperationFailed.
	/// </summary>
	internal class Resource_ActivitiesForm_OperationFailed : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("ActivitiesForm.OperationFailed");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("ActivitiesForm.OperationFailed");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("ActivitiesForm.OperationFailed");
			}
			else {
				// Arguments given by the caller are passed to the formatter with this key; when
				// args is null, the branch above returns the key-only lookup instead.
				return CommonResourceFormatter.GetString("ActivitiesForm.OperationFailed", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.Query.WelcomePage.L2; it follows the same welcome-page pattern, although it is
	/// the only Wizard.Query key among these classes.
	/// </summary>
	internal class Resource_Wizard_Query_WelcomePage_L2 : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.Query.WelcomePage.L2");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.Query.WelcomePage.L2");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.Query.WelcomePage.L2");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.Query.WelcomePage.L2", args);
			}
		}
	}
	
	/// <summary>
	/// Begins the Wizard.AdapterExtension.New keys, all ending in Caption: Association, Entity,
	/// EventAgent, Identity, Journal, Query, Report and Service, in alphabetical order, one class
	/// each.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_New_Association_Caption : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Association.Caption");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Association.Caption");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Association.Caption");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Association.Caption", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.AdapterExtension.New.Entity.Caption.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_New_Entity_Caption : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Entity.Caption");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Entity.Caption");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Entity.Caption");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Entity.Caption", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.AdapterExtension.New.EventAgent.Caption; EventAgent is a single key segment, so
	/// it stays a single word in the class name.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_New_EventAgent_Caption : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.EventAgent.Caption");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.EventAgent.Caption");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.EventAgent.Caption");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.EventAgent.Caption", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.AdapterExtension.New.Identity.Caption.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_New_Identity_Caption : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Identity.Caption");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Identity.Caption");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Identity.Caption");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Identity.Caption", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.AdapterExtension.New.Journal.Caption.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_New_Journal_Caption : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Journal.Caption");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Journal.Caption");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Journal.Caption");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Journal.Caption", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.AdapterExtension.New.Query.Caption, a separate key from
	/// Wizard.Query.WelcomePage.L2 above; the two share only the word Query.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_New_Query_Caption : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Query.Caption");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Query.Caption");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Query.Caption");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Query.Caption", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.AdapterExtension.New.Report.Caption.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_New_Report_Caption : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Report.Caption");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Report.Caption");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Report.Caption");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Report.Caption", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.AdapterExtension.New.Service.Caption, the last of the AdapterExtension captions.
	/// </summary>
	internal class Resource_Wizard_AdapterExtension_New_Service_Caption : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Service.Caption");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Service.Caption");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Service.Caption");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.AdapterExtension.New.Service.Caption", args);
			}
		}
	}
	
	/// <summary>
	/// Begins the Wizard.PredefinedMethods.New caption keys, which use the plural PredefinedMethods
	/// segment like the welcome-page Title key, not the singular one used by its Description, L1
	/// and L2 keys.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethods_New_JournalMethod_Caption : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.New.JournalMethod.Caption");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.New.JournalMethod.Caption");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.New.JournalMethod.Caption");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.New.JournalMethod.Caption", args);
			}
		}
	}
	
	/// <summary>
	/// Key Wizard.PredefinedMethods.New.QueryMethod.Caption. As in every class here, the static
	/// GetString, the parameterless GetResource and GetResource with null args all make the same
	/// key-only call, and only a non-null args array reaches the formatting overload.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethods_New_QueryMethod_Caption : IStringResource {
		public static string GetString() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.New.QueryMethod.Caption");
		}
		
		public string GetResource() {
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.New.QueryMethod.Caption");
		}
		
		public string GetResource(params object[] args) {
			if ((args == null)) {
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.New.QueryMethod.Caption");
			}
			else {
				return CommonResourceFormatter.GetString("Wizard.PredefinedMethods.New.QueryMethod.Caption", args);
			}
		}
	}
}
