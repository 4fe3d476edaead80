/*
 * Defines the reportlet-package wizard's welcome-page entries L1, L2, Title and Description, each
 * a stateless class bound to one Wizard.ReportletPackage.WelcomePage key. A caller can fetch the
 * text through the static GetString without an instance, or through IStringResource when the
 * resource is passed around as an interface value. Either way the lookup ends in
 * WelcomePageResourceFormatter.GetString; the argument overload adds the array only when one is
 * supplied.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    /// <summary>
    /// Each class here differs from the others only in its key string.
    /// </summary>
    class Resource_Wizard_ReportletPackage_WelcomePage_L1 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.L1");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.L1");
        }

        /// <summary>
        /// GetResource() with no arguments binds to the overload above, not here, because C#
        /// prefers the candidate applicable without params expansion. This method therefore sees
        /// only explicit arrays or an explicit null.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.L1");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.L1",args);
        }

        #endregion
    }
    class Resource_Wizard_ReportletPackage_WelcomePage_L2 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.L2");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.L2");
        }

        /// <summary>
        /// Null takes the key-only lookup. GetResource(1, 2), for example, passes a two-element
        /// array with the key.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.L2");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.L2",args);
        }

        #endregion
    }
    class Resource_Wizard_ReportletPackage_WelcomePage_Title : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.Title");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.Title");
        }

        /// <summary>
        /// The null check mirrors the other classes, so every IStringResource implementation here
        /// behaves alike on null.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.Title");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.Title",args);
        }

        #endregion
    }
    /// <summary>
    /// Same routing as the classes above, under the Description key.
    /// </summary>
    class Resource_Wizard_ReportletPackage_WelcomePage_Description : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.Description");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.Description");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.Description");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ReportletPackage.WelcomePage.Description",args);
        }

        #endregion
    }
}
