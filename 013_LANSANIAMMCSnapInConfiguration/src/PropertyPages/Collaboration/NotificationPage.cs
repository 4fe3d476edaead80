/*
 * A WinForms user control used as a property page to show and edit a node's display name, name,
 * notification address and originator address. Assigning PropertyPage hooks the control to the
 * host page's initialize, apply, validate and cancel events. Initialization reads the values from
 * the page's BaseNode through INotificationPage and keeps that interface in a field. Validation
 * checks the text boxes, and apply writes them back through the same interface. Any edit in a text
 * box enables the host's Apply button.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

#endregion

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Collaboration
{
   [System.Runtime.InteropServices.ComVisible(false)]
   public class NotificationPage : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
   {
      private System.Windows.Forms.PictureBox pbGeneralIcon;
      private System.Windows.Forms.TextBox tbName;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Label lblNotification;
      private System.Windows.Forms.TextBox tbNotification;
      private System.Windows.Forms.Label lbNotificationOriginator;
      private System.Windows.Forms.Label lblOriginatorExplanation;
      private System.Windows.Forms.TextBox tbNotificationOriginator;
      private System.Windows.Forms.Label lblCaption;
      private System.Windows.Forms.TextBox tbCaption;
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      public NotificationPage()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Designer components are released only on an explicit Dispose, not during finalization.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
        base.Dispose(disposing);
      }

      private LANSANIA.Adapter.Integration.UI.PropertyPage page;
      /// <summary>
      /// Each assignment adds all four handlers to the new page, so the control expects this to be
      /// set once per host page.
      /// </summary>
      public PropertyPage PropertyPage
      {
         get
         {
            return page;
         }
         set
         {
            page = value;
            page.OnCancelEvent += new EventHandler(onCancel);
            page.OnInitializeFormEvent += new EventHandler(onInitForm);
            page.OnApplyEvent += new EventHandler(page_OnApplyEvent);
            page.OnValidateEvent += new EventHandler(page_OnValidateEvent);
         }
      }

      /// <summary>
      /// Set by onInitForm and then used by the apply handler, so initialization has to run before
      /// apply.
      /// </summary>
      private INotificationPage notificationPage;

      #region IHelpProvider Members
      string IHelpProvider.GetHelpFile
      {
         get
         {
            // The help file and link come from the node itself, which is cast to IHelpNode on each
            // read.
            return (page.BaseNode as IHelpNode).HelpFile;
         }
      }

      string IHelpProvider.GetHelpLink
      {
         get
         {
            return (page.BaseNode as IHelpNode).HelpLink;
         }
      }
      #endregion

      private void onInitForm(object sender, EventArgs e)
      {
         notificationPage = page.BaseNode as INotificationPage;
         // If the node does not implement the interface, the text boxes keep their designer values
         // and only a log entry is written.
         if (null != notificationPage)
         {
            pbGeneralIcon.Image = notificationPage.PageImage;

            // initialize page values with node values
            tbName.Text = notificationPage.DisplayName;
            // Read-only follows the node's update flags, and the apply handler writes back only
            // the fields whose flag is set.
            tbName.ReadOnly = !notificationPage.DisplayNameUpdateable;

            tbCaption.Text = notificationPage.Name;
            tbCaption.ReadOnly = !notificationPage.NameUpdateable;

			this.tbNotification.Text = this.notificationPage.Notification;
			this.tbNotificationOriginator.Text = this.notificationPage.NotificationOriginator;
         }
         else
         {
            (this.page.BaseNode as LANSANIA.MMC.Library.BaseNode).Snapin.LogManager.Append("Node doesn't support INotificationPage interface");
         }
      }
      
      private void onCancel(object sender, EventArgs e)
      {
      }

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NotificationPage));
         this.pbGeneralIcon = new System.Windows.Forms.PictureBox();
         this.tbName = new System.Windows.Forms.TextBox();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.lblNotification = new System.Windows.Forms.Label();
         this.tbNotification = new System.Windows.Forms.TextBox();
         this.lblCaption = new System.Windows.Forms.Label();
         this.tbCaption = new System.Windows.Forms.TextBox();
         this.tbNotificationOriginator = new System.Windows.Forms.TextBox();
         this.lbNotificationOriginator = new System.Windows.Forms.Label();
         this.lblOriginatorExplanation = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // pbGeneralIcon
         // 
         this.pbGeneralIcon.AccessibleDescription = resources.GetString("pbGeneralIcon.AccessibleDescription");
         this.pbGeneralIcon.AccessibleName = resources.GetString("pbGeneralIcon.AccessibleName");
         this.pbGeneralIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbGeneralIcon.Anchor")));
         this.pbGeneralIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbGeneralIcon.BackgroundImage")));
         this.pbGeneralIcon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbGeneralIcon.Dock")));
         this.pbGeneralIcon.Enabled = ((bool)(resources.GetObject("pbGeneralIcon.Enabled")));
         this.pbGeneralIcon.Font = ((System.Drawing.Font)(resources.GetObject("pbGeneralIcon.Font")));
         this.pbGeneralIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbGeneralIcon.Image")));
         this.pbGeneralIcon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbGeneralIcon.ImeMode")));
         this.pbGeneralIcon.Location = ((System.Drawing.Point)(resources.GetObject("pbGeneralIcon.Location")));
         this.pbGeneralIcon.Name = "pbGeneralIcon";
         this.pbGeneralIcon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbGeneralIcon.RightToLeft")));
         this.pbGeneralIcon.Size = ((System.Drawing.Size)(resources.GetObject("pbGeneralIcon.Size")));
         this.pbGeneralIcon.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pbGeneralIcon.SizeMode")));
         this.pbGeneralIcon.TabIndex = ((int)(resources.GetObject("pbGeneralIcon.TabIndex")));
         this.pbGeneralIcon.TabStop = false;
         this.pbGeneralIcon.Text = resources.GetString("pbGeneralIcon.Text");
         this.pbGeneralIcon.Visible = ((bool)(resources.GetObject("pbGeneralIcon.Visible")));
         // 
         // tbName
         // 
         this.tbName.AccessibleDescription = resources.GetString("tbName.AccessibleDescription");
         this.tbName.AccessibleName = resources.GetString("tbName.AccessibleName");
         this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbName.Anchor")));
         this.tbName.AutoSize = ((bool)(resources.GetObject("tbName.AutoSize")));
         this.tbName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbName.BackgroundImage")));
         this.tbName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbName.Dock")));
         this.tbName.Enabled = ((bool)(resources.GetObject("tbName.Enabled")));
         this.tbName.Font = ((System.Drawing.Font)(resources.GetObject("tbName.Font")));
         this.tbName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbName.ImeMode")));
         this.tbName.Location = ((System.Drawing.Point)(resources.GetObject("tbName.Location")));
         this.tbName.MaxLength = ((int)(resources.GetObject("tbName.MaxLength")));
         this.tbName.Multiline = ((bool)(resources.GetObject("tbName.Multiline")));
         this.tbName.Name = "tbName";
         this.tbName.PasswordChar = ((char)(resources.GetObject("tbName.PasswordChar")));
         this.tbName.ReadOnly = true;
         this.tbName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbName.RightToLeft")));
         this.tbName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbName.ScrollBars")));
         this.tbName.Size = ((System.Drawing.Size)(resources.GetObject("tbName.Size")));
         this.tbName.TabIndex = ((int)(resources.GetObject("tbName.TabIndex")));
         this.tbName.Text = resources.GetString("tbName.Text");
         this.tbName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbName.TextAlign")));
         this.tbName.Visible = ((bool)(resources.GetObject("tbName.Visible")));
         this.tbName.WordWrap = ((bool)(resources.GetObject("tbName.WordWrap")));
         this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
         // 
         // groupBox1
         // 
         this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
         this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
         this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
         this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
         this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
         this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
         this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
         this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
         this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
         this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
         this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
         this.groupBox1.TabStop = false;
         this.groupBox1.Text = resources.GetString("groupBox1.Text");
         this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
         // 
         // lblNotification
         // 
         this.lblNotification.AccessibleDescription = resources.GetString("lblNotification.AccessibleDescription");
         this.lblNotification.AccessibleName = resources.GetString("lblNotification.AccessibleName");
         this.lblNotification.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNotification.Anchor")));
         this.lblNotification.AutoSize = ((bool)(resources.GetObject("lblNotification.AutoSize")));
         this.lblNotification.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNotification.Dock")));
         this.lblNotification.Enabled = ((bool)(resources.GetObject("lblNotification.Enabled")));
         this.lblNotification.Font = ((System.Drawing.Font)(resources.GetObject("lblNotification.Font")));
         this.lblNotification.Image = ((System.Drawing.Image)(resources.GetObject("lblNotification.Image")));
         this.lblNotification.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNotification.ImageAlign")));
         this.lblNotification.ImageIndex = ((int)(resources.GetObject("lblNotification.ImageIndex")));
         this.lblNotification.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNotification.ImeMode")));
         this.lblNotification.Location = ((System.Drawing.Point)(resources.GetObject("lblNotification.Location")));
         this.lblNotification.Name = "lblNotification";
         this.lblNotification.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNotification.RightToLeft")));
         this.lblNotification.Size = ((System.Drawing.Size)(resources.GetObject("lblNotification.Size")));
         this.lblNotification.TabIndex = ((int)(resources.GetObject("lblNotification.TabIndex")));
         this.lblNotification.Text = resources.GetString("lblNotification.Text");
         this.lblNotification.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNotification.TextAlign")));
         this.lblNotification.Visible = ((bool)(resources.GetObject("lblNotification.Visible")));
         // 
         // tbNotification
         // 
         this.tbNotification.AccessibleDescription = resources.GetString("tbNotification.AccessibleDescription");
         this.tbNotification.AccessibleName = resources.GetString("tbNotification.AccessibleName");
         this.tbNotification.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbNotification.Anchor")));
         this.tbNotification.AutoSize = ((bool)(resources.GetObject("tbNotification.AutoSize")));
         this.tbNotification.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbNotification.BackgroundImage")));
         this.tbNotification.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbNotification.Dock")));
         this.tbNotification.Enabled = ((bool)(resources.GetObject("tbNotification.Enabled")));
         this.tbNotification.Font = ((System.Drawing.Font)(resources.GetObject("tbNotification.Font")));
         this.tbNotification.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbNotification.ImeMode")));
         this.tbNotification.Location = ((System.Drawing.Point)(resources.GetObject("tbNotification.Location")));
         this.tbNotification.MaxLength = ((int)(resources.GetObject("tbNotification.MaxLength")));
         this.tbNotification.Multiline = ((bool)(resources.GetObject("tbNotification.Multiline")));
         this.tbNotification.Name = "tbNotification";
         this.tbNotification.PasswordChar = ((char)(resources.GetObject("tbNotification.PasswordChar")));
         this.tbNotification.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbNotification.RightToLeft")));
         this.tbNotification.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbNotification.ScrollBars")));
         this.tbNotification.Size = ((System.Drawing.Size)(resources.GetObject("tbNotification.Size")));
         this.tbNotification.TabIndex = ((int)(resources.GetObject("tbNotification.TabIndex")));
         this.tbNotification.Text = resources.GetString("tbNotification.Text");
         this.tbNotification.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbNotification.TextAlign")));
         this.tbNotification.Visible = ((bool)(resources.GetObject("tbNotification.Visible")));
         this.tbNotification.WordWrap = ((bool)(resources.GetObject("tbNotification.WordWrap")));
         this.tbNotification.TextChanged += new System.EventHandler(this.tbNotification_TextChanged);
         // 
         // lblCaption
         // 
         this.lblCaption.AccessibleDescription = resources.GetString("lblCaption.AccessibleDescription");
         this.lblCaption.AccessibleName = resources.GetString("lblCaption.AccessibleName");
         this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCaption.Anchor")));
         this.lblCaption.AutoSize = ((bool)(resources.GetObject("lblCaption.AutoSize")));
         this.lblCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCaption.Dock")));
         this.lblCaption.Enabled = ((bool)(resources.GetObject("lblCaption.Enabled")));
         this.lblCaption.Font = ((System.Drawing.Font)(resources.GetObject("lblCaption.Font")));
         this.lblCaption.Image = ((System.Drawing.Image)(resources.GetObject("lblCaption.Image")));
         this.lblCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCaption.ImageAlign")));
         this.lblCaption.ImageIndex = ((int)(resources.GetObject("lblCaption.ImageIndex")));
         this.lblCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCaption.ImeMode")));
         this.lblCaption.Location = ((System.Drawing.Point)(resources.GetObject("lblCaption.Location")));
         this.lblCaption.Name = "lblCaption";
         this.lblCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCaption.RightToLeft")));
         this.lblCaption.Size = ((System.Drawing.Size)(resources.GetObject("lblCaption.Size")));
         this.lblCaption.TabIndex = ((int)(resources.GetObject("lblCaption.TabIndex")));
         this.lblCaption.Text = resources.GetString("lblCaption.Text");
         this.lblCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCaption.TextAlign")));
         this.lblCaption.Visible = ((bool)(resources.GetObject("lblCaption.Visible")));
         // 
         // tbCaption
         // 
         this.tbCaption.AccessibleDescription = resources.GetString("tbCaption.AccessibleDescription");
         this.tbCaption.AccessibleName = resources.GetString("tbCaption.AccessibleName");
         this.tbCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbCaption.Anchor")));
         this.tbCaption.AutoSize = ((bool)(resources.GetObject("tbCaption.AutoSize")));
         this.tbCaption.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbCaption.BackgroundImage")));
         this.tbCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbCaption.Dock")));
         this.tbCaption.Enabled = ((bool)(resources.GetObject("tbCaption.Enabled")));
         this.tbCaption.Font = ((System.Drawing.Font)(resources.GetObject("tbCaption.Font")));
         this.tbCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbCaption.ImeMode")));
         this.tbCaption.Location = ((System.Drawing.Point)(resources.GetObject("tbCaption.Location")));
         this.tbCaption.MaxLength = ((int)(resources.GetObject("tbCaption.MaxLength")));
         this.tbCaption.Multiline = ((bool)(resources.GetObject("tbCaption.Multiline")));
         this.tbCaption.Name = "tbCaption";
         this.tbCaption.PasswordChar = ((char)(resources.GetObject("tbCaption.PasswordChar")));
         this.tbCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbCaption.RightToLeft")));
         this.tbCaption.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbCaption.ScrollBars")));
         this.tbCaption.Size = ((System.Drawing.Size)(resources.GetObject("tbCaption.Size")));
         this.tbCaption.TabIndex = ((int)(resources.GetObject("tbCaption.TabIndex")));
         this.tbCaption.Text = resources.GetString("tbCaption.Text");
         this.tbCaption.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbCaption.TextAlign")));
         this.tbCaption.Visible = ((bool)(resources.GetObject("tbCaption.Visible")));
         this.tbCaption.WordWrap = ((bool)(resources.GetObject("tbCaption.WordWrap")));
         this.tbCaption.TextChanged += new System.EventHandler(this.tbCaption_TextChanged);
         // 
         // tbNotificationOriginator
         // 
         this.tbNotificationOriginator.AccessibleDescription = resources.GetString("tbNotificationOriginator.AccessibleDescription");
         this.tbNotificationOriginator.AccessibleName = resources.GetString("tbNotificationOriginator.AccessibleName");
         this.tbNotificationOriginator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbNotificationOriginator.Anchor")));
         this.tbNotificationOriginator.AutoSize = ((bool)(resources.GetObject("tbNotificationOriginator.AutoSize")));
         this.tbNotificationOriginator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbNotificationOriginator.BackgroundImage")));
         this.tbNotificationOriginator.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbNotificationOriginator.Dock")));
         this.tbNotificationOriginator.Enabled = ((bool)(resources.GetObject("tbNotificationOriginator.Enabled")));
         this.tbNotificationOriginator.Font = ((System.Drawing.Font)(resources.GetObject("tbNotificationOriginator.Font")));
         this.tbNotificationOriginator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbNotificationOriginator.ImeMode")));
         this.tbNotificationOriginator.Location = ((System.Drawing.Point)(resources.GetObject("tbNotificationOriginator.Location")));
         this.tbNotificationOriginator.MaxLength = ((int)(resources.GetObject("tbNotificationOriginator.MaxLength")));
         this.tbNotificationOriginator.Multiline = ((bool)(resources.GetObject("tbNotificationOriginator.Multiline")));
         this.tbNotificationOriginator.Name = "tbNotificationOriginator";
         this.tbNotificationOriginator.PasswordChar = ((char)(resources.GetObject("tbNotificationOriginator.PasswordChar")));
         this.tbNotificationOriginator.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbNotificationOriginator.RightToLeft")));
         this.tbNotificationOriginator.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbNotificationOriginator.ScrollBars")));
         this.tbNotificationOriginator.Size = ((System.Drawing.Size)(resources.GetObject("tbNotificationOriginator.Size")));
         this.tbNotificationOriginator.TabIndex = ((int)(resources.GetObject("tbNotificationOriginator.TabIndex")));
         this.tbNotificationOriginator.Text = resources.GetString("tbNotificationOriginator.Text");
         this.tbNotificationOriginator.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbNotificationOriginator.TextAlign")));
         this.tbNotificationOriginator.Visible = ((bool)(resources.GetObject("tbNotificationOriginator.Visible")));
         this.tbNotificationOriginator.WordWrap = ((bool)(resources.GetObject("tbNotificationOriginator.WordWrap")));
         this.tbNotificationOriginator.TextChanged += new System.EventHandler(this.tbNotificationOriginator_TextChanged);
         // 
         // lbNotificationOriginator
         // 
         this.lbNotificationOriginator.AccessibleDescription = resources.GetString("lbNotificationOriginator.AccessibleDescription");
         this.lbNotificationOriginator.AccessibleName = resources.GetString("lbNotificationOriginator.AccessibleName");
         this.lbNotificationOriginator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbNotificationOriginator.Anchor")));
         this.lbNotificationOriginator.AutoSize = ((bool)(resources.GetObject("lbNotificationOriginator.AutoSize")));
         this.lbNotificationOriginator.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbNotificationOriginator.Dock")));
         this.lbNotificationOriginator.Enabled = ((bool)(resources.GetObject("lbNotificationOriginator.Enabled")));
         this.lbNotificationOriginator.Font = ((System.Drawing.Font)(resources.GetObject("lbNotificationOriginator.Font")));
         this.lbNotificationOriginator.Image = ((System.Drawing.Image)(resources.GetObject("lbNotificationOriginator.Image")));
         this.lbNotificationOriginator.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNotificationOriginator.ImageAlign")));
         this.lbNotificationOriginator.ImageIndex = ((int)(resources.GetObject("lbNotificationOriginator.ImageIndex")));
         this.lbNotificationOriginator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbNotificationOriginator.ImeMode")));
         this.lbNotificationOriginator.Location = ((System.Drawing.Point)(resources.GetObject("lbNotificationOriginator.Location")));
         this.lbNotificationOriginator.Name = "lbNotificationOriginator";
         this.lbNotificationOriginator.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbNotificationOriginator.RightToLeft")));
         this.lbNotificationOriginator.Size = ((System.Drawing.Size)(resources.GetObject("lbNotificationOriginator.Size")));
         this.lbNotificationOriginator.TabIndex = ((int)(resources.GetObject("lbNotificationOriginator.TabIndex")));
         this.lbNotificationOriginator.Text = resources.GetString("lbNotificationOriginator.Text");
         this.lbNotificationOriginator.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNotificationOriginator.TextAlign")));
         this.lbNotificationOriginator.Visible = ((bool)(resources.GetObject("lbNotificationOriginator.Visible")));
         // 
         // lblOriginatorExplanation
         // 
         this.lblOriginatorExplanation.AccessibleDescription = resources.GetString("lblOriginatorExplanation.AccessibleDescription");
         this.lblOriginatorExplanation.AccessibleName = resources.GetString("lblOriginatorExplanation.AccessibleName");
         this.lblOriginatorExplanation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblOriginatorExplanation.Anchor")));
         this.lblOriginatorExplanation.AutoSize = ((bool)(resources.GetObject("lblOriginatorExplanation.AutoSize")));
         this.lblOriginatorExplanation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblOriginatorExplanation.Dock")));
         this.lblOriginatorExplanation.Enabled = ((bool)(resources.GetObject("lblOriginatorExplanation.Enabled")));
         this.lblOriginatorExplanation.Font = ((System.Drawing.Font)(resources.GetObject("lblOriginatorExplanation.Font")));
         this.lblOriginatorExplanation.Image = ((System.Drawing.Image)(resources.GetObject("lblOriginatorExplanation.Image")));
         this.lblOriginatorExplanation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOriginatorExplanation.ImageAlign")));
         this.lblOriginatorExplanation.ImageIndex = ((int)(resources.GetObject("lblOriginatorExplanation.ImageIndex")));
         this.lblOriginatorExplanation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblOriginatorExplanation.ImeMode")));
         this.lblOriginatorExplanation.Location = ((System.Drawing.Point)(resources.GetObject("lblOriginatorExplanation.Location")));
         this.lblOriginatorExplanation.Name = "lblOriginatorExplanation";
         this.lblOriginatorExplanation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblOriginatorExplanation.RightToLeft")));
         this.lblOriginatorExplanation.Size = ((System.Drawing.Size)(resources.GetObject("lblOriginatorExplanation.Size")));
         this.lblOriginatorExplanation.TabIndex = ((int)(resources.GetObject("lblOriginatorExplanation.TabIndex")));
         this.lblOriginatorExplanation.Text = resources.GetString("lblOriginatorExplanation.Text");
         this.lblOriginatorExplanation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOriginatorExplanation.TextAlign")));
         this.lblOriginatorExplanation.Visible = ((bool)(resources.GetObject("lblOriginatorExplanation.Visible")));
         // 
         // NotificationPage
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.tbNotificationOriginator);
         this.Controls.Add(this.lblOriginatorExplanation);
         this.Controls.Add(this.lbNotificationOriginator);
         this.Controls.Add(this.tbCaption);
         this.Controls.Add(this.lblCaption);
         this.Controls.Add(this.tbNotification);
         this.Controls.Add(this.lblNotification);
         this.Controls.Add(this.groupBox1);
         this.Controls.Add(this.tbName);
         this.Controls.Add(this.pbGeneralIcon);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "NotificationPage";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);
      }
		
      #endregion

      private void page_OnApplyEvent(object sender, EventArgs e)
      {
         // assign values
         if (notificationPage.NameUpdateable)
            notificationPage.Name = tbCaption.Text;
         if (notificationPage.DisplayNameUpdateable)
            notificationPage.DisplayName = tbName.Text;
         notificationPage.Notification = tbNotification.Text;
         notificationPage.NotificationOriginator = tbNotificationOriginator.Text;
      }

      private void page_OnValidateEvent(object sender, EventArgs e)
      {
         // The host is expected to pass ValidateEventArgs here; Valid is the only result it reads.
         ValidateEventArgs ev = e as ValidateEventArgs;
         // The checks run in order: display name, then notification address, then originator
         // address. The first one that fails shows a warning and returns with Valid false. For
         // example, with a name "X", an empty notification and an originator "abc" that
         // CommonHelpers.Validate rejects, only the originator warning appears.
         if (tbName.Text == string.Empty)															// DisplayName cant be empty
         {
            MessageBox.Show(this, Resource_DisplayNameEmpty.GetString(), Resource_DisplayNameEmpty_Caption.GetString(),
               MessageBoxButtons.OK, MessageBoxIcon.Warning);
            ev.Valid = false;
            return;
         }
         // An empty address passes, so these fields are optional and are checked only when filled
         // in.
         if (null != tbNotification.Text && tbNotification.Text != string.Empty && !CommonHelpers.Validate(tbNotification.Text))
         {
            MessageBox.Show(this, Resource_EMailInvalid.GetString(), Resource_EMailInvalid_Caption.GetString(),
               MessageBoxButtons.OK, MessageBoxIcon.Warning);
            ev.Valid = false;
            return;
         }
         if (null != tbNotificationOriginator.Text && tbNotificationOriginator.Text != string.Empty && !CommonHelpers.Validate(tbNotificationOriginator.Text))
         {
            MessageBox.Show(this, Resource_OriginatorEmailInvalid.GetString(), Resource_OriginatorEmailInvalid_Caption.GetString(),
               MessageBoxButtons.OK, MessageBoxIcon.Warning);
            ev.Valid = false;
            return;
         }
         // Valid is set to true only after all three checks have passed.
         ev.Valid = true;
         return;
      }

      /// <summary>
      /// Each text change, including the one made while loading the values, calls ActivateApply on
      /// the host page.
      /// </summary>
      private void tbName_TextChanged(object sender, EventArgs e)
      {
         page.ActivateApply(); 
      }

      private void tbNotification_TextChanged(object sender, EventArgs e)
      {
         page.ActivateApply();
      }

      private void tbCaption_TextChanged(object sender, EventArgs e)
      {
         page.ActivateApply();
      }

      private void tbNotificationOriginator_TextChanged(object sender, EventArgs e)
      {
         page.ActivateApply();
      }
   }
}
