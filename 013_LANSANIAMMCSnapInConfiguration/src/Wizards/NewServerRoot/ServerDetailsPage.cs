/*
 * Collects a server name, a URI and a numeric channel for the new server root wizard, and hands
 * them to later steps through the wizard's shared settings Hashtable. OnSetActive takes that table
 * from the parent form and refills the fields if this page stored values earlier. OnWizardNext
 * writes the current values back. Every text or value change re-runs CheckEnabled to switch the
 * Next button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.Branding;
using System.Collections;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewServerRoot
{
	/// <summary>
	/// This class implements the WizardPages interiors of the server root wizard 
	/// </summary>
	public class ServerDetailsPage : WizardPageInterior
	{
        #region Private Member
        private System.Windows.Forms.NumericUpDown udPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox tbServerName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbUri;
        private System.Windows.Forms.Label lblUri;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hashtable owned by the parent wizard form; it stays null until OnSetActive runs, so
        /// OnWizardNext relies on the page having been activated first.
        /// </summary>
        private Hashtable settings;
        #endregion

        #region Constructor
        public ServerDetailsPage()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            this.headerPicture.Image = BrandingResource_Image_PRIDALIN_Large.GetImage();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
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
        #endregion

        #region Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerDetailsPage));
            this.udPort = new System.Windows.Forms.NumericUpDown();
            this.lblPort = new System.Windows.Forms.Label();
            this.tbServerName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.tbUri = new System.Windows.Forms.TextBox();
            this.lblUri = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.headerPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPort)).BeginInit();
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
            // headerPicture
            // 
            resources.ApplyResources(this.headerPicture, "headerPicture");
            // 
            // udPort
            // 
            resources.ApplyResources(this.udPort, "udPort");
            this.udPort.Maximum = new System.Decimal(new int[] {
                                                                   65536,
                                                                   0,
                                                                   0,
                                                                   0});
            this.udPort.Name = "udPort";
            this.udPort.Value = new System.Decimal(new int[] {
                                                                 9312,
                                                                 0,
                                                                 0,
                                                                 0});
            this.udPort.ValueChanged += new System.EventHandler(this.udPort_ValueChanged);
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // tbServerName
            // 
            resources.ApplyResources(this.tbServerName, "tbServerName");
            this.tbServerName.Name = "tbServerName";
            this.tbServerName.TextChanged += new System.EventHandler(this.tbServerName_TextChanged);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // tbUri
            // 
            resources.ApplyResources(this.tbUri, "tbUri");
            this.tbUri.Name = "tbUri";
            this.tbUri.TextChanged += new System.EventHandler(this.tbUri_TextChanged);
            // 
            // lblUri
            // 
            resources.ApplyResources(this.lblUri, "lblUri");
            this.lblUri.Name = "lblUri";
            // 
            // ServerDetailsPage
            // 
            this.Controls.Add(this.tbUri);
            this.Controls.Add(this.lblUri);
            this.Controls.Add(this.udPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.tbServerName);
            this.Controls.Add(this.lblName);
            resources.ApplyResources(this, "$this");
            this.Name = "ServerDetailsPage";
            this.Load += new System.EventHandler(this.ServerDetailsPage_Load);
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.tbServerName, 0);
            this.Controls.SetChildIndex(this.lblPort, 0);
            this.Controls.SetChildIndex(this.udPort, 0);
            this.Controls.SetChildIndex(this.lblUri, 0);
            this.Controls.SetChildIndex(this.tbUri, 0);
            ((System.ComponentModel.ISupportInitialize)(this.headerPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region overriden WizardPageInterior methodss
        /// <summary>
        /// this method is used to look, if there's some settings in the settings
        /// HashTable to preset the values in this dialog
        /// </summary>
        /// <returns>from base class</returns>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
                return false;

            // get the reference of the settings hashtable
            settings = ((WizardFormBase)this.Parent).Settings;

            // ServerName marks that this page stored values before, for example after Next and
            // then Back; Uri and Channel are then expected to be present too.
            if (settings.ContainsKey("ServerName"))
            {
                tbServerName.Text = (string)settings["ServerName"];
                tbUri.Text = (string)settings["Uri"];
                // Channel is stored as a string, so "9312" is parsed back to 9312 before it goes
                // into the numeric control.
                udPort.Value = (decimal)int.Parse((string)settings["Channel"]);

                // The keys are removed because OnWizardNext uses Hashtable.Add, which throws on a
                // key that already exists.
                settings.Remove("ServerName");
                settings.Remove("Uri");
                settings.Remove("Channel");
            }
            else
            {
                tbServerName.Text = System.Environment.MachineName;
            }

            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));

            return true;
        }

        protected override bool CheckEnabled()
        {
            // Next is enabled only when both text boxes are non-empty and the channel is above
            // zero; for example, name "HOST" with an empty URI gives false.
            return (!tbServerName.Text.Equals(String.Empty) && !tbUri.Text.Equals(String.Empty) && udPort.Value > (decimal)0);
        }

        /// <summary>
        /// Write the selected parameters to the settings hashtable
        /// </summary>
        /// <returns>overriden from base class</returns>
        public override string OnWizardNext()
        {
            settings.Add("ServerName", this.tbServerName.Text);
            settings.Add("Channel", ((int)this.udPort.Value).ToString());
            settings.Add("Uri", this.tbUri.Text);
            // The indexer overwrites a ChannelSchema left from an earlier pass instead of
            // throwing.
            settings["ChannelSchema"] = "tcp";

            return base.OnWizardNext();
        }
        #endregion

        #region event handler
        /// <summary>
        /// This handler and the two below re-evaluate CheckEnabled on every edit, so the Next
        /// button follows the current input.
        /// </summary>
        private void tbServerName_TextChanged(object sender, System.EventArgs e)
        {
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
        }

        private void tbUri_TextChanged(object sender, System.EventArgs e)
        {
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
        }
        private void udPort_ValueChanged(object sender, System.EventArgs e)
        {
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
        }

        private void ServerDetailsPage_Load(object sender, System.EventArgs e)
        {
            // Replaces the URI label text from the resource file with the branded string when the
            // page loads.
            this.lblUri.Text = BrandingResource_MMC_Wizard_NewServerRoot_DetailPage_lblUri.GetString();
        }       
        #endregion
	}
}
