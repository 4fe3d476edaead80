/*
 * A WinForms property page where a user picks a back-office adapter, a front-office adapter, a
 * transformation and a correlation for a product import process, and the chosen names are written
 * into its configuration. Assigning PropertyPage caches the configuration and process and
 * subscribes to the host page's initialize, validate and apply events. On initialize the page
 * fills the four combo boxes from the process parent's collections and shows the last run time.
 * Each combo box shows display names, while a parallel list holds the internal names at the same
 * indices. Validation maps each selected index back to its internal name.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.UI;


namespace FrontOffice.Processes.Configuration
{

	public class ProductImportPropertyPage : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
	{
		private PropertyPage page;
		private ProductImportConfig							config;
		private ProductImport								process;
		private System.Windows.Forms.ComboBox cbxFrontOfficeApplicationName;
		private System.Windows.Forms.ComboBox cbxBackOfficeApplicationName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbxTransformation;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cbxCorrelation;
		private System.Windows.Forms.GroupBox grpSettings;
		private System.Windows.Forms.GroupBox grpTokens;
		private System.Windows.Forms.Label txtUpdate;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Each list holds at index i the Name of the item shown as entry i in its combo box. All
		/// four lists are rebuilt on every fill.
		/// </summary>
		private ArrayList boAdapterNames;
		private ArrayList foAdapterNames;
		private ArrayList transformationNames;
		private ArrayList correlationNames;

		/// <summary>
		/// Muss defininert sein, da der loader (native) die User-Control-Klasse instanziiert.
		/// </summary>
		public ProductImportPropertyPage() 
		{
			InitializeComponent();
		}

		/// <summary>
		/// IPropertyPage
		/// </summary>
		public PropertyPage PropertyPage
		{
			get
			{
				return page;
			}
			set
			{
				// This setter must run before the host raises any page event, because every
				// handler reads config or process. The casts throw InvalidCastException if the
				// page carries another configuration or component type.
				page = value;
				config							= (ProductImportConfig)page.Configuration;
				process							= (ProductImport)page.Component;
				page.OnApplyEvent				+= new EventHandler(onApply);
				page.OnValidateEvent			+= new EventHandler(onValidate);
				page.OnInitializeFormEvent		+= new EventHandler(onInitForm);
			}
		}

		#region IHelpProvider
		string LANSANIA.Adapter.Integration.UI.IHelpProvider.GetHelpFile
		{
			get
			{
				return "fobo.chm";
			}
		}

		public string GetHelpLink
		{
			get
			{
				return "FOBOProduct_properties.htm";
			}
		}
		#endregion

		#region Initialisiere Seite
		private void onInitForm(object sender, EventArgs e) 
		{
			cbxApplicationsName_Fill();
			// DateTime.MinValue marks a process that has never run. Any other value is shown with
			// the default ToString, which follows the current culture.
			txtUpdate.Text = "Never";
			if (!config.LastRunTime.Equals(DateTime.MinValue))
				txtUpdate.Text = config.LastRunTime.ToString ();
		}
		#endregion

		#region Apply/Validate
		private void onApply(object sender, EventArgs e) 
		{
		}

		/// <summary>
		/// IPropertyPageContext
		/// </summary>
		private void onValidate(object sender, EventArgs e) 
		{
			// The host reads Valid to decide whether to accept the page, so every branch below
			// sets it.
			ValidateEventArgs	evtArgs = (ValidateEventArgs)e;

			bool ok;
			string error;
			// With DropDownList style, SelectedIndex is -1 only when nothing is chosen, for
			// example when a list is empty or a stored name matched no item.
			ok = ( this.cbxBackOfficeApplicationName.SelectedIndex != -1 &&
				this.cbxFrontOfficeApplicationName.SelectedIndex != -1 && 
				this.cbxTransformation.SelectedIndex != -1 && 
				this.cbxCorrelation.SelectedIndex != -1);
			if (!ok)
			{
				evtArgs.Valid = false;
				MessageBox.Show (this, "Please check configuration settings.", "Process Configuration");
			}
			else 
			{
				//write properties into config
				config.BackOfficeAdapterName	= boAdapterNames[cbxBackOfficeApplicationName.SelectedIndex].ToString();
				// The config is written before ValidateContextObjects runs so that the process
				// checks the new selection. If the check fails, the config still keeps these
				// values.
				config.FrontOfficeAdapterName	= foAdapterNames[cbxFrontOfficeApplicationName.SelectedIndex].ToString();
				config.Transformation			= transformationNames[cbxTransformation.SelectedIndex].ToString();
				config.Correlation				= correlationNames[cbxCorrelation.SelectedIndex].ToString();
				// validate objects
				ok = this.process.ValidateContextObjects (config, out error);
				if (ok)
				{
					evtArgs.Valid = true;
				}
				else 
				{
					evtArgs.Valid = false;
					MessageBox.Show (this, error, "Process Configuration");
				}
			}
		}


		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The Text of txtUpdate set here is only a designer placeholder. onInitForm replaces it.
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
			this.label5 = new System.Windows.Forms.Label();
			this.cbxCorrelation = new System.Windows.Forms.ComboBox();
			this.grpSettings = new System.Windows.Forms.GroupBox();
			this.grpTokens = new System.Windows.Forms.GroupBox();
			this.txtUpdate = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.grpSettings.SuspendLayout();
			this.grpTokens.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbxFrontOfficeApplicationName
			// 
			this.cbxFrontOfficeApplicationName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxFrontOfficeApplicationName.Location = new System.Drawing.Point(104, 56);
			this.cbxFrontOfficeApplicationName.Name = "cbxFrontOfficeApplicationName";
			this.cbxFrontOfficeApplicationName.Size = new System.Drawing.Size(192, 21);
			this.cbxFrontOfficeApplicationName.TabIndex = 3;
			this.cbxFrontOfficeApplicationName.SelectedIndexChanged += new System.EventHandler(this.cbxFrontOfficeApplicationName_SelectedIndexChanged);
			// 
			// cbxBackOfficeApplicationName
			// 
			this.cbxBackOfficeApplicationName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxBackOfficeApplicationName.Location = new System.Drawing.Point(104, 24);
			this.cbxBackOfficeApplicationName.Name = "cbxBackOfficeApplicationName";
			this.cbxBackOfficeApplicationName.Size = new System.Drawing.Size(192, 21);
			this.cbxBackOfficeApplicationName.TabIndex = 4;
			this.cbxBackOfficeApplicationName.SelectedIndexChanged += new System.EventHandler(this.cbxBackOfficeApplicationName_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 24);
			this.label1.TabIndex = 5;
			this.label1.Text = "Front Office";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 24);
			this.label2.TabIndex = 6;
			this.label2.Text = "Back Office";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(8, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 24);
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
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(8, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(296, 48);
			this.label4.TabIndex = 12;
			this.label4.Text = "Please select source and target application and the associated transformation and" +
				" correlation to import back office products into front office products.";
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(8, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 24);
			this.label5.TabIndex = 14;
			this.label5.Text = "Correlation";
			// 
			// cbxCorrelation
			// 
			this.cbxCorrelation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxCorrelation.Location = new System.Drawing.Point(104, 120);
			this.cbxCorrelation.Name = "cbxCorrelation";
			this.cbxCorrelation.Size = new System.Drawing.Size(192, 21);
			this.cbxCorrelation.TabIndex = 13;
			this.cbxCorrelation.SelectedIndexChanged += new System.EventHandler(this.cbxCorrelation_SelectedIndexChanged);
			// 
			// grpSettings
			// 
			this.grpSettings.Controls.Add(this.cbxFrontOfficeApplicationName);
			this.grpSettings.Controls.Add(this.cbxBackOfficeApplicationName);
			this.grpSettings.Controls.Add(this.label1);
			this.grpSettings.Controls.Add(this.label2);
			this.grpSettings.Controls.Add(this.label3);
			this.grpSettings.Controls.Add(this.cbxTransformation);
			this.grpSettings.Controls.Add(this.cbxCorrelation);
			this.grpSettings.Controls.Add(this.label5);
			this.grpSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSettings.Location = new System.Drawing.Point(8, 72);
			this.grpSettings.Name = "grpSettings";
			this.grpSettings.Size = new System.Drawing.Size(304, 152);
			this.grpSettings.TabIndex = 15;
			this.grpSettings.TabStop = false;
			this.grpSettings.Text = "Settings";
			// 
			// grpTokens
			// 
			this.grpTokens.Controls.Add(this.txtUpdate);
			this.grpTokens.Controls.Add(this.label6);
			this.grpTokens.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpTokens.Location = new System.Drawing.Point(8, 232);
			this.grpTokens.Name = "grpTokens";
			this.grpTokens.Size = new System.Drawing.Size(304, 56);
			this.grpTokens.TabIndex = 16;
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
			// ProductImportPropertyPage
			// 
			this.Controls.Add(this.grpTokens);
			this.Controls.Add(this.grpSettings);
			this.Controls.Add(this.label4);
			this.Name = "ProductImportPropertyPage1";
			this.Size = new System.Drawing.Size(330, 353);
			this.grpSettings.ResumeLayout(false);
			this.grpTokens.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void txtConfiguration_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply ();
		}

		/// <summary>
		/// Setting Text during the fill can select an item and raise this event, so Apply may
		/// already be enabled right after initialization.
		/// </summary>
		private void cbxFrontOfficeApplicationName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply ();
		}

		private void cbxApplicationsName_Fill()
		{
			this.cbxFrontOfficeApplicationName.Items.Clear ();
			this.cbxBackOfficeApplicationName.Items.Clear ();
			this.cbxTransformation.Items.Clear ();
			this.cbxCorrelation.Items.Clear ();
			this.boAdapterNames = new ArrayList();
			this.foAdapterNames = new ArrayList();
			// The exact type test sends only FrontOfficeAdapter instances to the front-office
			// list. A subclass of it lands in the back-office list. For example, applications A
			// (FrontOfficeAdapter) and B (any other) give foAdapterNames = [A.Name] and
			// boAdapterNames = [B.Name].
			foreach ( AdapterBase application in this.process.Parent.Applications)
			{
				if (application.GetType() == typeof(FrontOffice.Adapter.FrontOfficeAdapter))
				{
					foAdapterNames.Add (application.Name);
					cbxFrontOfficeApplicationName.Items.Add (application.DisplayName);
					if (this.config.FrontOfficeAdapterName == application.Name)
					{
						// Preselection goes by display name. If two entries share a display name,
						// the first one is selected.
						this.cbxFrontOfficeApplicationName.Text = application.DisplayName;
					}
				}
				else
				{
					boAdapterNames.Add (application.Name);
					cbxBackOfficeApplicationName.Items.Add (application.DisplayName);
					if (this.config.BackOfficeAdapterName == application.Name)
					{
						this.cbxBackOfficeApplicationName.Text = application.DisplayName;
					}
				}
			}
			// Transformations follow the same pattern, with a parallel name list and preselection
			// of the stored name.
			transformationNames = new ArrayList();
			foreach ( TransformationBase transformation in this.process.Parent.Transformations)
			{
				transformationNames.Add (transformation.Name);
				cbxTransformation.Items.Add (transformation.DisplayName);
				if (this.config.Transformation == transformation.Name)
				{
					this.cbxTransformation.Text = transformation.DisplayName;
				}
			}
			correlationNames = new ArrayList();
			// Correlations are handled in the same way. A stored name with no match leaves the
			// index at -1, which validation rejects.
			foreach ( CorrelationBase correlation in this.process.Parent.Correlations)
			{
				correlationNames.Add (correlation.Name);
				cbxCorrelation.Items.Add (correlation.DisplayName);
				if (this.config.Correlation == correlation.Name)
				{
					this.cbxCorrelation.Text = correlation.DisplayName;
				}

			}
		}

		private void cbxBackOfficeApplicationName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply ();
		}

		private void cbxTransformation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply ();
		}

		private void cbxIsMaser_CheckedChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply ();
		}

		private void cbxCorrelation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply ();
		}
	}

}
