/*
 * Final page of the new-process wizard: it summarises the choices that earlier pages stored in the
 * shared Settings and creates the process on Finish. OnSetActive caches the ProcessesModel from
 * Settings and builds the summary text. OnWizardFinish then reads the name, description, category
 * and selected assembly component, calls AddNewProcess on the cached model, and stores the
 * returned ProcessModel under "ProcessModel". Each failure type gets its own message box, and the
 * page returns false so the wizard stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.Library;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services.Exceptions;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewProcess
{
    public class CompletePage : WizardPageExterior
    {
        private Label lblSummary;
        private Label lblSummaryDescription;
        private IContainer components;
        /// <summary>
        /// Cached by OnSetActive and used by OnWizardFinish, so the page must be activated before
        /// Finish.
        /// </summary>
        private ProcessesModel processesModel;

        public CompletePage()
			: base()
		{
            // This call is required by the Windows Form Designer.
			InitializeComponent();
		}

        // inherited from WizardPageExterior
        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
                return false;

            try
            {
                processesModel = Settings["ProcessesModel"] as ProcessesModel;

                // One tab-separated label and value per line for the selected process, its name
                // and its description. The category is not shown here.
                lblSummary.Text = Resource_Wizard_Process_SelectedProcess.GetString()
                    + "\t" + ((AssemblyComponentProxy)Settings["Process"]).DisplayName
                    + Environment.NewLine + Resource_Wizard_Process_ProcessName.GetString()
                    + "\t" + (string)Settings["ProcessName"]
                    + Environment.NewLine + Resource_Wizard_Description.GetString()
                    + "\t" + (string)Settings["Description"];
            }
            catch (SocketException)
            {
                MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.SetWizardButtons(WizardButton.DisabledBack | WizardButton.DisabledFinish);
                return false;
            }

            // Reached only when the summary was built, enabling Back and Finish.
            SetWizardButtons(WizardButton.Back | WizardButton.Finish);
            return true;
        }

        public override bool OnWizardFinish()
        {
            // Wait cursor on the parent while the server call runs. The finally block restores it
            // on every exit path.
            this.Parent.Cursor = Cursors.WaitCursor;
            // Cast before the try block. The node is only used to reach the log in the general
            // exception handler.
            ProcessesNode node = (ProcessesNode)Settings["Node"];
            try
            {
                string processName = (string)Settings["ProcessName"];
                string description = (string)Settings["Description"];
                string category = (string)Settings["Category"];
                AssemblyComponentProxy process = (AssemblyComponentProxy)Settings["Process"];

                ProcessModel newProcessModel = processesModel.AddNewProcess(processName, description, process, category);
                // Added only after AddNewProcess returns, so a failed attempt leaves no
                // "ProcessModel" entry.
                Settings.Add("ProcessModel", newProcessModel);

            }
            catch (NamingConflictException)
            {
                // A process with this name already exists. Returning false keeps the page open,
                // and Back stays enabled so the name can be changed.
                MessageBox.Show(this, Resource_Wizard_Process_AlreadyExists.GetString(), Resource_Wizard_Process_AlreadyExistsCaption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException licEx)
            {
                // The license exception's own message is shown as the text.
                MessageBox.Show(this, licEx.Message
                , Resource_LicenseException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            catch (SocketException)
            {
                MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.SetWizardButtons(WizardButton.DisabledBack | WizardButton.DisabledFinish);
                return false;
            }
            catch (Exception ex)
            {
                // Any other failure is logged with the exception before a generic message is
                // shown.
                node.Snapin.LogManager.Append(ex, "Exception on adding new Process");
                MessageBox.Show(this, Resource_Wizard_Process_CantCreate.GetString(), Resource_Wizard_Process_CantCreateCaption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                this.Parent.Cursor = Cursors.Default;
            }
            // Reached only when the process was created.
            return base.OnWizardFinish();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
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
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletePage));
            this.lblSummary = new Label();
            this.lblSummaryDescription = new Label();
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
            // lblSummaryDescription
            // 
            resources.ApplyResources(this.lblSummaryDescription, "lblSummaryDescription");
            this.lblSummaryDescription.Name = "lblSummaryDescription";
            // 
            // CompletePage
            // 
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.lblSummaryDescription);
            resources.ApplyResources(this, "$this");
            this.Name = "CompletePage";
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.watermarkPicture, 0);
            this.Controls.SetChildIndex(this.lblSummaryDescription, 0);
            this.Controls.SetChildIndex(this.lblSummary, 0);
            ((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).EndInit();
            this.ResumeLayout(false);
 
		}
		#endregion
	}
}
