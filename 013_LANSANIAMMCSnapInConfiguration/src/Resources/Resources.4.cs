namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    using System;
    using System.ComponentModel;
    using System.Resources;

    /// <summary>
    /// Each class here wraps one fixed resource key. The key string is written out in full three
    /// times per class, and all three copies must stay identical, or the static and instance
    /// accessors will return different texts. The class name is not used for the lookup. Renaming a
    /// class leaves its key unchanged.
    /// </summary>
    internal class Resource_ServerNode_Pause_Hint: IStringResource {
        /// <summary>
        /// The static accessor serves direct calls. The instance methods below exist so the same
        /// text can be reached through IStringResource by code that holds only the interface.
        /// </summary>
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Pause.Hint");
        }

        /// <summary>
        /// Does the same lookup as the static GetString. Keep the two in step when changing the
        /// key.
        /// </summary>
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Pause.Hint");
        }
        /// <summary>
        /// Passing null explicitly, as in GetResource((object[])null), lands here rather than in
        /// the parameterless overload. The check sends it to the plain lookup, so the stored text
        /// comes back without any arguments applied. Calling with no arguments at all gives an
        /// empty array, not null, so that call takes the formatted path with zero arguments.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Pause.Hint");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Pause.Hint", args);
        }
    }

    /// <summary>
    /// The caption and message pairs for the paused, stopped and similar states are separate keys,
    /// so each can be changed without touching the other.
    /// </summary>
    internal class Resource_ServerNode_Paused_Caption: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Paused.Caption");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Paused.Caption");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Paused.Caption");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Paused.Caption", args);
        }
    }

    /// <summary>
    /// Has no static overload taking arguments. Formatted text is available only through the
    /// instance GetResource(params object[]).
    /// </summary>
    internal class Resource_ServerNode_Paused_Message: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Paused.Message");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Paused.Message");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Paused.Message");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Paused.Message", args);
        }
    }

    /// <summary>
    /// The stored text for this key expects one argument. The static accessor therefore requires
    /// arg0 and always sends a one-element array.
    /// </summary>
    internal class Resource_ServerNode_PropertySheet_Caption: IStringResource {
        /// <summary>
        /// Wraps arg0 in its own array so a single array argument is not spread out as several
        /// arguments. A null arg0 still travels as one null element, not as a null array.
        /// </summary>
        public static string GetString(object arg0) {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.PropertySheet.Caption", new object[] {
                        arg0});
        }

        /// <summary>
        /// This form skips argument substitution, so it returns the caption template exactly as
        /// stored, with its placeholder unfilled. Callers that need the finished caption should
        /// pass the argument.
        /// </summary>
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.PropertySheet.Caption");
        }
        /// <summary>
        /// A null array returns the raw template, the same as the parameterless form. Any other
        /// array is handed on as given, so its length is not checked against the one argument the
        /// text expects.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.PropertySheet.Caption");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.PropertySheet.Caption", args);
        }
    }

    internal class Resource_ServerNode_Resume: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Resume");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Resume");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Resume");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Resume", args);
        }
    }

    internal class Resource_ServerNode_Resume_Hint: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Resume.Hint");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Resume.Hint");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Resume.Hint");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Resume.Hint", args);
        }
    }

    internal class Resource_ServerNode_Start: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Start");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Start");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Start");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Start", args);
        }
    }

    internal class Resource_ServerNode_Start_Hint: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Start.Hint");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Start.Hint");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Start.Hint");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Start.Hint", args);
        }
    }

    internal class Resource_ServerNode_Stop: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stop");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stop");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stop");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stop", args);
        }
    }

    internal class Resource_ServerNode_Stop_Hint: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stop.Hint");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stop.Hint");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stop.Hint");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stop.Hint", args);
        }
    }

    internal class Resource_ServerNode_Stopped_Caption: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stopped.Caption");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stopped.Caption");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stopped.Caption");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stopped.Caption", args);
        }
    }

    internal class Resource_ServerNode_Stopped_Message: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stopped.Message");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stopped.Message");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stopped.Message");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServerNode.Stopped.Message", args);
        }
    }

    /// <summary>
    /// "Service" and "Services" below are distinct keys, not singular and plural forms of one
    /// entry. Each needs its own resource entry.
    /// </summary>
    internal class Resource_Service: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Service");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Service");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Service");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Service", args);
        }
    }

    internal class Resource_ServiceNode_Delete_Caption: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServiceNode.Delete.Caption");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServiceNode.Delete.Caption");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServiceNode.Delete.Caption");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServiceNode.Delete.Caption", args);
        }
    }

    /// <summary>
    /// The delete question takes one argument. The static accessor requires it, so callers cannot
    /// get the template with its placeholder unfilled by mistake.
    /// </summary>
    internal class Resource_ServiceNode_Delete_Question: IStringResource {
        /// <summary>
        /// Same wrapping as the property sheet caption. A single object goes in as one element, so
        /// the formatter always receives an array of length one.
        /// </summary>
        public static string GetString(object arg0) {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServiceNode.Delete.Question", new object[] {
                        arg0});
        }

        /// <summary>
        /// Returns the question template unformatted. Use it only where the raw text itself is
        /// wanted.
        /// </summary>
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServiceNode.Delete.Question");
        }
        /// <summary>
        /// Only a null array falls back to the unformatted text. An empty array is still passed on
        /// for formatting.
        /// </summary>
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServiceNode.Delete.Question");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServiceNode.Delete.Question", args);
        }
    }

    internal class Resource_Services: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Services");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Services");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Services");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Services", args);
        }
    }

    /// <summary>
    /// The four column header keys share the "ServicesNode.ColumnHeader." prefix. Each is still a
    /// separate, complete key, and the prefix is not combined at run time.
    /// </summary>
    internal class Resource_ServicesNode_ColumnHeader_ServiceConfigurable: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceConfigurable");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceConfigurable");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceConfigurable");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceConfigurable", args);
        }
    }

    internal class Resource_ServicesNode_ColumnHeader_ServiceDescription: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceDescription");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceDescription");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceDescription");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceDescription", args);
        }
    }

    internal class Resource_ServicesNode_ColumnHeader_ServiceName: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceName");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceName");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceName");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceName", args);
        }
    }

    internal class Resource_ServicesNode_ColumnHeader_ServiceOrigin: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceOrigin");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceOrigin");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceOrigin");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.ColumnHeader.ServiceOrigin", args);
        }
    }

    internal class Resource_ServicesNode_DisplayName: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.DisplayName");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.DisplayName");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.DisplayName");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.DisplayName", args);
        }
    }

    /// <summary>
    /// "ServicesNode.New.Service" and the ".Hint" key below are looked up separately. The hint key
    /// is not built from this one.
    /// </summary>
    internal class Resource_ServicesNode_New_Service: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.New.Service");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.New.Service");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.New.Service");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.New.Service", args);
        }
    }

    internal class Resource_ServicesNode_New_Service_Hint: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.New.Service.Hint");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.New.Service.Hint");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.New.Service.Hint");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ServicesNode.New.Service.Hint", args);
        }
    }

    internal class Resource_Shutdown: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Shutdown");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Shutdown");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Shutdown");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Shutdown", args);
        }
    }

    /// <summary>
    /// Uses "SnapIn" with a capital I, unlike the three "Snapin" keys that follow.
    /// </summary>
    internal class Resource_SnapIn_About_Description: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SnapIn.About.Description");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SnapIn.About.Description");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SnapIn.About.Description");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SnapIn.About.Description", args);
        }
    }

    /// <summary>
    /// The key uses "Snapin" with a lower-case i, while the description key above uses "SnapIn".
    /// Each key is passed on exactly as written, so any renaming must match the resource entry
    /// character for character.
    /// </summary>
    internal class Resource_Snapin_About_Name: IStringResource {
        public static string GetString() {
            // Spelling of this key must match its resource entry exactly. It is not derived from
            // the class name.
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Name");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Name");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Name");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Name", args);
        }
    }

    /// <summary>
    /// Same "Snapin" spelling as the other about keys in this group. The key is passed on
    /// unchanged.
    /// </summary>
    internal class Resource_Snapin_About_Provider: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Provider");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Provider");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Provider");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Provider", args);
        }
    }

    /// <summary>
    /// Holds the text for the about version entry, looked up under "Snapin.About.Version" as
    /// written.
    /// </summary>
    internal class Resource_Snapin_About_Version: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Version");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Version");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Version");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Snapin.About.Version", args);
        }
    }

    /// <summary>
    /// "Start" and "Stop" stand apart from "ServerNode.Start" and "ServerNode.Stop". Both sets
    /// exist as separate keys, and changing one set leaves the other as it is.
    /// </summary>
    internal class Resource_Start: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Start");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Start");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Start");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Start", args);
        }
    }

    internal class Resource_Start_Hint: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Start.Hint");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Start.Hint");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Start.Hint");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Start.Hint", args);
        }
    }

    /// <summary>
    /// Looked up on its own like every other key here. Any joining of this text with other text
    /// happens in the caller, not in this class.
    /// </summary>
    internal class Resource_Started_Postfix: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Started.Postfix");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Started.Postfix");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Started.Postfix");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Started.Postfix", args);
        }
    }

    internal class Resource_Status: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Status");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Status");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Status");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Status", args);
        }
    }

    internal class Resource_Stop: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Stop");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Stop");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Stop");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Stop", args);
        }
    }

    /// <summary>
    /// Same pattern as the started postfix. The lookup returns only this fragment.
    /// </summary>
    internal class Resource_Stopped_Postfix: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Stopped.Postfix");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Stopped.Postfix");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Stopped.Postfix");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Stopped.Postfix", args);
        }
    }

    internal class Resource_Success: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Success");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Success");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Success");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Success", args);
        }
    }

    internal class Resource_Summary: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Summary");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Summary");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Summary");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Summary", args);
        }
    }

    internal class Resource_Suspended: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Suspended");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Suspended");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Suspended");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Suspended", args);
        }
    }

    /// <summary>
    /// "SuspendRequested" is one key without a dot and differs from "Suspended" above. Both must
    /// exist as separate entries.
    /// </summary>
    internal class Resource_SuspendRequested: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SuspendRequested");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SuspendRequested");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SuspendRequested");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SuspendRequested", args);
        }
    }

    /// <summary>
    /// The exception text and its caption below are separate keys, so a message box can take its
    /// title and body from different entries.
    /// </summary>
    internal class Resource_SyncConflictException: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SyncConflictException");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SyncConflictException");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SyncConflictException");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SyncConflictException", args);
        }
    }

    internal class Resource_SyncConflictException_Caption: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SyncConflictException.Caption");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SyncConflictException.Caption");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SyncConflictException.Caption");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SyncConflictException.Caption", args);
        }
    }

    /// <summary>
    /// The key is "TimeOut" with a capital O and is passed on exactly as written.
    /// </summary>
    internal class Resource_TimeOut: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TimeOut");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TimeOut");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TimeOut");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TimeOut", args);
        }
    }

    /// <summary>
    /// Paired with the caption class that follows. Each looks up its own key independently.
    /// </summary>
    internal class Resource_TransformationApplicationError: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TransformationApplicationError");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TransformationApplicationError");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TransformationApplicationError");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TransformationApplicationError", args);
        }
    }

    internal class Resource_TransformationApplicationError_Caption: IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TransformationApplicationError.Caption");
        }

        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TransformationApplicationError.Caption");
        }
        public string GetResource(params object[] args) {
            if (((args) == (null))) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TransformationApplicationError.Caption");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("TransformationApplicationError.Caption", args);
        }
    }
}
