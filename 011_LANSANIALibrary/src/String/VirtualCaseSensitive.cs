/*
 * Encodes a string so its case can be recovered from case-insensitive storage, and reverses it:
 * each character that changes when lowercased gets a "/" marker, and literal slashes are doubled
 * so markers stay distinguishable.
 */
using System;
using System.Linq;
using System.Text;

namespace LANSANIA.Library.String
{
    public class VirtualCaseSensitive
    {
        public static string ConversionToDBValue(string identityValue)
        {
            StringBuilder sb = new StringBuilder("");
            // Doubling comes first so markers stay single; e.g. "Ab/c" becomes "Ab//c", then
            // "/Ab//c".
            identityValue =  identityValue.Replace("/","//");
            for (int i = 0; i < identityValue.Length; i++ )
            {
                if (Convert.ToString(identityValue[i]) != Convert.ToString(identityValue[i]).ToLower())
                {
                    sb.Append("/");
                }
                sb.Append(identityValue[i]);
            }
            return sb.ToString();
        }

        public static string ConversionFromDBValue(string identityValue)
        {
            // Doubled slashes are set aside before single markers are stripped, so "/Ab//c"
            // returns "Ab/c".
            identityValue = identityValue.Replace("//", "_helper_for_replace_");
            identityValue = identityValue.Replace("/", "");
            identityValue = identityValue.Replace("_helper_for_replace_", "/");
            return identityValue.ToString();
        }
    }
}
