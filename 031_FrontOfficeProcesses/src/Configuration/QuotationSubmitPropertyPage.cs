/*
 * Lets a user pick the front-office adapter, back-office adapter and transformation for the
 * quotation submit process, and stores the internal names of those choices in its configuration.
 * The host assigns PropertyPage first, which captures the configuration and the process and
 * subscribes the init, validate and apply handlers. onInitForm then fills the three drop-downs
 * from the parent's applications and transformations and preselects the stored names. Any
 * selection change enables Apply, and onValidate copies the selected names into the configuration
 * before asking the process to check them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;

using FrontOffice.Processes.Toolkit;

namespace FrontOffice.Processes.Configuration
{
	public class QuotationSubmitPropertyPage : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
	{
		/// <summary>
		/// Set together with config and process by the PropertyPage setter; every handler below
		/// dereferences them, so none of them may run before that assignment.
		/// </summary>
		private PropertyPage page;
		private QuotationSubmitConfig config;
		private QuotationSubmit process;

		private System.Windows.Forms.ComboBox cbxFrontOfficeApplicationName;
		private System.Windows.Forms.ComboBox cbxBackOfficeApplicationName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbxTransformation;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox grpTokens;
		private System.Windows.Forms.Label txtUpdate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox grpSettings;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Parallel to the combo items: index i holds the internal Name of the adapter or
		/// transformation whose DisplayName is item i, which is how onValidate turns a selected
		/// index back into a name.
		/// </summary>
		ArrayList foAdapterNames;
		ArrayList boAdapterNames;
		ArrayList transformationNames;

		public QuotationSubmitPropertyPage()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		public PropertyPage PropertyPage 
		{
			get 
			{
				return page;
			}
			set 
			{
				page = value;
				// Both casts throw InvalidCastException if the page carries another configuration
				// or component type.
				config = (QuotationSubmitConfig) page.Configuration;
				process = (QuotationSubmit) page.Component;
				page.OnApplyEvent += new EventHandler (onApply);
				page.OnValidateEvent += new EventHandler (onValidate);
				page.OnInitializeFormEvent += new EventHandler (onInitForm);
			}
		}

		string IHelpProvider.GetHelpFile
		{
			get { return "fobo.chm"; }
		}

		public string GetHelpLink
		{
			get {return "FOBOQuote_properties.htm";}
		}

		private void onInitForm (object sender, System.EventArgs e) 
		{
			cbxApplicationsName_Fill();

			txtUpdate.Text = "Never";
			// DateTime.MinValue marks a process that has never run, so the label keeps Never in
			// that case.
			if (!config.LastRunTime.Equals(DateTime.MinValue))
				txtUpdate.Text = config.LastRunTime.ToString();
		}

		private void onApply (object sender, System.EventArgs e) 
		{
		}
    
		private void onValidate (object sender, System.EventArgs e) 
		{
			ValidateEventArgs validateArgs = (ValidateEventArgs) e;
			bool b;
			string message;

			// The lists use DropDownList style, so an index of -1 means nothing was picked; all
			// three lists must have a selection.
			b = cbxBackOfficeApplicationName.SelectedIndex != -1 &&
				cbxFrontOfficeApplicationName.SelectedIndex != -1 &&
				cbxTransformation.SelectedIndex != -1;

			if (!b)
			{
				validateArgs.Valid = false;
				MessageBox.Show (this, "Please check configuration settings.", "Process Configuration");
				return;
			}

			// The names are written into config before the process check, so a failed check still
			// leaves the new names in config.
			config.BackOfficeAdapterName = boAdapterNames[cbxBackOfficeApplicationName.SelectedIndex].ToString();
			config.FrontOfficeAdapterName = foAdapterNames[cbxFrontOfficeApplicationName.SelectedIndex].ToString();
			config.Transformation = transformationNames[cbxTransformation.SelectedIndex].ToString();

			bool valid = process.ValidateContextObjects (config, out message);

			if (valid) 
			{
				validateArgs.Valid = true;
			} 
			else 
			{
				validateArgs.Valid = false;
				MessageBox.Show (this, message, "Process Configuration");
			}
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
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbxFrontOfficeApplicationName = new System.Windows.Forms.ComboBox();
			this.cbxBackOfficeApplicationName = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cbxTransformation = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.grpTokens = new System.Windows.Forms.GroupBox();
			this.txtUpdate = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.grpSettings = new System.Windows.Forms.GroupBox();
			this.grpTokens.SuspendLayout();
			this.grpSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbxFrontOfficeApplicationName
			// 
			this.cbxFrontOfficeApplicationName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxFrontOfficeApplicationName.Location = new System.Drawing.Point(104, 24);
			this.cbxFrontOfficeApplicationName.Name = "cbxFrontOfficeApplicationName";
			this.cbxFrontOfficeApplicationName.Size = new System.Drawing.Size(192, 21);
			this.cbxFrontOfficeApplicationName.TabIndex = 3;
			this.cbxFrontOfficeApplicationName.SelectedIndexChanged += new System.EventHandler(this.cbxFrontOfficeApplicationName_SelectedIndexChanged);
			// 
			// cbxBackOfficeApplicationName
			// 
			this.cbxBackOfficeApplicationName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxBackOfficeApplicationName.Location = new System.Drawing.Point(104, 56);
			this.cbxBackOfficeApplicationName.Name = "cbxBackOfficeApplicationName";
			this.cbxBackOfficeApplicationName.Size = new System.Drawing.Size(192, 21);
			this.cbxBackOfficeApplicationName.TabIndex = 4;
			this.cbxBackOfficeApplicationName.SelectedIndexChanged += new System.EventHandler(this.cbxBackOfficeApplicationName_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 24);
			this.label1.TabIndex = 5;
			this.label1.Text = "FrontOffice";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 24);
			this.label2.TabIndex = 6;
			this.label2.Text = "BackOffice";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 24);
			this.label3.TabIndex = 8;
			this.label3.Text = "Transformation";
			// 
			// cbxTransformation
			// 
			this.cbxTransformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxTransformation.Location = new System.Drawing.Point(104, 88);
			this.cbxTransformation.Name = "cbxTransformation";
			this.cbxTransformation.Size = new System.Drawing.Size(192, 21);
			this.cbxTransformation.TabIndex = 7;
			this.cbxTransformation.SelectedIndexChanged += new System.EventHandler(this.cbxTransformation_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(304, 48);
			this.label4.TabIndex = 12;
			this.label4.Text = "Please select source and target application and the associated transformation to" +
				" submit front office quotations to back office sales orders.";
			// 
			// grpTokens
			// 
			this.grpTokens.Controls.Add(this.txtUpdate);
			this.grpTokens.Controls.Add(this.label6);
			this.grpTokens.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpTokens.Location = new System.Drawing.Point(8, 200);
			this.grpTokens.Name = "grpTokens";
			this.grpTokens.Size = new System.Drawing.Size(304, 56);
			this.grpTokens.TabIndex = 17;
			this.grpTokens.TabStop = false;
			this.grpTokens.Text = "Information";
			// 
			// txtUpdate
			// 
			this.txtUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.txtUpdate.Location = new System.Drawing.Point(128, 24);
			this.txtUpdate.Name = "txtUpdate";
			this.txtUpdate.Size = new System.Drawing.Size(136, 16);
			this.txtUpdate.TabIndex = 1;
			this.txtUpdate.Text = "01.01.1999 15:35:23";
			// 
			// label6
			// 
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(16, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "Last Execution :";
			// 
			// grpSettings
			// 
			this.grpSettings.Controls.Add(this.cbxTransformation);
			this.grpSettings.Controls.Add(this.cbxBackOfficeApplicationName);
			this.grpSettings.Controls.Add(this.label1);
			this.grpSettings.Controls.Add(this.cbxFrontOfficeApplicationName);
			this.grpSettings.Controls.Add(this.label2);
			this.grpSettings.Controls.Add(this.label3);
			this.grpSettings.Location = new System.Drawing.Point(8, 72);
			this.grpSettings.Name = "grpSettings";
			this.grpSettings.Size = new System.Drawing.Size(304, 120);
			this.grpSettings.TabIndex = 18;
			this.grpSettings.TabStop = false;
			this.grpSettings.Text = "Settings";
			// 
			// QuotationSubmitPropertyPage1
			// 
			this.Controls.Add(this.grpSettings);
			this.Controls.Add(this.grpTokens);
			this.Controls.Add(this.label4);
			this.Name = "QuotationSubmitPropertyPage1";
			this.Size = new System.Drawing.Size(330, 353);
			this.grpTokens.ResumeLayout(false);
			this.grpSettings.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void txtConfiguration_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		private void cbxFrontOfficeApplicationName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		private void cbxApplicationsName_Fill()
		{
			// Clearing first keeps repeated initialisation from duplicating items.
			cbxFrontOfficeApplicationName.Items.Clear();
			cbxBackOfficeApplicationName.Items.Clear();
			cbxTransformation.Items.Clear();

			// fill adapters

			boAdapterNames = new ArrayList();
			foAdapterNames = new ArrayList();
			foreach (AdapterBase adp in process.Parent.Applications)
			{
				// The exact type is compared, so every other adapter, including any subclass of
				// FrontOfficeAdapter, lands in the back-office list.
				if (adp.GetType() == typeof(FrontOffice.Adapter.FrontOfficeAdapter))
				{
					foAdapterNames.Add(adp.Name);
					cbxFrontOfficeApplicationName.Items.Add(adp.DisplayName);

					if(config.FrontOfficeAdapterName == adp.Name)
					{
						// Setting Text on a DropDownList selects the matching item, which raises
						// SelectedIndexChanged and so activates Apply while the lists are being
						// filled.
						cbxFrontOfficeApplicationName.Text = adp.DisplayName;
					}
				}
				else
				{
					boAdapterNames.Add(adp.Name);
					cbxBackOfficeApplicationName.Items.Add(adp.DisplayName);

					if(config.BackOfficeAdapterName == adp.Name)
					{
						cbxBackOfficeApplicationName.Text = adp.DisplayName;
					}
				}
			}

			//fill transformations			
			transformationNames = new ArrayList();
			foreach (TransformationBase transformation in process.Parent.Transformations)
			{
				transformationNames.Add(transformation.Name);
				cbxTransformation.Items.Add(transformation.DisplayName);

				// If no stored name matches, the combo stays at index -1 and onValidate rejects
				// the page until a choice is made.
				if(config.Transformation == transformation.Name)
				{
					cbxTransformation.Text = transformation.DisplayName;
				}
			}
		}
		

		private void cbxBackOfficeApplicationName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		private void cbxTransformation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		private void cbxIsMaser_CheckedChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}
	}

}
