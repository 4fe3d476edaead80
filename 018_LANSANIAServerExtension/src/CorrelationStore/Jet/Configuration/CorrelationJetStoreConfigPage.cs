/*
 * A WinForms property page that lets the user point the Jet correlation store at either a
 * directory or a specific .mdb file. Setting PropertyPage binds the page's component and
 * configuration and subscribes to its initialize, apply and validate events. Initialization copies
 * the configuration into two read-only text boxes, which the browse buttons then fill from
 * dialogs. Any text change enables Apply through the page. Validation checks on disk the path for
 * the checked mode, and Apply writes that path back to the configuration.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using System.IO;

using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Server.Extension.CorrelationStore.Jet;

namespace LANSANIA.Server.Extension.CorrelationStore.Jet.Configuration 
{
	/// <summary>
	/// Property page for the configuration of the Jet correlation store.
	/// </summary>
	public class CorrelationJetStoreConfigPage : System.Windows.Forms.UserControl, IPropertyPageContext
	{
		private PropertyPage page;
		private CorrelationJetStore correlationJetStore;
		private CorrelationJetStoreConfig correlationJetStoreConfig;

		public CorrelationJetStoreConfigPage()
		{
			// The resource manager must exist before InitializeComponent, which reads nearly every
			// control property from it.
			this.resources = new ResourceManager(typeof(CorrelationJetStoreConfigPage));
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
	
		public PropertyPage PropertyPage
		{
			get { return page; }
			set
			{
				page = value;
				// The store hands itself as the page's component and its settings as the
				// configuration (IConfiguration); a page bound to another store type throws here.
				correlationJetStore = (CorrelationJetStore)page.Component;
				correlationJetStoreConfig = (CorrelationJetStoreConfig)page.Configuration;
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
				page.OnApplyEvent +=new EventHandler(onApply);
				page.OnValidateEvent += new EventHandler(onValidate);

			}
		}
		private void onInitForm(object sender, EventArgs e)
		{
			// Both radio buttons sit in the same container, so checking one clears the other.
			if (correlationJetStoreConfig.IsPathOnly)
				radioButtonDirectory.Checked = true;
			else
				radioButtonMDBFile.Checked = true;
			txtConfigurationPath.Text = correlationJetStoreConfig.Path;
			// Both boxes are filled whichever mode is checked; Path "C:\Data" with FileName
			// "corr.mdb" shows "C:\Data\corr.mdb".
			txtConfigurationPathFileName.Text = Path.Combine(correlationJetStoreConfig.Path, correlationJetStoreConfig.FileName);

		}
		private void onApply(object sender, EventArgs e)
		{
			// Only the checked mode is written back; in directory mode FileName keeps its previous
			// value.
			if (radioButtonDirectory.Checked)
				correlationJetStoreConfig.Path = txtConfigurationPath.Text;
			if (radioButtonMDBFile.Checked)
			{
				// This reverses the Path.Combine in onInitForm: "C:\Data\corr.mdb" becomes Path
				// "C:\Data" and FileName "corr.mdb".
				correlationJetStoreConfig.Path = Path.GetDirectoryName(txtConfigurationPathFileName.Text);
				correlationJetStoreConfig.FileName = Path.GetFileName(txtConfigurationPathFileName.Text);
			}
		}
		private void onValidate(object sender, EventArgs e)
		{			
			// The cast expects the page to raise its validate event with ValidateEventArgs; any
			// other argument type throws here.
			ValidateEventArgs eventArgs = (ValidateEventArgs) e;
			try
			{
				if (radioButtonDirectory.Checked)
				{
					if (!Directory.Exists(txtConfigurationPath.Text))
					{
						eventArgs.Valid = false;
						return;
					}
				}
				if (radioButtonMDBFile.Checked)
				{
					// The .mdb mode needs an existing file, not just an existing folder. If
					// neither radio button is checked, no check runs here.
					if (!File.Exists(txtConfigurationPathFileName.Text))
					{
						eventArgs.Valid = false;
						return;
					}
				}
				
			}
			catch{eventArgs.Valid = false;}
			eventArgs.Valid = true;
		}



		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
			this.txtConfigurationPath.AccessibleDescription = ((string)(resources.GetObject("txtConfigurationPath.AccessibleDescription")));
			this.txtConfigurationPath.AccessibleName = ((string)(resources.GetObject("txtConfigurationPath.AccessibleName")));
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
			this.btnSelectPath.AccessibleDescription = ((string)(resources.GetObject("btnSelectPath.AccessibleDescription")));
			this.btnSelectPath.AccessibleName = ((string)(resources.GetObject("btnSelectPath.AccessibleName")));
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
			this.lblDescription.AccessibleDescription = ((string)(resources.GetObject("lblDescription.AccessibleDescription")));
			this.lblDescription.AccessibleName = ((string)(resources.GetObject("lblDescription.AccessibleName")));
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
			// 
			// btnSelectPathFileName
			// 
			this.btnSelectPathFileName.AccessibleDescription = ((string)(resources.GetObject("btnSelectPathFileName.AccessibleDescription")));
			this.btnSelectPathFileName.AccessibleName = ((string)(resources.GetObject("btnSelectPathFileName.AccessibleName")));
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
			this.txtConfigurationPathFileName.AccessibleDescription = ((string)(resources.GetObject("txtConfigurationPathFileName.AccessibleDescription")));
			this.txtConfigurationPathFileName.AccessibleName = ((string)(resources.GetObject("txtConfigurationPathFileName.AccessibleName")));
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
			this.txtConfigurationPathFileName.TextChanged += new System.EventHandler(this.txtConfigurationPathFileName_TextChanged);
			// 
			// radioButtonDirectory
			// 
			this.radioButtonDirectory.AccessibleDescription = ((string)(resources.GetObject("radioButtonDirectory.AccessibleDescription")));
			this.radioButtonDirectory.AccessibleName = ((string)(resources.GetObject("radioButtonDirectory.AccessibleName")));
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
			this.radioButtonMDBFile.AccessibleDescription = ((string)(resources.GetObject("radioButtonMDBFile.AccessibleDescription")));
			this.radioButtonMDBFile.AccessibleName = ((string)(resources.GetObject("radioButtonMDBFile.AccessibleName")));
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
			// CorrelationJetStoreConfigPage
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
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
			this.Name = "CorrelationJetStoreConfigPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		#region Private members
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.RadioButton radioButtonDirectory;
		private System.Windows.Forms.TextBox txtConfigurationPath;
		private System.Windows.Forms.Button btnSelectPath;

		// load string from resources
		private ResourceManager resources;
		private RadioButton radioButtonMDBFile;
		private TextBox txtConfigurationPathFileName;
		private Button btnSelectPathFileName;
		private Container components = null;
		#endregion

		private void txtConfigurationPath_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		private void txtConfigurationPathFileName_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		// use directory selection dialog
		private void btnSelectPath_Click(object sender, System.EventArgs e)
		{
			using(FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
			{
				folderBrowserDialog.Description = resources.GetString("PleaseSelectTargetFolder");
				folderBrowserDialog.ShowNewFolderButton = true;
				folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
				// The dialog starts at the saved configuration path, not at any path picked since,
				// and keeps its default when the path is null or empty.
				if (correlationJetStoreConfig.Path!=null && correlationJetStoreConfig.Path!="")
					folderBrowserDialog.SelectedPath = correlationJetStoreConfig.Path;
				if(folderBrowserDialog.ShowDialog() != DialogResult.OK)
					return;
				// Setting the text raises TextChanged, which enables Apply.
				txtConfigurationPath.Text = folderBrowserDialog.SelectedPath;
			}
		}

		// use file selection dialog
		private void btnSelectPathFileName_Click(object sender, System.EventArgs e)
		{
			using(OpenFileDialog fileBrowserDialog = new OpenFileDialog())
			{
				fileBrowserDialog.DefaultExt = "mdb";
				// FilterIndex is one-based, so 1 selects the .mdb entry first.
				fileBrowserDialog.Filter = "(*.mdb)|*.mdb|All files (*.*)|*.*";
				fileBrowserDialog.FilterIndex = 1;
				fileBrowserDialog.Multiselect = false;
				// The file dialog opens in the folder shown in the directory box.
				fileBrowserDialog.InitialDirectory = txtConfigurationPath.Text;
				fileBrowserDialog.Title = "SelectCorrelationsFile";
				if(fileBrowserDialog.ShowDialog() != DialogResult.OK)
					return;
				txtConfigurationPathFileName.Text = fileBrowserDialog.FileName;
			}
		}
	}
}
