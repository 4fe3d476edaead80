/*
 * A dialog for editing one filter made of a source element, a target element and a method of AND
 * or OR. One constructor prefills the boxes from an existing Filter, the other starts empty, and
 * both put the given source and target names into the two labels. OK stores a new Filter built
 * from the boxes in the public filter field and closes; Reset clears the boxes and the field at
 * once; Cancel only closes. Callers read filter after the dialog closes, where null means no
 * filter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANSANIA.Server.Extension.Correlation.UI.TableBased
{
	/// <summary>
	/// Summary description for AddFilter.
	/// </summary>
	public class AddFilter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpFilter;
		private System.Windows.Forms.Label lblMethod;
		private System.Windows.Forms.Label lblTargetELement;
		private System.Windows.Forms.Label lblSourceElement;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.TextBox txtSourceElement;
		private System.Windows.Forms.ComboBox cbxMethod;
		private System.Windows.Forms.TextBox txtTargetElement;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Holds the result of the dialog; onApply and btnReset_Click replace it, so it is not the
		/// same object passed to the first constructor once OK is pressed.
		/// </summary>
		public Filter filter;

		public AddFilter(Filter _filter, string sourceName, string targetName)
		{
			InitializeComponent();

			this.filter = _filter;
			this.txtSourceElement.Text = filter.SourceElement;
			this.txtTargetElement.Text = filter.TargetElement;
			// Any method other than exactly "AND" or "OR" falls back to "AND".
			if(filter.Method == "AND" || filter.Method == "OR")
				this.cbxMethod.Text = filter.Method;
			else
				this.cbxMethod.Text = "AND";

			// The resource text is a format string whose placeholder takes the element name.
			this.lblSourceElement.Text = String.Format(Resources.Res.GetString("AddFilter.lblSourceElement"), sourceName);
			this.lblTargetELement.Text = String.Format(Resources.Res.GetString("AddFilter.lblTargetElement"), targetName);
			
			this.txtSourceElement.Focus();
		}

		public AddFilter(string sourceName, string targetName)
		{
			InitializeComponent();
			UseResourceString();

			// UseResourceString runs first, so these formatted label texts replace the plain ones
			// it set.
			this.cbxMethod.Text = "AND";

			this.lblSourceElement.Text = String.Format(Resources.Res.GetString("AddFilter.lblSourceElement"), sourceName);
			this.lblTargetELement.Text = String.Format(Resources.Res.GetString("AddFilter.lblTargetElement"), targetName);
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// Because the field is cleared here, pressing Cancel after Reset still leaves filter
			// null.
			this.filter = null;
			this.txtSourceElement.Text = "";
			this.txtTargetElement.Text = "";
			this.cbxMethod.Text = "AND";
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			this.onApply(sender,e);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.onApply(sender,e);
			this.Close();
		}

		private void onApply(object sender, System.EventArgs e)
		{
			// A filter is dropped only when both boxes are empty; with just one filled, e.g.
			// source "A" and target "", a Filter("A", "", method) is still created.
			if(this.txtSourceElement.Text == "" && this.txtTargetElement.Text == "")
				this.filter = null;
			else
			{
				this.filter = new Filter(this.txtSourceElement.Text
					, this.txtTargetElement.Text
					, this.cbxMethod.Text);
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

		/// <summary>
		/// This method for localize
		/// </summary>
		private void UseResourceString()
		{
			string x = "";
			// An empty lookup keeps the text the designer resources already applied.
			if((x = Resources.Res.GetString("AddFilter.Caption")) != "")
				this.Text = x;
			if((x = Resources.Res.GetString("AddFilter.btnOK")) != "")
				this.btnOK.Text = x;
			if((x = Resources.Res.GetString("AddFilter.btnCancel")) != "")
				this.btnCancel.Text = x;
			if((x = Resources.Res.GetString("AddFilter.lblDescription")) != "")
				this.lblDescription.Text = x;
			if((x = Resources.Res.GetString("AddFilter.lblSourceElement")) != "")
				this.lblSourceElement.Text = x;
			if((x = Resources.Res.GetString("AddFilter.lblTargetELement")) != "")
				this.lblTargetELement.Text = x;
			if((x = Resources.Res.GetString("AddFilter.lblMethod")) != "")
				this.lblMethod.Text = x;
			if((x = Resources.Res.GetString("AddFilter.grpFilter")) != "")
				this.grpFilter.Text = x;
			if((x = Resources.Res.GetString("AddFilter.btnReset")) != "")
				this.btnReset.Text = x;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddFilter));
			this.btnReset = new System.Windows.Forms.Button();
			this.grpFilter = new System.Windows.Forms.GroupBox();
			this.lblMethod = new System.Windows.Forms.Label();
			this.lblTargetELement = new System.Windows.Forms.Label();
			this.txtSourceElement = new System.Windows.Forms.TextBox();
			this.lblSourceElement = new System.Windows.Forms.Label();
			this.cbxMethod = new System.Windows.Forms.ComboBox();
			this.txtTargetElement = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.grpFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnReset
			// 
			resources.ApplyResources(this.btnReset, "btnReset");
			this.btnReset.Name = "btnReset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// grpFilter
			// 
			this.grpFilter.Controls.Add(this.lblMethod);
			this.grpFilter.Controls.Add(this.lblTargetELement);
			this.grpFilter.Controls.Add(this.txtSourceElement);
			this.grpFilter.Controls.Add(this.lblSourceElement);
			this.grpFilter.Controls.Add(this.cbxMethod);
			this.grpFilter.Controls.Add(this.txtTargetElement);
			this.grpFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.grpFilter, "grpFilter");
			this.grpFilter.Name = "grpFilter";
			this.grpFilter.TabStop = false;
			// 
			// lblMethod
			// 
			this.lblMethod.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblMethod, "lblMethod");
			this.lblMethod.Name = "lblMethod";
			// 
			// lblTargetELement
			// 
			this.lblTargetELement.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblTargetELement, "lblTargetELement");
			this.lblTargetELement.Name = "lblTargetELement";
			// 
			// txtSourceElement
			// 
			resources.ApplyResources(this.txtSourceElement, "txtSourceElement");
			this.txtSourceElement.Name = "txtSourceElement";
			// 
			// lblSourceElement
			// 
			this.lblSourceElement.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblSourceElement, "lblSourceElement");
			this.lblSourceElement.Name = "lblSourceElement";
			// 
			// cbxMethod
			// 
			this.cbxMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbxMethod, "cbxMethod");
			this.cbxMethod.Items.AddRange(new object[] {
															resources.GetString("cbxMethod.Items"),
															resources.GetString("cbxMethod.Items1")});
			this.cbxMethod.Name = "cbxMethod";
			this.cbxMethod.Tag = "";
			// 
			// txtTargetElement
			// 
			resources.ApplyResources(this.txtTargetElement, "txtTargetElement");
			this.txtTargetElement.Name = "txtTargetElement";
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// AddFilter
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.grpFilter);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddFilter";
			this.Load += new System.EventHandler(this.AddFilter_Load);
			this.grpFilter.ResumeLayout(false);
			this.grpFilter.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void AddFilter_Load(object sender, System.EventArgs e)
		{
			// The icon is set on Load rather than in InitializeComponent.
			this.Icon = LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
		}
	}
}
