/*
 * Final page of the predefined-method wizard. It shows a summary of the choices that earlier pages
 * stored in the shared Settings dictionary, and on Finish it creates the method on a journals or
 * queries model. OnSetActive must run before OnWizardFinish, because the Initialize call in
 * OnSetActive sets componentType from Settings["NodeType"], and OnWizardFinish branches on that
 * field. The created model is stored back under Settings["Model"]. A lost server connection
 * disables Finish. Naming, license and other failures show a message and return false instead of
 * finishing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.Server.Definition.Models;
using System.Windows.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod
{
    public class CompletePage : WizardPageExterior
    {
        private System.Windows.Forms.Label lblSummary;
        private System.Windows.Forms.Label lblSummaryDescription;
        private System.Windows.Forms.Label lblClickFinishDescription;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Resource-key segment taken from the enum name, "Journals" or "Queries". When NodeType
        /// matches none of the four handled node kinds, this stays empty and componentType stays
        /// Unknown. Both fields keep their values from one activation to the next.
        /// </summary>
        string componentTypeName = string.Empty;
        ComponentType componentType = ComponentType.Unknown;

        public CompletePage()
        {
            InitializeComponent();
        }

        void Initialize()
        {
            // Entity and association nodes of the same kind map to one component type, so the page
            // text depends only on journal versus query.
            AdapterExtensionType nodeType = (AdapterExtensionType)Settings["NodeType"];
            switch (nodeType)
            {
                case AdapterExtensionType.AssociationJournalNode:
                case AdapterExtensionType.EntityJournalNode:
                    componentType = ComponentType.Journals;
                    componentTypeName = ComponentType.Journals.ToString();
                    break;
                case AdapterExtensionType.AssociationQueryNode:
                case AdapterExtensionType.EntityQueryNode:
                    componentType = ComponentType.Queries;
                    componentTypeName = ComponentType.Queries.ToString();
                    break;
            }

            // For Journals the key becomes "Wizard.PredefinedMethod.CompletePage.Journals.Title".
            // With no match it becomes "Wizard.PredefinedMethod.CompletePage..Title".
            titleLabel.Text = ResourceFactory.CreateStringResource(string.Format("Wizard.PredefinedMethod.CompletePage.{0}.Title", componentTypeName)).GetResource();
            lblClickFinishDescription.Text = ResourceFactory.CreateStringResource(string.Format("Wizard.PredefinedMethod.CompletePage.{0}.FinishDescription", componentTypeName)).GetResource();
        }

        public override bool OnSetActive()
        {
            // If the base page refuses activation, Initialize is skipped and the summary keeps its
            // previous text.
            if (!base.OnSetActive())
                return false;

            try
            {
                Initialize();
                // Four label/value pairs, separated by a tab within a line and placed one per
                // line. The method info is read twice: once for its display name and once for its
                // operation semantics value.
                this.lblSummary.Text =
                    Resource_Wizard_PredefinedMethod_SelectedIntegrationMethod.GetString() + "\t" + ((IntegrationMethodInfo)Settings["IntegrationMethodInfo"]).DisplayName + System.Environment.NewLine +
                    Resource_Wizard_PredefinedMethod_SelectedIntegrationMethodName.GetString() + "\t" + (string)Settings["IntegrationMethodName"] + System.Environment.NewLine +
                    Resource_Wizard_Description.GetString() + "\t" + (string)Settings["Description"] + System.Environment.NewLine +
                    Resource_Wizard_PredefinedMethod_OperationTypes.GetString() + "\t" + ((IntegrationMethodInfo)Settings["IntegrationMethodInfo"]).OperationSemanticsValue;
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Only a SocketException is caught during activation. The buttons are reduced to
                // Cancel and a disabled Finish, so the wizard can only be cancelled from here.
                MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                SetWizardButtons(WizardButton.Cancel | WizardButton.DisabledFinish);

                return false;
            }

            this.SetWizardButtons(WizardButton.Back | WizardButton.Finish);

            return true;
        }

        public override bool OnWizardFinish()
        {
            ((WizardForm)Parent).Cursor = Cursors.WaitCursor;
            // The outer try/finally restores the default cursor on every exit, including the early
            // returns from the catch blocks.
            try
            {
                try
                {
                    string name = (string)Settings["IntegrationMethodName"];
                    string description = (string)Settings["Description"];
                    // The as casts give null for a wrong type instead of throwing. journalInfo and
                    // queryInfo read the same InfoObject entry, so at most one is non-null, and
                    // each branch below passes only the one matching componentType.
                    IntegrationMethodInfo methodInfo = Settings["IntegrationMethodInfo"] as IntegrationMethodInfo;
                    JournalInfo journalInfo = Settings["InfoObject"] as JournalInfo;
                    QueryInfo queryInfo = Settings["InfoObject"] as QueryInfo;

                    // Removing first means the Add in either branch below leaves the new model as
                    // the single Model entry.
                    if (Settings.ContainsKey("Model"))  // For restart issues.
                        Settings.Remove("Model");

                    // Only Journals and Queries do any work. For any other componentType no model
                    // is created and execution goes on to base.OnWizardFinish.
                    switch (componentType)
                    {
                        case ComponentType.Journals:
                            {
                                EntityJournalsModel entityJournalsModel = Settings["EntityJournalsModel"] as EntityJournalsModel;
                                AssociationJournalsModel associationJournalsModel = Settings["AssociationJournalsModel"] as AssociationJournalsModel;
                                string methodParameters = Settings["IntegrationMethodParam"] as string;
                                LANSANIA.Adapter.Integration.OperationSemanticsFlag operation = methodInfo.OperationSemantics;

                                // The entity journals model takes precedence, and the association
                                // model is used only when Settings has no entity model. If both
                                // are missing, or methodInfo was null, the call throws and the
                                // general catch below handles it.
                                if (entityJournalsModel != null)
                                {
                                    EntityJournalModel entityJournalModel = entityJournalsModel.AddNewPredefinedMethod(name, description, operation, journalInfo, methodInfo, methodParameters);
                                    Settings.Add("Model", entityJournalModel);
                                }
                                else
                                {
                                    AssociationJournalModel associationJournalModel = associationJournalsModel.AddNewPredefinedMethod(name, description, operation, journalInfo, methodInfo, methodParameters);
                                    Settings.Add("Model", associationJournalModel);
                                }

                                break;
                            }
                        case ComponentType.Queries:
                            {
                                EntityQueriesModel entityQueriesModel = Settings["EntityQueriesModel"] as EntityQueriesModel;
                                AssociationQueriesModel associationQueriesModel = Settings["AssociationQueriesModel"] as AssociationQueriesModel;
                                string methodParameters = Settings["IntegrationMethodParam"] as string;
                                LANSANIA.Adapter.Integration.OperationSemanticsFlag operation = methodInfo.OperationSemantics;

                                // Same precedence as for journals: the entity queries model first,
                                // the association queries model otherwise.
                                if (entityQueriesModel != null)
                                {
                                    EntityQueryModel entityQueryModel = entityQueriesModel.AddNewPredefinedMethod(name, description, operation, queryInfo, methodInfo, methodParameters);
                                    Settings.Add("Model", entityQueryModel);
                                }
                                else
                                {
                                    AssociationQueryModel associationQueryModel = associationQueriesModel.AddNewPredefinedMethod(name, description, operation, queryInfo, methodInfo, methodParameters);
                                    Settings.Add("Model", associationQueryModel);
                                }
                                break;
                            }
                    }
                }
                catch (NamingConflictException)
                {
                    // A name clash shows a journal- or query-specific message chosen by
                    // componentType, then returns false without calling base.OnWizardFinish.
                    switch (componentType)
                    {
                        case ComponentType.Journals:
                            MessageBox.Show(this, Resource_Wizard_Journal_ExistsAlready.GetString(), Resource_Wizard_Journal_ExistsAlreadyCaption.GetString(),
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            break;
                        case ComponentType.Queries:
                            MessageBox.Show(this, Resource_Wizard_Query_ExistsAlready.GetString(), Resource_Wizard_Query_ExistsAlreadyCaption.GetString(),
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            break;
                    }
                    return false;
                }
                catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException le)
                {
                    // The license exception's own message is shown instead of a resource string.
                    MessageBox.Show(this, le.Message, Resource_LicenseException_Caption.GetString(),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    // As in OnSetActive, a lost server disables Finish rather than allowing
                    // another attempt.
                    MessageBox.Show(
                        this,
                        Resource_LostServerExceptionCloseMMC_Text.GetString(),
                        Resource_LostServerException_Caption.GetString(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);


                    SetWizardButtons(WizardButton.Cancel | WizardButton.DisabledFinish);

                    return false;
                }
                catch (Exception)
                {
                    // Any other failure gets the generic cannot-create message for the component
                    // type. This catch must stay last so the more specific handlers above still
                    // match first.
                    switch (componentType)
                    {
                        case ComponentType.Journals:
                            MessageBox.Show(
                                this,
                                Resource_Wizard_Journal_CantCreate.GetString(),
                                Resource_Wizard_Journal_CantCreateCaption.GetString(),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            break;
                        case ComponentType.Queries:
                            MessageBox.Show(
                                this,
                                Resource_Wizard_Query_CantCreate.GetString(),
                                Resource_Wizard_Query_CantCreateCaption.GetString(),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            break;
                    }
                    return false;
                }

            }
            finally
            {
                ((WizardForm)Parent).Cursor = Cursors.Default;
            }

            // Reached only when creation succeeded and Settings holds the new model.
            return base.OnWizardFinish();
        }

        public override string OnWizardBack()
        {
            return base.OnWizardBack();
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
        /// Designer layout. Each SetChildIndex(x, 0) moves x to the front, so the controls end up
        /// stacked in reverse order of those calls, with lblClickFinishDescription frontmost. The
        /// titleLabel text applied here is later replaced by Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletePage));
            this.lblSummary = new System.Windows.Forms.Label();
            this.lblSummaryDescription = new System.Windows.Forms.Label();
            this.lblClickFinishDescription = new System.Windows.Forms.Label();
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
            // lblClickFinishDescription
            // 
            resources.ApplyResources(this.lblClickFinishDescription, "lblClickFinishDescription");
            this.lblClickFinishDescription.Name = "lblClickFinishDescription";
            // 
            // CompletePage
            // 
            this.Controls.Add(this.lblClickFinishDescription);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.lblSummaryDescription);
            resources.ApplyResources(this, "$this");
            this.Name = "CompletePage";
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.watermarkPicture, 0);
            this.Controls.SetChildIndex(this.lblSummaryDescription, 0);
            this.Controls.SetChildIndex(this.lblSummary, 0);
            this.Controls.SetChildIndex(this.lblClickFinishDescription, 0);
            ((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
	}
}
