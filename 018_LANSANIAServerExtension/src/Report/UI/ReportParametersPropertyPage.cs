/*
 * Shows a report configuration's parameters in a list box and lets the user add, edit, remove and
 * reorder them. Assigning PropertyPage takes the Report component and ReportConfig from the host
 * page and subscribes to its apply and init-form events, and the init event fills the list. Each
 * button handler changes the shared configuration, either through a ReportParameter dialog or a
 * config method. It then calls Refresh to rebuild the list and calls ActivateApply on the page.
 * OnApply has an empty body, so changes reach the configuration as each handler runs. The
 * PropertyPage setter must run before any handler, since every handler uses page and config.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LANSANIA.Server.Extension.Report.Resources;
using LANSANIA.Adapter.Integration.UI;

namespace LANSANIA.Server.Extension.Report.UI
{
	/// <summary>
	/// Property page for managing the parameters of a report.
	/// </summary>
	[ComVisible(false)]
	public class ReportParametersPropertyPage : UserControl, IPropertyPageContext, IHelpProvider
    {
		#region member variables
		System.Windows.Forms.Label lblDefineReportDescription;	
		System.Windows.Forms.Button btnEditReportParameter;
		System.Windows.Forms.ListBox lstReportParameters;
		System.Windows.Forms.Button btnReportParameterDown;
		System.Windows.Forms.Button btnReportParameterUp;
		System.Windows.Forms.Button btnRemoveReportParameters;
		System.Windows.Forms.Button btnAddReportParameter;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// All three are set together by the PropertyPage setter; config is passed by ref to each
		/// ReportParameter dialog.
		/// </summary>
		private PropertyPage page;
		private Report component;
		private ReportConfig config;
		#endregion member variables
	
		#region constructor
		/// <summary>
		/// Create a new ReportParametersPropertyPage
		/// </summary>
		public ReportParametersPropertyPage()
		{
			InitializeComponent();
		}
		#endregion constructor
	
		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region InitializeComponent
		/// <summary>
		/// Creates and lays out the controls of the <i>ReportParametersPropertyPage</i>.
		/// </summary>
		/// <remarks>
		///		Do not change the code in this area.  This is required by the VS designer to enable it to change this
		///		class.
		///</remarks>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportParametersPropertyPage));
            this.lblDefineReportDescription = new System.Windows.Forms.Label();
            this.btnEditReportParameter = new System.Windows.Forms.Button();
            this.lstReportParameters = new System.Windows.Forms.ListBox();
            this.btnReportParameterDown = new System.Windows.Forms.Button();
            this.btnReportParameterUp = new System.Windows.Forms.Button();
            this.btnRemoveReportParameters = new System.Windows.Forms.Button();
            this.btnAddReportParameter = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDefineReportDescription
            // 
            this.lblDefineReportDescription.AccessibleDescription = resources.GetString("lblDefineReportDescription.AccessibleDescription");
            this.lblDefineReportDescription.AccessibleName = resources.GetString("lblDefineReportDescription.AccessibleName");
            this.lblDefineReportDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDefineReportDescription.Anchor")));
            this.lblDefineReportDescription.AutoSize = ((bool)(resources.GetObject("lblDefineReportDescription.AutoSize")));
            this.lblDefineReportDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDefineReportDescription.Dock")));
            this.lblDefineReportDescription.Enabled = ((bool)(resources.GetObject("lblDefineReportDescription.Enabled")));
            this.lblDefineReportDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDefineReportDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblDefineReportDescription.Font")));
            this.lblDefineReportDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblDefineReportDescription.Image")));
            this.lblDefineReportDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefineReportDescription.ImageAlign")));
            this.lblDefineReportDescription.ImageIndex = ((int)(resources.GetObject("lblDefineReportDescription.ImageIndex")));
            this.lblDefineReportDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDefineReportDescription.ImeMode")));
            this.lblDefineReportDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblDefineReportDescription.Location")));
            this.lblDefineReportDescription.Name = "lblDefineReportDescription";
            this.lblDefineReportDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDefineReportDescription.RightToLeft")));
            this.lblDefineReportDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblDefineReportDescription.Size")));
            this.lblDefineReportDescription.TabIndex = ((int)(resources.GetObject("lblDefineReportDescription.TabIndex")));
            this.lblDefineReportDescription.Text = resources.GetString("lblDefineReportDescription.Text");
            this.lblDefineReportDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefineReportDescription.TextAlign")));
            this.lblDefineReportDescription.Visible = ((bool)(resources.GetObject("lblDefineReportDescription.Visible")));
            // 
            // btnEditReportParameter
            // 
            this.btnEditReportParameter.AccessibleDescription = resources.GetString("btnEditReportParameter.AccessibleDescription");
            this.btnEditReportParameter.AccessibleName = resources.GetString("btnEditReportParameter.AccessibleName");
            this.btnEditReportParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnEditReportParameter.Anchor")));
            this.btnEditReportParameter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditReportParameter.BackgroundImage")));
            this.btnEditReportParameter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnEditReportParameter.Dock")));
            this.btnEditReportParameter.Enabled = ((bool)(resources.GetObject("btnEditReportParameter.Enabled")));
            this.btnEditReportParameter.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnEditReportParameter.FlatStyle")));
            this.btnEditReportParameter.Font = ((System.Drawing.Font)(resources.GetObject("btnEditReportParameter.Font")));
            this.btnEditReportParameter.Image = ((System.Drawing.Image)(resources.GetObject("btnEditReportParameter.Image")));
            this.btnEditReportParameter.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEditReportParameter.ImageAlign")));
            this.btnEditReportParameter.ImageIndex = ((int)(resources.GetObject("btnEditReportParameter.ImageIndex")));
            this.btnEditReportParameter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnEditReportParameter.ImeMode")));
            this.btnEditReportParameter.Location = ((System.Drawing.Point)(resources.GetObject("btnEditReportParameter.Location")));
            this.btnEditReportParameter.Name = "btnEditReportParameter";
            this.btnEditReportParameter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnEditReportParameter.RightToLeft")));
            this.btnEditReportParameter.Size = ((System.Drawing.Size)(resources.GetObject("btnEditReportParameter.Size")));
            this.btnEditReportParameter.TabIndex = ((int)(resources.GetObject("btnEditReportParameter.TabIndex")));
            this.btnEditReportParameter.Text = resources.GetString("btnEditReportParameter.Text");
            this.btnEditReportParameter.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEditReportParameter.TextAlign")));
            this.btnEditReportParameter.Visible = ((bool)(resources.GetObject("btnEditReportParameter.Visible")));
            this.btnEditReportParameter.Click += new System.EventHandler(this.OnEditReportParameterClicked);
            // 
            // lstReportParameters
            // 
            this.lstReportParameters.AccessibleDescription = resources.GetString("lstReportParameters.AccessibleDescription");
            this.lstReportParameters.AccessibleName = resources.GetString("lstReportParameters.AccessibleName");
            this.lstReportParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstReportParameters.Anchor")));
            this.lstReportParameters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstReportParameters.BackgroundImage")));
            this.lstReportParameters.ColumnWidth = ((int)(resources.GetObject("lstReportParameters.ColumnWidth")));
            this.lstReportParameters.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstReportParameters.Dock")));
            this.lstReportParameters.Enabled = ((bool)(resources.GetObject("lstReportParameters.Enabled")));
            this.lstReportParameters.Font = ((System.Drawing.Font)(resources.GetObject("lstReportParameters.Font")));
            this.lstReportParameters.HorizontalExtent = ((int)(resources.GetObject("lstReportParameters.HorizontalExtent")));
            this.lstReportParameters.HorizontalScrollbar = ((bool)(resources.GetObject("lstReportParameters.HorizontalScrollbar")));
            this.lstReportParameters.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstReportParameters.ImeMode")));
            this.lstReportParameters.IntegralHeight = ((bool)(resources.GetObject("lstReportParameters.IntegralHeight")));
            this.lstReportParameters.ItemHeight = ((int)(resources.GetObject("lstReportParameters.ItemHeight")));
            this.lstReportParameters.Location = ((System.Drawing.Point)(resources.GetObject("lstReportParameters.Location")));
            this.lstReportParameters.Name = "lstReportParameters";
            this.lstReportParameters.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstReportParameters.RightToLeft")));
            this.lstReportParameters.ScrollAlwaysVisible = ((bool)(resources.GetObject("lstReportParameters.ScrollAlwaysVisible")));
            this.lstReportParameters.Size = ((System.Drawing.Size)(resources.GetObject("lstReportParameters.Size")));
            this.lstReportParameters.TabIndex = ((int)(resources.GetObject("lstReportParameters.TabIndex")));
            this.lstReportParameters.Visible = ((bool)(resources.GetObject("lstReportParameters.Visible")));
            this.lstReportParameters.SelectedIndexChanged += new System.EventHandler(this.OnReportParametersSelectedIndexChanged);
            // 
            // btnReportParameterDown
            // 
            this.btnReportParameterDown.AccessibleDescription = resources.GetString("btnReportParameterDown.AccessibleDescription");
            this.btnReportParameterDown.AccessibleName = resources.GetString("btnReportParameterDown.AccessibleName");
            this.btnReportParameterDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnReportParameterDown.Anchor")));
            this.btnReportParameterDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReportParameterDown.BackgroundImage")));
            this.btnReportParameterDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnReportParameterDown.Dock")));
            this.btnReportParameterDown.Enabled = ((bool)(resources.GetObject("btnReportParameterDown.Enabled")));
            this.btnReportParameterDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnReportParameterDown.FlatStyle")));
            this.btnReportParameterDown.Font = ((System.Drawing.Font)(resources.GetObject("btnReportParameterDown.Font")));
            this.btnReportParameterDown.Image = ((System.Drawing.Image)(resources.GetObject("btnReportParameterDown.Image")));
            this.btnReportParameterDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportParameterDown.ImageAlign")));
            this.btnReportParameterDown.ImageIndex = ((int)(resources.GetObject("btnReportParameterDown.ImageIndex")));
            this.btnReportParameterDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnReportParameterDown.ImeMode")));
            this.btnReportParameterDown.Location = ((System.Drawing.Point)(resources.GetObject("btnReportParameterDown.Location")));
            this.btnReportParameterDown.Name = "btnReportParameterDown";
            this.btnReportParameterDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnReportParameterDown.RightToLeft")));
            this.btnReportParameterDown.Size = ((System.Drawing.Size)(resources.GetObject("btnReportParameterDown.Size")));
            this.btnReportParameterDown.TabIndex = ((int)(resources.GetObject("btnReportParameterDown.TabIndex")));
            this.btnReportParameterDown.Text = resources.GetString("btnReportParameterDown.Text");
            this.btnReportParameterDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportParameterDown.TextAlign")));
            this.btnReportParameterDown.Visible = ((bool)(resources.GetObject("btnReportParameterDown.Visible")));
            this.btnReportParameterDown.Click += new System.EventHandler(this.OnReportParameterDownClicked);
            // 
            // btnReportParameterUp
            // 
            this.btnReportParameterUp.AccessibleDescription = resources.GetString("btnReportParameterUp.AccessibleDescription");
            this.btnReportParameterUp.AccessibleName = resources.GetString("btnReportParameterUp.AccessibleName");
            this.btnReportParameterUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnReportParameterUp.Anchor")));
            this.btnReportParameterUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReportParameterUp.BackgroundImage")));
            this.btnReportParameterUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnReportParameterUp.Dock")));
            this.btnReportParameterUp.Enabled = ((bool)(resources.GetObject("btnReportParameterUp.Enabled")));
            this.btnReportParameterUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnReportParameterUp.FlatStyle")));
            this.btnReportParameterUp.Font = ((System.Drawing.Font)(resources.GetObject("btnReportParameterUp.Font")));
            this.btnReportParameterUp.Image = ((System.Drawing.Image)(resources.GetObject("btnReportParameterUp.Image")));
            this.btnReportParameterUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportParameterUp.ImageAlign")));
            this.btnReportParameterUp.ImageIndex = ((int)(resources.GetObject("btnReportParameterUp.ImageIndex")));
            this.btnReportParameterUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnReportParameterUp.ImeMode")));
            this.btnReportParameterUp.Location = ((System.Drawing.Point)(resources.GetObject("btnReportParameterUp.Location")));
            this.btnReportParameterUp.Name = "btnReportParameterUp";
            this.btnReportParameterUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnReportParameterUp.RightToLeft")));
            this.btnReportParameterUp.Size = ((System.Drawing.Size)(resources.GetObject("btnReportParameterUp.Size")));
            this.btnReportParameterUp.TabIndex = ((int)(resources.GetObject("btnReportParameterUp.TabIndex")));
            this.btnReportParameterUp.Text = resources.GetString("btnReportParameterUp.Text");
            this.btnReportParameterUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportParameterUp.TextAlign")));
            this.btnReportParameterUp.Visible = ((bool)(resources.GetObject("btnReportParameterUp.Visible")));
            this.btnReportParameterUp.Click += new System.EventHandler(this.OnReportParameterUpClicked);
            // 
            // btnRemoveReportParameters
            // 
            this.btnRemoveReportParameters.AccessibleDescription = resources.GetString("btnRemoveReportParameters.AccessibleDescription");
            this.btnRemoveReportParameters.AccessibleName = resources.GetString("btnRemoveReportParameters.AccessibleName");
            this.btnRemoveReportParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRemoveReportParameters.Anchor")));
            this.btnRemoveReportParameters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveReportParameters.BackgroundImage")));
            this.btnRemoveReportParameters.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnRemoveReportParameters.Dock")));
            this.btnRemoveReportParameters.Enabled = ((bool)(resources.GetObject("btnRemoveReportParameters.Enabled")));
            this.btnRemoveReportParameters.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnRemoveReportParameters.FlatStyle")));
            this.btnRemoveReportParameters.Font = ((System.Drawing.Font)(resources.GetObject("btnRemoveReportParameters.Font")));
            this.btnRemoveReportParameters.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveReportParameters.Image")));
            this.btnRemoveReportParameters.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRemoveReportParameters.ImageAlign")));
            this.btnRemoveReportParameters.ImageIndex = ((int)(resources.GetObject("btnRemoveReportParameters.ImageIndex")));
            this.btnRemoveReportParameters.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnRemoveReportParameters.ImeMode")));
            this.btnRemoveReportParameters.Location = ((System.Drawing.Point)(resources.GetObject("btnRemoveReportParameters.Location")));
            this.btnRemoveReportParameters.Name = "btnRemoveReportParameters";
            this.btnRemoveReportParameters.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnRemoveReportParameters.RightToLeft")));
            this.btnRemoveReportParameters.Size = ((System.Drawing.Size)(resources.GetObject("btnRemoveReportParameters.Size")));
            this.btnRemoveReportParameters.TabIndex = ((int)(resources.GetObject("btnRemoveReportParameters.TabIndex")));
            this.btnRemoveReportParameters.Text = resources.GetString("btnRemoveReportParameters.Text");
            this.btnRemoveReportParameters.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRemoveReportParameters.TextAlign")));
            this.btnRemoveReportParameters.Visible = ((bool)(resources.GetObject("btnRemoveReportParameters.Visible")));
            this.btnRemoveReportParameters.Click += new System.EventHandler(this.OnRemoveReportParametersClicked);
            // 
            // btnAddReportParameter
            // 
            this.btnAddReportParameter.AccessibleDescription = resources.GetString("btnAddReportParameter.AccessibleDescription");
            this.btnAddReportParameter.AccessibleName = resources.GetString("btnAddReportParameter.AccessibleName");
            this.btnAddReportParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnAddReportParameter.Anchor")));
            this.btnAddReportParameter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddReportParameter.BackgroundImage")));
            this.btnAddReportParameter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnAddReportParameter.Dock")));
            this.btnAddReportParameter.Enabled = ((bool)(resources.GetObject("btnAddReportParameter.Enabled")));
            this.btnAddReportParameter.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnAddReportParameter.FlatStyle")));
            this.btnAddReportParameter.Font = ((System.Drawing.Font)(resources.GetObject("btnAddReportParameter.Font")));
            this.btnAddReportParameter.Image = ((System.Drawing.Image)(resources.GetObject("btnAddReportParameter.Image")));
            this.btnAddReportParameter.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAddReportParameter.ImageAlign")));
            this.btnAddReportParameter.ImageIndex = ((int)(resources.GetObject("btnAddReportParameter.ImageIndex")));
            this.btnAddReportParameter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnAddReportParameter.ImeMode")));
            this.btnAddReportParameter.Location = ((System.Drawing.Point)(resources.GetObject("btnAddReportParameter.Location")));
            this.btnAddReportParameter.Name = "btnAddReportParameter";
            this.btnAddReportParameter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnAddReportParameter.RightToLeft")));
            this.btnAddReportParameter.Size = ((System.Drawing.Size)(resources.GetObject("btnAddReportParameter.Size")));
            this.btnAddReportParameter.TabIndex = ((int)(resources.GetObject("btnAddReportParameter.TabIndex")));
            this.btnAddReportParameter.Text = resources.GetString("btnAddReportParameter.Text");
            this.btnAddReportParameter.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAddReportParameter.TextAlign")));
            this.btnAddReportParameter.Visible = ((bool)(resources.GetObject("btnAddReportParameter.Visible")));
            this.btnAddReportParameter.Click += new System.EventHandler(this.OnAddReportParameterClicked);
            // 
            // ReportParametersPropertyPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.btnEditReportParameter);
            this.Controls.Add(this.lstReportParameters);
            this.Controls.Add(this.btnReportParameterDown);
            this.Controls.Add(this.btnReportParameterUp);
            this.Controls.Add(this.btnRemoveReportParameters);
            this.Controls.Add(this.btnAddReportParameter);
            this.Controls.Add(this.lblDefineReportDescription);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ReportParametersPropertyPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent
		#endregion Component Designer generated code

		#region public properties
		string IHelpProvider.GetHelpFile
		{
			get
			{
				// The help file is found relative to the executing assembly: for an assembly in a
				// bin folder, the path goes one level up and into a sibling doc folder.
				string currentAssemblyPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				string helpFilePath = System.IO.Path.Combine(currentAssemblyPath, "..\\doc\\Administrator.chm");
				return helpFilePath;
			}
		}
		string IHelpProvider.GetHelpLink
		{
			get
			{
				// Returns the text stored under this resource key, not a key to look up later.
				return Res.GetString("HelpFile.Reportlet.PropertyPage");
			}
		}
		/// <summary>
		/// Gets or sets the <see cref="LANSANIA.Adapter.Integration.UI.PropertyPage"/> that shall be managed.
		/// </summary>
		public PropertyPage PropertyPage
		{
			get { return page; }
			set
			{
				// get parameters
				page = value;
				// Both casts throw InvalidCastException if the host page carries a different
				// component or configuration type.
				component = (Report)page.Component;
				config = (ReportConfig)page.Configuration;
				// register for events
				page.OnApplyEvent += new EventHandler(OnApply);
				page.OnInitializeFormEvent += new EventHandler(OnInitForm);
			}
		}
		#endregion public properties

		#region eventhandling
		//=====================================================================
		// PropertyPageContext Event Handling
		//=====================================================================	
		private void OnApply(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Initializes the PropertyPages with the current values.
		/// </summary>
		private void OnInitForm(object sender, EventArgs e)
		{
			FillReportParameters();
		}


		/// <summary>
		/// Edits the currently selected report parameter.
		/// </summary>
		private void OnEditReportParameterClicked(object sender, System.EventArgs e)
		{
			// Editing needs exactly one selected item; the dialog gets that parameter and its list
			// position. ActivateApply runs even when nothing was edited.
			if(lstReportParameters.SelectedItems.Count == 1)
			{
				ReportParameter reportParameter = new ReportParameter(ref config , (ReportConfig.Parameter)lstReportParameters.SelectedItem , lstReportParameters.SelectedIndices[0]);
				reportParameter.ShowDialog(this);
				Refresh();
			}
			page.ActivateApply();
		}

		/// <summary>
		/// Adds a report parameter to the current list of report parameters.
		/// </summary>
		private void OnAddReportParameterClicked(object sender, EventArgs e)
		{
			// Without a parameter argument the dialog works on a new entry. The list is reloaded
			// after the dialog closes, whatever the dialog result.
			ReportParameter reportParameter = new ReportParameter(ref config);
			reportParameter.ShowDialog(this);
			Refresh();
			page.ActivateApply();
		}

		/// <summary>
		/// Removes the currently selected report parameters from the list of report parameters.
		/// </summary>
		private void OnRemoveReportParametersClicked(object sender, System.EventArgs e)
		{
			string msgString = Res.GetString("PropertyPage.ReportParametersPropertyPage.RemoveParameter");
			// The warning starts with the selected count. A line is then appended for each
			// reportlet assignment whose parameter name matches SelectedItem, the first selected
			// parameter.
			string warningMessage = string.Format(msgString,lstReportParameters.SelectedItems.Count);
			foreach(ReportConfig.ReportletItem reportlet in config.ReportLetList)
				foreach(ReportConfig.ParameterAssignment assignment in reportlet.ParameterAssignments)
					if(assignment.Parameter != null && 
						((ReportConfig.Parameter)lstReportParameters.SelectedItem).Name == assignment.Parameter.Name)
					{
						warningMessage += System.Environment.NewLine + 
						assignment.Parameter.Name +
						Res.GetString("PropertyPage.ReportParametersPropertyPage.IsUsed") + 
						assignment.ReportParameterName + 
						Res.GetString("PropertyPage.ReportParametersPropertyPage.Within") + 
						reportlet.ReportletDisplayName;
					}
			// display a warning and ask, whether the selected properties should be really deleted
			DialogResult result = MessageBox.Show(this,warningMessage,Res.GetString("PropertyPage.ReportParametersPropertyPage.RemoveParameter.Caption") ,MessageBoxButtons.YesNo,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2);
			// The dialog's default button is the second one (No), so pressing Enter keeps the
			// parameters. Only the parameter at SelectedIndex is removed.
			if(result == DialogResult.Yes)
			{
				config.RemoveParameter(lstReportParameters.SelectedIndex);
			}
			Refresh();
			page.ActivateApply();
		}

		/// <summary>
		/// Moves the currently selected report parameter up in the list of report parameters.
		/// </summary>
		private void OnReportParameterUpClicked(object sender, System.EventArgs e)
		{
			// The guard needs at least two items and a selection whose first index is above 0. For
			// example, index 2 becomes ChangeParameter(2, 1), and the selection is then moved to 1
			// so it follows the item.
			if(lstReportParameters.Items.Count > 1 && lstReportParameters.SelectedItems.Count > 0 && lstReportParameters.SelectedIndices[0] > 0)
			{
				int selectedIndex = lstReportParameters.SelectedIndices[0];
				config.ChangeParameter(selectedIndex, selectedIndex - 1);
				Refresh();
				// This must come after Refresh, because Refresh restores the old index.
				lstReportParameters.SelectedIndex = selectedIndex - 1;
			}
			page.ActivateApply();
		}

		/// <summary>
		/// Moves the currently selected report parameter down in the list of report parameters.
		/// </summary>
		private void OnReportParameterDownClicked(object sender, System.EventArgs e)
		{
			// The upper bound is Count - 1. With three items, index 1 may move to 2, but index 2
			// stays put.
			if(lstReportParameters.Items.Count > 1 && lstReportParameters.SelectedItems.Count > 0 && lstReportParameters.SelectedIndices[0] < (lstReportParameters.Items.Count-1))
			{
				int selectedIndex = lstReportParameters.SelectedIndices[0];
				config.ChangeParameter(selectedIndex, selectedIndex + 1);
				Refresh();
				lstReportParameters.SelectedIndex = selectedIndex + 1;
			}
			page.ActivateApply();
		}
		/// <summary>
		/// Activate or deactivate related buttons
		/// </summary>
		private void OnReportParametersSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Setting SelectedIndex in FillReportParameters also raises this event, so a list
			// reload marks the page as changed too.
			page.ActivateApply();

			bool selectionExists = lstReportParameters.SelectedItems.Count > 0;
			bool singleSelection = lstReportParameters.SelectedItems.Count == 1;
			btnEditReportParameter.Enabled = singleSelection;
			btnRemoveReportParameters.Enabled = selectionExists;
			// Up and Down are enabled on any selection, whatever its position; the click handlers
			// check the list edges.
			btnReportParameterUp.Enabled = selectionExists;
			btnReportParameterDown.Enabled = selectionExists; 
		}

		/// <summary>
		/// Reloads the list of report parameters and redraws the page.
		/// </summary>
		public override void Refresh()
		{
			FillReportParameters();
			base.Refresh ();
		}
		/// <summary>
		/// Fill the list of report parameters with the desired values.
		/// </summary>
		private void FillReportParameters()
		{
			int oldSelectedIndex = lstReportParameters.SelectedIndex;
			lstReportParameters.Items.Clear();
			// Reads page.Configuration again rather than the config field.
			foreach(ReportConfig.Parameter par in ((ReportConfig)page.Configuration).ParameterList)
			{
				lstReportParameters.Items.Add(par);
			}

			if(lstReportParameters.Items.Count > 0)
			{
				// Index 0 is selected first, then the old index is restored if it still fits. For
				// example, an old index of 3 with three items left fails 3 > 3 and stays at 0. An
				// old index of -1 passes the check and clears the selection.
				lstReportParameters.SelectedIndex = 0;
				btnEditReportParameter.Enabled = true;
				btnRemoveReportParameters.Enabled = true;
				
				if(lstReportParameters.Items.Count > oldSelectedIndex)
					lstReportParameters.SelectedIndex = oldSelectedIndex;
			}
			else
			{
				btnEditReportParameter.Enabled = false;
				btnRemoveReportParameters.Enabled = false;
			}
		}
		#endregion eventhandling
	}
}
