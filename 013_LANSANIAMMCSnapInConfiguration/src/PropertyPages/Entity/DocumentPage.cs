/*
 * Property page that shows the structure of an AIS document in an AisDocumentTree. Assigning
 * PropertyPage subscribes this control to the host page's events. When the host raises its
 * initialize event, onInitForm reads the "AisDocument" entry from the page's Settings and gives
 * that document's type to the tree. The help file and help link are taken from the page's base
 * node, so they can only be read once PropertyPage has been assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Controls;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration.UI;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Entity
{
	/// <summary>
	/// Verwaltet ein CollaborationObject.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class DocumentPage : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The property page
		/// </summary>
		protected PropertyPage page;
		/// <summary>
		/// Starts with a null DocumentType from the designer and is only filled in by onInitForm.
		/// </summary>
		private Controls.AisDocumentTree aisDocumentTree;
		/// <summary>
		/// The AIS document type to manage
		/// </summary>
		private AisDocument document;
		/// <summary>
		/// Erstellt ein neues <see cref="DocumentPage"/> Objekt.
		/// </summary>
		public DocumentPage()
		{
			InitializeComponent();
		}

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

		/// <summary>
		/// Returns the property page
		/// </summary>
		public PropertyPage PropertyPage
		{
			get { return page; }
			set 
			{ 
				// PropertyPage must be assigned before the host raises OnInitializeFormEvent,
				// because the handlers are only attached here; if it is assigned later, onInitForm
				// never runs and the tree stays empty.
				page = value;
				page.OnApplyEvent += new System.EventHandler(this.onApply);
				page.OnValidateEvent += new System.EventHandler(this.onValidate);
				page.OnPageChangedEvent += new System.EventHandler(this.onPageChange);
				page.OnInitializeFormEvent += new System.EventHandler(this.onInitForm);
			}
		}


		string IHelpProvider.GetHelpFile
		{
			get
			{
				// Requires that PropertyPage has been set and that its BaseNode implements
				// Misc.IHelpNode; otherwise the as-cast gives null and reading HelpFile throws
				// NullReferenceException.
				return (page.BaseNode as Misc.IHelpNode).HelpFile;
			}
		}

		string IHelpProvider.GetHelpLink
		{
			get
			{
				return (page.BaseNode as Misc.IHelpNode).HelpLink;
			}
		}

		#region Local events
		private void onInitForm(object sender, EventArgs e)
		{
			// If Settings holds no AisDocument under this key, the as-cast gives null and the next
			// line throws.
			document = page.Settings["AisDocument"] as AisDocument;
			aisDocumentTree.DocumentType = document.GetDocumentType ();
		}

		private void onApply(object sender, EventArgs e)
		{
			
		}

		private void onValidate(object sender, EventArgs e)
		{
			
		}

		private void onPageChange(object sender, EventArgs e)
		{

		}


		#endregion


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.aisDocumentTree = new LANSANIA.MMC.SnapIn.Configuration.Controls.AisDocumentTree();
			this.SuspendLayout();
			// 
			// aisDocumentTree
			// 
			this.aisDocumentTree.AllowDrop = true;
			this.aisDocumentTree.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.aisDocumentTree.DocumentType = null;
			this.aisDocumentTree.HideAdditionalInformation = false;
			this.aisDocumentTree.Location = new System.Drawing.Point(16, 32);
			this.aisDocumentTree.Name = "aisDocumentTree";
			this.aisDocumentTree.Size = new System.Drawing.Size(304, 312);
			this.aisDocumentTree.TabIndex = 0;
			// 
			// DocumentPage
			// 
			this.Controls.Add(this.aisDocumentTree);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "DocumentPage";
			this.Size = new System.Drawing.Size(330, 353);
			this.ResumeLayout(false);

		}
		#endregion

		private void tbNotes_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}
	}
}
