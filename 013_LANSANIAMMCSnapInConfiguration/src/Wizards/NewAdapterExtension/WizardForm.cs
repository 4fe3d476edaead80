/*
 * Sets up the wizard for a new adapter extension and titles it after the kind of node it targets.
 * Both constructors run the designer setup and then add the same four pages. They differ only in
 * what the start page receives: a fixed "AdapterExtension" key, or the caller's
 * AdapterExtensionType. On load, the handler wired in InitializeComponent applies the branding
 * icon, and OnLoad reads the "NodeType" entry from the shared Settings to pick a localized
 * caption.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LANSANIA.Branding;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension
{
    public class WizardForm : WizardFormBase
    {

        private IContainer components = null;

        public WizardForm()
        {
            InitializeComponent();
            base.Controls.AddRange(
                new Control[] 
                { 
                    new StartPage("AdapterExtension"), 
                    new SelectionPage(), 
                    new NamePage(),
                    new CompletePage()
                }
                );
        }

        /// <summary>
        /// Passes the node kind straight to the start page instead of the fixed key; the pages and
        /// their order match the parameterless constructor.
        /// </summary>
        public WizardForm(AdapterExtensionType adapterExtensionType)
        {
            InitializeComponent();
            base.Controls.AddRange(
                new Control[] 
                { 
                    new StartPage(adapterExtensionType), 
                    new SelectionPage(), 
                    new NamePage(),
                    new CompletePage()
                }
                );
        }
        

        /// <summary>
        /// Settings["NodeType"] must hold a boxed AdapterExtensionType by the time the form loads,
        /// because the unboxing cast throws if the entry is null or holds a value of another type.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The association and entity variants of journal, service and query nodes share one
            // caption, so EntityQueryNode and AssociationQueryNode both get the query caption.
            switch ((AdapterExtensionType)base.Settings["NodeType"])
            {
                case AdapterExtensionType.AssociationJournalNode:
                case AdapterExtensionType.EntityJournalNode:
                    this.Text = Resource_Wizard_AdapterExtension_New_Journal_Caption.GetString();
                    break;
                case AdapterExtensionType.AssociationServiceNode:
                case AdapterExtensionType.EntityServiceNode:
                    this.Text = Resource_Wizard_AdapterExtension_New_Service_Caption.GetString();
                    break;
                case AdapterExtensionType.AssociationQueryNode:
                case AdapterExtensionType.EntityQueryNode:
                    this.Text = Resource_Wizard_AdapterExtension_New_Query_Caption.GetString();
                    break;
                case AdapterExtensionType.AssociationNode:
                    this.Text = Resource_Wizard_AdapterExtension_New_Association_Caption.GetString();
                    break;
                case AdapterExtensionType.EntityReportNode:
                    this.Text = Resource_Wizard_AdapterExtension_New_Report_Caption.GetString();
                    break;
                case AdapterExtensionType.EntityNode:
                    this.Text = Resource_Wizard_AdapterExtension_New_Entity_Caption.GetString();
                    break;
                case AdapterExtensionType.IdentityNode:
                    this.Text = Resource_Wizard_AdapterExtension_New_Identity_Caption.GetString();
                    break;
                case AdapterExtensionType.EventAgentNode:
                    this.Text = Resource_Wizard_AdapterExtension_New_EventAgent_Caption.GetString();
                    break;
                // Any other value leaves Text unchanged, so the form keeps the caption it had
                // before loading.
                default:
                    break;
            }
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

        /// <summary>
        /// Attached to Load in InitializeComponent; it uses the same branding icon as the
        /// import-model wizard form.
        /// </summary>
        private void WizardForm_Load(object sender, System.EventArgs e)
        {
            this.Icon = Branding.BrandingResource_Icon_App_Medium.GetIcon();
        }

    }
}
