/*
 * Covers the transformation wizard's welcome-page entries Description, L1, L2, L3 and Title, one
 * stateless class per Wizard.Transformation.WelcomePage key. Each class can be used through its
 * static GetString, which needs no instance, or through the IStringResource members, and all three
 * methods send the same key to WelcomePageResourceFormatter.GetString. The argument overload
 * checks for a null array first, so only a real array is forwarded for formatting. Lookups share
 * no state and may happen in any order.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    /// <summary>
    /// The static and interface paths each repeat the key literal; keep all four copies identical.
    /// </summary>
    class Resource_Wizard_Transformation_WelcomePage_Description : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Description");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Description");
        }

        /// <summary>
        /// GetResource(null) falls back to the key-only lookup. GetResource(5) wraps 5 in a
        /// one-element array and passes it with the key.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Description");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Description",args);
        }

        #endregion
    }
    /// <summary>
    /// L1 entry; routing is identical to the Description class.
    /// </summary>
    class Resource_Wizard_Transformation_WelcomePage_L1 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L1");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L1");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L1");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L1",args);
        }

        #endregion
    }
    /// <summary>
    /// L2 entry; only the key string differs from its neighbours.
    /// </summary>
    class Resource_Wizard_Transformation_WelcomePage_L2 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L2");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L2");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L2");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L2",args);
        }

        #endregion
    }
    /// <summary>
    /// L3 entry of the same page, resolved the same way.
    /// </summary>
    class Resource_Wizard_Transformation_WelcomePage_L3 : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L3");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L3");
        }

        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L3");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.L3",args);
        }

        #endregion
    }
    /// <summary>
    /// Title entry, the last class in this group, with the same null fallback.
    /// </summary>
    class Resource_Wizard_Transformation_WelcomePage_Title : IStringResource {
        public static String GetString() {
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Title");
        }

        #region IStringResource Members

        public String GetResource() {
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Title");
        }

        /// <summary>
        /// A zero-length array is not null, so it still takes the argument overload.
        /// </summary>
        public String GetResource(params Object[] args) {
            if (args == null) {
                return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Title");
            }
            return WelcomePageResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Title",args);
        }

        #endregion
    }
}
