//------------------------------------------------------------------------------
//
// Contains the L10nKeys class.
//
//------------------------------------------------------------------------------

using LANSANIA.Web.WebServer.Server.Internationalization;
using LANSANIA.Server.Definition;

namespace LANSANIA.Web.WebServer.Server.Log
{

    /// <remarks>
    /// See also L10nKeys.resx.
    /// </remarks>
    public class L10nKeys
    {
        /// <remarks>
        /// Parameter {0}: class name
        /// Parameter {1}: method name
        /// </remarks>
        public static readonly L10nKey Enter;

        /// <remarks>
        /// Parameter {0}: method name
        /// Parameter {1}: class name
        /// </remarks>
        public static readonly L10nKey Leave;

        /// <remarks>
        /// Parameter {0}: message
        /// </remarks>
        public static readonly L10nKey L10nKeyMessage;

        /// <remarks>
        /// Parameter {0}: exception
        /// </remarks>
        public static readonly L10nKey L10nKeyException;

        /// <remarks>
        /// Parameter {0}: message
        /// Parameter {1}: exception
        /// </remarks>
        public static readonly L10nKey L10nKeyMessageAndException;

        /// <summary>
        /// Assigned in the static constructor. No member here reads it.
        /// </summary>
        private static AisRes res;


        /// <summary>
        /// The static keys above are filled in by InitializeLocalizationKeys through reflection on
        /// this type, not by assignments in this file.
        /// </summary>
        static L10nKeys()
        {
            L10nKey.InitializeLocalizationKeys(typeof(L10nKeys));
            res = AisRes.GetInstance();
        }

        // prevent instantiation
        private L10nKeys()
        {
        }
    }
}
