/*
 * Loads two resource sets embedded in the executing assembly and serves static lookups from them:
 * strings from the Common set, objects from the CommonGraphics set. Misses and lookup failures are
 * written as warnings to the event log under ServiceName, but only once that name has been
 * assigned. GetString always returns text, while GetObject returns null on a miss or failure.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Diagnostics;

namespace LANSANIA.Web.WebServer.Service.Resources {
    /// <summary>
    /// Resource Manager
    /// </summary>
    /// 
    public class Res {

        private static String currentAssemblyName = "";
        private static String commonResources = String.Empty;
        private static String commonGraphics = String.Empty;

        private static ResourceManager resCommon = null;
        private static ResourceManager resCommonGraphics = null;

        /// <summary>
        /// While this is null, both lookup methods skip event log writes and only return their
        /// result.
        /// </summary>
        private static string serviceName;

        static Res() {
            // retrieve assembly name

            Assembly a = Assembly.GetExecutingAssembly();
            string fullyQualifiedAssemblyName = a.FullName;

            string[] assemblyParts = fullyQualifiedAssemblyName.Split(',');

            currentAssemblyName = assemblyParts[0];

            commonResources = currentAssemblyName + ".Resources.Common";
            commonGraphics = currentAssemblyName + ".Resources.CommonGraphics";

            // If construction throws, the field stays null, and every later lookup on it lands in
            // the catch block of GetString or GetObject.
            try {
                resCommon = new ResourceManager(commonResources, a);
                resCommonGraphics = new ResourceManager(commonGraphics, a);
            }
            catch {
            }
        }

        // Constructor made private to avoid instantiation of this class
        private Res() {
        }

        public static string ServiceName {
            get {
                return serviceName;
            }
            set {
                serviceName = value;
            }
        }

        public static object GetObject(string name) {
            object o = null;

            try {
                o = resCommonGraphics.GetObject(name);

                // A null result is still returned to the caller, so callers must handle a missing
                // object.
                if (o == null && serviceName != null) {
                    EventLog.WriteEntry(serviceName, String.Format("Res.GetObject couldn't find a match for {0}", name), EventLogEntryType.Warning);
                }

                return o;
            }
            catch (Exception) {
                if (serviceName != null) {
                    EventLog.WriteEntry(serviceName, String.Format("Res.GetObject failed for {0}", name), EventLogEntryType.Warning);
                }
                return null;
            }
        }
        public static String GetString(string name) {
            String output = null;
            try {
                output = resCommon.GetString(name);

                if (output == null) {
                    if (serviceName != null) {
                        EventLog.WriteEntry(serviceName, String.Format("Res.GetString couldn't find a match for {0}", name), EventLogEntryType.Warning);
                    }
                    // Returns placeholder text naming the key instead of null, so callers can pass
                    // the result straight to the event log.
                    return String.Format("No value found for resource name'{0}'", name);
                }

                return output;
            }
            catch (Exception) {

                if (serviceName != null) {
                    EventLog.WriteEntry(serviceName, String.Format("Res.GetString failed for {0}", name), EventLogEntryType.Warning);
                }
                return String.Format("Exception on lookup for resource name '{0}'", name);
            }
        }
    }
}
