/*
 * A property page control that lets the user point the Jet sync log store at either a folder or a
 * specific .mdb file, edited through the shared SyncLogJetStoreConfig. Assigning PropertyPage
 * casts the page's configuration and subscribes this control to the page's initialize, validate
 * and apply events, so it must be set before the host raises them. onInitForm copies the
 * configuration into the radio buttons and the two read-only text boxes, and the browse buttons
 * replace that text from file dialogs. onValidate then checks that the chosen path exists, and
 * onApply writes the text back into the configuration.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using LANSANIA.Branding;
using LANSANIA.Controls;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Server.Extension.SyncLogStore.Jet.Configuration;

using System.Resources;
using System.IO;

namespace LANSANIA.Server.Extension.SyncLogStore.Jet.Configuration
{
	public class SyncLogConfigPage : System.Windows.Forms.UserControl, IPropertyPageContext
	{
		protected PropertyPage page;
		protected SyncLogJetStoreConfig configuration;

		private System.Resources.ResourceManager resources;

		protected System.Windows.Forms.Label lblDescription;
		protected System.Windows.Forms.TextBox txtConfigurationPath;
		protected System.Windows.Forms.Button btnSelectPath;
		private System.Windows.Forms.RadioButton radioButtonDirectory;
		private System.Windows.Forms.RadioButton radioButtonMDBFile;
		protected System.Windows.Forms.Button btnSelectPathFileName;
		protected System.Windows.Forms.TextBox txtConfigurationPathFileName;


		private System.ComponentModel.Container components = null;

		public SyncLogConfigPage()
		{
			// Created first because InitializeComponent reads every control property from this
			// manager, and the browse dialogs later read their captions from it too.
			resources = new System.Resources.ResourceManager(typeof (SyncLogConfigPage));
			InitializeComponent();
		}
		/// <summary>
		/// The definition to display
		/// </summary>
		public PropertyPage PropertyPage
		{
			set 
			{
				this.page= value;
                // Throws InvalidCastException if the page carries any other configuration type.
                this.configuration = (SyncLogJetStoreConfig)page.Configuration;
				this.page.OnApplyEvent += new EventHandler(onApply);
				this.page.OnValidateEvent += new EventHandler(onValidate);
				this.page.OnInitializeFormEvent += new EventHandler(onInitForm);
			}
			get 
			{
				return this.page;
			}
		}

		/// <summary>
		/// OnInitForm.
		/// </summary>
		private void onInitForm(object sender, EventArgs e) 
		{
            if (configuration.IsPathOnly)
            {
                radioButtonDirectory.Checked = true;
            }
            else
            {
                radioButtonMDBFile.Checked = true;
            }
            this.txtConfigurationPath.Text = configuration.Path;
            // The file box shows the full file path, e.g. Path "C:\logs" and FileName "sync.mdb"
            // display as "C:\logs\sync.mdb".
            this.txtConfigurationPathFileName.Text = Path.Combine(configuration.Path, configuration.FileName);
		}

		/// <summary>
		/// OnApply.
		/// </summary>
		private void onApply(object sender, EventArgs e) 
		{
            // Only the checked mode's text box is written back. In folder mode FileName keeps its
            // previous value.
            if (radioButtonDirectory.Checked)
            {
                configuration.Path = this.txtConfigurationPath.Text;
            }

            if (radioButtonMDBFile.Checked)
            {
                // Splits the chosen file back into its parts, e.g. "C:\logs\sync.mdb" gives Path
                // "C:\logs" and FileName "sync.mdb".
                configuration.Path = Path.GetDirectoryName(this.txtConfigurationPathFileName.Text);
                configuration.FileName = Path.GetFileName(this.txtConfigurationPathFileName.Text);
            }
		}

		/// <summary>
		/// OnValidate.
		/// </summary>
		private void onValidate(object sender, EventArgs e) 
		{
			// Assumes the page raises OnValidateEvent with ValidateEventArgs, whose Valid flag
			// reports the result to the page.
			ValidateEventArgs ev = (ValidateEventArgs) e;
            try
            {
                // Whichever mode is checked, the path in its text box must exist on disk. A
                // missing path sets Valid to false and returns early.
                if (radioButtonDirectory.Checked && !Directory.Exists(this.txtConfigurationPath.Text))
                {
                    ev.Valid = false;
                    return;
                }

                if (radioButtonMDBFile.Checked && !File.Exists(this.txtConfigurationPathFileName.Text))
                {
                    ev.Valid = false;
                    return;
                }
            }
            catch
            {
                ev.Valid = false;
            }


			ev.Valid = true;
		}



		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.txtConfigurationPath = new System.Windows.Forms.TextBox();
			this.btnSelectPath = new System.Windows.Forms.Button();
			this.lblDescription = new System.Windows.Forms.Label();
			this.btnSelectPathFileName = new System.Windows.Forms.Button();
			this.txtConfigurationPathFileName = new System.Windows.Forms.TextBox();
			this.radioButtonDirectory = new System.Windows.Forms.RadioButton();
			this.radioButtonMDBFile = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// txtConfigurationPath
			// 
			this.txtConfigurationPath.AccessibleDescription = resources.GetString("txtConfigurationPath.AccessibleDescription");
			this.txtConfigurationPath.AccessibleName = resources.GetString("txtConfigurationPath.AccessibleName");
			this.txtConfigurationPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtConfigurationPath.Anchor")));
			this.txtConfigurationPath.AutoSize = ((bool)(resources.GetObject("txtConfigurationPath.AutoSize")));
			this.txtConfigurationPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtConfigurationPath.BackgroundImage")));
			this.txtConfigurationPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtConfigurationPath.Dock")));
			this.txtConfigurationPath.Enabled = ((bool)(resources.GetObject("txtConfigurationPath.Enabled")));
			this.txtConfigurationPath.Font = ((System.Drawing.Font)(resources.GetObject("txtConfigurationPath.Font")));
			this.txtConfigurationPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtConfigurationPath.ImeMode")));
			this.txtConfigurationPath.Location = ((System.Drawing.Point)(resources.GetObject("txtConfigurationPath.Location")));
			this.txtConfigurationPath.MaxLength = ((int)(resources.GetObject("txtConfigurationPath.MaxLength")));
			this.txtConfigurationPath.Multiline = ((bool)(resources.GetObject("txtConfigurationPath.Multiline")));
			this.txtConfigurationPath.Name = "txtConfigurationPath";
			this.txtConfigurationPath.PasswordChar = ((char)(resources.GetObject("txtConfigurationPath.PasswordChar")));
			this.txtConfigurationPath.ReadOnly = true;
			this.txtConfigurationPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtConfigurationPath.RightToLeft")));
			this.txtConfigurationPath.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtConfigurationPath.ScrollBars")));
			this.txtConfigurationPath.Size = ((System.Drawing.Size)(resources.GetObject("txtConfigurationPath.Size")));
			this.txtConfigurationPath.TabIndex = ((int)(resources.GetObject("txtConfigurationPath.TabIndex")));
			this.txtConfigurationPath.Text = resources.GetString("txtConfigurationPath.Text");
			this.txtConfigurationPath.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtConfigurationPath.TextAlign")));
			this.txtConfigurationPath.Visible = ((bool)(resources.GetObject("txtConfigurationPath.Visible")));
			this.txtConfigurationPath.WordWrap = ((bool)(resources.GetObject("txtConfigurationPath.WordWrap")));
			this.txtConfigurationPath.TextChanged += new System.EventHandler(this.txtConfigurationPath_TextChanged);
			// 
			// btnSelectPath
			// 
			this.btnSelectPath.AccessibleDescription = resources.GetString("btnSelectPath.AccessibleDescription");
			this.btnSelectPath.AccessibleName = resources.GetString("btnSelectPath.AccessibleName");
			this.btnSelectPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSelectPath.Anchor")));
			this.btnSelectPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectPath.BackgroundImage")));
			this.btnSelectPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSelectPath.Dock")));
			this.btnSelectPath.Enabled = ((bool)(resources.GetObject("btnSelectPath.Enabled")));
			this.btnSelectPath.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSelectPath.FlatStyle")));
			this.btnSelectPath.Font = ((System.Drawing.Font)(resources.GetObject("btnSelectPath.Font")));
			this.btnSelectPath.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectPath.Image")));
			this.btnSelectPath.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectPath.ImageAlign")));
			this.btnSelectPath.ImageIndex = ((int)(resources.GetObject("btnSelectPath.ImageIndex")));
			this.btnSelectPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSelectPath.ImeMode")));
			this.btnSelectPath.Location = ((System.Drawing.Point)(resources.GetObject("btnSelectPath.Location")));
			this.btnSelectPath.Name = "btnSelectPath";
			this.btnSelectPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSelectPath.RightToLeft")));
			this.btnSelectPath.Size = ((System.Drawing.Size)(resources.GetObject("btnSelectPath.Size")));
			this.btnSelectPath.TabIndex = ((int)(resources.GetObject("btnSelectPath.TabIndex")));
			this.btnSelectPath.Text = resources.GetString("btnSelectPath.Text");
			this.btnSelectPath.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectPath.TextAlign")));
			this.btnSelectPath.Visible = ((bool)(resources.GetObject("btnSelectPath.Visible")));
			this.btnSelectPath.Click += new System.EventHandler(this.btnSelectPath_Click);
			// 
			// lblDescription
			// 
			this.lblDescription.AccessibleDescription = resources.GetString("lblDescription.AccessibleDescription");
			this.lblDescription.AccessibleName = resources.GetString("lblDescription.AccessibleName");
			this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDescription.Anchor")));
			this.lblDescription.AutoSize = ((bool)(resources.GetObject("lblDescription.AutoSize")));
			this.lblDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDescription.Dock")));
			this.lblDescription.Enabled = ((bool)(resources.GetObject("lblDescription.Enabled")));
			this.lblDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblDescription.Font")));
			this.lblDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblDescription.Image")));
			this.lblDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescription.ImageAlign")));
			this.lblDescription.ImageIndex = ((int)(resources.GetObject("lblDescription.ImageIndex")));
			this.lblDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDescription.ImeMode")));
			this.lblDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblDescription.Location")));
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDescription.RightToLeft")));
			this.lblDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblDescription.Size")));
			this.lblDescription.TabIndex = ((int)(resources.GetObject("lblDescription.TabIndex")));
			this.lblDescription.Text = resources.GetString("lblDescription.Text");
			this.lblDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescription.TextAlign")));
			this.lblDescription.Visible = ((bool)(resources.GetObject("lblDescription.Visible")));
			this.lblDescription.Click += new System.EventHandler(this.lblDescription_Click);
			// 
			// btnSelectPathFileName
			// 
			this.btnSelectPathFileName.AccessibleDescription = resources.GetString("btnSelectPathFileName.AccessibleDescription");
			this.btnSelectPathFileName.AccessibleName = resources.GetString("btnSelectPathFileName.AccessibleName");
			this.btnSelectPathFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSelectPathFileName.Anchor")));
			this.btnSelectPathFileName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectPathFileName.BackgroundImage")));
			this.btnSelectPathFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSelectPathFileName.Dock")));
			this.btnSelectPathFileName.Enabled = ((bool)(resources.GetObject("btnSelectPathFileName.Enabled")));
			this.btnSelectPathFileName.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSelectPathFileName.FlatStyle")));
			this.btnSelectPathFileName.Font = ((System.Drawing.Font)(resources.GetObject("btnSelectPathFileName.Font")));
			this.btnSelectPathFileName.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectPathFileName.Image")));
			this.btnSelectPathFileName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectPathFileName.ImageAlign")));
			this.btnSelectPathFileName.ImageIndex = ((int)(resources.GetObject("btnSelectPathFileName.ImageIndex")));
			this.btnSelectPathFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSelectPathFileName.ImeMode")));
			this.btnSelectPathFileName.Location = ((System.Drawing.Point)(resources.GetObject("btnSelectPathFileName.Location")));
			this.btnSelectPathFileName.Name = "btnSelectPathFileName";
			this.btnSelectPathFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSelectPathFileName.RightToLeft")));
			this.btnSelectPathFileName.Size = ((System.Drawing.Size)(resources.GetObject("btnSelectPathFileName.Size")));
			this.btnSelectPathFileName.TabIndex = ((int)(resources.GetObject("btnSelectPathFileName.TabIndex")));
			this.btnSelectPathFileName.Text = resources.GetString("btnSelectPathFileName.Text");
			this.btnSelectPathFileName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectPathFileName.TextAlign")));
			this.btnSelectPathFileName.Visible = ((bool)(resources.GetObject("btnSelectPathFileName.Visible")));
			this.btnSelectPathFileName.Click += new System.EventHandler(this.btnSelectPathFileName_Click);
			// 
			// txtConfigurationPathFileName
			// 
			this.txtConfigurationPathFileName.AccessibleDescription = resources.GetString("txtConfigurationPathFileName.AccessibleDescription");
			this.txtConfigurationPathFileName.AccessibleName = resources.GetString("txtConfigurationPathFileName.AccessibleName");
			this.txtConfigurationPathFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtConfigurationPathFileName.Anchor")));
			this.txtConfigurationPathFileName.AutoSize = ((bool)(resources.GetObject("txtConfigurationPathFileName.AutoSize")));
			this.txtConfigurationPathFileName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtConfigurationPathFileName.BackgroundImage")));
			this.txtConfigurationPathFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtConfigurationPathFileName.Dock")));
			this.txtConfigurationPathFileName.Enabled = ((bool)(resources.GetObject("txtConfigurationPathFileName.Enabled")));
			this.txtConfigurationPathFileName.Font = ((System.Drawing.Font)(resources.GetObject("txtConfigurationPathFileName.Font")));
			this.txtConfigurationPathFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtConfigurationPathFileName.ImeMode")));
			this.txtConfigurationPathFileName.Location = ((System.Drawing.Point)(resources.GetObject("txtConfigurationPathFileName.Location")));
			this.txtConfigurationPathFileName.MaxLength = ((int)(resources.GetObject("txtConfigurationPathFileName.MaxLength")));
			this.txtConfigurationPathFileName.Multiline = ((bool)(resources.GetObject("txtConfigurationPathFileName.Multiline")));
			this.txtConfigurationPathFileName.Name = "txtConfigurationPathFileName";
			this.txtConfigurationPathFileName.PasswordChar = ((char)(resources.GetObject("txtConfigurationPathFileName.PasswordChar")));
			this.txtConfigurationPathFileName.ReadOnly = true;
			this.txtConfigurationPathFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtConfigurationPathFileName.RightToLeft")));
			this.txtConfigurationPathFileName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtConfigurationPathFileName.ScrollBars")));
			this.txtConfigurationPathFileName.Size = ((System.Drawing.Size)(resources.GetObject("txtConfigurationPathFileName.Size")));
			this.txtConfigurationPathFileName.TabIndex = ((int)(resources.GetObject("txtConfigurationPathFileName.TabIndex")));
			this.txtConfigurationPathFileName.Text = resources.GetString("txtConfigurationPathFileName.Text");
			this.txtConfigurationPathFileName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtConfigurationPathFileName.TextAlign")));
			this.txtConfigurationPathFileName.Visible = ((bool)(resources.GetObject("txtConfigurationPathFileName.Visible")));
			this.txtConfigurationPathFileName.WordWrap = ((bool)(resources.GetObject("txtConfigurationPathFileName.WordWrap")));
			// 
			// radioButtonDirectory
			// 
			this.radioButtonDirectory.AccessibleDescription = resources.GetString("radioButtonDirectory.AccessibleDescription");
			this.radioButtonDirectory.AccessibleName = resources.GetString("radioButtonDirectory.AccessibleName");
			this.radioButtonDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonDirectory.Anchor")));
			this.radioButtonDirectory.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonDirectory.Appearance")));
			this.radioButtonDirectory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonDirectory.BackgroundImage")));
			this.radioButtonDirectory.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDirectory.CheckAlign")));
			this.radioButtonDirectory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonDirectory.Dock")));
			this.radioButtonDirectory.Enabled = ((bool)(resources.GetObject("radioButtonDirectory.Enabled")));
			this.radioButtonDirectory.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonDirectory.FlatStyle")));
			this.radioButtonDirectory.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonDirectory.Font")));
			this.radioButtonDirectory.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonDirectory.Image")));
			this.radioButtonDirectory.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDirectory.ImageAlign")));
			this.radioButtonDirectory.ImageIndex = ((int)(resources.GetObject("radioButtonDirectory.ImageIndex")));
			this.radioButtonDirectory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonDirectory.ImeMode")));
			this.radioButtonDirectory.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonDirectory.Location")));
			this.radioButtonDirectory.Name = "radioButtonDirectory";
			this.radioButtonDirectory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonDirectory.RightToLeft")));
			this.radioButtonDirectory.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonDirectory.Size")));
			this.radioButtonDirectory.TabIndex = ((int)(resources.GetObject("radioButtonDirectory.TabIndex")));
			this.radioButtonDirectory.Text = resources.GetString("radioButtonDirectory.Text");
			this.radioButtonDirectory.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDirectory.TextAlign")));
			this.radioButtonDirectory.Visible = ((bool)(resources.GetObject("radioButtonDirectory.Visible")));
			// 
			// radioButtonMDBFile
			// 
			this.radioButtonMDBFile.AccessibleDescription = resources.GetString("radioButtonMDBFile.AccessibleDescription");
			this.radioButtonMDBFile.AccessibleName = resources.GetString("radioButtonMDBFile.AccessibleName");
			this.radioButtonMDBFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonMDBFile.Anchor")));
			this.radioButtonMDBFile.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonMDBFile.Appearance")));
			this.radioButtonMDBFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonMDBFile.BackgroundImage")));
			this.radioButtonMDBFile.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMDBFile.CheckAlign")));
			this.radioButtonMDBFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonMDBFile.Dock")));
			this.radioButtonMDBFile.Enabled = ((bool)(resources.GetObject("radioButtonMDBFile.Enabled")));
			this.radioButtonMDBFile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonMDBFile.FlatStyle")));
			this.radioButtonMDBFile.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonMDBFile.Font")));
			this.radioButtonMDBFile.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonMDBFile.Image")));
			this.radioButtonMDBFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMDBFile.ImageAlign")));
			this.radioButtonMDBFile.ImageIndex = ((int)(resources.GetObject("radioButtonMDBFile.ImageIndex")));
			this.radioButtonMDBFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonMDBFile.ImeMode")));
			this.radioButtonMDBFile.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonMDBFile.Location")));
			this.radioButtonMDBFile.Name = "radioButtonMDBFile";
			this.radioButtonMDBFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonMDBFile.RightToLeft")));
			this.radioButtonMDBFile.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonMDBFile.Size")));
			this.radioButtonMDBFile.TabIndex = ((int)(resources.GetObject("radioButtonMDBFile.TabIndex")));
			this.radioButtonMDBFile.Text = resources.GetString("radioButtonMDBFile.Text");
			this.radioButtonMDBFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMDBFile.TextAlign")));
			this.radioButtonMDBFile.Visible = ((bool)(resources.GetObject("radioButtonMDBFile.Visible")));
			// 
			// SyncLogConfigPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.radioButtonMDBFile);
			this.Controls.Add(this.radioButtonDirectory);
			this.Controls.Add(this.btnSelectPathFileName);
			this.Controls.Add(this.txtConfigurationPathFileName);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.btnSelectPath);
			this.Controls.Add(this.txtConfigurationPath);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SyncLogConfigPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		private void txtConfigurationPath_TextChanged(object sender, System.EventArgs e)
		{
			// Both text boxes are read-only, so this fires only when code changes the folder text,
			// such as onInitForm or the folder dialog.
			this.page.ActivateApply();
		}

		private void btnSelectPath_Click(object sender, System.EventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.Description = resources.GetString("PleaseSelectFolder");
				dlg.ShowNewFolderButton = true;
				dlg.RootFolder = Environment.SpecialFolder.Desktop;
                // With no stored path, the dialog opens at the Desktop root instead of
                // preselecting a folder.
                if (configuration.Path != null && configuration.Path != "")
                {
                    dlg.SelectedPath = configuration.Path;
                }

                // Cancelling leaves the folder text, and therefore the Apply state, unchanged.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                txtConfigurationPath.Text = dlg.SelectedPath;
            }
        }

        private void lblDescription_Click(object sender, System.EventArgs e)
        {

        }

        private void btnSelectPathFileName_Click(object sender, System.EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.DefaultExt = "mdb";
                // FilterIndex is 1-based, so the dialog starts on the .mdb filter rather than all
                // files.
                dlg.Filter = "(*.mdb)|*.mdb|All files (*.*)|*.*";
                dlg.FilterIndex = 1;
                dlg.Multiselect = false;
                // Starts browsing in whatever folder the folder text box currently shows.
                dlg.InitialDirectory = txtConfigurationPath.Text;
                dlg.Title = resources.GetString("SelectEntityLogFile");
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                txtConfigurationPathFileName.Text = dlg.FileName;
            }      

        }

    }
}
