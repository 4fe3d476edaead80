/*
 * Static helpers used by the controls. They split delimited setting strings into trimmed parts,
 * merge key/value pairs into the current request's query string, and turn such a collection back
 * into a URL. A type test picks out value-like types. The collection AddOrSet returns is in the
 * form BuildUrl takes.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Xml.XPath;

namespace AisControls.Helpers {
    /// <summary>
    /// The BasicHelper class contains only Methods that are nesseccary for proper operation of the controls
    /// </summary>
    public class BasicHelper {
        /// <summary>
        /// Splits on the separator, trims each piece and drops empty ones; e.g. "a; b;;c" with ';'
        /// gives {"a","b","c"}. Input without the separator comes back as one trimmed element. An
        /// empty or all-blank string gives null rather than an empty array.
        /// </summary>
        internal static string[] Split(string values, char seperator) {
            int comma = 0;
            bool hasComma = false;
            string value = "";

            values = values.Trim();
            if (values != null && values != "") {
                ArrayList ret = new ArrayList();
                hasComma = (values.IndexOf(seperator) != -1);
                if (!hasComma) {
                    ret.Add(values);
                }
                while (hasComma) {
                    // When no separator remains, the rest of the string is the last piece, and the
                    // else branch below then empties values to end the loop.
                    comma = (values.IndexOf(seperator) != -1) ? values.IndexOf(seperator) : values.Length;
                    value = values.Substring(0, comma);
                    value = value.Trim();
                    if (value != "") {
                        ret.Add(value);
                    }

                    if (values.Length > comma) {
                        values = values.Substring(comma + 1, values.Length - comma - 1);
                    }
                    else {
                        values = "";
                    }
                    hasComma = (values.Length > 0) ? true : false;
                }

                string[] returnArray = new string[ret.Count];
                ret.CopyTo(returnArray);
                return returnArray;
            }
            else {
                return null;
            }
        }

        internal static NameValueCollection AddOrSet(HttpContext context, string[] queryKeys, string[] queryValues) {
            // Works on a copy of the request's query string, so the request itself is not changed.
            NameValueCollection returnCollection = new NameValueCollection(context.Request.QueryString);

            //--- Validate parameterarrays
            if (queryKeys.Length != queryValues.Length) {
                throw new Exception("An Exception occured while trying to replace or add QueryParameters. The Key and Value arrays do not have the same length");
            }

            for (int i = 0; i < queryKeys.Length; i++) {
                // Set replaces the existing values for a key, whereas Add would append a second
                // value under the same key.
                if (returnCollection[queryKeys[i]] != null) {
                    //--- param exists - replace
                    returnCollection.Set(queryKeys[i], queryValues[i]);
                }
                else {
                    //--- param doesn't exist - add
                    returnCollection.Add(queryKeys[i], queryValues[i]);
                }
            }

            return returnCollection;
        }

        /// <summary>
        /// Writes each key as key=value after a '?'; e.g. "/chart" with a=1 and b=2 gives
        /// "/chart?a=1&amp;b=2". With no keys, the path is returned unchanged.
        /// </summary>
        internal static string BuildUrl(string Path, NameValueCollection QueryParameters) {
            string url = Path;
            string[] tempString;
            if (QueryParameters.Keys.Count != 0) {
                url += "?";
                for (int i = 0; i < QueryParameters.Keys.Count; i++) {
                    tempString = QueryParameters.GetValues(i);
                    // Keys holding more than one value are left out of the URL.
                    if (tempString.Length == 1) {
                        url += QueryParameters.GetKey(i);
                        url += "=";
                        url += tempString[0];

                        // add amper sand except for last value
                        if (i < QueryParameters.Keys.Count - 1) {
                            url += "&";
                        }
                    }
                }
            }
            return url;
        }

        /// <summary>
        /// Counts DateTime and TimeSpan as numeric along with the listed integer and floating-point
        /// types. Null, byte, sbyte and any other type give false.
        /// </summary>
        public static bool IsNumeric(Type type) {
            if (type == null) return false;
            if (type == typeof(int) ||
             type == typeof(System.DateTime) ||
             type == typeof(decimal) ||
             type == typeof(double) ||
             type == typeof(short) ||
             type == typeof(int) ||
             type == typeof(long) ||
             type == typeof(System.TimeSpan) ||
             type == typeof(ushort) ||
             type == typeof(uint) ||
             type == typeof(ulong) ||
             type == typeof(float)) return true;

            return false;
        }
    }
}
