/*
 * Lets the user choose where the source values of a table-based correlation come from: either
 * supplied by a component, picked as an application and then one of its identity providers, or
 * entered manually. OnSetActive reads choices left in the shared Settings dictionary by an earlier
 * visit, removes those keys and refills the application combo box. Changing the combo box
 * selection refills the identity provider list. OnWizardNext and OnWizardBack both remove all four
 * Source keys and write the current choices back. Each control's change handler re-evaluates
 * CheckEnabled to enable or disable Next.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation
{
	/// <summary>
	/// Summary description for CorrelationTableBasedSourcePage.
	/// </summary>
	public class CorrelationTableBasedSourcePage : WizardPageInterior
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Label lblSelectApplication;
		private System.Windows.Forms.ComboBox cmbApplications;
		private System.Windows.Forms.Label lblDocument;
		private System.Windows.Forms.ListView lbIdentities;
		private System.Windows.Forms.ColumnHeader clIdentityProviderType;
		private System.Windows.Forms.ColumnHeader clName;

		private System.Windows.Forms.RadioButton rbProvidedByAISComponentSource;
		private System.Windows.Forms.RadioButton rbManuallyEnteredSourceValuesSource;

		private System.ComponentModel.IContainer components = null;

		private LANSANIA.MMC.SnapIn.Configuration.Models.CollaborationModel collaborationModel;

		/// <summary>
		/// Remembered selection, restored by ListApplications (matched against DisplayName) and
		/// ListIdentityProviders (matched against IdentityProviderName) when the lists are rebuilt.
		/// </summary>
		private string currentApplication;
		private string currentIdentityProviderName;

		public CorrelationTableBasedSourcePage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs after InitializeComponent, so it replaces the header image that
			// InitializeComponent loaded from the page's resources.
			headerPicture.Image = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_Image_Correlation_Large.GetImage();
		}

		public override bool OnSetActive()
		{
			// If the base page refuses activation, no settings are read or consumed.
			if( !base.OnSetActive() )
				return false;

			collaborationModel = Settings["CollaborationModel"] as CollaborationModel;

			if( Settings.ContainsKey("SourceCorrelationInputType") )
			{
				// The stored choice is used up here; it is written again by OnWizardNext or
				// OnWizardBack when the page is left.
				rbProvidedByAISComponentSource.Checked = ((CorrelationInputType)Settings["SourceCorrelationInputType"]).Equals(CorrelationInputType.ProvidedByAnAISComponent);
				rbManuallyEnteredSourceValuesSource.Checked = ((CorrelationInputType)Settings["SourceCorrelationInputType"]).Equals(CorrelationInputType.EnterSourceCodeManually);

				Settings.Remove("SourceCorrelationInputType");
			}
			else
			{
				// With no stored choice, the component option is the default.
				rbProvidedByAISComponentSource.Enabled = true;
				rbProvidedByAISComponentSource.Checked = true;
			}

			if( Settings.ContainsKey("SourceApplication") )
			{
				// The application is remembered only by its display name. The provider name field
				// keeps its previous value when no name was stored.
				currentApplication = ((ApplicationInfo)Settings["SourceApplication"]).DisplayName;
 
				if( Settings.ContainsKey("SourceIdentityProviderName") )
					currentIdentityProviderName = (string) Settings["SourceIdentityProviderName"];

				Settings.Remove("SourceApplication");
				Settings.Remove("SourceIdentityProviderName");
			}

			// Cleared so the list is empty if there are no applications. Otherwise selecting an
			// application below refills it through cmbApplications_SelectedIndexChanged.
			lbIdentities.Items.Clear();
		
			try
			{
				ListApplications();
			}
			catch(SocketException)
			{
				// A SocketException while listing applications is treated as a lost server: both
				// buttons are disabled and activation is refused.
				MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Reset buttons
				SetWizardButtons(WizardButton.DisabledBack | WizardButton.DisabledNext);

				// don't allow to active this page
				return false;
			}

			// Next is enabled only if the restored state already satisfies CheckEnabled.
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));

			// Allow to active this page
			return true;
		}

		/// <summary>
		/// Fills the combo box with one ApplicationItem per application and selects the one whose
		/// display name matches currentApplication, or index 0 if none matches. For example, with
		/// applications A, B and C and currentApplication "B", index 1 is selected. With duplicate
		/// names, the last match wins.
		/// </summary>
		private void ListApplications()
		{
			cmbApplications.BeginUpdate();

			try
			{
				cmbApplications.Items.Clear();

				ApplicationItem application;
				int i = 0, applicationIndex = 0;

				// Go through the ManagedApplications
				foreach(ApplicationInfo applicationInfo in ((CollaborationModel)Settings["CollaborationModel"]).CollaborationInfo.ApplicationInfos)
				{
					application = new ApplicationItem(applicationInfo);
					cmbApplications.Items.Add(application);

					// Check if the current application was selected before
					if( applicationInfo.DisplayName == currentApplication )
						applicationIndex = i;

					i++;

				}

				// Setting SelectedIndex fires cmbApplications_SelectedIndexChanged, which builds
				// the identity list. With no applications, nothing is selected and the list stays
				// empty.
				if( cmbApplications.Items.Count > 0 )
					cmbApplications.SelectedIndex = applicationIndex;
			}
			finally
			{
				cmbApplications.EndUpdate();
			}
		}

		/// <summary>
		/// Lists the selected application's identity providers in a fixed order: each provider
		/// entity, followed by its provider associations, then the provider identities. An
		/// association is listed only when its parent entity is itself a provider. The counter i
		/// advances only for added rows, so it equals the row index. For example, entity E1 with
		/// association A1 and identity I1 gives rows 0, 1, 2, and a remembered name matching I1
		/// selects row 2. Without a match, row 0 is selected.
		/// </summary>
		private void ListIdentityProviders()
		{
			ListViewItem item;

			int i = 0, identityProviderIndex = 0;

			lbIdentities.BeginUpdate();

			try
			{
				lbIdentities.Items.Clear();

				// First iterate through the Entities
				foreach(EntityInfo entityInfo in ((ApplicationItem)cmbApplications.SelectedItem).ApplicationInfo.EntityInfos)
				{
					if(entityInfo.IsIdentityProvider)
					{
						// The Tag keeps the model object, and the third column holds the type name
						// that OnWizardNext and OnWizardBack compare to decide which cast to use.
						item = new ListViewItem(entityInfo.DisplayName);
						item.Tag = entityInfo;
						item.SubItems.Add(entityInfo.IdentityProviderName);
						item.SubItems.Add(IdentityProviderType.Entity.ToString());

						lbIdentities.Items.Add(item);

						// Check if the current identity provider was selected before
						if( entityInfo.IdentityProviderName == currentIdentityProviderName )
							identityProviderIndex = i;
				
						i++;

						// Now iterate through the Associations of the current Entity
						foreach(AssociationInfo associationInfo in entityInfo.AssociationInfos)
						{
							if(associationInfo.IsIdentityProvider)
							{
								item = new ListViewItem(associationInfo.DisplayName);
								item.Tag = associationInfo;
								item.SubItems.Add(associationInfo.IdentityProviderName);
								item.SubItems.Add(IdentityProviderType.Association.ToString());

								lbIdentities.Items.Add(item);

								// Check if the current identity provider was selected before
								if( associationInfo.IdentityProviderName == currentIdentityProviderName )
									identityProviderIndex = i;
		
								i++;
							}
						}
					}
				}

				// Now list the Identities of the ManagedApplication
				foreach(IdentityInfo identityInfo in ((ApplicationItem)cmbApplications.SelectedItem).ApplicationInfo.IdentityInfos)
				{
					if(identityInfo.IsIdentityProvider)
					{
						item = new ListViewItem(identityInfo.DisplayName);
						item.Tag = identityInfo;
						item.SubItems.Add(identityInfo.IdentityProviderName);
						item.SubItems.Add(IdentityProviderType.Identity.ToString());

						lbIdentities.Items.Add(item);

						// Check if the current identity provider was selected before
						if( identityInfo.IdentityProviderName == currentIdentityProviderName )
							identityProviderIndex = i;
		
						i++;
					}
				}

				// Selecting a row fires lbIdentities_SelectedIndexChanged, which updates the
				// buttons.
				if( lbIdentities.Items.Count > 0 )
					lbIdentities.Items[identityProviderIndex].Selected = true;
			}
			finally
			{
				lbIdentities.EndUpdate();
			}
		}

		/// <summary>
		/// Next is allowed when manual entry is chosen, or when the component option is chosen and
		/// exactly one identity provider row is selected.
		/// </summary>
		protected override bool CheckEnabled()
		{
			return ((lbIdentities.SelectedItems.Count.Equals(1) && rbProvidedByAISComponentSource.Checked) 
					|| rbManuallyEnteredSourceValuesSource.Checked);
			}

		/// <summary>
		/// Disposes designer components only on an explicit dispose, then lets the base page
		/// release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Removes all four Source keys before adding, so each key holds only the current choice.
		/// The component path jumps straight to the target page by name; the manual path leaves the
		/// next page to the base class.
		/// </summary>
		public override string OnWizardNext()
		{
			// Clear previously stored data
			Settings.Remove("SourceCorrelationInputType");
			Settings.Remove("SourceApplication");
			Settings.Remove("SourceIdentityProviderName");
			Settings.Remove("SourceIdentityProviderType");

			// If the user enters drag and drops the correlation
			if( rbProvidedByAISComponentSource.Checked )
			{
				// Store the Correlation type
				Settings.Add("SourceCorrelationInputType", CorrelationInputType.ProvidedByAnAISComponent);

				// Store public source application
				Settings.Add("SourceApplication", ((ApplicationItem)cmbApplications.SelectedItem).ApplicationInfo);

				// The provider keys are added only when a row is selected. Because the third
				// column text equals exactly one type name, at most one of the three blocks below
				// runs.
				if( lbIdentities.SelectedItems.Count != 0 )
				{
					// The Tag is cast to the type named in the third column, which
					// ListIdentityProviders set together with the Tag.
					if(lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Entity.ToString())
					{
						Settings.Add("SourceIdentityProviderType", IdentityProviderType.Entity);
						Settings.Add("SourceIdentityProviderName", ((EntityInfo)lbIdentities.SelectedItems[0].Tag).IdentityProviderName);
					}

					if(lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Identity.ToString())
					{
						Settings.Add("SourceIdentityProviderType", IdentityProviderType.Identity);
						Settings.Add("SourceIdentityProviderName", ((IdentityInfo)lbIdentities.SelectedItems[0].Tag).IdentityProviderName);
					}

					if(lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Association.ToString())
					{
						Settings.Add("SourceIdentityProviderType", IdentityProviderType.Association);
						Settings.Add("SourceIdentityProviderName", ((AssociationInfo)lbIdentities.SelectedItems[0].Tag).IdentityProviderName);
					}
				}

				return "CorrelationTableBasedTargetPage";
			}
			else
			{
				// Store the Correlation type
				Settings.Add("SourceCorrelationInputType", CorrelationInputType.EnterSourceCodeManually);

				// Go to the next page
				return base.OnWizardNext();
			}

		}

		/// <summary>
		/// Saves the same state as OnWizardNext so OnSetActive can restore it if the user returns.
		/// Unlike OnWizardNext, it tolerates having no application selected.
		/// </summary>
		public override string OnWizardBack()
		{
			// Clear previously stored data
			Settings.Remove("SourceCorrelationInputType");
			Settings.Remove("SourceApplication");
			Settings.Remove("SourceIdentityProviderName");
			Settings.Remove("SourceIdentityProviderType");

			// If the user enters drag and drops the correlation
			if( rbProvidedByAISComponentSource.Checked )
			{
				// Store the Correlation type
				Settings.Add("SourceCorrelationInputType", CorrelationInputType.ProvidedByAnAISComponent);

				// Store public source application
				if( cmbApplications.SelectedItem != null )
					Settings.Add("SourceApplication", ((ApplicationItem)cmbApplications.SelectedItem).ApplicationInfo);

				if( lbIdentities.SelectedItems.Count != 0 )
				{
					if(lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Entity.ToString())
					{
						Settings.Add("SourceIdentityProviderType", IdentityProviderType.Entity);
						Settings.Add("SourceIdentityProviderName", ((EntityInfo)lbIdentities.SelectedItems[0].Tag).IdentityProviderName);
					}

					if(lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Identity.ToString())
					{
						Settings.Add("SourceIdentityProviderType", IdentityProviderType.Identity);
						Settings.Add("SourceIdentityProviderName", ((IdentityInfo)lbIdentities.SelectedItems[0].Tag).IdentityProviderName);
					}

					if(lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Association.ToString())
					{
						Settings.Add("SourceIdentityProviderType", IdentityProviderType.Association);
						Settings.Add("SourceIdentityProviderName", ((AssociationInfo)lbIdentities.SelectedItems[0].Tag).IdentityProviderName);
					}
				}

			}
			else
			{
				// Store the Correlation type
				Settings.Add("SourceCorrelationInputType", CorrelationInputType.EnterSourceCodeManually);
			}

			// Navigation back is always left to the base class, whichever option is chosen.
			return base.OnWizardBack();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CorrelationTableBasedSourcePage));
			this.rbProvidedByAISComponentSource = new System.Windows.Forms.RadioButton();
			this.lblSelectApplication = new System.Windows.Forms.Label();
			this.cmbApplications = new System.Windows.Forms.ComboBox();
			this.lblDocument = new System.Windows.Forms.Label();
			this.lbIdentities = new System.Windows.Forms.ListView();
			this.clIdentityProviderType = new System.Windows.Forms.ColumnHeader();
			this.clName = new System.Windows.Forms.ColumnHeader();
			this.rbManuallyEnteredSourceValuesSource = new System.Windows.Forms.RadioButton();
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
			// rbProvidedByAISComponentSource
			// 
			this.rbProvidedByAISComponentSource.AccessibleDescription = resources.GetString("rbProvidedByAISComponentSource.AccessibleDescription");
			this.rbProvidedByAISComponentSource.AccessibleName = resources.GetString("rbProvidedByAISComponentSource.AccessibleName");
			this.rbProvidedByAISComponentSource.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbProvidedByAISComponentSource.Anchor")));
			this.rbProvidedByAISComponentSource.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbProvidedByAISComponentSource.Appearance")));
			this.rbProvidedByAISComponentSource.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbProvidedByAISComponentSource.BackgroundImage")));
			this.rbProvidedByAISComponentSource.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbProvidedByAISComponentSource.CheckAlign")));
			this.rbProvidedByAISComponentSource.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbProvidedByAISComponentSource.Dock")));
			this.rbProvidedByAISComponentSource.Enabled = ((bool)(resources.GetObject("rbProvidedByAISComponentSource.Enabled")));
			this.rbProvidedByAISComponentSource.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbProvidedByAISComponentSource.FlatStyle")));
			this.rbProvidedByAISComponentSource.Font = ((System.Drawing.Font)(resources.GetObject("rbProvidedByAISComponentSource.Font")));
			this.rbProvidedByAISComponentSource.Image = ((System.Drawing.Image)(resources.GetObject("rbProvidedByAISComponentSource.Image")));
			this.rbProvidedByAISComponentSource.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbProvidedByAISComponentSource.ImageAlign")));
			this.rbProvidedByAISComponentSource.ImageIndex = ((int)(resources.GetObject("rbProvidedByAISComponentSource.ImageIndex")));
			this.rbProvidedByAISComponentSource.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbProvidedByAISComponentSource.ImeMode")));
			this.rbProvidedByAISComponentSource.Location = ((System.Drawing.Point)(resources.GetObject("rbProvidedByAISComponentSource.Location")));
			this.rbProvidedByAISComponentSource.Name = "rbProvidedByAISComponentSource";
			this.rbProvidedByAISComponentSource.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbProvidedByAISComponentSource.RightToLeft")));
			this.rbProvidedByAISComponentSource.Size = ((System.Drawing.Size)(resources.GetObject("rbProvidedByAISComponentSource.Size")));
			this.rbProvidedByAISComponentSource.TabIndex = ((int)(resources.GetObject("rbProvidedByAISComponentSource.TabIndex")));
			this.rbProvidedByAISComponentSource.TabStop = true;
			this.rbProvidedByAISComponentSource.Text = resources.GetString("rbProvidedByAISComponentSource.Text");
			this.rbProvidedByAISComponentSource.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbProvidedByAISComponentSource.TextAlign")));
			this.rbProvidedByAISComponentSource.Visible = ((bool)(resources.GetObject("rbProvidedByAISComponentSource.Visible")));
			this.rbProvidedByAISComponentSource.CheckedChanged += new System.EventHandler(this.rbProvidedByAISComponentSource_CheckedChanged);
			// 
			// lblSelectApplication
			// 
			this.lblSelectApplication.AccessibleDescription = resources.GetString("lblSelectApplication.AccessibleDescription");
			this.lblSelectApplication.AccessibleName = resources.GetString("lblSelectApplication.AccessibleName");
			this.lblSelectApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSelectApplication.Anchor")));
			this.lblSelectApplication.AutoSize = ((bool)(resources.GetObject("lblSelectApplication.AutoSize")));
			this.lblSelectApplication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSelectApplication.Dock")));
			this.lblSelectApplication.Enabled = ((bool)(resources.GetObject("lblSelectApplication.Enabled")));
			this.lblSelectApplication.Font = ((System.Drawing.Font)(resources.GetObject("lblSelectApplication.Font")));
			this.lblSelectApplication.Image = ((System.Drawing.Image)(resources.GetObject("lblSelectApplication.Image")));
			this.lblSelectApplication.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelectApplication.ImageAlign")));
			this.lblSelectApplication.ImageIndex = ((int)(resources.GetObject("lblSelectApplication.ImageIndex")));
			this.lblSelectApplication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSelectApplication.ImeMode")));
			this.lblSelectApplication.Location = ((System.Drawing.Point)(resources.GetObject("lblSelectApplication.Location")));
			this.lblSelectApplication.Name = "lblSelectApplication";
			this.lblSelectApplication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSelectApplication.RightToLeft")));
			this.lblSelectApplication.Size = ((System.Drawing.Size)(resources.GetObject("lblSelectApplication.Size")));
			this.lblSelectApplication.TabIndex = ((int)(resources.GetObject("lblSelectApplication.TabIndex")));
			this.lblSelectApplication.Text = resources.GetString("lblSelectApplication.Text");
			this.lblSelectApplication.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelectApplication.TextAlign")));
			this.lblSelectApplication.Visible = ((bool)(resources.GetObject("lblSelectApplication.Visible")));
			// 
			// cmbApplications
			// 
			this.cmbApplications.AccessibleDescription = resources.GetString("cmbApplications.AccessibleDescription");
			this.cmbApplications.AccessibleName = resources.GetString("cmbApplications.AccessibleName");
			this.cmbApplications.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbApplications.Anchor")));
			this.cmbApplications.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbApplications.BackgroundImage")));
			this.cmbApplications.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbApplications.Dock")));
			this.cmbApplications.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbApplications.Enabled = ((bool)(resources.GetObject("cmbApplications.Enabled")));
			this.cmbApplications.Font = ((System.Drawing.Font)(resources.GetObject("cmbApplications.Font")));
			this.cmbApplications.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbApplications.ImeMode")));
			this.cmbApplications.IntegralHeight = ((bool)(resources.GetObject("cmbApplications.IntegralHeight")));
			this.cmbApplications.ItemHeight = ((int)(resources.GetObject("cmbApplications.ItemHeight")));
			this.cmbApplications.Location = ((System.Drawing.Point)(resources.GetObject("cmbApplications.Location")));
			this.cmbApplications.MaxDropDownItems = ((int)(resources.GetObject("cmbApplications.MaxDropDownItems")));
			this.cmbApplications.MaxLength = ((int)(resources.GetObject("cmbApplications.MaxLength")));
			this.cmbApplications.Name = "cmbApplications";
			this.cmbApplications.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbApplications.RightToLeft")));
			this.cmbApplications.Size = ((System.Drawing.Size)(resources.GetObject("cmbApplications.Size")));
			this.cmbApplications.TabIndex = ((int)(resources.GetObject("cmbApplications.TabIndex")));
			this.cmbApplications.Text = resources.GetString("cmbApplications.Text");
			this.cmbApplications.Visible = ((bool)(resources.GetObject("cmbApplications.Visible")));
			this.cmbApplications.SelectedIndexChanged += new System.EventHandler(this.cmbApplications_SelectedIndexChanged);
			// 
			// lblDocument
			// 
			this.lblDocument.AccessibleDescription = resources.GetString("lblDocument.AccessibleDescription");
			this.lblDocument.AccessibleName = resources.GetString("lblDocument.AccessibleName");
			this.lblDocument.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDocument.Anchor")));
			this.lblDocument.AutoSize = ((bool)(resources.GetObject("lblDocument.AutoSize")));
			this.lblDocument.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDocument.Dock")));
			this.lblDocument.Enabled = ((bool)(resources.GetObject("lblDocument.Enabled")));
			this.lblDocument.Font = ((System.Drawing.Font)(resources.GetObject("lblDocument.Font")));
			this.lblDocument.Image = ((System.Drawing.Image)(resources.GetObject("lblDocument.Image")));
			this.lblDocument.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDocument.ImageAlign")));
			this.lblDocument.ImageIndex = ((int)(resources.GetObject("lblDocument.ImageIndex")));
			this.lblDocument.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDocument.ImeMode")));
			this.lblDocument.Location = ((System.Drawing.Point)(resources.GetObject("lblDocument.Location")));
			this.lblDocument.Name = "lblDocument";
			this.lblDocument.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDocument.RightToLeft")));
			this.lblDocument.Size = ((System.Drawing.Size)(resources.GetObject("lblDocument.Size")));
			this.lblDocument.TabIndex = ((int)(resources.GetObject("lblDocument.TabIndex")));
			this.lblDocument.Text = resources.GetString("lblDocument.Text");
			this.lblDocument.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDocument.TextAlign")));
			this.lblDocument.Visible = ((bool)(resources.GetObject("lblDocument.Visible")));
			// 
			// lbIdentities
			// 
			this.lbIdentities.AccessibleDescription = resources.GetString("lbIdentities.AccessibleDescription");
			this.lbIdentities.AccessibleName = resources.GetString("lbIdentities.AccessibleName");
			this.lbIdentities.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lbIdentities.Alignment")));
			this.lbIdentities.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbIdentities.Anchor")));
			this.lbIdentities.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lbIdentities.BackgroundImage")));
			this.lbIdentities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.clIdentityProviderType,
																						this.clName});
			this.lbIdentities.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbIdentities.Dock")));
			this.lbIdentities.Enabled = ((bool)(resources.GetObject("lbIdentities.Enabled")));
			this.lbIdentities.Font = ((System.Drawing.Font)(resources.GetObject("lbIdentities.Font")));
			this.lbIdentities.FullRowSelect = true;
			this.lbIdentities.HideSelection = false;
			this.lbIdentities.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbIdentities.ImeMode")));
			this.lbIdentities.LabelWrap = ((bool)(resources.GetObject("lbIdentities.LabelWrap")));
			this.lbIdentities.Location = ((System.Drawing.Point)(resources.GetObject("lbIdentities.Location")));
			this.lbIdentities.Name = "lbIdentities";
			this.lbIdentities.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbIdentities.RightToLeft")));
			this.lbIdentities.Size = ((System.Drawing.Size)(resources.GetObject("lbIdentities.Size")));
			this.lbIdentities.TabIndex = ((int)(resources.GetObject("lbIdentities.TabIndex")));
			this.lbIdentities.Text = resources.GetString("lbIdentities.Text");
			this.lbIdentities.View = System.Windows.Forms.View.Details;
			this.lbIdentities.Visible = ((bool)(resources.GetObject("lbIdentities.Visible")));
			this.lbIdentities.SelectedIndexChanged += new System.EventHandler(this.lbIdentities_SelectedIndexChanged);
			// 
			// clIdentityProviderType
			// 
			this.clIdentityProviderType.Text = resources.GetString("clIdentityProviderType.Text");
			this.clIdentityProviderType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("clIdentityProviderType.TextAlign")));
			this.clIdentityProviderType.Width = ((int)(resources.GetObject("clIdentityProviderType.Width")));
			// 
			// clName
			// 
			this.clName.Text = resources.GetString("clName.Text");
			this.clName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("clName.TextAlign")));
			this.clName.Width = ((int)(resources.GetObject("clName.Width")));
			// 
			// rbManuallyEnteredSourceValuesSource
			// 
			this.rbManuallyEnteredSourceValuesSource.AccessibleDescription = resources.GetString("rbManuallyEnteredSourceValuesSource.AccessibleDescription");
			this.rbManuallyEnteredSourceValuesSource.AccessibleName = resources.GetString("rbManuallyEnteredSourceValuesSource.AccessibleName");
			this.rbManuallyEnteredSourceValuesSource.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbManuallyEnteredSourceValuesSource.Anchor")));
			this.rbManuallyEnteredSourceValuesSource.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbManuallyEnteredSourceValuesSource.Appearance")));
			this.rbManuallyEnteredSourceValuesSource.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbManuallyEnteredSourceValuesSource.BackgroundImage")));
			this.rbManuallyEnteredSourceValuesSource.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbManuallyEnteredSourceValuesSource.CheckAlign")));
			this.rbManuallyEnteredSourceValuesSource.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbManuallyEnteredSourceValuesSource.Dock")));
			this.rbManuallyEnteredSourceValuesSource.Enabled = ((bool)(resources.GetObject("rbManuallyEnteredSourceValuesSource.Enabled")));
			this.rbManuallyEnteredSourceValuesSource.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbManuallyEnteredSourceValuesSource.FlatStyle")));
			this.rbManuallyEnteredSourceValuesSource.Font = ((System.Drawing.Font)(resources.GetObject("rbManuallyEnteredSourceValuesSource.Font")));
			this.rbManuallyEnteredSourceValuesSource.Image = ((System.Drawing.Image)(resources.GetObject("rbManuallyEnteredSourceValuesSource.Image")));
			this.rbManuallyEnteredSourceValuesSource.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbManuallyEnteredSourceValuesSource.ImageAlign")));
			this.rbManuallyEnteredSourceValuesSource.ImageIndex = ((int)(resources.GetObject("rbManuallyEnteredSourceValuesSource.ImageIndex")));
			this.rbManuallyEnteredSourceValuesSource.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbManuallyEnteredSourceValuesSource.ImeMode")));
			this.rbManuallyEnteredSourceValuesSource.Location = ((System.Drawing.Point)(resources.GetObject("rbManuallyEnteredSourceValuesSource.Location")));
			this.rbManuallyEnteredSourceValuesSource.Name = "rbManuallyEnteredSourceValuesSource";
			this.rbManuallyEnteredSourceValuesSource.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbManuallyEnteredSourceValuesSource.RightToLeft")));
			this.rbManuallyEnteredSourceValuesSource.Size = ((System.Drawing.Size)(resources.GetObject("rbManuallyEnteredSourceValuesSource.Size")));
			this.rbManuallyEnteredSourceValuesSource.TabIndex = ((int)(resources.GetObject("rbManuallyEnteredSourceValuesSource.TabIndex")));
			this.rbManuallyEnteredSourceValuesSource.TabStop = true;
			this.rbManuallyEnteredSourceValuesSource.Text = resources.GetString("rbManuallyEnteredSourceValuesSource.Text");
			this.rbManuallyEnteredSourceValuesSource.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbManuallyEnteredSourceValuesSource.TextAlign")));
			this.rbManuallyEnteredSourceValuesSource.Visible = ((bool)(resources.GetObject("rbManuallyEnteredSourceValuesSource.Visible")));
			this.rbManuallyEnteredSourceValuesSource.CheckedChanged += new System.EventHandler(this.rbManuallyEnteredSourceValuesSource_CheckedChanged);
			// 
			// CorrelationTableBasedSourcePage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.rbManuallyEnteredSourceValuesSource);
			this.Controls.Add(this.lblDocument);
			this.Controls.Add(this.lbIdentities);
			this.Controls.Add(this.lblSelectApplication);
			this.Controls.Add(this.cmbApplications);
			this.Controls.Add(this.rbProvidedByAISComponentSource);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CorrelationTableBasedSourcePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.rbProvidedByAISComponentSource, 0);
			this.Controls.SetChildIndex(this.cmbApplications, 0);
			this.Controls.SetChildIndex(this.lblSelectApplication, 0);
			this.Controls.SetChildIndex(this.lbIdentities, 0);
			this.Controls.SetChildIndex(this.lblDocument, 0);
			this.Controls.SetChildIndex(this.rbManuallyEnteredSourceValuesSource, 0);
			this.Controls.SetChildIndex(this.headerPanel, 0);
			this.Controls.SetChildIndex(this.headerSeparator, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.subtitleLabel, 0);
			this.Controls.SetChildIndex(this.headerPicture, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds the identity list for the newly chosen application; the button update after it
		/// sees the rebuilt selection.
		/// </summary>
		private void cmbApplications_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListIdentityProviders();

			// Setup wizard buttons
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}

		/// <summary>
		/// A changed row selection can change the single-selection condition in CheckEnabled.
		/// </summary>
		private void lbIdentities_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Setup wizard buttons
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}

		/// <summary>
		/// Switching between the two options changes which condition in CheckEnabled applies.
		/// </summary>
		private void rbProvidedByAISComponentSource_CheckedChanged(object sender, System.EventArgs e)
		{
			// Setup wizard buttons
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}

		/// <summary>
		/// Raised together with the other option's handler when the choice flips, so the buttons
		/// are recomputed with the final state.
		/// </summary>
		private void rbManuallyEnteredSourceValuesSource_CheckedChanged(object sender, System.EventArgs e)
		{
			// Setup wizard buttons
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}
	}
}
