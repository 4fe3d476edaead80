/*
 * Exposes four welcome-page text entries of the association wizard (L1, L2, Title, Description),
 * each as a small class bound to one fixed key of the form Wizard.Association.WelcomePage.X. Each
 * class offers the lookup two ways: a static GetString for callers that have no instance, and
 * IStringResource members for callers that hold the resource as an interface value. Every path
 * ends in WelcomePageResourceFormatter.GetString, so the text and any formatting come from there.
 * These classes keep no state.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    /// <summary>
    /// The key literal appears in all four call sites of this class. Renaming the resource means
    /// changing every one of them, or the static and interface paths will read different entries.
    /// </summary>
    class Resource_Wizard_Association_WelcomePage_L1 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.L1");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.L1");
        }

        /// <summary>
        /// Calls with no arguments bind to the parameterless overload above, not here, so this
        /// method only sees an explicit array. Null falls back to the plain lookup, while an empty
        /// or filled array is handed on with the key.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.L1");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.L1",args);
        }

        #endregion
    }
    class Resource_Wizard_Association_WelcomePage_L2 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.L2");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.L2");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.L2");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.L2",args);
        }

        #endregion
    }
    class Resource_Wizard_Association_WelcomePage_Title : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.Title");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.Title");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.Title");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.Title",args);
        }

        #endregion
    }
    class Resource_Wizard_Association_WelcomePage_Description : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.Description");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.Description");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.Description");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Association.WelcomePage.Description",args);
        }

        #endregion
    }
}
