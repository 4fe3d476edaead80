/*
 * Wizard page for setting the operation-semantics flags of the IntegrationMethodInfo stored in
 * Settings["IntegrationMethodInfo"]. On activation, Settings["NodeType"] selects whether the page
 * is labelled for Journals or Queries, and the title, subtitle and display texts are loaded from
 * resource keys built from that name. The four checkboxes are set from the ADD, UPDATE, DELETE and
 * OTHER bits. On Next, the checked boxes are combined back into the flags and the object is put
 * back in Settings; on Back, the object is put back without reading the boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod
{
    /// <summary>
    /// NewPredefinedMethodOperationTypeWizard.
    /// </summary>
    public class OperationTypePage : WizardPageInterior
    {
        #region Variables

        #region Private

        private Label lblDisplay;

        #region Designer dependent variables

        private IContainer components = null;

        #endregion
        /// <summary>
        /// This is the same object as the Settings entry, so SetOperationSemantics changes the
        /// shared instance directly.
        /// </summary>
        private IntegrationMethodInfo integrationMethodInfo;
        private CheckBox chkDelete;
        private CheckBox chkOther;
        private CheckBox chkUpdate;
        private CheckBox chkAdd;

        #endregion
        /// <summary>
        /// Set only for the four journal and query node types. For any other NodeType the switch
        /// leaves these fields as they were: empty/Unknown on first use, or the values from an
        /// earlier activation.
        /// </summary>
        private string componentTypeName=string.Empty;
        private ComponentType componentType = ComponentType.Unknown;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="OperationTypePage"/>.
        /// </summary>
        public OperationTypePage()
        {
            InitializeComponent();
        }

        #endregion

        #region Initialize
        private void Initialize()
        {
            this.headerPicture.Image = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_Image_PredefinedMethod_Large.GetImage();
            // The NodeType entry must hold an AdapterExtensionType; otherwise the unboxing cast
            // throws.
            AdapterExtensionType nodeType = (AdapterExtensionType)Settings["NodeType"];
            switch (nodeType)
            {
                case AdapterExtensionType.AssociationJournalNode:
                case AdapterExtensionType.EntityJournalNode:
                    this.componentType = ComponentType.Journals;
                    this.componentTypeName = ComponentType.Journals.ToString();
                    break;
                case AdapterExtensionType.AssociationQueryNode:
                case AdapterExtensionType.EntityQueryNode:
                    componentType = ComponentType.Queries;
                    componentTypeName = ComponentType.Queries.ToString();
                    break;
                default:
                    break;
            }
             // The resource key embeds componentTypeName. For example, EntityQueryNode gives
             // "Wizard.PredefinedMethod.OperationTypePage.Queries.Title", while an empty name
             // gives "Wizard.PredefinedMethod.OperationTypePage..Title".
             this.titleLabel.Text = ResourceFactory.CreateStringResource(string.Format("Wizard.PredefinedMethod.OperationTypePage.{0}.Title", componentTypeName)).GetResource();
             this.subtitleLabel.Text = ResourceFactory.CreateStringResource(string.Format("Wizard.PredefinedMethod.OperationTypePage.{0}.SubTitle", componentTypeName)).GetResource();
            this.lblDisplay.Text = ResourceFactory.CreateStringResource(string.Format("Wizard.PredefinedMethod.OperationTypePage.{0}.Display", componentTypeName)).GetResource();
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Called before the conforming <see cref="Form"/> is display in the wizard.
        /// </summary>
        /// <returns><b>True</b> if the page is successfully activated; otherwise, <b>false</b>.</returns>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }
            // Initialize runs on every activation, so the texts follow the current NodeType.
            this.Initialize();
            integrationMethodInfo = this.Settings["IntegrationMethodInfo"] as IntegrationMethodInfo;
            //Operation Semantics
            chkUpdate.Checked = (integrationMethodInfo.OperationSemantics & OperationSemanticsFlag.UPDATE) != 0;
            chkAdd.Checked = (integrationMethodInfo.OperationSemantics & OperationSemanticsFlag.ADD) != 0;
            chkDelete.Checked = (integrationMethodInfo.OperationSemantics & OperationSemanticsFlag.DELETE) != 0;
            chkOther.Checked = (integrationMethodInfo.OperationSemantics & OperationSemanticsFlag.OTHER) != 0;
                
            // Set the wizard buttons
            this.SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
            return true;
        }
      
        /// <summary>
        /// Always returns true, so Next is enabled even when no box is checked.
        /// </summary>
        protected override bool CheckEnabled()
        {
            return true;
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion Overrides


        #region Designer dependent methods

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationTypePage));
            this.lblDisplay = new System.Windows.Forms.Label();
            this.chkDelete = new System.Windows.Forms.CheckBox();
            this.chkUpdate = new System.Windows.Forms.CheckBox();
            this.chkAdd = new System.Windows.Forms.CheckBox();
            this.chkOther = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.headerPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // subtitleLabel
            // 
            resources.ApplyResources(this.subtitleLabel, "subtitleLabel");
            // 
            // lblDisplay
            // 
            resources.ApplyResources(this.lblDisplay, "lblDisplay");
            this.lblDisplay.Name = "lblDisplay";
            // 
            // chkDelete
            // 
            resources.ApplyResources(this.chkDelete, "chkDelete");
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.CheckedChanged += new System.EventHandler(this.chkDelete_CheckedChanged);
            // 
            // chkUpdate
            // 
            resources.ApplyResources(this.chkUpdate, "chkUpdate");
            this.chkUpdate.Name = "chkUpdate";
            this.chkUpdate.CheckedChanged += new System.EventHandler(this.chkUpdate_CheckedChanged);
            // 
            // chkAdd
            // 
            resources.ApplyResources(this.chkAdd, "chkAdd");
            this.chkAdd.Name = "chkAdd";
            this.chkAdd.CheckedChanged += new System.EventHandler(this.chkAdd_CheckedChanged);
            // 
            // chkOther
            // 
            resources.ApplyResources(this.chkOther, "chkOther");
            this.chkOther.Name = "chkOther";
            this.chkOther.CheckedChanged += new System.EventHandler(this.chkOther_CheckedChanged);
            // 
            // OperationTypePage
            // 
            this.Controls.Add(this.chkDelete);
            this.Controls.Add(this.chkUpdate);
            this.Controls.Add(this.chkAdd);
            this.Controls.Add(this.chkOther);
            this.Controls.Add(this.lblDisplay);
            resources.ApplyResources(this, "$this");
            this.Name = "OperationTypePage";
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.Controls.SetChildIndex(this.lblDisplay, 0);
            this.Controls.SetChildIndex(this.chkOther, 0);
            this.Controls.SetChildIndex(this.chkAdd, 0);
            this.Controls.SetChildIndex(this.chkUpdate, 0);
            this.Controls.SetChildIndex(this.chkDelete, 0);
            ((System.ComponentModel.ISupportInitialize)(this.headerPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer dependent methods

        #region Button Method

        /// <summary>
        /// Represent the method that will handle when the user clicked the next button of the wizard.
        /// </summary>
        public override string OnWizardNext()
        {
            // Save the page data
            this.Settings.Remove("IntegrationMethodInfo");
            // The boxes are written into the object before it is stored again, so the next page
            // sees the edited flags.
            this.SetOperationSemantics();            
            this.Settings["IntegrationMethodInfo"] = this.integrationMethodInfo;
            return base.OnWizardNext();
        }

        /// <summary>
        /// Represent the method that will handle when the user clicked the back button of the wizard.
        /// </summary>
        public override string OnWizardBack()
        {
            // Save the page data
            this.Settings.Remove("IntegrationMethodInfo");

            // Save the page data
            this.Settings["IntegrationMethodInfo"] = this.integrationMethodInfo;

            // The boxes are not read here, so changes made on this page are not applied to the
            // object when going back.
            return base.OnWizardBack();
        }
        #endregion
        /// <summary>
        /// Starts from zero, assigns the first checked flag, then ORs in each later one. The result
        /// is the OR of all checked flags; for example, Add and Other give ADD | OTHER, and no
        /// checked box gives 0.
        /// </summary>
        private void SetOperationSemantics()
        {
            this.integrationMethodInfo.OperationSemantics = (OperationSemanticsFlag)(0);
            bool isOperationSemanticsInitialized = false;
            if (chkAdd.Checked == true)
            {
                this.integrationMethodInfo.OperationSemantics = OperationSemanticsFlag.ADD;
                isOperationSemanticsInitialized = true;
            }
            if (chkUpdate.Checked == true)
            {
                if (isOperationSemanticsInitialized)
                    this.integrationMethodInfo.OperationSemantics |= OperationSemanticsFlag.UPDATE;
                else
                    this.integrationMethodInfo.OperationSemantics = OperationSemanticsFlag.UPDATE;
                isOperationSemanticsInitialized = true;
            }
            if (chkDelete.Checked == true)
            {
                if (isOperationSemanticsInitialized)
                    this.integrationMethodInfo.OperationSemantics |= OperationSemanticsFlag.DELETE;
                else
                    this.integrationMethodInfo.OperationSemantics = OperationSemanticsFlag.DELETE;
                isOperationSemanticsInitialized = true;
            }
            if (chkOther.Checked == true)
            {
                if (isOperationSemanticsInitialized)
                    this.integrationMethodInfo.OperationSemantics |= OperationSemanticsFlag.OTHER;
                else
                    this.integrationMethodInfo.OperationSemantics = OperationSemanticsFlag.OTHER;
                isOperationSemanticsInitialized = true;
            }    
        }
        #region UI Method

        /// <summary>
        /// These handlers are empty; the checkbox states are only read in SetOperationSemantics.
        /// </summary>
        private void chkAdd_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkDelete_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkOther_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkUpdate_CheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion
    }

}
