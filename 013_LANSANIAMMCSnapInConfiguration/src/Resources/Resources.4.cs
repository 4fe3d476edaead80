/*
 * Declares one small stateless wrapper class per string-resource key, and each class binds its
 * single hard-coded key to CommonResourceFormatter.GetString so callers reference a class instead
 * of repeating the key literal. Every class offers a static GetString for direct calls, plus the
 * two IStringResource instance methods GetResource() and GetResource(params object[]) for callers
 * that hold the resource as an interface value. No class keeps fields of its own, so instances are
 * interchangeable. The property-sheet caption and the delete question each take one argument, and
 * their static GetString(object) packs it into a one-element array before formatting.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    using System;
    using System.ComponentModel;
    using System.Resources;

    /// <summary>
    /// Binds the key "ServerNode.Pause.Hint". The literal is repeated in all three methods, so
    /// renaming the resource entry means editing every copy in this class, or the methods would
    /// look up different entries.
    /// </summary>
    internal class Resource_ServerNode_Pause_Hint: IStringResource {
        /// <summary>
        /// Static entry point that needs no instance and cannot be reached through IStringResource.
        /// It performs the same lookup as GetResource() below.
        /// </summary>
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServerNode.Pause.Hint");
        }

        /// <summary>
        /// Interface member for callers holding the resource as IStringResource. It calls the
        /// formatter overload that takes only the key, so no argument array is involved.
        /// </summary>
        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.Pause.Hint");
        }
        /// <summary>
        /// Because args is a params array, a call with no arguments binds to the parameterless
        /// overload above, because the non-params form wins overload resolution. GetResource(new
        /// object[0]) arrives here as an empty array, not null, and takes the formatting branch.
        /// GetResource((object)null) builds a one-element array holding null and is formatted as
        /// well. Only an explicit GetResource(null) or a null array variable reaches the check
        /// below.
        /// </summary>
        public string GetResource(params object[] args) {
            // A null array is routed to the key-only overload, so the two-argument formatter
            // overload never receives a null args from this method.
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.Pause.Hint");
            }
            return CommonResourceFormatter.GetString("ServerNode.Pause.Hint", args);
        }
    }

    /// <summary>
    /// Key "ServerNode.Paused.Caption". The class has the same three-method shape as the one above
    /// and differs only in the literal, so any change to the lookup pattern has to be repeated in
    /// every class of this file.
    /// </summary>
    internal class Resource_ServerNode_Paused_Caption: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServerNode.Paused.Caption");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.Paused.Caption");
        }
        /// <summary>
        /// The null branch and the formatting branch share one key, so the two calls differ only in
        /// whether args is forwarded.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.Paused.Caption");
            }
            return CommonResourceFormatter.GetString("ServerNode.Paused.Caption", args);
        }
    }

    /// <summary>
    /// Key "ServerNode.Paused.Message", a separate entry from the caption above. A caller that
    /// shows both needs both classes, since neither class returns the other's text.
    /// </summary>
    internal class Resource_ServerNode_Paused_Message: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServerNode.Paused.Message");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.Paused.Message");
        }
        /// <summary>
        /// An empty array from GetResource(new object[0]) still takes the second return, because
        /// the check tests for null and not for length.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.Paused.Message");
            }
            return CommonResourceFormatter.GetString("ServerNode.Paused.Message", args);
        }
    }

    /// <summary>
    /// Key "ServerNode.PropertySheet.Caption". Unlike most classes here, its static method takes
    /// one argument.
    /// </summary>
    internal class Resource_ServerNode_PropertySheet_Caption: IStringResource {
        /// <summary>
        /// Wraps arg0 as new object[] { arg0 }, so GetString(null) still sends a one-element array
        /// whose element is null, rather than a null array. Because this static path has no null
        /// check, it always formats.
        /// </summary>
        public static string GetString(object arg0) {
            return CommonResourceFormatter.GetString("ServerNode.PropertySheet.Caption", new object[] {
                        arg0});
        }

        /// <summary>
        /// The parameterless interface method passes no argument for this key, unlike the static
        /// GetString above, which always supplies exactly one.
        /// </summary>
        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.PropertySheet.Caption");
        }
        /// <summary>
        /// With a single string value v, GetResource(v) expands to object[] { v }, the same array
        /// the static method builds. A string[] passed here binds directly as args through array
        /// covariance, so its elements become separate arguments, whereas GetString(object) would
        /// wrap the whole array as one element.
        /// </summary>
        public string GetResource(params object[] args) {
            // GetResource(null) lands here and returns the key looked up with no argument, while
            // GetString(null) above formats with one null argument, so the two paths differ on
            // null.
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.PropertySheet.Caption");
            }
            return CommonResourceFormatter.GetString("ServerNode.PropertySheet.Caption", args);
        }
    }

    /// <summary>
    /// Key "ServerNode.Resume", the server-node action entry. Its hint lives under a separate key
    /// in the next class.
    /// </summary>
    internal class Resource_ServerNode_Resume: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServerNode.Resume");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.Resume");
        }
        /// <summary>
        /// Arguments are forwarded unchanged; this class neither counts nor checks them, so any
        /// mismatch with the entry is left to the formatter.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.Resume");
            }
            return CommonResourceFormatter.GetString("ServerNode.Resume", args);
        }
    }

    /// <summary>
    /// Key "ServerNode.Resume.Hint", a sibling of "ServerNode.Resume" that differs only by the
    /// ".Hint" suffix.
    /// </summary>
    internal class Resource_ServerNode_Resume_Hint: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServerNode.Resume.Hint");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.Resume.Hint");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.Resume.Hint");
            }
            return CommonResourceFormatter.GetString("ServerNode.Resume.Hint", args);
        }
    }

    /// <summary>
    /// Key "ServerNode.Start". It is distinct from the plain "Start" key of Resource_Start further
    /// down, so choosing the class decides which entry is read.
    /// </summary>
    internal class Resource_ServerNode_Start: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServerNode.Start");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.Start");
        }
        /// <summary>
        /// As in every class here, a non-null args is passed on as the same array reference,
        /// without copying it.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.Start");
            }
            return CommonResourceFormatter.GetString("ServerNode.Start", args);
        }
    }

    /// <summary>
    /// Key "ServerNode.Start.Hint". It is separate from the unprefixed "Start.Hint" used by
    /// Resource_Start_Hint.
    /// </summary>
    internal class Resource_ServerNode_Start_Hint: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServerNode.Start.Hint");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.Start.Hint");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.Start.Hint");
            }
            return CommonResourceFormatter.GetString("ServerNode.Start.Hint", args);
        }
    }

    /// <summary>
    /// Key "ServerNode.Stop". Resource_Stop below reads the unprefixed "Stop" entry instead.
    /// </summary>
    internal class Resource_ServerNode_Stop: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServerNode.Stop");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.Stop");
        }
        /// <summary>
        /// Returns through the key-only overload when args is null and through the two-argument
        /// overload otherwise; there is no third path.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.Stop");
            }
            return CommonResourceFormatter.GetString("ServerNode.Stop", args);
        }
    }

    /// <summary>
    /// Key "ServerNode.Stop.Hint", the hint paired with the stop action above.
    /// </summary>
    internal class Resource_ServerNode_Stop_Hint: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServerNode.Stop.Hint");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.Stop.Hint");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.Stop.Hint");
            }
            return CommonResourceFormatter.GetString("ServerNode.Stop.Hint", args);
        }
    }

    /// <summary>
    /// Key "ServerNode.Stopped.Caption", used with the message in the next class.
    /// </summary>
    internal class Resource_ServerNode_Stopped_Caption: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServerNode.Stopped.Caption");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.Stopped.Caption");
        }
        /// <summary>
        /// The two overloads of GetResource resolve the same key, so they agree whenever no
        /// argument is needed.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.Stopped.Caption");
            }
            return CommonResourceFormatter.GetString("ServerNode.Stopped.Caption", args);
        }
    }

    /// <summary>
    /// Key "ServerNode.Stopped.Message". It mirrors the paused caption and message pair earlier in
    /// the file.
    /// </summary>
    internal class Resource_ServerNode_Stopped_Message: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServerNode.Stopped.Message");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServerNode.Stopped.Message");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServerNode.Stopped.Message");
            }
            return CommonResourceFormatter.GetString("ServerNode.Stopped.Message", args);
        }
    }

    /// <summary>
    /// Key "Service", singular. It is a different entry from "Services" in Resource_Services, so
    /// swapping the two classes picks the other text.
    /// </summary>
    internal class Resource_Service: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Service");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Service");
        }
        /// <summary>
        /// Calling GetResource with no arguments never reaches this overload, because the
        /// parameterless one is the better match.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Service");
            }
            return CommonResourceFormatter.GetString("Service", args);
        }
    }

    /// <summary>
    /// Key "ServiceNode.Delete.Caption". Its static method takes no argument, unlike the question
    /// in the next class.
    /// </summary>
    internal class Resource_ServiceNode_Delete_Caption: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServiceNode.Delete.Caption");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServiceNode.Delete.Caption");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServiceNode.Delete.Caption");
            }
            return CommonResourceFormatter.GetString("ServiceNode.Delete.Caption", args);
        }
    }

    /// <summary>
    /// Key "ServiceNode.Delete.Question", which takes one argument through its static method.
    /// </summary>
    internal class Resource_ServiceNode_Delete_Question: IStringResource {
        /// <summary>
        /// For example GetString("Mail") sends new object[] { "Mail" }, one element long, to the
        /// formatter. An array variable passed here is still treated as a single element because
        /// the parameter is object.
        /// </summary>
        public static string GetString(object arg0) {
            return CommonResourceFormatter.GetString("ServiceNode.Delete.Question", new object[] {
                        arg0});
        }

        /// <summary>
        /// Supplies no argument for this key, unlike the static GetString above, which always
        /// supplies exactly one.
        /// </summary>
        public string GetResource() {
            return CommonResourceFormatter.GetString("ServiceNode.Delete.Question");
        }
        /// <summary>
        /// The interface path can forward any number of arguments, whereas the static path fixes
        /// the count at one.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServiceNode.Delete.Question");
            }
            return CommonResourceFormatter.GetString("ServiceNode.Delete.Question", args);
        }
    }

    /// <summary>
    /// Key "Services", the plural counterpart of Resource_Service.
    /// </summary>
    internal class Resource_Services: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Services");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Services");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Services");
            }
            return CommonResourceFormatter.GetString("Services", args);
        }
    }

    /// <summary>
    /// Key "ServicesNode.ColumnHeader.ServiceConfigurable". It is the first of four column-header
    /// classes that differ only in the last key segment.
    /// </summary>
    internal class Resource_ServicesNode_ColumnHeader_ServiceConfigurable: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceConfigurable");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceConfigurable");
        }
        /// <summary>
        /// The key-only call and the formatting call differ only in whether the array is passed on.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceConfigurable");
            }
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceConfigurable", args);
        }
    }

    /// <summary>
    /// Key "ServicesNode.ColumnHeader.ServiceDescription", the second of the four column-header
    /// keys.
    /// </summary>
    internal class Resource_ServicesNode_ColumnHeader_ServiceDescription: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceDescription");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceDescription");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceDescription");
            }
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceDescription", args);
        }
    }

    /// <summary>
    /// Key "ServicesNode.ColumnHeader.ServiceName", the third of the four column-header keys.
    /// </summary>
    internal class Resource_ServicesNode_ColumnHeader_ServiceName: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceName");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceName");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceName");
            }
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceName", args);
        }
    }

    /// <summary>
    /// Key "ServicesNode.ColumnHeader.ServiceOrigin", the last of the four column-header keys.
    /// </summary>
    internal class Resource_ServicesNode_ColumnHeader_ServiceOrigin: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceOrigin");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceOrigin");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceOrigin");
            }
            return CommonResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceOrigin", args);
        }
    }

    /// <summary>
    /// Key "ServicesNode.DisplayName". It shares the "ServicesNode." prefix with the column headers
    /// above but is a separate entry.
    /// </summary>
    internal class Resource_ServicesNode_DisplayName: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServicesNode.DisplayName");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServicesNode.DisplayName");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServicesNode.DisplayName");
            }
            return CommonResourceFormatter.GetString("ServicesNode.DisplayName", args);
        }
    }

    /// <summary>
    /// Key "ServicesNode.New.Service". The next class's key extends this one with ".Hint".
    /// </summary>
    internal class Resource_ServicesNode_New_Service: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServicesNode.New.Service");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServicesNode.New.Service");
        }
        /// <summary>
        /// No argument validation happens here; whatever array the caller supplies goes straight to
        /// the formatter.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServicesNode.New.Service");
            }
            return CommonResourceFormatter.GetString("ServicesNode.New.Service", args);
        }
    }

    /// <summary>
    /// Key "ServicesNode.New.Service.Hint", which pairs with the class above.
    /// </summary>
    internal class Resource_ServicesNode_New_Service_Hint: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ServicesNode.New.Service.Hint");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("ServicesNode.New.Service.Hint");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("ServicesNode.New.Service.Hint");
            }
            return CommonResourceFormatter.GetString("ServicesNode.New.Service.Hint", args);
        }
    }

    /// <summary>
    /// Key "Shutdown". It has a plain single-segment key like Resource_Status and Resource_Success.
    /// </summary>
    internal class Resource_Shutdown: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Shutdown");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Shutdown");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Shutdown");
            }
            return CommonResourceFormatter.GetString("Shutdown", args);
        }
    }

    internal class Resource_SnapIn_About_Description: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("SnapIn.About.Description");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("SnapIn.About.Description");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("SnapIn.About.Description");
            }
            return CommonResourceFormatter.GetString("SnapIn.About.Description", args);
        }
    }

    /// <summary>
    /// Class name and key both spell Snapin with a lower-case i, unlike
    /// Resource_SnapIn_About_Description above. C# names are case-sensitive, so callers must match
    /// this spelling exactly.
    /// </summary>
    internal class Resource_Snapin_About_Name: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Snapin.About.Name");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Snapin.About.Name");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Snapin.About.Name");
            }
            return CommonResourceFormatter.GetString("Snapin.About.Name", args);
        }
    }

    /// <summary>
    /// Key "Snapin.About.Provider", which uses the same lower-case spelling as the name and version
    /// classes around it.
    /// </summary>
    internal class Resource_Snapin_About_Provider: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Snapin.About.Provider");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Snapin.About.Provider");
        }
        /// <summary>
        /// The null check tests only the array reference, so an array whose elements are all null
        /// still takes the formatting branch.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Snapin.About.Provider");
            }
            return CommonResourceFormatter.GetString("Snapin.About.Provider", args);
        }
    }

    /// <summary>
    /// Key "Snapin.About.Version". No version value is computed here; the text comes only from the
    /// resource lookup.
    /// </summary>
    internal class Resource_Snapin_About_Version: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Snapin.About.Version");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Snapin.About.Version");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Snapin.About.Version");
            }
            return CommonResourceFormatter.GetString("Snapin.About.Version", args);
        }
    }

    /// <summary>
    /// Key "Start", a general entry distinct from "ServerNode.Start" in Resource_ServerNode_Start.
    /// </summary>
    internal class Resource_Start: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Start");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Start");
        }
        /// <summary>
        /// GetResource(new object[0]) and GetResource() look up the same key but go through
        /// different formatter overloads.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Start");
            }
            return CommonResourceFormatter.GetString("Start", args);
        }
    }

    /// <summary>
    /// Key "Start.Hint", the unprefixed counterpart of "ServerNode.Start.Hint".
    /// </summary>
    internal class Resource_Start_Hint: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Start.Hint");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Start.Hint");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Start.Hint");
            }
            return CommonResourceFormatter.GetString("Start.Hint", args);
        }
    }

    /// <summary>
    /// Key "Started.Postfix". Resource_Stopped_Postfix below follows the same naming.
    /// </summary>
    internal class Resource_Started_Postfix: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Started.Postfix");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Started.Postfix");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Started.Postfix");
            }
            return CommonResourceFormatter.GetString("Started.Postfix", args);
        }
    }

    /// <summary>
    /// Key "Status", a single-segment key.
    /// </summary>
    internal class Resource_Status: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Status");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Status");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Status");
            }
            return CommonResourceFormatter.GetString("Status", args);
        }
    }

    /// <summary>
    /// Key "Stop", separate from "ServerNode.Stop".
    /// </summary>
    internal class Resource_Stop: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Stop");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Stop");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Stop");
            }
            return CommonResourceFormatter.GetString("Stop", args);
        }
    }

    /// <summary>
    /// Key "Stopped.Postfix", the counterpart of "Started.Postfix" above.
    /// </summary>
    internal class Resource_Stopped_Postfix: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Stopped.Postfix");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Stopped.Postfix");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Stopped.Postfix");
            }
            return CommonResourceFormatter.GetString("Stopped.Postfix", args);
        }
    }

    /// <summary>
    /// Key "Success". All three methods return the formatter's result directly, with no caching.
    /// </summary>
    internal class Resource_Success: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Success");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Success");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Success");
            }
            return CommonResourceFormatter.GetString("Success", args);
        }
    }

    /// <summary>
    /// Key "Summary". Repeated calls repeat the lookup because the class stores nothing between
    /// calls.
    /// </summary>
    internal class Resource_Summary: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Summary");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Summary");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Summary");
            }
            return CommonResourceFormatter.GetString("Summary", args);
        }
    }

    /// <summary>
    /// Key "Suspended". Resource_SuspendRequested next uses a distinct key that is not built from
    /// this one.
    /// </summary>
    internal class Resource_Suspended: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Suspended");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("Suspended");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("Suspended");
            }
            return CommonResourceFormatter.GetString("Suspended", args);
        }
    }

    /// <summary>
    /// Key "SuspendRequested", a single segment with no dot.
    /// </summary>
    internal class Resource_SuspendRequested: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("SuspendRequested");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("SuspendRequested");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("SuspendRequested");
            }
            return CommonResourceFormatter.GetString("SuspendRequested", args);
        }
    }

    /// <summary>
    /// Key "SyncConflictException". Its caption is a separate entry in the next class.
    /// </summary>
    internal class Resource_SyncConflictException: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("SyncConflictException");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("SyncConflictException");
        }
        /// <summary>
        /// A caller formatting this entry passes its values here; with a null array, the key is
        /// looked up with no argument.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("SyncConflictException");
            }
            return CommonResourceFormatter.GetString("SyncConflictException", args);
        }
    }

    /// <summary>
    /// Key "SyncConflictException.Caption", which pairs with the class above.
    /// </summary>
    internal class Resource_SyncConflictException_Caption: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("SyncConflictException.Caption");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("SyncConflictException.Caption");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("SyncConflictException.Caption");
            }
            return CommonResourceFormatter.GetString("SyncConflictException.Caption", args);
        }
    }

    /// <summary>
    /// Key "TimeOut", spelled with an upper-case O in both the class name and the key.
    /// </summary>
    internal class Resource_TimeOut: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("TimeOut");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("TimeOut");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("TimeOut");
            }
            return CommonResourceFormatter.GetString("TimeOut", args);
        }
    }

    /// <summary>
    /// Key "TransformationApplicationError". It is paired with a caption class, like the
    /// sync-conflict entries.
    /// </summary>
    internal class Resource_TransformationApplicationError: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("TransformationApplicationError");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("TransformationApplicationError");
        }
        /// <summary>
        /// Every class in this file ends with this same null-or-format branch, so a change to the
        /// lookup rule must be made in each.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("TransformationApplicationError");
            }
            return CommonResourceFormatter.GetString("TransformationApplicationError", args);
        }
    }

    /// <summary>
    /// Key "TransformationApplicationError.Caption", the caption paired with the class above.
    /// </summary>
    internal class Resource_TransformationApplicationError_Caption: IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("TransformationApplicationError.Caption");
        }

        public string GetResource() {
            return CommonResourceFormatter.GetString("TransformationApplicationError.Caption");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return CommonResourceFormatter.GetString("TransformationApplicationError.Caption");
            }
            return CommonResourceFormatter.GetString("TransformationApplicationError.Caption", args);
        }
    }
}
