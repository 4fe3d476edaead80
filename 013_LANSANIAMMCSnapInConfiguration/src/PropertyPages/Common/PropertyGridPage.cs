/*
 * Hosts a PropertyGrid that edits the Tag object of the node behind an MMC property page.
 * Assigning PropertyPage subscribes this control to the page's apply, validate, cancel and
 * initialize events, so it must be set before the page initializes its form. On initialize the
 * node's Tag becomes the grid's selected object, and the grid writes edits straight into it. Any
 * edited value then enables the page's Apply button.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using LANSANIA.Adapter.Integration.UI;
	using LANSANIA.MMC.Library;
	using LANSANIA.MMC.SnapIn.Configuration.Misc;

	/// <summary>
	/// Summary description for PropertyGridPage.
	/// </summary>
	[ComVisible(false)]
	public class PropertyGridPage : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
	{
		private System.Windows.Forms.PropertyGrid prpGridConfiguration;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		protected LANSANIA.Adapter.Integration.UI.PropertyPage page = null;
		BaseNode node = null;

		public PropertyGridPage()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		public LANSANIA.Adapter.Integration.UI.PropertyPage PropertyPage
		{
			get
			{
				return this.page;
			}
			set
			{
				this.page = value;
				// Each assignment adds handlers to the new page; a null value throws here.
				this.page.OnApplyEvent += new EventHandler(onApply);
				this.page.OnValidateEvent += new EventHandler(onValidate);
				this.page.OnCancelEvent += new EventHandler(onCancel);
				this.page.OnInitializeFormEvent += new EventHandler(onInitForm);
			}
		}

		string LANSANIA.Adapter.Integration.UI.IHelpProvider.GetHelpFile
		{
			get
			{
				// If BaseNode is not an IHelpNode, the cast yields null and reading HelpFile
				// throws.
				return (page.BaseNode as IHelpNode).HelpFile;
			}
		}
		
		string LANSANIA.Adapter.Integration.UI.IHelpProvider.GetHelpLink
		{
			get
			{
				return (page.BaseNode as IHelpNode).HelpLink;
			}
		}

		#region Event Handler Methods

		private void onInitForm(object sender, EventArgs e)
		{
			// Throws InvalidCastException if the page's node is not a BaseNode.
			node = (LANSANIA.MMC.Library.BaseNode)(object) page.BaseNode;
			this.prpGridConfiguration.SelectedObject = node.Tag;
		}

		
		/// <summary>
		/// Apply, validate and cancel handlers are empty, so edits already made to the Tag stay in
		/// place.
		/// </summary>
		private void onApply(object sender, EventArgs e)
		{
		}

		private void onValidate(object sender, EventArgs e)
		{
		}

		private void onCancel(object sender, EventArgs e)
		{
		}

		#endregion
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyGridPage));
			this.prpGridConfiguration = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// prpGridConfiguration
			// 
			resources.ApplyResources(this.prpGridConfiguration, "prpGridConfiguration");
			this.prpGridConfiguration.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.prpGridConfiguration.Name = "prpGridConfiguration";
			this.prpGridConfiguration.ToolbarVisible = false;
			this.prpGridConfiguration.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.prpGridConfiguration_PropertyValueChanged);
			// 
			// PropertyGridPage
			// 
			this.Controls.Add(this.prpGridConfiguration);
			resources.ApplyResources(this, "$this");
			this.Name = "PropertyGridPage";
			this.ResumeLayout(false);
		}
		#endregion

		private void prpGridConfiguration_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Any single property change enables Apply.
			this.page.ActivateApply();
		}
	}
}
