/*
 * Shows a composite reportlet's creation and last-update times inside a host property page and
 * lets the user edit its notes. Assigning PropertyPage hooks the page's init, apply, validate and
 * page-change events to this control. On init, the page's Component and Tag are wrapped in a
 * DummyDetailPropertyPage kept in descriptionInterface, which the later handlers read and write.
 * Apply copies the notes back, and a page change refreshes the last-updated label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Server.Definition.Models;


namespace LANSANIA.Server.Extension.Report.UI
{
/// <summary>
/// Property page showing the creation and update dates and the notes of a composite reportlet.
/// </summary>
	[System.Runtime.InteropServices.ComVisible( false )]
	public class CompositeDetailPage : UserControl, IPropertyPageContext
	{
		private System.Windows.Forms.Label lblCreated;
		private System.Windows.Forms.Label lblCreatedValue;
		private System.Windows.Forms.Label lblLastUpdated;
		private System.Windows.Forms.Label lblLastUpdatedValue;
		private System.Windows.Forms.Label lblNotes;
		private System.Windows.Forms.TextBox tbNotes;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.ComponentModel.IContainer components = null;

		protected PropertyPage page;

		public CompositeDetailPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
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

		#region IPropertyPageContext Members
		public PropertyPage PropertyPage
		{
			// Handlers are attached only here, so the host must assign this property before
			// raising its events; each assignment adds another set of handlers.
			set
			{
				page = value;
				page.OnApplyEvent += new EventHandler(onApply);
				page.OnValidateEvent += new EventHandler(onValidate);
				page.OnPageChangedEvent += new EventHandler(onPageChange);
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
			}
			get
			{
				return page;
			}
		}
		#endregion

		private void onInitForm(object sender, EventArgs e)
		{
			// When Component is not a CompositeReportletInfo, no wrapper is made and the apply and
			// page-change handlers then do nothing.
			CompositeReportletInfo reportlet = page.Component as CompositeReportletInfo;
			reportletItem = page.Tag as ReportConfig.ReportletItem;

			if( reportlet != null)
			{
				descriptionInterface = new DummyDetailPropertyPage(reportlet, reportletItem);

				// Stored times pass through CommonHelpers.ToLocalTime before default ToString
				// formatting.
				lblCreatedValue.Text = CommonHelpers.ToLocalTime( descriptionInterface.DateCreated ).ToString();
				lblLastUpdatedValue.Text = CommonHelpers.ToLocalTime( descriptionInterface.LastUpdated ).ToString();

				// If this changes the box's text, TextChanged fires and tbNotes_TextChanged calls
				// page.ActivateApply.
				tbNotes.Text = descriptionInterface.Description;
			}

		}
		private ReportConfig.ReportletItem reportletItem ;
		private void onApply(object sender, EventArgs e)
		{
			if( descriptionInterface != null )
			{
				// Writes the edited notes straight into the ReportletItem taken from page.Tag; the
				// dates are never written back.
				descriptionInterface.Description = tbNotes.Text;
			}
		}

		private void onValidate(object sender, EventArgs e)
		{

		}
		
		private void onPageChange(object sender, EventArgs e)
		{
			if( descriptionInterface != null)
			{
				// Only the last-updated time is refreshed; the created time and notes keep their
				// init values.
				lblLastUpdatedValue.Text = CommonHelpers.ToLocalTime( descriptionInterface.LastUpdated ).ToString();			
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( CompositeDetailPage ) );
			this.lblCreated = new System.Windows.Forms.Label();
			this.lblCreatedValue = new System.Windows.Forms.Label();
			this.lblLastUpdated = new System.Windows.Forms.Label();
			this.lblLastUpdatedValue = new System.Windows.Forms.Label();
			this.lblNotes = new System.Windows.Forms.Label();
			this.tbNotes = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// lblCreated
			// 
			this.lblCreated.AccessibleDescription = ( (string)( resources.GetObject( "lblCreated.AccessibleDescription" ) ) );
			this.lblCreated.AccessibleName = ( (string)( resources.GetObject( "lblCreated.AccessibleName" ) ) );
			this.lblCreated.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "lblCreated.Anchor" ) ) );
			this.lblCreated.AutoSize = ( (bool)( resources.GetObject( "lblCreated.AutoSize" ) ) );
			this.lblCreated.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "lblCreated.Dock" ) ) );
			this.lblCreated.Enabled = ( (bool)( resources.GetObject( "lblCreated.Enabled" ) ) );
			this.lblCreated.Font = ( (System.Drawing.Font)( resources.GetObject( "lblCreated.Font" ) ) );
			this.lblCreated.Image = ( (System.Drawing.Image)( resources.GetObject( "lblCreated.Image" ) ) );
			this.lblCreated.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "lblCreated.ImageAlign" ) ) );
			this.lblCreated.ImageIndex = ( (int)( resources.GetObject( "lblCreated.ImageIndex" ) ) );
			this.lblCreated.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "lblCreated.ImeMode" ) ) );
			this.lblCreated.Location = ( (System.Drawing.Point)( resources.GetObject( "lblCreated.Location" ) ) );
			this.lblCreated.Name = "lblCreated";
			this.lblCreated.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "lblCreated.RightToLeft" ) ) );
			this.lblCreated.Size = ( (System.Drawing.Size)( resources.GetObject( "lblCreated.Size" ) ) );
			this.lblCreated.TabIndex = ( (int)( resources.GetObject( "lblCreated.TabIndex" ) ) );
			this.lblCreated.Text = resources.GetString( "lblCreated.Text" );
			this.lblCreated.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "lblCreated.TextAlign" ) ) );
			this.lblCreated.Visible = ( (bool)( resources.GetObject( "lblCreated.Visible" ) ) );
			// 
			// lblCreatedValue
			// 
			this.lblCreatedValue.AccessibleDescription = ( (string)( resources.GetObject( "lblCreatedValue.AccessibleDescription" ) ) );
			this.lblCreatedValue.AccessibleName = ( (string)( resources.GetObject( "lblCreatedValue.AccessibleName" ) ) );
			this.lblCreatedValue.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "lblCreatedValue.Anchor" ) ) );
			this.lblCreatedValue.AutoSize = ( (bool)( resources.GetObject( "lblCreatedValue.AutoSize" ) ) );
			this.lblCreatedValue.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "lblCreatedValue.Dock" ) ) );
			this.lblCreatedValue.Enabled = ( (bool)( resources.GetObject( "lblCreatedValue.Enabled" ) ) );
			this.lblCreatedValue.Font = ( (System.Drawing.Font)( resources.GetObject( "lblCreatedValue.Font" ) ) );
			this.lblCreatedValue.Image = ( (System.Drawing.Image)( resources.GetObject( "lblCreatedValue.Image" ) ) );
			this.lblCreatedValue.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "lblCreatedValue.ImageAlign" ) ) );
			this.lblCreatedValue.ImageIndex = ( (int)( resources.GetObject( "lblCreatedValue.ImageIndex" ) ) );
			this.lblCreatedValue.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "lblCreatedValue.ImeMode" ) ) );
			this.lblCreatedValue.Location = ( (System.Drawing.Point)( resources.GetObject( "lblCreatedValue.Location" ) ) );
			this.lblCreatedValue.Name = "lblCreatedValue";
			this.lblCreatedValue.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "lblCreatedValue.RightToLeft" ) ) );
			this.lblCreatedValue.Size = ( (System.Drawing.Size)( resources.GetObject( "lblCreatedValue.Size" ) ) );
			this.lblCreatedValue.TabIndex = ( (int)( resources.GetObject( "lblCreatedValue.TabIndex" ) ) );
			this.lblCreatedValue.Text = resources.GetString( "lblCreatedValue.Text" );
			this.lblCreatedValue.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "lblCreatedValue.TextAlign" ) ) );
			this.lblCreatedValue.Visible = ( (bool)( resources.GetObject( "lblCreatedValue.Visible" ) ) );
			// 
			// lblLastUpdated
			// 
			this.lblLastUpdated.AccessibleDescription = ( (string)( resources.GetObject( "lblLastUpdated.AccessibleDescription" ) ) );
			this.lblLastUpdated.AccessibleName = ( (string)( resources.GetObject( "lblLastUpdated.AccessibleName" ) ) );
			this.lblLastUpdated.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "lblLastUpdated.Anchor" ) ) );
			this.lblLastUpdated.AutoSize = ( (bool)( resources.GetObject( "lblLastUpdated.AutoSize" ) ) );
			this.lblLastUpdated.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "lblLastUpdated.Dock" ) ) );
			this.lblLastUpdated.Enabled = ( (bool)( resources.GetObject( "lblLastUpdated.Enabled" ) ) );
			this.lblLastUpdated.Font = ( (System.Drawing.Font)( resources.GetObject( "lblLastUpdated.Font" ) ) );
			this.lblLastUpdated.Image = ( (System.Drawing.Image)( resources.GetObject( "lblLastUpdated.Image" ) ) );
			this.lblLastUpdated.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "lblLastUpdated.ImageAlign" ) ) );
			this.lblLastUpdated.ImageIndex = ( (int)( resources.GetObject( "lblLastUpdated.ImageIndex" ) ) );
			this.lblLastUpdated.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "lblLastUpdated.ImeMode" ) ) );
			this.lblLastUpdated.Location = ( (System.Drawing.Point)( resources.GetObject( "lblLastUpdated.Location" ) ) );
			this.lblLastUpdated.Name = "lblLastUpdated";
			this.lblLastUpdated.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "lblLastUpdated.RightToLeft" ) ) );
			this.lblLastUpdated.Size = ( (System.Drawing.Size)( resources.GetObject( "lblLastUpdated.Size" ) ) );
			this.lblLastUpdated.TabIndex = ( (int)( resources.GetObject( "lblLastUpdated.TabIndex" ) ) );
			this.lblLastUpdated.Text = resources.GetString( "lblLastUpdated.Text" );
			this.lblLastUpdated.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "lblLastUpdated.TextAlign" ) ) );
			this.lblLastUpdated.Visible = ( (bool)( resources.GetObject( "lblLastUpdated.Visible" ) ) );
			// 
			// lblLastUpdatedValue
			// 
			this.lblLastUpdatedValue.AccessibleDescription = ( (string)( resources.GetObject( "lblLastUpdatedValue.AccessibleDescription" ) ) );
			this.lblLastUpdatedValue.AccessibleName = ( (string)( resources.GetObject( "lblLastUpdatedValue.AccessibleName" ) ) );
			this.lblLastUpdatedValue.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "lblLastUpdatedValue.Anchor" ) ) );
			this.lblLastUpdatedValue.AutoSize = ( (bool)( resources.GetObject( "lblLastUpdatedValue.AutoSize" ) ) );
			this.lblLastUpdatedValue.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "lblLastUpdatedValue.Dock" ) ) );
			this.lblLastUpdatedValue.Enabled = ( (bool)( resources.GetObject( "lblLastUpdatedValue.Enabled" ) ) );
			this.lblLastUpdatedValue.Font = ( (System.Drawing.Font)( resources.GetObject( "lblLastUpdatedValue.Font" ) ) );
			this.lblLastUpdatedValue.Image = ( (System.Drawing.Image)( resources.GetObject( "lblLastUpdatedValue.Image" ) ) );
			this.lblLastUpdatedValue.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "lblLastUpdatedValue.ImageAlign" ) ) );
			this.lblLastUpdatedValue.ImageIndex = ( (int)( resources.GetObject( "lblLastUpdatedValue.ImageIndex" ) ) );
			this.lblLastUpdatedValue.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "lblLastUpdatedValue.ImeMode" ) ) );
			this.lblLastUpdatedValue.Location = ( (System.Drawing.Point)( resources.GetObject( "lblLastUpdatedValue.Location" ) ) );
			this.lblLastUpdatedValue.Name = "lblLastUpdatedValue";
			this.lblLastUpdatedValue.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "lblLastUpdatedValue.RightToLeft" ) ) );
			this.lblLastUpdatedValue.Size = ( (System.Drawing.Size)( resources.GetObject( "lblLastUpdatedValue.Size" ) ) );
			this.lblLastUpdatedValue.TabIndex = ( (int)( resources.GetObject( "lblLastUpdatedValue.TabIndex" ) ) );
			this.lblLastUpdatedValue.Text = resources.GetString( "lblLastUpdatedValue.Text" );
			this.lblLastUpdatedValue.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "lblLastUpdatedValue.TextAlign" ) ) );
			this.lblLastUpdatedValue.Visible = ( (bool)( resources.GetObject( "lblLastUpdatedValue.Visible" ) ) );
			// 
			// lblNotes
			// 
			this.lblNotes.AccessibleDescription = ( (string)( resources.GetObject( "lblNotes.AccessibleDescription" ) ) );
			this.lblNotes.AccessibleName = ( (string)( resources.GetObject( "lblNotes.AccessibleName" ) ) );
			this.lblNotes.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "lblNotes.Anchor" ) ) );
			this.lblNotes.AutoSize = ( (bool)( resources.GetObject( "lblNotes.AutoSize" ) ) );
			this.lblNotes.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "lblNotes.Dock" ) ) );
			this.lblNotes.Enabled = ( (bool)( resources.GetObject( "lblNotes.Enabled" ) ) );
			this.lblNotes.Font = ( (System.Drawing.Font)( resources.GetObject( "lblNotes.Font" ) ) );
			this.lblNotes.Image = ( (System.Drawing.Image)( resources.GetObject( "lblNotes.Image" ) ) );
			this.lblNotes.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "lblNotes.ImageAlign" ) ) );
			this.lblNotes.ImageIndex = ( (int)( resources.GetObject( "lblNotes.ImageIndex" ) ) );
			this.lblNotes.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "lblNotes.ImeMode" ) ) );
			this.lblNotes.Location = ( (System.Drawing.Point)( resources.GetObject( "lblNotes.Location" ) ) );
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "lblNotes.RightToLeft" ) ) );
			this.lblNotes.Size = ( (System.Drawing.Size)( resources.GetObject( "lblNotes.Size" ) ) );
			this.lblNotes.TabIndex = ( (int)( resources.GetObject( "lblNotes.TabIndex" ) ) );
			this.lblNotes.Text = resources.GetString( "lblNotes.Text" );
			this.lblNotes.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "lblNotes.TextAlign" ) ) );
			this.lblNotes.Visible = ( (bool)( resources.GetObject( "lblNotes.Visible" ) ) );
			// 
			// tbNotes
			// 
			this.tbNotes.AcceptsReturn = true;
			this.tbNotes.AccessibleDescription = ( (string)( resources.GetObject( "tbNotes.AccessibleDescription" ) ) );
			this.tbNotes.AccessibleName = ( (string)( resources.GetObject( "tbNotes.AccessibleName" ) ) );
			this.tbNotes.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "tbNotes.Anchor" ) ) );
			this.tbNotes.AutoSize = ( (bool)( resources.GetObject( "tbNotes.AutoSize" ) ) );
			this.tbNotes.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "tbNotes.BackgroundImage" ) ) );
			this.tbNotes.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "tbNotes.Dock" ) ) );
			this.tbNotes.Enabled = ( (bool)( resources.GetObject( "tbNotes.Enabled" ) ) );
			this.tbNotes.Font = ( (System.Drawing.Font)( resources.GetObject( "tbNotes.Font" ) ) );
			this.tbNotes.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "tbNotes.ImeMode" ) ) );
			this.tbNotes.Location = ( (System.Drawing.Point)( resources.GetObject( "tbNotes.Location" ) ) );
			this.tbNotes.MaxLength = ( (int)( resources.GetObject( "tbNotes.MaxLength" ) ) );
			this.tbNotes.Multiline = ( (bool)( resources.GetObject( "tbNotes.Multiline" ) ) );
			this.tbNotes.Name = "tbNotes";
			this.tbNotes.PasswordChar = ( (char)( resources.GetObject( "tbNotes.PasswordChar" ) ) );
			this.tbNotes.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "tbNotes.RightToLeft" ) ) );
			this.tbNotes.ScrollBars = ( (System.Windows.Forms.ScrollBars)( resources.GetObject( "tbNotes.ScrollBars" ) ) );
			this.tbNotes.Size = ( (System.Drawing.Size)( resources.GetObject( "tbNotes.Size" ) ) );
			this.tbNotes.TabIndex = ( (int)( resources.GetObject( "tbNotes.TabIndex" ) ) );
			this.tbNotes.Text = resources.GetString( "tbNotes.Text" );
			this.tbNotes.TextAlign = ( (System.Windows.Forms.HorizontalAlignment)( resources.GetObject( "tbNotes.TextAlign" ) ) );
			this.tbNotes.Visible = ( (bool)( resources.GetObject( "tbNotes.Visible" ) ) );
			this.tbNotes.WordWrap = ( (bool)( resources.GetObject( "tbNotes.WordWrap" ) ) );
			this.tbNotes.TextChanged += new System.EventHandler( this.tbNotes_TextChanged );
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = ( (string)( resources.GetObject( "groupBox2.AccessibleDescription" ) ) );
			this.groupBox2.AccessibleName = ( (string)( resources.GetObject( "groupBox2.AccessibleName" ) ) );
			this.groupBox2.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "groupBox2.Anchor" ) ) );
			this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox2.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "groupBox2.BackgroundImage" ) ) );
			this.groupBox2.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "groupBox2.Dock" ) ) );
			this.groupBox2.Enabled = ( (bool)( resources.GetObject( "groupBox2.Enabled" ) ) );
			this.groupBox2.Font = ( (System.Drawing.Font)( resources.GetObject( "groupBox2.Font" ) ) );
			this.groupBox2.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "groupBox2.ImeMode" ) ) );
			this.groupBox2.Location = ( (System.Drawing.Point)( resources.GetObject( "groupBox2.Location" ) ) );
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "groupBox2.RightToLeft" ) ) );
			this.groupBox2.Size = ( (System.Drawing.Size)( resources.GetObject( "groupBox2.Size" ) ) );
			this.groupBox2.TabIndex = ( (int)( resources.GetObject( "groupBox2.TabIndex" ) ) );
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = resources.GetString( "groupBox2.Text" );
			this.groupBox2.Visible = ( (bool)( resources.GetObject( "groupBox2.Visible" ) ) );
			// 
			// CompositeDetailPage
			// 
			this.AccessibleDescription = ( (string)( resources.GetObject( "$this.AccessibleDescription" ) ) );
			this.AccessibleName = ( (string)( resources.GetObject( "$this.AccessibleName" ) ) );
			this.AutoScroll = ( (bool)( resources.GetObject( "$this.AutoScroll" ) ) );
			this.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "$this.AutoScrollMargin" ) ) );
			this.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "$this.AutoScrollMinSize" ) ) );
			this.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "$this.BackgroundImage" ) ) );
			this.Controls.Add( this.groupBox2 );
			this.Controls.Add( this.tbNotes );
			this.Controls.Add( this.lblNotes );
			this.Controls.Add( this.lblLastUpdatedValue );
			this.Controls.Add( this.lblLastUpdated );
			this.Controls.Add( this.lblCreatedValue );
			this.Controls.Add( this.lblCreated );
			this.Enabled = ( (bool)( resources.GetObject( "$this.Enabled" ) ) );
			this.Font = ( (System.Drawing.Font)( resources.GetObject( "$this.Font" ) ) );
			this.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "$this.ImeMode" ) ) );
			this.Location = ( (System.Drawing.Point)( resources.GetObject( "$this.Location" ) ) );
			this.Name = "CompositeDetailPage";
			this.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "$this.RightToLeft" ) ) );
			this.Size = ( (System.Drawing.Size)( resources.GetObject( "$this.Size" ) ) );
			this.ResumeLayout( false );

		}
		#endregion

		private DummyDetailPropertyPage descriptionInterface;

		#region DummyDetailPropertyPage
		/// <summary>
		/// Sends Description to the ReportletItem and both dates to the CompositeReportletInfo, so
		/// the handlers use one object.
		/// </summary>
		private class DummyDetailPropertyPage
		{
			private CompositeReportletInfo reportlet;
			private ReportConfig.ReportletItem reportletItem;

			internal DummyDetailPropertyPage(CompositeReportletInfo reportlet, ReportConfig.ReportletItem reportletItem)
			{
				this.reportlet = reportlet;
				this.reportletItem = reportletItem;
			}

			internal string Description
			{
				get
				{
					return reportletItem.Description;
				}
				set
				{
					reportletItem.Description = value;
				}
			}

			internal DateTime DateCreated
			{
				get
				{
					return reportlet.DateCreated;
				}
			}

			internal DateTime LastUpdated
			{
				get
				{
					return reportlet.DateModified;
				}
			}
		}
		#endregion

		/// <summary>
		/// Any change to the notes text enables the host page's apply action.
		/// </summary>
		private void tbNotes_TextChanged(object sender, System.EventArgs e)
		{
			// set apply button to actived
			page.ActivateApply();
		}
	}
}
