/*
 * Wizard page that lets the user pick an import archive with a file dialog and checks it against
 * the model taken from the wizard's shared Settings. It then passes the file name and the
 * top-level display names found in the archive to later pages. Next stays disabled until
 * validation succeeds, and the check runs again on each activation and after each browse.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ImportModel
{
	/// <summary>
	/// Summary description for ImportLocationPage.
	/// </summary>
    public class ImportLocationPage : WizardPageInterior
    {
	    private System.Windows.Forms.Button btnChoseFileName;
        private System.Windows.Forms.OpenFileDialog importFileDialog;
		private System.Windows.Forms.TextBox txtImportFileName;
		private System.Windows.Forms.Label lblImportFileName;

        
        private System.ComponentModel.Container components;
		private BaseModel baseModel;
		private string componentTypeDescription;
		/// <summary>
		/// Filled by ValidateImportFile through its out parameter, then published under
		/// "TopLevelDisplayNames" when the user presses Next.
		/// </summary>
		private string[] topLevelDisplayNames;

        public ImportLocationPage()
		{
			InitializeComponent();
		}

		public override bool OnSetActive()
		{		
			if( !base.OnSetActive() )
				return false;

			// The model comes from the shared Settings and is cast to IImportProvider when
			// validating.
			baseModel = (BaseModel) Settings["Model"];
			componentTypeDescription = (string) Settings["ComponentTypeDescription"];

			// Validates whatever file is already shown again, so returning to this page keeps Next
			// in step with that file.
			RefreshNavigationButtons();

			return base.OnSetActive();
		}

		private void RefreshNavigationButtons()
		{
			string zipFileName = string.Empty;
			bool importValid = false;

			zipFileName = this.txtImportFileName.Text;

			// Make sure we don't have an empty zip file
			if( zipFileName != string.Empty )
			{
				// Any exception from validation is reported and leaves importValid false, so Next
				// stays disabled. The finally block restores the cursor either way.
				try
				{
					//set a waiting cursor
                    ((WizardForm)Parent).Cursor = Cursors.WaitCursor;

					// Make sure that we have a correct import file
					importValid = ((IImportProvider)baseModel).ValidateImportFile( zipFileName, out topLevelDisplayNames );
				}
				catch( Exception )
				{
					MessageBox.Show
						( 
							this, 
							Resource_Wizard_ImportModel_UnknownValidateImportFileError.GetString( zipFileName ),
							Resource_Wizard_ImportModel_ImportError.GetString(),
							MessageBoxButtons.OK, 
							MessageBoxIcon.Exclamation 
						);
				}
				finally
				{
                    ((WizardForm)Parent).Cursor = Cursors.Default;
				}
			}
				// Enable Next only if the validation passes
			SetWizardButtons( importValid ? 
				(WizardButton.Next | WizardButton.Back ) :
				(WizardButton.DisabledNext | WizardButton.Back ) );
		}
		
		public override string OnWizardNext()
		{
			// Each entry is removed before Add, so pressing Next again after going Back replaces
			// the values instead of adding a duplicate key.
			if (Settings.ContainsKey("ZipFileName"))
				Settings.Remove("ZipFileName");
			Settings.Add("ZipFileName",this.txtImportFileName.Text);
			if (Settings.ContainsKey("TopLevelDisplayNames"))
				Settings.Remove("TopLevelDisplayNames");
			Settings.Add("TopLevelDisplayNames",this.topLevelDisplayNames);
			return base.OnWizardNext();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
			    components?.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportLocationPage));
            this.txtImportFileName = new System.Windows.Forms.TextBox();
            this.lblImportFileName = new System.Windows.Forms.Label();
            this.btnChoseFileName = new System.Windows.Forms.Button();
            this.importFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.headerPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            // 
            // subtitleLabel
            // 
            resources.ApplyResources(this.subtitleLabel, "subtitleLabel");
            // 
            // txtImportFileName
            // 
            resources.ApplyResources(this.txtImportFileName, "txtImportFileName");
            this.txtImportFileName.Name = "txtImportFileName";
            this.txtImportFileName.ReadOnly = true;
            this.txtImportFileName.TabStop = false;
            // 
            // lblImportFileName
            // 
            resources.ApplyResources(this.lblImportFileName, "lblImportFileName");
            this.lblImportFileName.Name = "lblImportFileName";
            // 
            // btnChoseFileName
            // 
            resources.ApplyResources(this.btnChoseFileName, "btnChoseFileName");
            this.btnChoseFileName.Name = "btnChoseFileName";
            this.btnChoseFileName.Click += new System.EventHandler(this.btnChoseFileName_Click);
            // 
            // importFileDialog
            // 
            resources.ApplyResources(this.importFileDialog, "importFileDialog");
            // 
            // ImportLocationPage
            // 
            this.Controls.Add(this.txtImportFileName);
            this.Controls.Add(this.lblImportFileName);
            this.Controls.Add(this.btnChoseFileName);
            this.Name = "ImportLocationPage";
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.Controls.SetChildIndex(this.btnChoseFileName, 0);
            this.Controls.SetChildIndex(this.lblImportFileName, 0);
            this.Controls.SetChildIndex(this.txtImportFileName, 0);
            ((System.ComponentModel.ISupportInitialize)(this.headerPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The text box is read-only, so this handler is the only way the file name changes.
		/// </summary>
		private void btnChoseFileName_Click(object sender, System.EventArgs e)
		{
			if (this.txtImportFileName.Text.Length>0)
			{
				// Reopens the dialog in the folder of the current file, for example C:\a\b.zip
				// starts in C:\a.
				this.importFileDialog.InitialDirectory = Path.GetDirectoryName(this.txtImportFileName.Text);
			}
			else
			{
				this.importFileDialog.FileName = string.Empty;
			}

			DialogResult result = this.importFileDialog.ShowDialog();
			if (result == DialogResult.OK) 
			{
				if (this.txtImportFileName.Text != this.importFileDialog.FileName)
				{
                    this.txtImportFileName.Text = this.importFileDialog.FileName;
                    // Choosing a different file drops any stored "TopLevelRenames" entry; choosing
                    // the same file keeps it.
                    if (Settings.ContainsKey("TopLevelRenames"))
                        Settings.Remove("TopLevelRenames");
				}
			}

			// Runs even after Cancel, so Next always reflects the file currently shown.
			RefreshNavigationButtons();
		}
    }
}
