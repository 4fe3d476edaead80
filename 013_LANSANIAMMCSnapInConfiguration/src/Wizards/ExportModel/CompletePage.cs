/*
 * The last page of an export wizard: it shows the target file and, on Finish, exports the model
 * stored in the wizard Settings to that path. OnSetActive reads the model and path from the shared
 * Settings and fills the summary label. CompletePage_Load sets the title from a resource key built
 * from the component type. OnWizardFinish deletes any existing file at the path and calls Export
 * through IExportProvider. It reports failures in a message box and, through AppendEventLog, in
 * the event log of the model's CollaborationModel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ExportModel
{
    /// <summary>
    /// Zusammenfassung für CompletePage.
    /// </summary>
    public class CompletePage : WizardPageExterior
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSummary;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set in OnSetActive from Settings; OnWizardFinish exports it, and AppendEventLog picks
        /// its log from it.
        /// </summary>
        private BaseModel baseModel;
        private string zipFileName = null;

        public CompletePage()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
        }

        public override bool OnSetActive()
        {
            // Stops when the base page refuses activation, which leaves baseModel and zipFileName
            // unchanged.
            if (!base.OnSetActive()) return false;

            // These are read on every activation, so Finish uses the Settings values as they were
            // when this page was last shown; a value of another type makes the cast throw.
            baseModel = (BaseModel) Settings["Model"];
            zipFileName = (string) Settings["ZipFileName"];

            SetWizardButtons(WizardButton.Finish | WizardButton.Cancel);
            
            string Summary = Resources.Resource_Wizard_ExportModel_ExportFile.GetString();
            
            // The label becomes the resource text, a line break, two spaces and the path, then
            // another line break; for export.zip the second line reads "  export.zip".
            lblSummary.Text = Summary+ System.Environment.NewLine;

            lblSummary.Text += "  " + zipFileName + System.Environment.NewLine;

            return true;
        }

        public override bool OnWizardFinish()
        {
            try
            {
                // The wait cursor goes on the parent, and the finally block restores the default
                // on every exit, including the return false.
                this.Parent.Cursor = Cursors.WaitCursor;
                // Any existing file is removed first; if it is locked or access is denied, the
                // exception lands in the IO or access handler below.
                if (System.IO.File.Exists(zipFileName))
                {
                    System.IO.File.Delete(zipFileName);
                }

                ((IExportProvider) baseModel).Export(zipFileName);
            }
            catch (System.IO.IOException exIO)
            {
                // After an IO or access error, the message is logged and shown, then execution
                // continues to base.OnWizardFinish below.
                AppendEventLog(LANSANIA.Adapter.Integration.LogEntryType.Error,
                               Resources.Resource_FileAccessExceptionMessage_Long.GetString(zipFileName, exIO.Message), exIO);
      
                MessageBox.Show(this,
                    Resources.Resource_FileAccessExceptionMessage_Long.GetString(zipFileName, exIO.Message),
                    Resources.Resource_Wizard_ExportModel_CompletePage_ExportError.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException exUA)
            {
                AppendEventLog(LANSANIA.Adapter.Integration.LogEntryType.Error,
                               Resources.Resource_FileAccessExceptionMessage_Long.GetString(zipFileName, exUA.Message), exUA);
               
                MessageBox.Show(this,
                      Resources.Resource_FileAccessExceptionMessage_Long.GetString(zipFileName, exUA.Message),
                      Resources.Resource_Wizard_ExportModel_CompletePage_ExportError.GetString(),
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exx)
            {
                // Any other exception returns false without calling base.OnWizardFinish, unlike
                // the two handlers above.
                AppendEventLog(LANSANIA.Adapter.Integration.LogEntryType.Error,
                               Resources.Resource_Wizard_ExportModel_CompletePage_UnknownExportError.GetString(zipFileName), exx);
                
                MessageBox.Show(this,
                     Resources.Resource_Wizard_ExportModel_CompletePage_UnknownExportError.GetString(zipFileName),
                     Resources.Resource_Wizard_ExportModel_CompletePage_ExportError.GetString(),
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                this.Parent.Cursor = Cursors.Default;
            }

            return base.OnWizardFinish();
        }

        /// <summary>
        /// Bereinigen
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletePage));
            this.label1 = new System.Windows.Forms.Label();
            this.lblSummary = new System.Windows.Forms.Label();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblSummary
            // 
            this.lblSummary.BackColor = System.Drawing.Color.LightGray;
            this.lblSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblSummary, "lblSummary");
            this.lblSummary.Name = "lblSummary";
            // 
            // CompletePage
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblSummary);
            resources.ApplyResources(this, "$this");
            this.Name = "CompletePage";
            this.Load += new System.EventHandler(this.CompletePage_Load);
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.watermarkPicture, 0);
            this.Controls.SetChildIndex(this.lblSummary, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void CompletePage_Load(object sender, System.EventArgs e)
        {
            // Set Subheader to the Name from the Export Action
            string exportType = (string)Settings["ComponentTypeDescription"];
            // The key is "Wizard.ExportModel.CompletePage.Titel." followed by the
            // ComponentTypeDescription setting; for example, type "Model" gives
            // "Wizard.ExportModel.CompletePage.Titel.Model".
            this.titleLabel.Text = Resources.ResourceFactory.CreateStringResource(string.Format("Wizard.ExportModel.CompletePage.Titel.{0}", exportType)).GetResource();
            
        }

        /// <summary>
        /// baseModel is taken as a BaseCollaborationDocumentModel if it is one, and otherwise as a
        /// BaseCollaborationDocumentModelCollection; in both cases the entry goes to that object's
        /// CollaborationModel event log.
        /// </summary>
        private void AppendEventLog(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, Exception exception)
        {
            // Append a message to the current EventLogNode of the Adapter
            if (baseModel is BaseCollaborationDocumentModel)
            {
                (baseModel as BaseCollaborationDocumentModel).CollaborationModel.AppendEventLog(logEntryType, message, exception);
            }
            else
            {
                (baseModel as BaseCollaborationDocumentModelCollection).CollaborationModel.AppendEventLog(logEntryType, message, exception);
            }

        }
    }
}
