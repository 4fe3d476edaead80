/*
 * Final page of the new-application wizard: it summarizes the choices held in the wizard's shared
 * Settings and, on Finish, creates the application through the collaboration model. OnSetActive
 * caches the collaboration model in a field and fills the summary label, and OnWizardFinish uses
 * that cached field, so it depends on OnSetActive having run first. Every failure path shows a
 * message box and returns false, which keeps the wizard on this page.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services.Exceptions;

using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.Diagnostics;

using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewApplication
{

    public class CompletePage : WizardPageExterior
    {
        private Label lblSummary;
        private Label label1;
        private IContainer components = null;
        /// <summary>
        /// Cached from Settings in OnSetActive; OnWizardFinish uses it both to add the application
        /// and to log unexpected failures.
        /// </summary>
        private CollaborationModel collaborationModel;

        public CompletePage()
        {
            InitializeComponent();
        }

        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
                return false;

            try
            {
                // The as cast yields null instead of throwing when the entry is not a
                // CollaborationModel.
                collaborationModel = base.Settings["CollaborationModel"] as CollaborationModel;

                // Builds one line per field, with the label and value separated by a tab. The
                // casts require Adapter to be an AssemblyComponentProxy and the other three
                // entries to be strings or null.
                lblSummary.Text =
                    Resource_Wizard_Application_SelectedAdapter.GetString() + "\t" + ((AssemblyComponentProxy)base.Settings["Adapter"]).DisplayName + Environment.NewLine +
                    Resource_Wizard_Application_ApplicationName.GetString() + "\t" + (string)base.Settings["ApplicationName"] + Environment.NewLine +
                    Resource_Wizard_Application_ApplicationAlerts.GetString() + "\t" + (string)base.Settings["Email"] + Environment.NewLine +
                    Resource_Wizard_Description.GetString() + "\t" + (string)base.Settings["Description"];
            }
            catch (System.Net.Sockets.SocketException)
            {
                // If the server connection is lost while the summary is being built, activation is
                // refused and only Back and Cancel stay enabled.
                MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                base.SetWizardButtons(WizardButton.Back | WizardButton.Cancel);
                return false;
            }

            base.SetWizardButtons(WizardButton.Back | WizardButton.Finish | WizardButton.Cancel);
            return true;
        }

        public override bool OnWizardFinish()
        {
            // The wait cursor is set on the parent container, and the finally block resets it
            // however the call ends.
            this.Parent.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                string applicationName = (string)base.Settings["ApplicationName"];
                string description = (string)base.Settings["Description"];
                string email = (string)base.Settings["Email"];
                AssemblyComponentProxy adapter = (AssemblyComponentProxy)base.Settings["Adapter"];
                // Uses the same four Settings entries the summary displayed, so the created
                // application matches what the user confirmed.
                ApplicationModel applicationModel = collaborationModel.ApplicationsModel.AddNewApplication(applicationName, description, email, adapter);
                // Publishes the new model in the shared Settings under "Application".
                base.Settings.Add("Application", applicationModel);
            }
            catch (NamingConflictException)
            {
                // A name that is already in use gets a fixed message, and the user stays on the
                // page with Back available.
                MessageBox.Show(this, Resource_Wizard_Application_ExistsAlready.GetString(), Resource_Wizard_Application_ExistsAlreadyCaption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException ex)
            {
                // License failures show the exception's own message instead of a resource string.
                MessageBox.Show(this, ex.Message, Resource_LicenseException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (System.Net.Sockets.SocketException)
            {
                MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                base.SetWizardButtons(WizardButton.Back | WizardButton.Cancel);
                return false;
            }
            catch (Exception ex)
            {
                // Handles anything not caught above: the exception is logged, then the generic
                // cannot-create message is shown. This catch must stay last.
                collaborationModel.LogManager.Append(ex, "Exception on adding new Application");

                MessageBox.Show(this, Resource_Wizard_Application_CantCreate.GetString(), Resource_Wizard_Application_CantCreateCaption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                this.Parent.Cursor = Cursors.Default;
            }
            // Reached only after AddNewApplication has succeeded and its result has been stored.
            return base.OnWizardFinish();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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

    }
}
