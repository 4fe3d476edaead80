/*
 * Hosts the new-correlation wizard. The constructor first applies the form's designer resources,
 * then adds eight pages in one array, from a start page through source, identifier-type, target,
 * characteristics and name pages to a completion page. The Load handler sets the window icon.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using LANSANIA.MMC.SnapIn.Configuration ;
	using LANSANIA.MMC.Library.Forms.Wizard;
	using LANSANIA.Branding;
    using System.Collections.Generic;


    public class WizardForm : WizardFormBase
	{
		#region Member Variable Declaration
		
		private System.ComponentModel.IContainer components;
		#endregion  Member Variable Declaration

		public WizardForm()
			: base()
		{
			this.InitializeComponent();
            // The pages are added after InitializeComponent, so the form's resources are applied
            // first. The pages are added in the order of this array.
            this.Controls.AddRange(new Control[] { new StartPage("Correlation"), new CorrelationTableBasedSourcePage(), new CorrelationTableBasedIdentifierTypeSource(), new CorrelationTableBasedTargetPage(), new CorrelationTableBasedIdentifierTypeTarget(), new CorrelationCharacteristicsPage(), new CorrelationNamePage(), new CompletePage() });
		}

		/// <summary>
		/// Releases the designer container when disposing, then lets the base form release the
		/// added pages and its other controls.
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

		#region private Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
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
		#endregion

		private void WizardForm_Load(object sender, EventArgs e)
		{
			// The icon is set when the form loads, not in the constructor.
			this.Icon = BrandingResource_Icon_App_Medium.GetIcon();
		}
	}
}
