/*
 * Binds the title and description keys of the components-journal wizard welcome page to classes
 * that fetch their text through WelcomePageResourceFormatter.GetString, either statically or
 * through IStringResource.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    class Resource_Wizard_ComponentsJournal_WelcomePage_Title : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.Title");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.Title");
        }

        /// <summary>
        /// Passing null, for example GetResource(null), gives the same text as GetResource(). Any
        /// non-null array, even an empty one, is forwarded with the key to the formatter's argument
        /// overload.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.Title");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.Title",args);
        }

        #endregion
    }
    /// <summary>
    /// Same shape as the title class; only the key string differs.
    /// </summary>
    class Resource_Wizard_ComponentsJournal_WelcomePage_Description : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.Description");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.Description");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.Description");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.Description",args);
        }

        #endregion
    }
}
