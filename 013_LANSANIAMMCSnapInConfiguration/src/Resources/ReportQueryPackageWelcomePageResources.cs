/*
 * Maps the query-package wizard's welcome-page entries L1, L2, Title and Description to classes
 * under the Wizard.QueryPackage prefix. Each class reaches WelcomePageResourceFormatter.GetString
 * by two routes, a static method and the IStringResource members, and both routes pass the same
 * key. The argument overload forwards its array only when it is non-null, so these classes never
 * hand a null array to the formatter.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    /// <summary>
    /// The static GetString and GetResource() perform the same lookup, so callers may use either
    /// without a difference in result.
    /// </summary>
    class Resource_Wizard_QueryPackage_WelcomePage_L1 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.L1");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.L1");
        }

        /// <summary>
        /// GetResource(null) and GetResource() both reach GetString with the key alone, while
        /// GetResource("x") wraps "x" in a one-element array for the argument overload.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.L1");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.L1",args);
        }

        #endregion
    }
    class Resource_Wizard_QueryPackage_WelcomePage_L2 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.L2");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.L2");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.L2");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.L2",args);
        }

        #endregion
    }
    /// <summary>
    /// Title entry of the same wizard; its key literal must be edited in all four places together.
    /// </summary>
    class Resource_Wizard_QueryPackage_WelcomePage_Title : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.Title");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.Title");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.Title");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.Title",args);
        }

        #endregion
    }
    class Resource_Wizard_QueryPackage_WelcomePage_Description : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.Description");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.Description");
        }

        /// <summary>
        /// Any non-null array, including a zero-length one, is passed to the formatter as given.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.Description");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.QueryPackage.WelcomePage.Description",args);
        }

        #endregion
    }
}
