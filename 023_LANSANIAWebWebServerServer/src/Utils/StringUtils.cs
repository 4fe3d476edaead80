/*
 * Wraps String.Compare with the invariant culture, so results do not depend on the current
 * culture; the connection code uses the case-insensitive form to match header values.
 */
using System.Globalization;
using System;

namespace LANSANIA.Web.WebServer.Server.Utils {
    internal class StringUtils {
        private StringUtils() {
        }

        internal static bool IsEquals(System.String a, System.String b) {
            return System.String.Compare(a, b, false, CultureInfo.InvariantCulture) == 0;
        }
        internal static bool IsEqualsIgnoreCase(System.String a, System.String b) {
            return System.String.Compare(a, b, true, CultureInfo.InvariantCulture) == 0;
        }
        internal static int Compare(System.String a, System.String b) {
            return System.String.Compare(a, b, false, CultureInfo.InvariantCulture);
        }
        internal static int CompareIgnoreCase(System.String a, System.String b) {
            return System.String.Compare(a, b, true, CultureInfo.InvariantCulture);
        }
        internal static int GetHashCode(System.String a) {
            // Throws NullReferenceException when a is null, unlike the Compare-based helpers,
            // which accept null.
            return a.GetHashCode();
        }
        internal static int GetHashCodeIgnoreCase(System.String a) {
            // Case-only variants such as Host and HOST hash alike.
            return System.StringComparer.InvariantCultureIgnoreCase.GetHashCode(a);
        }
    }
}
