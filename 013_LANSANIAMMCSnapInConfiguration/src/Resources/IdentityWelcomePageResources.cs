/*
 * Wraps the L1 and Description welcome-page entries of the identity wizard. Each class resolves
 * one fixed key through WelcomePageResourceFormatter.GetString and holds no state, so instances
 * are interchangeable.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    class Resource_Wizard_Identity_WelcomePage_L1 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Identity.WelcomePage.L1");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Identity.WelcomePage.L1");
        }

        /// <summary>
        /// The null test keeps a null array from reaching the formatter's argument overload; null
        /// callers receive the unformatted lookup instead.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Identity.WelcomePage.L1");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Identity.WelcomePage.L1",args);
        }

        #endregion
    }
    /// <summary>
    /// The key is written out in each of its four call sites, so all of them must match for the
    /// static and interface paths to agree.
    /// </summary>
    class Resource_Wizard_Identity_WelcomePage_Description : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Identity.WelcomePage.Description");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Identity.WelcomePage.Description");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Identity.WelcomePage.Description");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Identity.WelcomePage.Description",args);
        }

        #endregion
    }
}
