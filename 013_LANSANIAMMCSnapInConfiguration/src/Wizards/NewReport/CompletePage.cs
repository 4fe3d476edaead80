/*
 * Last page of the new-report wizard. When shown, it builds a text summary from the choices
 * earlier pages left in the shared Settings store. On Finish, it creates the report through the
 * collaboration model taken from that store. OnSetActive must run before OnWizardFinish, because
 * it caches that model in a field and clears any "ReportModel" entry the finish step later adds. A
 * lost server connection is reported in a message box and disables Back and Finish. Other failures
 * return false without calling the base finish.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewReport {
	using System;
	using System.Drawing;
	using System.ComponentModel;
    using System.Windows.Forms;
    using LANSANIA.MMC.Library.Forms.Wizard;
    using LANSANIA.Server.Definition.Services;
    using LANSANIA.Server.Definition.Models;
    using Definition = LANSANIA.Server.Definition;
    using LANSANIA.MMC.SnapIn.Configuration.Models;

    /// <summary>
    /// Summary description for CompletePage.
    /// </summary>
	public class CompletePage : WizardPageExterior {
		/// <summary>
		/// Shows one line per chosen setting, each made of a resource caption, a tab and the value.
		/// </summary>
		private System.Windows.Forms.Label lblSummary;
        /// <summary>
        /// Backing field for the collaboration model
        /// </summary>
        private CollaborationModel collaborationModel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public CompletePage() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Returns false, leaving the page inactive, when the base refuses activation or the server
		/// connection drops.
		/// </summary>
		public override bool OnSetActive() {
			if(!base.OnSetActive()) {
				return false;
			}

            try {
                // The as cast yields null when the entry is missing or of another type, and
                // OnWizardFinish needs this field to be non-null.
                collaborationModel = Settings["CollaborationModel"] as CollaborationModel;

                // Removing a report left from an earlier pass means the Add in OnWizardFinish
                // meets no old entry, and "ReportModel" is present only after a Finish that
                // succeeded since this page was last shown.
                Settings.Remove("ReportModel");

                // Display summary
                lblSummary.Text = "";
                // Each optional entry adds a line only when present; e.g. with application Sales
                // and report name Daily, the summary has two lines: caption, tab, Sales, then
                // caption, tab, Daily.
                if(Settings.ContainsKey("Application")) {
                    lblSummary.Text = lblSummary.Text + Resources.Resource_Wizard_Report_SelectedApplication.GetString() + "\t" + ((Definition.Models.ApplicationInfo)Settings["Application"]).DisplayName + Environment.NewLine;
                }
                if(Settings.ContainsKey("Entity")) {
                    lblSummary.Text = lblSummary.Text + Resources.Resource_Wizard_Report_SelectedEntity.GetString() + "\t" + ((Definition.Models.EntityInfo)Settings["Entity"]).DisplayName + Environment.NewLine;
                }
                if (Settings.ContainsKey("ReportName")) {
                    lblSummary.Text = lblSummary.Text + Resources.Resource_Wizard_Report_ReportName.GetString() + "\t" + (string)Settings["ReportName"] + Environment.NewLine;
                }
                if (Settings.ContainsKey("Description")) {
                    // Description is the last line, so no newline follows it.
                    lblSummary.Text = lblSummary.Text + Resources.Resource_Wizard_Description.GetString() + "\t" + (string)Settings["Description"];
                }

            } 
            catch(System.Net.Sockets.SocketException) {
				// something went wrong while trying to get the data from the reference server
				MessageBox.Show(this, LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerExceptionCloseMMC_Text.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// With the server gone, neither going back nor finishing can work, so both buttons
				// are disabled.
				SetWizardButtons(WizardButton.DisabledBack | WizardButton.DisabledFinish);
				return false;
			}

			SetWizardButtons(WizardButton.Back | WizardButton.Finish);

			return true;
		}

        /// <summary>
        /// Adds the new report
        /// </summary>
        /// <returns>bool</returns>
		public override bool OnWizardFinish() {
            ((WizardForm)Parent).Cursor = Cursors.WaitCursor;
            // The wait cursor set on the parent form is reset in the finally block on every exit,
            // including the early returns from the catch blocks.
            try {
                string description, reportName = null;
                string applicationName = null;
                string entityName = null;
                // Category defaults to an empty string, while application and entity names stay
                // null when their entries are absent.
                string category = "";

                // Report name and description are read without a presence check, unlike the other
                // entries.
                reportName = (string)Settings["ReportName"];
                description = (string)Settings["Description"];

                if (Settings.ContainsKey("Application")) {
                    applicationName = ((LANSANIA.Server.Definition.Models.ApplicationInfo)Settings["Application"]).Name;
                }

                if (Settings.ContainsKey("Entity")) {
                    entityName = ((LANSANIA.Server.Definition.Models.EntityInfo)Settings["Entity"]).Name;
                }

                if (Settings.ContainsKey("Category")) {
                    category = (string)Settings["Category"];
                }

                // If this call throws, the Add below is skipped and Settings keeps no
                // "ReportModel" entry.
                ReportModel newReportModel = this.collaborationModel.ReportsModel.AddReport(reportName, description, applicationName, entityName, category);

                Settings.Add("ReportModel", newReportModel);
            }
            catch (Definition.Services.Exceptions.NamingConflictException) {
                MessageBox.Show(this, Resources.Resource_Wizard_Report_AlreadyExists.GetString(), 
                    Resources.Resource_Wizard_Report_AlreadyExistsCaption.GetString(), 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returns false and skips base.OnWizardFinish, so a duplicate name is reported
                // instead of finishing.
                return false;
            }
            catch (Definition.Services.Exceptions.LicenseException ex) {
                // The license exception's own message is shown as is, under a fixed caption.
                MessageBox.Show(this, ex.Message, LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LicenseException_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (System.Net.Sockets.SocketException) {
                // something went wrong while trying to get the data from the reference server
                MessageBox.Show(this, LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerExceptionCloseMMC_Text.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SetWizardButtons(WizardButton.DisabledBack | WizardButton.DisabledFinish);
                return false;
            }
            catch (Exception ex) {
                // This catch-all must stay after the specific handlers above; C# rejects a catch
                // for a derived exception placed after catch (Exception).
                this.collaborationModel.LogManager.Append(ex, "Exception on adding new Report");
                MessageBox.Show(this, Resources.Resource_Wizard_Report_CantCreate.GetString(), 
                    Resources.Resource_Wizard_Report_CantCreateCaption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally {
                ((WizardForm)Parent).Cursor = Cursors.Default;
            }

			// Reached only when the report was created and stored in Settings.
			return base.OnWizardFinish();
        }

		/// <summary>
		/// Release resources
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Managed components are released only on explicit disposal; the finalizer path skips
			// them.
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletePage));
            this.lblSummary = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            // 
            // lblSummary
            // 
            this.lblSummary.BackColor = System.Drawing.Color.LightGray;
            this.lblSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblSummary, "lblSummary");
            this.lblSummary.Name = "lblSummary";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CompletePage
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblSummary);
            resources.ApplyResources(this, "$this");
            this.Name = "CompletePage";
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.watermarkPicture, 0);
            this.Controls.SetChildIndex(this.lblSummary, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private System.Windows.Forms.Label label1;
	}
}
