/*
 * Defines the exterior welcome page of the new-dashboard wizard. Its designer code only names the
 * inherited title, watermark and description controls, and it loads the page's appearance and
 * layout from the WelcomePage resources.
 */
using System.Text;
using System.Windows.Forms;
using LANSANIA.MMC.SnapIn.Configuration;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewDashboard
{
	public class WelcomePage : WizardPageExterior
	{
		#region Member Variable Declaration
		
		private System.ComponentModel.IContainer components;
		#endregion  Member Variable Declaration

		public WelcomePage() : base()
		{
			// This call is required by the designer.
			this.InitializeComponent();
		}

		/// <summary>
		/// Releases the designer container when disposing, then hands off to the base page.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WelcomePage));
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Name = "titleLabel";
            // 
            // watermarkPicture
            // 
            this.watermarkPicture.Name = "watermarkPicture";
            // 
            // lblDescription
            // 
            this.lblDescription.Name = "lblDescription";
            // 
            // WelcomePage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WelcomePage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

		}
		#endregion
	}
}
