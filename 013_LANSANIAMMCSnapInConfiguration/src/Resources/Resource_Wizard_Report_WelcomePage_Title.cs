/*
 * Binds the report wizard's welcome-page title key to WelcomePageResourceFormatter.GetString,
 * reachable statically or through IStringResource, with null arguments falling back to the plain
 * lookup.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    class Resource_Wizard_Report_WelcomePage_Title : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Report.WelcomePage.Title");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Report.WelcomePage.Title");
        }

        /// <summary>
        /// Only a non-null array reaches the formatter's argument overload.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Report.WelcomePage.Title");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Report.WelcomePage.Title",args);
        }

        #endregion
    }
}
