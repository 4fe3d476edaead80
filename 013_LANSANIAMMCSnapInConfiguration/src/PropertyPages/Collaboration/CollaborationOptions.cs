/*
 * Edits collaboration settings in a property page: an event log entry count, a history entry count
 * and a web service root URL. Setting PropertyPage hooks three page events. On initialization the
 * control reads a CollaborationModel from the page's Settings and fills its controls. On apply it
 * writes the control values back into that same model object, and on validation it checks the URL.
 * Each edit to a control calls ActivateApply on the page. The PropertyPage setter must run before
 * the page raises its events, because every handler uses page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;


namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Collaboration
{
	// -----------------------------------------------------
	#region CollaborationOptions
	// -----------------------------------------------------

	[System.Runtime.InteropServices.ComVisible(false)]

	public class CollaborationOptions : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
	{
		private System.ComponentModel.IContainer components;
		protected PropertyPage page;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown udHistoryEntries;
		private System.Windows.Forms.NumericUpDown udEventlogEntries;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbWebServiceUrl;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Set in onInitForm and read again in page_OnApplyEvent, so apply writes to the model
		/// instance loaded at initialization.
		/// </summary>
		private CollaborationModel collaborationModel;
		
		// -----------------------------------------------------
		#region CollaborationOptions

		/// <summary>
		/// Class constructor.
		/// </summary>
		public CollaborationOptions()
		{
			InitializeComponent();
		}

		#region  Dispose 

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

		#endregion

		#endregion
		

		#region IPropertyPageContext Members

		public PropertyPage PropertyPage 
		{
			set				
			{ 
				page = value; 
				// Subscriptions go to whichever page object is assigned here, and the handlers
				// then drive the init, apply and validate cycle.
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
				page.OnApplyEvent += new EventHandler(page_OnApplyEvent);
				page.OnValidateEvent += new EventHandler(page_OnValidateEvent);
			}
			get { return page; }
		}

		#endregion

		#region IHelpProvider Members

		string LANSANIA.Adapter.Integration.UI.IHelpProvider.GetHelpFile
		{
			// The help file and link come from the page's base node, accessed through the
			// IHelpNode interface.
			get { return (this.page.BaseNode as IHelpNode).HelpFile; }
		}

		string LANSANIA.Adapter.Integration.UI.IHelpProvider.GetHelpLink
		{
			get { return (this.page.BaseNode as IHelpNode).HelpLink; }
		}

		#endregion
	
		
		#region event handler

		/// <summary>
		/// OnInitializeFormEvent: The property page UI should be initialized with the current model properties
		/// </summary>
		private void onInitForm(object sender, System.EventArgs e)
		{			
			// The as cast gives null when the Settings entry is missing or holds another type, and
			// the controls then keep their designer defaults.
			collaborationModel = page.Settings["CollaborationModel"] as CollaborationModel;		
			if (collaborationModel != null)
			{				
				// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
				// so model values must fit 1..1000 for event log entries and be at least 1 for
				// history entries.
				udEventlogEntries.Value = collaborationModel.CollaborationInfo.EventlogEntries;
				udHistoryEntries.Value = collaborationModel.CollaborationInfo.HistoryEntries;
				tbWebServiceUrl.Text = collaborationModel.CollaborationInfo.WebServiceRootUrl;
			}
			
			// The page is disabled when no model was found. Disabling the control disables every child
			// control, so users without ApplicationUser rights see a read-only page.
			this.Enabled = collaborationModel != null && collaborationModel.AllowAction(ProtectionType.ApplicationUser);
		}

		#endregion

		

		// -----------------------------------------------------
		#region Initialization

		/// <summary>
		/// This method is called by the designer, and must not be changed. 
		/// To change the order in which the controls are initialized in this method, use Edit|Move Code
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollaborationOptions));
			this.udHistoryEntries = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.udEventlogEntries = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tbWebServiceUrl = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.udHistoryEntries)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udEventlogEntries)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// udHistoryEntries
			// 
			resources.ApplyResources(this.udHistoryEntries, "udHistoryEntries");
			this.udHistoryEntries.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udHistoryEntries.Name = "udHistoryEntries";
			this.udHistoryEntries.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
			this.udHistoryEntries.ValueChanged += new System.EventHandler(this.udHistoryEntries_ValueChanged);
			this.udHistoryEntries.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udHistoryEntries_KeyPress);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.udEventlogEntries);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.udHistoryEntries);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// udEventlogEntries
			// 
			resources.ApplyResources(this.udEventlogEntries, "udEventlogEntries");
			this.udEventlogEntries.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.udEventlogEntries.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udEventlogEntries.Name = "udEventlogEntries";
			this.udEventlogEntries.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.udEventlogEntries.ValueChanged += new System.EventHandler(this.udEventlogEntries_ValueChanged);
			this.udEventlogEntries.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udEventlogEntries_KeyPress);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.tbWebServiceUrl);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// tbWebServiceUrl
			// 
			resources.ApplyResources(this.tbWebServiceUrl, "tbWebServiceUrl");
			this.tbWebServiceUrl.Name = "tbWebServiceUrl";
			this.tbWebServiceUrl.TextChanged += new System.EventHandler(this.tbWebServiceUrl_TextChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// CollaborationOptions
			// 
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			resources.ApplyResources(this, "$this");
			this.Name = "CollaborationOptions";
			this.Load += new System.EventHandler(this.DefaultPage_Load);
			((System.ComponentModel.ISupportInitialize)(this.udHistoryEntries)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udEventlogEntries)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		// -----------------------------------------------------
		#region event handler
		private void DefaultPage_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// OnApplyEvent: The property must update the model with UI values.
		/// </summary>
		private void page_OnApplyEvent(object sender, System.EventArgs e)
		{
			// Decimal control values are cast to int, and each field overwrites the matching model
			// property.
			collaborationModel.CollaborationInfo.EventlogEntries = (int)udEventlogEntries.Value;
			collaborationModel.CollaborationInfo.HistoryEntries = (int)udHistoryEntries.Value;
			collaborationModel.CollaborationInfo.WebServiceRootUrl = tbWebServiceUrl.Text;
		}


		/// <summary>
		/// OnValidateEvent: The user has pushed the OK button. The property page data can be
		/// verifed and must be indicated with ValidateEventArgs Valid attribute.
		/// </summary>
		private void page_OnValidateEvent(object sender, System.EventArgs e)
		{
			// The page is expected to pass ValidateEventArgs; any other EventArgs type makes this
			// cast throw InvalidCastException.
			ValidateEventArgs eva = (ValidateEventArgs)e;

			// An empty URL is accepted without calling ValidateURL. For example, "" sets Valid to
			// true, while non-empty text that ValidateURL rejects shows a warning and sets Valid
			// to false.
			if ((tbWebServiceUrl.Text != null) && (tbWebServiceUrl.Text != string.Empty)
					&& (!CommonHelpers.ValidateURL(tbWebServiceUrl.Text)))
			{
				MessageBox.Show(this, Resource_UrlInvalid.GetString(), Resource_UrlInvalid_Caption.GetString(), 
									MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				eva.Valid = false;
			}
			else 
				eva.Valid = true;
		}

		/// <summary>
		/// Any text change enables the page's Apply button, even if the URL would later fail
		/// validation.
		/// </summary>
		private void tbWebServiceUrl_TextChanged(object sender, EventArgs e)
		{
			page.ActivateApply();
		}

		private void udEventlogEntries_ValueChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		private void udHistoryEntries_ValueChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply(); 
		}

		/// <summary>
		/// Key presses also enable Apply because typed digits in a NumericUpDown raise ValueChanged
		/// only once the value is committed.
		/// </summary>
		private void udHistoryEntries_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			page.ActivateApply(); 
		}

		private void udEventlogEntries_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			page.ActivateApply(); 
		}
		#endregion
	}
	

	// -----------------------------------------------------
	#endregion
}
