/*
 * Converts between text and correlation values for the table-based correlation UI, handling only
 * int and string identity values.
 */
using System;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Extension.Correlation.UI.TableBased
{
    public class Tools
    {
        /// <summary>
        /// Chooses by the provider's IdentityValueType. For example, with int, "42" gives
        /// IdentityValue(42), while "abc" throws FormatException. Any other type stores the text as
        /// a string.
        /// </summary>
        internal static IdentityValue GetIdentityValueFromString(IIdentityProvider identityProvider, string strValue)
        {
            if (identityProvider.IdentityValueType.Equals(typeof(int)))
            {
                return new IdentityValue(Convert.ToInt32(strValue));
            }
            else
            {
                return new IdentityValue(Convert.ToString(strValue));
            }

        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of Identity is not recognized. Unhandled
        /// types return null, and a null argument throws on GetType.
        /// </summary>
        internal static string GetStringFromCorrelationValue(object correlationValue)
        {
            if (correlationValue.GetType().Equals(typeof(int)))
            {
                return Convert.ToString((int)correlationValue);
            }
            else if (correlationValue.GetType().Equals(typeof(string)))
            {
                return Convert.ToString((string)correlationValue);
            }
            else if (correlationValue.GetType().Equals(typeof(Identity)))
            {
                Identity ci = ((Identity)correlationValue);
                // Unwraps the identity's value according to its ValueType, so an int identity 7
                // becomes "7".
                if (ci.Value.ValueType == typeof(int))
                {
                    return Convert.ToString((int)ci.Value);
                }
                else
                {
                    return Convert.ToString((string)ci.Value);
                }
            }
            return null;
        }
    }

}
