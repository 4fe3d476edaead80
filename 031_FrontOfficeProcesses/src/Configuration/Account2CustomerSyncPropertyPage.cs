/*
 * Shows a settings page where the user picks a front office adapter, a back office adapter and a
 * transformation for the account-to-customer sync, and writes those choices into the process
 * configuration. Assigning PropertyPage takes the configuration and process from the host page and
 * hooks its initialize, validate and apply events. That assignment must come before those events
 * fire, because every handler reads page, config or process. On initialize, the combo boxes are
 * filled from the process parent's applications and transformations, and parallel lists record
 * each item's internal name. On validate, the selected indexes are mapped back through those lists
 * into the configuration, and the process then checks the result.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using FrontOffice.Processes;
using System.Diagnostics;
using System.Security.Permissions;

namespace FrontOffice.Processes.Configuration
{
	/// <summary>
	/// The property page to submit accounts from Front Office to customers in Back Office.
	/// </summary>
	public class Account2CustomerSyncPropertyPage : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
	{
		private PropertyPage			page = null;				
		private Accounts2CustomersSyncConfig	config	= null;
		private Accounts2CustomersSync	process = null;
		private System.Windows.Forms.ComboBox cbxFrontOfficeApplicationName;
		private System.Windows.Forms.ComboBox cbxBackOfficeApplicationName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbxTransformation;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox grpTokens;
		private System.Windows.Forms.Label txtUpdate;
		private System.Windows.Forms.Label label5;		
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// These hold internal names in the same order as the display names in the matching combo
		/// box, so a selected index finds the name to store in the configuration.
		/// </summary>
		ArrayList boAdapterNames;
		ArrayList foAdapterNames;
		ArrayList transformationNames;

		private System.ComponentModel.Container components = null;																																		

		public Account2CustomerSyncPropertyPage()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}

		public PropertyPage PropertyPage
		{
			get { return page; }

			set 
			{ 
				page		= value;				// PropertyPage
				// Both casts throw InvalidCastException if the host page carries a configuration
				// or component of another type.
				config		= (Accounts2CustomersSyncConfig)page.Configuration;
				process		= (Accounts2CustomersSync)page.Component;			

				// The handlers are attached only here, so without this assignment the page never
				// fills, validates or stores anything.
				page.OnApplyEvent		 += new EventHandler(onApply);
				page.OnValidateEvent	 += new EventHandler(onValidate);
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
			}
		}

		#region IHelpProvider

		      
		string IHelpProvider.GetHelpFile { get { return "fobo.chm"; } }

		/// <summary>
		/// Returns the link (relative to help path) to the help topic.
		/// </summary>
		public string GetHelpLink { get { return "FOBOAccounts_properties.htm"; } }

		#endregion
		 	 

		//---------------------------------------------------------------------
		private void onInitForm(object sender, EventArgs e)	 
		{
			cbxApplicationsName_Fill();
			txtUpdate.Text = "Never";
			// A last run time equal to DateTime.MinValue means the process has not run, so the
			// label keeps "Never"; any other value is shown as its ToString text.
			if (!config.LastRunTime.Equals(DateTime.MinValue))	txtUpdate.Text = config.LastRunTime.ToString();
		}
		  
		//---------------------------------------------------------------------
		private void onApply(object sender, EventArgs e)
		{
		}

		//---------------------------------------------------------------------
		private void onValidate(object sender, EventArgs e)
		{		
			ValidateEventArgs args = (ValidateEventArgs)e;
			string message;
			
			// A combo box with no selection has SelectedIndex -1; returning here keeps the name
			// lists from being indexed with -1, which would throw.
			if (cbxBackOfficeApplicationName.SelectedIndex==-1 || cbxFrontOfficeApplicationName.SelectedIndex==-1|| cbxTransformation.SelectedIndex  == -1)
			{
				args.Valid = false;
				MessageBox.Show(this, "Please check configuration settings.", "Process Configuration");
				return;
			}
			
			
			// This indexing relies on each combo box and its name list being filled in the same
			// loop and order, so the second back office entry maps to boAdapterNames[1]. The
			// configuration is written before the process check, so it keeps these values even
			// when the check fails.
			config.BackOfficeAdapterName = boAdapterNames[cbxBackOfficeApplicationName.SelectedIndex].ToString();
			config.FrontOfficeAdapterName = foAdapterNames[cbxFrontOfficeApplicationName.SelectedIndex].ToString();
			config.Transformation = transformationNames[cbxTransformation.SelectedIndex].ToString();
			// The process makes the final validity decision and supplies the message shown to the
			// user when the check fails.
			bool validme = process.ValidateContextObjects(config, out message);
			
			if (validme)
			{
				args.Valid = true;
				return;
			}
			else
			{
				args.Valid = false;
				MessageBox.Show(this, message, "Process Configuration");
				return;
			}
		}






		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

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
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.grpTokens.SuspendLayout();
			this.groupBox1.SuspendLayout();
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
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 24);
			this.label1.TabIndex = 5;
			this.label1.Text = "Front Office";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 24);
			this.label2.TabIndex = 6;
			this.label2.Text = "Back Office";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(8, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(296, 48);
			this.label4.TabIndex = 12;
			this.label4.Text = "Please select source and target application and the associated transformation to " +
				"submit front office accounts to back office customers.";
			// 
			// grpTokens
			// 
			this.grpTokens.Controls.Add(this.txtUpdate);
			this.grpTokens.Controls.Add(this.label5);
			this.grpTokens.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpTokens.Location = new System.Drawing.Point(8, 200);
			this.grpTokens.Name = "grpTokens";
			this.grpTokens.Size = new System.Drawing.Size(304, 56);
			this.grpTokens.TabIndex = 14;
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
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(16, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "Last Execution :";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbxBackOfficeApplicationName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.cbxTransformation);
			this.groupBox1.Controls.Add(this.cbxFrontOfficeApplicationName);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(304, 120);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Settings";
			// 
			// Account2CustomerSyncPropertyPage
			// 
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.grpTokens);
			this.Controls.Add(this.label4);
			this.Name = "Account2CustomerSyncPropertyPage1";
			this.Size = new System.Drawing.Size(330, 353);
			this.grpTokens.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region Events
		


	
		private void txtConfiguration_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}
		#endregion

		/// <summary>
		/// Any change of selection enables the host page's Apply button; setting Text during
		/// filling can select an item and so raise this too.
		/// </summary>
		private void cbxFrontOfficeApplicationName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}
		
		#region other methods
		/// <summary>
		/// Clears and rebuilds the combo boxes and name lists from scratch, so initializing again
		/// does not duplicate entries.
		/// </summary>
		private void cbxApplicationsName_Fill()
		{
			cbxFrontOfficeApplicationName.Items.Clear();
			cbxBackOfficeApplicationName.Items.Clear();
			cbxTransformation.Items.Clear();
			boAdapterNames = new ArrayList();
			foAdapterNames = new ArrayList();

			

			IApplications		    applications		= process.Parent.Applications;
			IApplications			appCol				= process.Parent.Applications;
			IEntities				entities			= applications[0].Entities;
			ICorrelations		    correlations		= process.Parent.Correlations;

			foreach (AdapterBase ad in applications)
			{
				System.Diagnostics.Debug.WriteLine( ad.Name);
			}
			
			// Only adapters whose exact runtime type is FrontOfficeAdapter go to the front office
			// list; every other adapter, subclasses included, goes to the back office list.
			foreach (AdapterBase ad in applications)
			{
				if (ad.GetType()==(typeof(FrontOffice.Adapter.FrontOfficeAdapter)))
				{
					foAdapterNames.Add(ad.Name);
					cbxFrontOfficeApplicationName.Items.Add(ad.DisplayName);
					// Setting Text on a DropDownList combo box selects the item with that display
					// name, which restores the saved choice. If the stored name matches no
					// adapter, nothing is selected and validation fails until the user picks one.
					if (config.FrontOfficeAdapterName==ad.Name)
						cbxFrontOfficeApplicationName.Text = ad.DisplayName;
				}
				else
				{
					boAdapterNames.Add(ad.Name);
					cbxBackOfficeApplicationName.Items.Add(ad.DisplayName);
					if (config.BackOfficeAdapterName==ad.Name)
						cbxBackOfficeApplicationName.Text = ad.DisplayName;
				}
			}

			// Transformations follow the same pattern with their own name list, which onValidate
			// indexes by cbxTransformation.SelectedIndex.
			transformationNames  = new ArrayList();
			foreach (TransformationBase trans in process.Parent.Transformations)
			{
				transformationNames.Add( trans.Name);
				cbxTransformation.Items.Add(trans.DisplayName);
				if (config.Transformation==trans.Name)
					cbxTransformation.Text = trans.DisplayName;
			}
						
		}
		#endregion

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
