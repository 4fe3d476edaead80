/*
 * Wizard page that asks for an optional administrator e-mail address. Next is always enabled, and
 * Finish is enabled only while the text box is empty or holds an address that
 * CommonHelpers.Validate accepts. Each activation removes any stored "EMail" entry, and moving to
 * the next page stores the current text under that key.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCollaboration
{
	/// <summary>
	/// Zusammenfassende Beschreibung für AdminMailPage.
	/// </summary>
	public class AdminMailPage : WizardPageInterior
	{
		private System.Windows.Forms.TextBox tbMail;
		private System.Windows.Forms.Label lblMail;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="AdminMailPage"/>-Klasse.
		/// </summary>
		public AdminMailPage()
		{
			// Erforderlich für die Windows Form-Designer-Unterstützung
			InitializeComponent();

			// Must run after InitializeComponent, which sets the header image from the form's
			// resources; this call replaces that image.
			headerPicture.Image = Configuration.Resources.Resource_Image_Collaboration_Large.GetImage ();
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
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

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdminMailPage));
			this.tbMail = new System.Windows.Forms.TextBox();
			this.lblMail = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Text = resources.GetString("titleLabel.Text");
			// 
			// subtitleLabel
			// 
			this.subtitleLabel.Name = "subtitleLabel";
			this.subtitleLabel.Text = resources.GetString("subtitleLabel.Text");
			// 
			// headerPanel
			// 
			this.headerPanel.Name = "headerPanel";
			// 
			// headerPicture
			// 
			this.headerPicture.Image = ((System.Drawing.Image)(resources.GetObject("headerPicture.Image")));
			this.headerPicture.Name = "headerPicture";
			// 
			// headerSeparator
			// 
			this.headerSeparator.Name = "headerSeparator";
			// 
			// tbMail
			// 
			this.tbMail.AccessibleDescription = ((string)(resources.GetObject("tbMail.AccessibleDescription")));
			this.tbMail.AccessibleName = ((string)(resources.GetObject("tbMail.AccessibleName")));
			this.tbMail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbMail.Anchor")));
			this.tbMail.AutoSize = ((bool)(resources.GetObject("tbMail.AutoSize")));
			this.tbMail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbMail.BackgroundImage")));
			this.tbMail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbMail.Dock")));
			this.tbMail.Enabled = ((bool)(resources.GetObject("tbMail.Enabled")));
			this.tbMail.Font = ((System.Drawing.Font)(resources.GetObject("tbMail.Font")));
			this.tbMail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbMail.ImeMode")));
			this.tbMail.Location = ((System.Drawing.Point)(resources.GetObject("tbMail.Location")));
			this.tbMail.MaxLength = ((int)(resources.GetObject("tbMail.MaxLength")));
			this.tbMail.Multiline = ((bool)(resources.GetObject("tbMail.Multiline")));
			this.tbMail.Name = "tbMail";
			this.tbMail.PasswordChar = ((char)(resources.GetObject("tbMail.PasswordChar")));
			this.tbMail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbMail.RightToLeft")));
			this.tbMail.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbMail.ScrollBars")));
			this.tbMail.Size = ((System.Drawing.Size)(resources.GetObject("tbMail.Size")));
			this.tbMail.TabIndex = ((int)(resources.GetObject("tbMail.TabIndex")));
			this.tbMail.Text = resources.GetString("tbMail.Text");
			this.tbMail.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbMail.TextAlign")));
			this.tbMail.Visible = ((bool)(resources.GetObject("tbMail.Visible")));
			this.tbMail.WordWrap = ((bool)(resources.GetObject("tbMail.WordWrap")));
			this.tbMail.TextChanged += new System.EventHandler(this.tbMail_TextChanged);
			// 
			// lblMail
			// 
			this.lblMail.AccessibleDescription = ((string)(resources.GetObject("lblMail.AccessibleDescription")));
			this.lblMail.AccessibleName = ((string)(resources.GetObject("lblMail.AccessibleName")));
			this.lblMail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMail.Anchor")));
			this.lblMail.AutoSize = ((bool)(resources.GetObject("lblMail.AutoSize")));
			this.lblMail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMail.Dock")));
			this.lblMail.Enabled = ((bool)(resources.GetObject("lblMail.Enabled")));
			this.lblMail.Font = ((System.Drawing.Font)(resources.GetObject("lblMail.Font")));
			this.lblMail.Image = ((System.Drawing.Image)(resources.GetObject("lblMail.Image")));
			this.lblMail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMail.ImageAlign")));
			this.lblMail.ImageIndex = ((int)(resources.GetObject("lblMail.ImageIndex")));
			this.lblMail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMail.ImeMode")));
			this.lblMail.Location = ((System.Drawing.Point)(resources.GetObject("lblMail.Location")));
			this.lblMail.Name = "lblMail";
			this.lblMail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMail.RightToLeft")));
			this.lblMail.Size = ((System.Drawing.Size)(resources.GetObject("lblMail.Size")));
			this.lblMail.TabIndex = ((int)(resources.GetObject("lblMail.TabIndex")));
			this.lblMail.Text = resources.GetString("lblMail.Text");
			this.lblMail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMail.TextAlign")));
			this.lblMail.Visible = ((bool)(resources.GetObject("lblMail.Visible")));
			// 
			// AdminMailPage
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.tbMail);
			this.Controls.Add(this.lblMail);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "AdminMailPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.headerPanel, 0);
			this.Controls.SetChildIndex(this.headerSeparator, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.subtitleLabel, 0);
			this.Controls.SetChildIndex(this.headerPicture, 0);
			this.Controls.SetChildIndex(this.lblMail, 0);
			this.Controls.SetChildIndex(this.tbMail, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void tbMail_TextChanged(object sender, System.EventArgs e)
		{
			// Rebuilt on every keystroke. For example, an empty box gives Next|Finish, and text
			// that fails Validate gives Next only.
			SetWizardButtons (WizardButton.Next | (CheckEnabled () ? WizardButton.Finish : WizardButton.None));		
		}

		/// <summary>
		/// Überprüft ob die Eingabe gültig ist, damit der Finish-Button aktiviert werden kann.
		/// </summary>
		protected override bool CheckEnabled ()
		{
			// An empty address counts as valid, so the user can finish without giving an address.
			return tbMail.Text.Length == 0 || MMC.SnapIn.Configuration.Misc.CommonHelpers.Validate (tbMail.Text);
		}

		public override bool OnSetActive ()
		{
			if (!base.OnSetActive ())
				return false;

			SetWizardButtons (WizardButton.Next | (CheckEnabled () ? WizardButton.Finish : WizardButton.None));

			// Removes a value stored by an earlier pass through this page (for example after going
			// Back), so OnWizardNext can add the key again without meeting an existing entry.
			if (((WizardFormBase)this.Parent).Settings.ContainsKey("EMail"))
				((WizardFormBase)this.Parent).Settings.Remove ("EMail");

			return true;
		}

		/// <summary>
		/// The address is stored only when the user moves Next, and it is stored even when the box
		/// is empty.
		/// </summary>
		public override string OnWizardNext ()
		{
			((WizardFormBase)this.Parent).Settings.Add("EMail", tbMail.Text);
			return base.OnWizardNext ();
		}

	}
}
