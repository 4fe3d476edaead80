/*
 * Supplies the schedule wizard's welcome-page description and title, each through a stateless
 * class that passes one fixed key to WelcomePageResourceFormatter.GetString.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    /// <summary>
    /// The static GetString lets callers get the text without creating an instance; it returns the
    /// same lookup as GetResource().
    /// </summary>
    class Resource_Wizard_Schedule_WelcomePage_Description : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Schedule.WelcomePage.Description");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Schedule.WelcomePage.Description");
        }

        /// <summary>
        /// Null, as from GetResource(null), yields the plain text; a non-null array goes with the
        /// key to the argument overload.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Schedule.WelcomePage.Description");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Schedule.WelcomePage.Description",args);
        }

        #endregion
    }
    /// <summary>
    /// The Title key follows the same pattern and must be kept identical in its four literals.
    /// </summary>
    class Resource_Wizard_Schedule_WelcomePage_Title : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Schedule.WelcomePage.Title");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Schedule.WelcomePage.Title");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Schedule.WelcomePage.Title");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Schedule.WelcomePage.Title",args);
        }

        #endregion
    }
}
