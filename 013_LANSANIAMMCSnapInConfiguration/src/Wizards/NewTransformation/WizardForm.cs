/*
 * Form that hosts the new-transformation wizard. Its constructor adds the start, source, target,
 * name and completion pages as child controls in that order, and its Load handler sets the window
 * icon from the branding resources.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation {
	using System;
	using System.Drawing;
	using System.ComponentModel ;
	using System.Windows.Forms;
	using ICSharpCode.SharpZipLib.Zip;
    using LANSANIA.MMC.Library.Forms.Wizard;
    using LANSANIA.Server.Definition.Services;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.MMC.SnapIn.Configuration.Models;

	/// <summary>
	/// Server wizard form.
	/// </summary>
	public class WizardForm : WizardFormBase {
		/// <summary>
		/// Standard designer member.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public WizardForm() {
			InitializeComponent();
			// The pages are added after InitializeComponent has applied the form's resources; the
			// start page receives "Transformation" as its argument.
			Controls.AddRange(new Control[] {
                new StartPage("Transformation"),
                new SelectSourcePage(),
                new SelectTargetPage(),
                new TransformationNamePage(),
                new CompletePage()
            });
		}

		/// <summary>
		/// Releasing held resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The designer container is disposed only on explicit disposal, and base disposal
			// follows in every case.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Standard designer generated member.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
			this.SuspendLayout();
			// 
			// WizardForm
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "WizardForm";
			this.Load += new System.EventHandler(this.WizardForm_Load);
			this.ResumeLayout(false);
		}

        private void WizardForm_Load(object sender, System.EventArgs e) {
            Icon = LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
        }
	}
}
