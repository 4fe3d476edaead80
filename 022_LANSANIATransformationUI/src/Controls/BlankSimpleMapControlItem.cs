/*
 * A placeholder map item drawn with a gray dashed border, a transparent fill and a localized drop
 * caption and tooltip text. It cannot be selected, reordered or opened through a context menu, and
 * it reports warnings and tooltips as disabled.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;


namespace LANSANIA.Transformation.UI.Controls
{
	/// <summary>
	/// Summary description for BlankSimpleMapControlItem.
	/// </summary>
    internal class BlankSimpleMapControlItem : SimpleMapControlItem
	{
		/// <summary>
		/// Holds the localized caption and tooltip strings for this type.
		/// </summary>
		private System.Resources.ResourceManager resources;

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Selectable = false;
			this.resources=new System.Resources.ResourceManager(typeof(BlankSimpleMapControlItem));
			this.BorderStyle=DashStyle.Dash;
			
			this.FillColor=Color.Transparent;
			this.FillColor2=Color.Transparent;
			this.BorderColor=Color.Gray;
			this.ForeColor=Color.Gray;
			this.Caption=resources.GetString("sourceDropText");
			this.ToolTipText=resources.GetString("sourceDropText_Tooltip");
			this.AllowReorder=false;
		}
		#endregion

        public BlankSimpleMapControlItem(IMappingComponent component)
            : base(component, true)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
            // The context menu is disabled after InitializeComponent, so the placeholder offers no
            // commands.
            DisableContextMenu();
		}

        public override bool SelectOnClick
        {
            get
            {
                return false;
            }
            // Any assigned value is ignored, and the base is forced to false, matching the getter.
            set
            {
                base.SelectOnClick = false;
            }
        }

        protected override bool WarningsEnabled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Always false, so the ToolTipText set in InitializeComponent is reported as not to be
        /// shown.
        /// </summary>
        public override bool ShowToolTip
        {
            get
            {
                return false;
            }
        }
	}
}
