/*
 * Shows and edits a node's display name, name and notification text inside a property page, and
 * writes them back when the page applies. Setting PropertyPage connects this control's handlers to
 * the page's events. On form initialization, the page's BaseNode is cached as INotificationPage
 * and its values fill the text boxes. Any edit in a box calls ActivateApply on the page.
 * Validation rejects an empty display name and any non-empty notification text that
 * CommonHelpers.Validate refuses. Apply then copies the box contents into the cached node,
 * following its updateable flags.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common
{
	/// <summary>
	/// Zusammenfassung für NotificationPage.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class NotificationPage : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox pbGeneralIcon;
    private System.Windows.Forms.TextBox tbName;
    private System.Windows.Forms.GroupBox groupBox1;
    /// <summary>
    /// Host page supplied through PropertyPage; the help properties, every event handler and
    /// ActivateApply all go through it.
    /// </summary>
    protected LANSANIA.Adapter.Integration.UI.PropertyPage page;
    private System.Windows.Forms.Label lblNotification;
    private System.Windows.Forms.TextBox tbNotification;
    private System.Windows.Forms.Label lblCaption;
    private System.Windows.Forms.TextBox tbCaption;
    /// <summary>
    /// Set by onInitForm and read by page_OnApplyEvent; it stays null when BaseNode does not
    /// implement INotificationPage.
    /// </summary>
    private INotificationPage notificationPage;

		public NotificationPage()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public PropertyPage PropertyPage
		{
			get { return page; }
			// Handlers are added, not replaced, so assigning a page twice makes each handler run
			// twice per event.
			set 
      {
        page = value;
        
        page.OnCancelEvent+= new System.EventHandler(onCancel);
        page.OnInitializeFormEvent+= new System.EventHandler(onInitForm);

        page.OnActivateApplyEvent+= new System.EventHandler(page_OnActivateApplyEvent);
        page.OnApplyEvent+= new System.EventHandler(page_OnApplyEvent);
        page.OnPageChangedEvent+= new System.EventHandler(page_OnPageChangeEvent);
        page.OnPageChangeRequestEvent+= new System.EventHandler(page_OnPageSwitchRequestEvent);
        page.OnValidateEvent+= new System.EventHandler(page_OnValidateEvent);
      }
		}

		#region Implementation of IHelpProvider
		string IHelpProvider.GetHelpFile
		{
			// Help file and link come from the node behind the page, viewed as IHelpNode.
			get { return (page.BaseNode as IHelpNode).HelpFile; }
		}

		string IHelpProvider.GetHelpLink
		{
			get { return (page.BaseNode as IHelpNode).HelpLink; }
		}
    #endregion

    #region Event handler

    private void onInitForm(object sender, System.EventArgs e)
    {
      // Cached here so that apply writes to the same node object the boxes were filled from.
      notificationPage = page.BaseNode as INotificationPage;

      if (notificationPage != null)
      {
        pbGeneralIcon.Image = notificationPage.PageImage;
        tbName.Text = notificationPage.DisplayName;
        // tbCaption holds the node's Name and tbName holds its DisplayName; each box is read-only
        // when the matching Updateable flag is false.
        tbName.ReadOnly = !notificationPage.DisplayNameUpdateable;
        
        tbCaption.Text = notificationPage.Name;
        tbCaption.ReadOnly = ! notificationPage.NameUpdateable;

        // Assigning Text raises TextChanged when the value differs, so filling the boxes already
        // calls page.ActivateApply.
        tbNotification.Text = notificationPage.Notification;
      }
      else
      {
        ((BaseNode)this.page.BaseNode).Snapin.LogManager.Append("Node doesn't support INotificationPage interface");
      }
    }

    private void onCancel(object sender, System.EventArgs e)
    {
    }

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationPage));
            this.pbGeneralIcon = new System.Windows.Forms.PictureBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblNotification = new System.Windows.Forms.Label();
            this.tbNotification = new System.Windows.Forms.TextBox();
            this.lblCaption = new System.Windows.Forms.Label();
            this.tbCaption = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneralIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pbGeneralIcon
            // 
            resources.ApplyResources(this.pbGeneralIcon, "pbGeneralIcon");
            this.pbGeneralIcon.Name = "pbGeneralIcon";
            this.pbGeneralIcon.TabStop = false;
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            this.tbName.ReadOnly = true;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblNotification
            // 
            resources.ApplyResources(this.lblNotification, "lblNotification");
            this.lblNotification.Name = "lblNotification";
            // 
            // tbNotification
            // 
            resources.ApplyResources(this.tbNotification, "tbNotification");
            this.tbNotification.Name = "tbNotification";
            this.tbNotification.TextChanged += new System.EventHandler(this.tbNotification_TextChanged);
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // tbCaption
            // 
            resources.ApplyResources(this.tbCaption, "tbCaption");
            this.tbCaption.Name = "tbCaption";
            this.tbCaption.TextChanged += new System.EventHandler(this.tbCaption_TextChanged);
            // 
            // NotificationPage
            // 
            this.Controls.Add(this.tbCaption);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.tbNotification);
            this.Controls.Add(this.lblNotification);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.pbGeneralIcon);
            resources.ApplyResources(this, "$this");
            this.Name = "NotificationPage";
            this.Load += new System.EventHandler(this.DefaultPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneralIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		
		private void DefaultPage_Load(object sender, System.EventArgs e)
		{
		}

		private void page_OnActivateApplyEvent(object sender, System.EventArgs e)
		{
		}

    private void page_OnApplyEvent(object sender, System.EventArgs e)
    {
      // Name and DisplayName are written only when updateable, so the text of a read-only box is
      // dropped; Notification is written every time.
      if (notificationPage.NameUpdateable)
      {
        notificationPage.Name = tbCaption.Text;
      }
      if (notificationPage.DisplayNameUpdateable)
      {
        notificationPage.DisplayName = tbName.Text;
      }

      notificationPage.Notification = tbNotification.Text;
    }

    private void page_OnPageChangeEvent(object sender, System.EventArgs e)
		{
		}

		private void page_OnPageSwitchRequestEvent(object sender, System.EventArgs e)
		{
		}

		private void page_OnValidateEvent(object sender, System.EventArgs e)
		{
			// The page passes ValidateEventArgs through the plain EventArgs signature, and setting
			// Valid reports the result back.
			ValidateEventArgs validateEA = (ValidateEventArgs) e;
			// Checks run in order and stop at the first failure after a warning box; a name of
			// only spaces is not empty and passes.
			if (tbName.Text == string.Empty)
      {
        MessageBox.Show(this, Resources.Resource_DisplayNameEmpty.GetString(), Resources.Resource_DisplayNameEmpty_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
        validateEA.Valid = false;
        return;
      }

      // An empty notification is allowed; only non-empty text goes through CommonHelpers.Validate.
      if (tbNotification.Text != null && tbNotification.Text != string.Empty)
      {
        if (!CommonHelpers.Validate(tbNotification.Text))
        {
          MessageBox.Show(this, Resources.Resource_EMailInvalid.GetString(), Resources.Resource_EMailInvalid_Caption.GetString(),
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
          validateEA.Valid = false;
          return;
        }
      }

			validateEA.Valid = true;
		}

    #endregion

    /// <summary>
    /// An edit in any of the three boxes enables Apply on the host page.
    /// </summary>
    private void tbName_TextChanged(object sender, System.EventArgs e)
    {
      this.page.ActivateApply();
    }

    private void tbNotification_TextChanged(object sender, System.EventArgs e)
    {
      this.page.ActivateApply();
    }

    private void tbCaption_TextChanged(object sender, System.EventArgs e)
    {
      this.page.ActivateApply();
    }
  }
}
