/*
 * Provides the query wizard's welcome-page entries L1, L3, Title and Description, each as a class
 * tied to one Wizard.Query.WelcomePage key. Static GetString and the parameterless GetResource
 * perform the identical lookup, and GetResource with arguments passes the array on only when it is
 * non-null. All text comes from WelcomePageResourceFormatter.GetString; none of these classes
 * caches or stores it.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    /// <summary>
    /// Instances hold no fields, so any number can be created and used in any order.
    /// </summary>
    class Resource_Wizard_Query_WelcomePage_L1 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.L1");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.L1");
        }

        /// <summary>
        /// Null, as from a call such as GetResource(null), gives the plain lookup. A non-null
        /// array, empty or not, goes with the key to the formatter.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.L1");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.L1",args);
        }

        #endregion
    }
    /// <summary>
    /// The key suffix L3 is used verbatim in all four call sites; the formatter receives exactly
    /// this string.
    /// </summary>
    class Resource_Wizard_Query_WelcomePage_L3 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.L3");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.L3");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.L3");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.L3",args);
        }

        #endregion
    }
    class Resource_Wizard_Query_WelcomePage_Title : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.Title");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.Title");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.Title");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.Title",args);
        }

        #endregion
    }
    /// <summary>
    /// The Description key follows the same pattern; changing it means changing all four literals.
    /// </summary>
    class Resource_Wizard_Query_WelcomePage_Description : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.Description");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.Description");
        }

        /// <summary>
        /// Formatting arguments reach the formatter only through this overload's second branch.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.Description");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Query.WelcomePage.Description",args);
        }

        #endregion
    }
}
