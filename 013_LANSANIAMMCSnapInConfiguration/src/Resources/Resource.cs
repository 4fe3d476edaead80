/*
 * Gives each of a set of resource keys its own internal class, so callers get the text through a
 * named type instead of typing the key string. Every class holds its key as a string literal and
 * passes it to ResourceFormatter.GetString, either alone or together with format arguments. No
 * class keeps any state, so the members can be called in any order and on any number of instances.
 * Each class offers the lookup in two ways: a static GetString for direct calls, and instance
 * GetResource overloads so the same lookup can run through an IStringResource reference. Static
 * GetString takes no argument for most keys, and exactly one for the Delete.Question and
 * PropertySheetCaption keys.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	using System.Resources;
	using System.Configuration;
	using System.Configuration.Install;
	using System.Windows.Forms;
	using System.ServiceProcess;
	using LANSANIA.Diagnostics;

	/// <summary>
	/// Resolves the key AIS.SnapIn.Process.Delete.Caption. The same literal is written out in all
	/// three members. Renaming the key means changing it in each place, or the static and instance
	/// paths will look up different entries.
	/// </summary>
	internal class Resource_AIS_SnapIn_Process_Delete_Caption:IStringResource {
		/// <summary>
		/// Takes no arguments, so it always calls the single-argument ResourceFormatter.GetString
		/// overload and never the formatting one.
		/// </summary>
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Process.Delete.Caption");
		}

		/// <summary>
		/// Returns the same lookup as GetString, reached through an instance instead of the type.
		/// </summary>
		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Process.Delete.Caption");
		}

		/// <summary>
		/// A null array and a filled array take different branches. GetResource(null) binds null to
		/// args and gets the plain lookup. GetResource("x") builds a one-element array and goes to
		/// the two-argument overload. An empty array, as from GetResource(new object[0]), is not
		/// null, so it also reaches the two-argument overload, with zero arguments.
		/// </summary>
		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Process.Delete.Caption")
				: ResourceFormatter.GetString("AIS.SnapIn.Process.Delete.Caption", args);
		}
	}

	/// <summary>
	/// Unlike the caption class before it, this key's static accessor requires one value, which it
	/// packs into a one-element array before the lookup.
	/// </summary>
	internal class Resource_AIS_SnapIn_Process_Delete_Question:IStringResource {
		/// <summary>
		/// new[] {arg0} is inferred as object[] because arg0 is typed object. So even a null arg0
		/// yields an array of length one, and the call still goes to the formatting overload.
		/// GetResource(null) below differs: it passes a null array and takes the plain path.
		/// </summary>
		public static string GetString(object arg0) {
			const string _resourceID = "AIS.SnapIn.Process.Delete.Question";
			var _args = new[] {arg0};
			return ResourceFormatter.GetString(_resourceID, _args);
		}

		/// <summary>
		/// Looks up the key without arguments, whereas GetString above always passes exactly one.
		/// The two can therefore hand ResourceFormatter different inputs for the same key.
		/// </summary>
		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Process.Delete.Question");
		}

		/// <summary>
		/// Passing a single value here, as in GetResource(name), reaches the same two-argument call
		/// that GetString(name) makes.
		/// </summary>
		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Process.Delete.Question")
				: ResourceFormatter.GetString("AIS.SnapIn.Process.Delete.Question", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Process.Properties.Details; the static path passes no arguments.
	/// </summary>
	internal class Resource_AIS_SnapIn_Process_Properties_Details:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.Details");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.Details");
		}

		/// <summary>
		/// Arguments reach ResourceFormatter only through this overload, and only when the array
		/// itself is non-null.
		/// </summary>
		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.Details")
				: ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.Details", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Process.Properties.General. Without arguments, the static and instance
	/// members give the same result, because they make the identical call.
	/// </summary>
	internal class Resource_AIS_SnapIn_Process_Properties_General:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.General");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.General");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.General")
				: ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.General", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Process.Properties.Schedules with the same no-argument static accessor as
	/// its two sibling Properties classes above.
	/// </summary>
	internal class Resource_AIS_SnapIn_Process_Properties_Schedules:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.Schedules");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.Schedules");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.Schedules")
				: ResourceFormatter.GetString("AIS.SnapIn.Process.Properties.Schedules", args);
		}
	}

	/// <summary>
	/// First of the four PropertySheetCaption classes; each one needs a single argument on its
	/// static path.
	/// </summary>
	internal class Resource_AIS_SnapIn_Process_PropertySheetCaption:IStringResource {
		/// <summary>
		/// The const key and local array only name the parts of the call. The result is the same as
		/// passing the literal and new object[] {arg0} directly.
		/// </summary>
		public static string GetString(object arg0) {
			const string _resourceID = "AIS.SnapIn.Process.PropertySheetCaption";
			var _args = new[] {arg0};
			return ResourceFormatter.GetString(_resourceID, _args);
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Process.PropertySheetCaption");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Process.PropertySheetCaption")
				: ResourceFormatter.GetString("AIS.SnapIn.Process.PropertySheetCaption", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.ProcessCollection, a key with no further dotted segments after the entity
	/// name.
	/// </summary>
	internal class Resource_AIS_SnapIn_ProcessCollection:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.ProcessCollection");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.ProcessCollection");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.ProcessCollection")
				: ResourceFormatter.GetString("AIS.SnapIn.ProcessCollection", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.ProcessDefinition.Delete.Caption; it follows the Process.Delete.Caption
	/// pattern with a different entity segment in the key.
	/// </summary>
	internal class Resource_AIS_SnapIn_ProcessDefinition_Delete_Caption:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.Delete.Caption");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.Delete.Caption");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.Delete.Caption")
				: ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.Delete.Caption", args);
		}
	}

	/// <summary>
	/// Paired with the caption class above, but its static GetString demands one argument,
	/// following the Process.Delete.Question pattern.
	/// </summary>
	internal class Resource_AIS_SnapIn_ProcessDefinition_Delete_Question:IStringResource {
		/// <summary>
		/// Callers must pass a value here even if it is null; a null still becomes the array's one
		/// element rather than a missing array.
		/// </summary>
		public static string GetString(object arg0) {
			const string _resourceID = "AIS.SnapIn.ProcessDefinition.Delete.Question";
			var _args = new[] {arg0};
			return ResourceFormatter.GetString(_resourceID, _args);
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.Delete.Question");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.Delete.Question")
				: ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.Delete.Question", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.ProcessDefinition.Inspector, looked up without arguments on the static
	/// path.
	/// </summary>
	internal class Resource_AIS_SnapIn_ProcessDefinition_Inspector:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.Inspector");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.Inspector");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.Inspector")
				: ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.Inspector", args);
		}
	}

	/// <summary>
	/// Second PropertySheetCaption class; its static path fixes the argument count at one, while
	/// GetResource accepts any count.
	/// </summary>
	internal class Resource_AIS_SnapIn_ProcessDefinition_PropertySheetCaption:IStringResource {
		public static string GetString(object arg0) {
			const string _resourceID = "AIS.SnapIn.ProcessDefinition.PropertySheetCaption";
			var _args = new[] {arg0};
			return ResourceFormatter.GetString(_resourceID, _args);
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.PropertySheetCaption");
		}

		/// <summary>
		/// GetResource("a", "b") would pass two values here, a shape the static accessor cannot
		/// produce.
		/// </summary>
		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.PropertySheetCaption")
				: ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinition.PropertySheetCaption", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.ProcessDefinitionCollection.
	/// </summary>
	internal class Resource_AIS_SnapIn_ProcessDefinitionCollection:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinitionCollection");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinitionCollection");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinitionCollection")
				: ResourceFormatter.GetString("AIS.SnapIn.ProcessDefinitionCollection", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Report.New.
	/// </summary>
	internal class Resource_AIS_SnapIn_Report_New:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Report.New");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Report.New");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Report.New")
				: ResourceFormatter.GetString("AIS.SnapIn.Report.New", args);
		}
	}

	/// <summary>
	/// Its key differs from Report.New only by the .Hint suffix. It is a separate lookup, so each
	/// of the two classes must keep its own literal exact.
	/// </summary>
	internal class Resource_AIS_SnapIn_Report_New_Hint:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Report.New.Hint");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Report.New.Hint");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Report.New.Hint")
				: ResourceFormatter.GetString("AIS.SnapIn.Report.New.Hint", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Schedule.Delete.Caption, fetched without arguments.
	/// </summary>
	internal class Resource_AIS_SnapIn_Schedule_Delete_Caption:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.Delete.Caption");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.Delete.Caption");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Schedule.Delete.Caption")
				: ResourceFormatter.GetString("AIS.SnapIn.Schedule.Delete.Caption", args);
		}
	}

	/// <summary>
	/// Third Delete.Question class; as with the other two, the static accessor wraps its single
	/// argument in an array.
	/// </summary>
	internal class Resource_AIS_SnapIn_Schedule_Delete_Question:IStringResource {
		public static string GetString(object arg0) {
			const string _resourceID = "AIS.SnapIn.Schedule.Delete.Question";
			// The array is created on each call, so concurrent callers never share an arguments
			// array.
			var _args = new[] {arg0};
			return ResourceFormatter.GetString(_resourceID, _args);
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.Delete.Question");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Schedule.Delete.Question")
				: ResourceFormatter.GetString("AIS.SnapIn.Schedule.Delete.Question", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Schedule.Execute.
	/// </summary>
	internal class Resource_AIS_SnapIn_Schedule_Execute:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.Execute");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.Execute");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Schedule.Execute")
				: ResourceFormatter.GetString("AIS.SnapIn.Schedule.Execute", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Schedule.Execute.Hint, kept apart from the Schedule.Execute key above.
	/// </summary>
	internal class Resource_AIS_SnapIn_Schedule_Execute_Hint:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.Execute.Hint");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.Execute.Hint");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Schedule.Execute.Hint")
				: ResourceFormatter.GetString("AIS.SnapIn.Schedule.Execute.Hint", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Schedule.New.
	/// </summary>
	internal class Resource_AIS_SnapIn_Schedule_New:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.New");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.New");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Schedule.New")
				: ResourceFormatter.GetString("AIS.SnapIn.Schedule.New", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Schedule.New.Hint; its static path passes no arguments.
	/// </summary>
	internal class Resource_AIS_SnapIn_Schedule_New_Hint:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.New.Hint");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.New.Hint");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Schedule.New.Hint")
				: ResourceFormatter.GetString("AIS.SnapIn.Schedule.New.Hint", args);
		}
	}

	/// <summary>
	/// Third PropertySheetCaption class, with the same one-argument static accessor as the Process
	/// and ProcessDefinition ones.
	/// </summary>
	internal class Resource_AIS_SnapIn_Schedule_PropertySheetCaption:IStringResource {
		public static string GetString(object arg0) {
			const string _resourceID = "AIS.SnapIn.Schedule.PropertySheetCaption";
			var _args = new[] {arg0};
			return ResourceFormatter.GetString(_resourceID, _args);
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedule.PropertySheetCaption");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Schedule.PropertySheetCaption")
				: ResourceFormatter.GetString("AIS.SnapIn.Schedule.PropertySheetCaption", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.ScheduleCollection.
	/// </summary>
	internal class Resource_AIS_SnapIn_ScheduleCollection:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.ScheduleCollection");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.ScheduleCollection");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.ScheduleCollection")
				: ResourceFormatter.GetString("AIS.SnapIn.ScheduleCollection", args);
		}
	}

	/// <summary>
	/// The key uses the plural Schedules, unlike the other Schedule keys. The literal must match
	/// the resource entry as written, character for character.
	/// </summary>
	internal class Resource_AIS_SnapIn_Schedules_Properties_Processes:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedules.Properties.Processes");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Schedules.Properties.Processes");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Schedules.Properties.Processes")
				: ResourceFormatter.GetString("AIS.SnapIn.Schedules.Properties.Processes", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Service.Document; it is the first of the Service keys that follow.
	/// </summary>
	internal class Resource_AIS_SnapIn_Service_Document:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.Document");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.Document");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Service.Document")
				: ResourceFormatter.GetString("AIS.SnapIn.Service.Document", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Service.Identity.
	/// </summary>
	internal class Resource_AIS_SnapIn_Service_Identity:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.Identity");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.Identity");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Service.Identity")
				: ResourceFormatter.GetString("AIS.SnapIn.Service.Identity", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Service.Name.
	/// </summary>
	internal class Resource_AIS_SnapIn_Service_Name:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.Name");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.Name");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Service.Name")
				: ResourceFormatter.GetString("AIS.SnapIn.Service.Name", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Service.Properties.Details, the Service counterpart of the
	/// Process.Properties.Details class.
	/// </summary>
	internal class Resource_AIS_SnapIn_Service_Properties_Details:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.Properties.Details");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.Properties.Details");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Service.Properties.Details")
				: ResourceFormatter.GetString("AIS.SnapIn.Service.Properties.Details", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Service.Properties.General.
	/// </summary>
	internal class Resource_AIS_SnapIn_Service_Properties_General:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.Properties.General");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.Properties.General");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Service.Properties.General")
				: ResourceFormatter.GetString("AIS.SnapIn.Service.Properties.General", args);
		}
	}

	/// <summary>
	/// Fourth and last PropertySheetCaption class; its static GetString likewise packs one value
	/// into an array.
	/// </summary>
	internal class Resource_AIS_SnapIn_Service_PropertySheetCaption:IStringResource {
		public static string GetString(object arg0) {
			const string _resourceID = "AIS.SnapIn.Service.PropertySheetCaption";
			var _args = new[] {arg0};
			return ResourceFormatter.GetString(_resourceID, _args);
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.PropertySheetCaption");
		}

		/// <summary>
		/// With args null, the call ignores that the static path always supplies one value and
		/// returns the plain lookup.
		/// </summary>
		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Service.PropertySheetCaption")
				: ResourceFormatter.GetString("AIS.SnapIn.Service.PropertySheetCaption", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Service.SubscriberName.
	/// </summary>
	internal class Resource_AIS_SnapIn_Service_SubscriberName:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.SubscriberName");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.SubscriberName");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Service.SubscriberName")
				: ResourceFormatter.GetString("AIS.SnapIn.Service.SubscriberName", args);
		}
	}

	/// <summary>
	/// Its static GetString takes no arguments. Any values to be passed with this key have to go
	/// through GetResource(params object[]).
	/// </summary>
	internal class Resource_AIS_SnapIn_Service_SubscribersCount:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.SubscribersCount");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Service.SubscribersCount");
		}

		/// <summary>
		/// GetResource(5) would box 5 into a one-element object array and reach the two-argument
		/// ResourceFormatter call.
		/// </summary>
		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Service.SubscribersCount")
				: ResourceFormatter.GetString("AIS.SnapIn.Service.SubscribersCount", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.ServiceCollection.
	/// </summary>
	internal class Resource_AIS_SnapIn_ServiceCollection:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.ServiceCollection");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.ServiceCollection");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.ServiceCollection")
				: ResourceFormatter.GetString("AIS.SnapIn.ServiceCollection", args);
		}
	}

	/// <summary>
	/// The key uses Services in the plural, as the Schedules key does above.
	/// </summary>
	internal class Resource_AIS_SnapIn_Services_Refresh:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Services.Refresh");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Services.Refresh");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Services.Refresh")
				: ResourceFormatter.GetString("AIS.SnapIn.Services.Refresh", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.Services.Refresh.Hint, separate from the Services.Refresh key.
	/// </summary>
	internal class Resource_AIS_SnapIn_Services_Refresh_Hint:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Services.Refresh.Hint");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Services.Refresh.Hint");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Services.Refresh.Hint")
				: ResourceFormatter.GetString("AIS.SnapIn.Services.Refresh.Hint", args);
		}
	}

	/// <summary>
	/// Wraps AIS.SnapIn.System, the shortest key here.
	/// </summary>
	internal class Resource_AIS_SnapIn_System:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.System");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.System");
		}

		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.System")
				: ResourceFormatter.GetString("AIS.SnapIn.System", args);
		}
	}

	/// <summary>
	/// Final wrapper, with the same three-member shape as every other class here, for the key
	/// AIS.SnapIn.Task.ExecutePendingProcess.
	/// </summary>
	internal class Resource_AIS_SnapIn_Task_ExecutePendingProcess:IStringResource {
		public static string GetString() {
			return ResourceFormatter.GetString("AIS.SnapIn.Task.ExecutePendingProcess");
		}

		public string GetResource() {
			return ResourceFormatter.GetString("AIS.SnapIn.Task.ExecutePendingProcess");
		}

		/// <summary>
		/// As in each class, a null check on the array, not on its elements, decides between the
		/// plain and the formatting lookup.
		/// </summary>
		public string GetResource(params object[] args) {
			return args == null
				? ResourceFormatter.GetString("AIS.SnapIn.Task.ExecutePendingProcess")
				: ResourceFormatter.GetString("AIS.SnapIn.Task.ExecutePendingProcess", args);
		}
	}
}
