using System;

namespace LANSANIA.Controls.CodeEditor {
    /// <summary>
    /// Use it to set informations of a user control to instance when a plugin is added in an IDE like AIS+ Studio.
    /// </summary>
    public class DockingAttribute : Attribute {
        /// <summary>
        /// The content of the label.
        /// </summary>
        public string DockingLabel;
        /// <summary>
        /// The description show when the cursor of mouse takes a few seconds in the label.
        /// </summary>
        public string DockingDescription;
        /// <summary>
        /// The icon in base64 that is drawing by the label.
        /// </summary>
        public string DockingIcon;
        /// <summary>
        /// Indicate the assembly name of the control.
        /// </summary>
        public string Assembly;
        /// <summary>
        /// Indicate the class name of the control.
        /// </summary>
        public string Type;
        /// <summary>
        /// Indicate if the control can be showed in bin which levels in the side.
        /// </summary>
        public bool AutoHide;
        /// <summary>
        /// Indicate if the control can be docking
        /// </summary>
        public bool EnableDocking;
        /// <summary>
        /// Indicate how the control must be.
        /// </summary>
        public DockingStyle DockingStyle;
        /// <summary>
        /// Indicate the size of the control.
        /// </summary>
        public int DockingSize;
        /// <summary>
        /// Register a control for system built-in AIS+ Studio.
        /// </summary>
        /// <param name="DockingLabel">Set value of the member <see cref="DockingLabel"/>.</param>
        /// <param name="DockingDescription">Set value of the member <see cref="DockingDescription"/>.</param>
        /// <param name="DockingStyle">Set value of the member <see cref="DockingStyle"/>.</param>
        /// <param name="DockingSize">Set value of the member <see cref="DockingSize"/>.</param>
        /// <param name="EnableDocking">Set value of the member <see cref="EnableDocking"/>.</param>
        /// <param name="AutoHide">Set value of the member <see cref="AutoHide"/>.</param>
        /// <param name="DockingIcon">Set value of the member <see cref="DockingIcon"/>.</param>
        public DockingAttribute(string DockingLabel, string DockingDescription, DockingStyle DockingStyle, int DockingSize, bool EnableDocking, bool AutoHide, string DockingIcon) {
            // All seven fields are assigned here, and every shorter constructor chains into this
            // one, so this is the single place where instance state is set. Assembly and Type are
            // never set by any constructor and stay null unless assigned as named arguments in the
            // attribute usage.
            this.AutoHide = AutoHide;
            // DockingSize is stored without a range check, so zero or negative values reach
            // whatever reads the attribute. The shorter overloads that omit it supply 200.
            this.DockingSize = DockingSize;
            // Every overload without an icon passes an empty string rather than null, so code
            // reading DockingIcon from those overloads never sees null. Only the full constructor
            // can store null, and only when null is passed explicitly.
            this.DockingIcon = DockingIcon;
            // The label and description are stored as given, so null or empty strings pass through
            // unchecked. The same holds for the icon string, which is not decoded or validated
            // here.
            this.DockingLabel = DockingLabel;
            // DockingStyle is stored as passed and may hold several OR-combined flags. It becomes
            // a library style only through DockingStyleConverter.ConvertDockingStyle, which falls
            // back to Top when no known flag is set.
            this.DockingStyle = DockingStyle;
            // EnableDocking defaults to true in every overload that omits it, and AutoHide
            // defaults to false in every overload that omits it. A plug-in therefore gets a
            // dockable panel that stays pinned unless it asks otherwise.
            this.EnableDocking = EnableDocking;
            // Description is assigned last, but the order of these assignments does not matter
            // because they are independent fields. The overload taking only a label and a
            // description docks left at size 200, while all other overloads require the style
            // explicitly.
            this.DockingDescription = DockingDescription;
        }
        /// <summary>
        /// Register a control for system built-in AIS+ Studio.
        /// </summary>
        /// <param name="DockingLabel">Set value of the member <see cref="DockingLabel"/>.</param>
        /// <param name="DockingDescription">Set value of the member <see cref="DockingDescription"/>.</param>
        /// <param name="DockingStyle">Set value of the member <see cref="DockingStyle"/>.</param>
        /// <param name="DockingSize">Set value of the member <see cref="DockingSize"/>.</param>
        /// <param name="EnableDocking">Set value of the member <see cref="EnableDocking"/>.</param>
        /// <param name="AutoHide">Set value of the member <see cref="AutoHide"/>.</param>
        /// <remarks>
        /// Call sifter constructor <see cref="DockingAttribute(string, string, DockingStyle, int, bool, bool, string)"/> and set again values members without quit he docking icon.
        /// </remarks>
        public DockingAttribute(string DockingLabel, string DockingDescription, DockingStyle DockingStyle, int DockingSize, bool EnableDocking, bool AutoHide) : this(DockingLabel, DockingDescription, DockingStyle, DockingSize, EnableDocking, AutoHide, "") {

        }
        /// <summary>
        /// Register a control for system built-in AIS+ Studio.
        /// </summary>
        /// <param name="DockingLabel">Set value of the member <see cref="DockingLabel"/>.</param>
        /// <param name="DockingDescription">Set value of the member <see cref="DockingDescription"/>.</param>
        /// <param name="DockingStyle">Set value of the member <see cref="DockingStyle"/>.</param>
        /// <param name="DockingSize">Set value of the member <see cref="DockingSize"/>.</param>
        /// <param name="EnableDocking">Set value of the member <see cref="EnableDocking"/>.</param>
        /// <remarks>
        /// Call sifter constructor <see cref="DockingAttribute(string, string, DockingStyle, int, bool, bool, string)"/> and set again values members without quit he docking icon.
        /// </remarks>
        public DockingAttribute(string DockingLabel, string DockingDescription, DockingStyle DockingStyle, int DockingSize, bool EnableDocking) : this(DockingLabel, DockingDescription, DockingStyle, DockingSize, EnableDocking, false, "") {

        }
        /// <summary>
        /// Register a control for system built-in AIS+ Studio.
        /// </summary>
        /// <param name="DockingLabel">Set value of the member <see cref="DockingLabel"/>.</param>
        /// <param name="DockingDescription">Set value of the member <see cref="DockingDescription"/>.</param>
        /// <param name="DockingStyle">Set value of the member <see cref="DockingStyle"/>.</param>
        /// <param name="DockingSize">Set value of the member <see cref="DockingSize"/>.</param>
        /// <remarks>
        /// Call sifter constructor <see cref="DockingAttribute(string, string, DockingStyle, int, bool, bool, string)"/> and set again values members without quit he docking icon.
        /// </remarks>
        public DockingAttribute(string DockingLabel, string DockingDescription, DockingStyle DockingStyle, int DockingSize) : this(DockingLabel, DockingDescription, DockingStyle, DockingSize, true, false, "") {

        }
        /// <summary>
        /// Register a control for system built-in AIS+ Studio.
        /// </summary>
        /// <param name="DockingLabel">Set value of the member <see cref="DockingLabel"/>.</param>
        /// <param name="DockingDescription">Set value of the member <see cref="DockingDescription"/>.</param>
        /// <param name="DockingStyle">Set value of the member <see cref="DockingStyle"/>.</param>
        /// <remarks>
        /// Call sifter constructor <see cref="DockingAttribute(string, string, DockingStyle, int, bool, bool, string)"/> and set again values members without quit he docking icon.
        /// </remarks>
        public DockingAttribute(string DockingLabel, string DockingDescription, DockingStyle DockingStyle) : this(DockingLabel, DockingDescription, DockingStyle, 200, true, false, "") {

        }
        /// <summary>
        /// Register a control for system built-in AIS+ Studio.
        /// </summary>
        /// <param name="DockingLabel">Set value of the member <see cref="DockingLabel"/>.</param>
        /// <param name="DockingDescription">Set value of the member <see cref="DockingDescription"/>.</param>
        /// <remarks>
        /// Call sifter constructor <see cref="DockingAttribute(string, string, DockingStyle, int, bool, bool, string)"/> and set again values members without quit he docking icon.
        /// </remarks>
        public DockingAttribute(string DockingLabel, string DockingDescription) : this(DockingLabel, DockingDescription, DockingStyle.Left, 200, true, false, "") {

        }
    }
}
