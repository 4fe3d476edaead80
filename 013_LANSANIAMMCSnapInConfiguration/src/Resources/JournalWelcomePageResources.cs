/*
 * Holds four welcome-page entries: L1 and L2 for the components-journal wizard, and Title and
 * Description for the journal-package wizard. Each class fixes one key and resolves it through
 * WelcomePageResourceFormatter.GetString, either via its static GetString or via the
 * IStringResource members, with a null argument array routed to the key-only lookup. The classes
 * share no state, so lookups can be made in any order.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    /// <summary>
    /// Shares the Wizard.ComponentsJournal prefix with the title and description classes kept in a
    /// separate file. Class names must stay unique within the namespace.
    /// </summary>
    class Resource_Wizard_ComponentsJournal_WelcomePage_L1 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.L1");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.L1");
        }

        /// <summary>
        /// An explicit null, e.g. GetResource(null), returns what GetResource() returns. An array
        /// with values such as new Object[]{3} goes with the key to the two-argument formatter
        /// call.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.L1");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.L1",args);
        }

        #endregion
    }
    class Resource_Wizard_ComponentsJournal_WelcomePage_L2 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.L2");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.L2");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.L2");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.ComponentsJournal.WelcomePage.L2",args);
        }

        #endregion
    }
    /// <summary>
    /// Uses the Wizard.JournalPackage prefix, a separate key family from the two classes above.
    /// </summary>
    class Resource_Wizard_JournalPackage_WelcomePage_Description : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.Description");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.Description");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.Description");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.Description",args);
        }

        #endregion
    }
    class Resource_Wizard_JournalPackage_WelcomePage_Title : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.Title");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.Title");
        }

        /// <summary>
        /// Same null fallback as the other classes: only a non-null array reaches the argument
        /// overload.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.Title");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.Title",args);
        }

        #endregion
    }
}
