/*
 * Groups the service-package wizard's welcome-page entries L1, L2, Title and Description, one
 * class per Wizard.ServicePackage.WelcomePage key. Every class resolves its key through
 * WelcomePageResourceFormatter.GetString, offers a static GetString plus the IStringResource
 * members, and holds no fields. With arguments, the array goes on to the formatter only when it is
 * not null; otherwise the key-only lookup is used.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    /// <summary>
    /// GetString and GetResource() produce the same string, so a caller may switch between them
    /// freely.
    /// </summary>
    class Resource_Wizard_ServicePackage_WelcomePage_L1 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.L1");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.L1");
        }

        /// <summary>
        /// GetResource(null) returns what GetResource() returns, while GetResource("a", "b")
        /// forwards a two-element array with the key.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.L1");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.L1",args);
        }

        #endregion
    }
    /// <summary>
    /// L2 entry; it has the same three methods and differs only in its key.
    /// </summary>
    class Resource_Wizard_ServicePackage_WelcomePage_L2 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.L2");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.L2");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.L2");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.L2",args);
        }

        #endregion
    }
    /// <summary>
    /// The key literal is duplicated in four call sites; all must change together to keep the
    /// static and interface paths in step.
    /// </summary>
    class Resource_Wizard_ServicePackage_WelcomePage_Title : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.Title");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.Title");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.Title");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.Title",args);
        }

        #endregion
    }
    class Resource_Wizard_ServicePackage_WelcomePage_Description : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.Description");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.Description");
        }

        /// <summary>
        /// An empty array is not treated like null: it still takes the two-argument formatter call.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.Description");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ServicePackage.WelcomePage.Description",args);
        }

        #endregion
    }
}
