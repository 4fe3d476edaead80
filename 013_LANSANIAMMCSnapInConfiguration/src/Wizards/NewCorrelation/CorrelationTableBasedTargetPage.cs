/*
 * Lets the user choose a correlation target: either a value of the ProvidedByAnAISComponent kind
 * (an application from the combo box plus one identity-provider row in the list view) or manually
 * entered values. All state passes through the shared Settings dictionary. OnSetActive reads the
 * collaboration model, any earlier target choice and the source choice, then fills the application
 * combo. Changing the combo selection rebuilds the identity list. OnWizardNext and OnWizardBack
 * remove and rewrite every Target key. Each control event recomputes the wizard buttons through
 * CheckEnabled: Next when the choice is complete, Finish otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Net.Sockets;
using Syncfusion.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation
{
	public class CorrelationTableBasedTargetPage : WizardPageInterior
	{
		private System.Windows.Forms.Label lblDocument;
		private System.Windows.Forms.ListView lbIdentities;
		private System.Windows.Forms.ColumnHeader clIdentityProviderType;
		private System.Windows.Forms.ColumnHeader clName;
		private System.Windows.Forms.Label lblSelectApplication;
		private System.Windows.Forms.ComboBox cmbApplications;
		private System.Windows.Forms.RadioButton rbProvidedByAISComponentTarget;
		private System.Windows.Forms.RadioButton rbManuallyEnteredSourceValuesTarget;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelInputType;
		private CollaborationModel collaborationModel;
		/// <summary>
		/// Display name of the application to preselect, copied from a TargetApplication entry
		/// found in Settings; it keeps its value between activations of the page.
		/// </summary>
		private string currentApplication;
		/// <summary>
		/// IdentityProviderName of the row to preselect; it is only updated when a
		/// TargetApplication entry is also present.
		/// </summary>
		private string currentIdentityProviderName;


		public CorrelationTableBasedTargetPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the header image that InitializeComponent loaded from the page's resources.
			headerPicture.Image = Resources.Resource_Image_Correlation_Large.GetImage();
		}
		
		public override bool OnSetActive()
		{
			if (!base.OnSetActive()) 
				return false;

			collaborationModel = Settings["CollaborationModel"] as CollaborationModel;

			// A stored target input type means the page was visited before, so the radio buttons
			// are restored from it. The key is then dropped, because OnWizardNext and OnWizardBack
			// write it again.
			if(Settings.ContainsKey("TargetCorrelationInputType"))
			{
				rbProvidedByAISComponentTarget.Checked = ((CorrelationInputType)Settings["TargetCorrelationInputType"]).Equals(CorrelationInputType.ProvidedByAnAISComponent);
				rbManuallyEnteredSourceValuesTarget.Checked = ((CorrelationInputType)Settings["TargetCorrelationInputType"]).Equals(CorrelationInputType.EnterSourceCodeManually);

				Settings.Remove("TargetCorrelationInputType");
			}
			else
			{
				rbProvidedByAISComponentTarget.Enabled = true;
				rbProvidedByAISComponentTarget.Checked = true;
			}

			// Default to empty strings so the prompt can still be formatted when the source page
			// stored no application or provider.
			string currentApplicationSource = "";
			string currentIdentityProviderNameSource = "";
			if(Settings.ContainsKey("SourceApplication"))
			{
				currentApplicationSource = (Settings["SourceApplication"] as ApplicationInfo).DisplayName;
			}
			if(Settings.ContainsKey("SourceIdentityProviderName"))
			{
				currentIdentityProviderNameSource = (string)Settings["SourceIdentityProviderName"];
			}

			// SourceCorrelationInputType is cast without a ContainsKey check, so an earlier page
			// must already have stored it.
			if((CorrelationInputType)Settings["SourceCorrelationInputType"] == CorrelationInputType.ProvidedByAnAISComponent)
				labelInputType.Text = Resources.Resource_Wizard_NewCorrelation_CorrelationTableBasedTargetPage_PleaseSelectTarget.GetString(currentApplicationSource, currentIdentityProviderNameSource);
			else
				labelInputType.Text = Resources.Resource_Wizard_NewCorrelation_CorrelationTableBasedTargetPage_SourceManually.GetString();


			// Takes the earlier target choice for preselection and removes the keys; leaving the
			// page adds them back.
			if(Settings.ContainsKey("TargetApplication"))
			{
				currentApplication = (Settings["TargetApplication"] as ApplicationInfo).DisplayName;
				
				if(Settings.ContainsKey("TargetIdentityProviderName"))
				{
					currentIdentityProviderName = (string)Settings["TargetIdentityProviderName"];
				}
				Settings.Remove("TargetApplication");
				Settings.Remove("TargetIdentityProviderName");
			}
			
			// The list is refilled when ListApplications sets the combo's SelectedIndex, which
			// raises cmbApplications_SelectedIndexChanged.
			lbIdentities.Items.Clear();

			// A SocketException while listing applications is treated as a lost server. The page
			// shows a warning, offers only Cancel and Finish, and refuses activation.
			try
			{
				ListApplications();
			}
			catch(SocketException)
			{
				MessageBox.Show(this, Resources.Resource_LostServerExceptionCloseMMC_Text.GetString(), Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				SetWizardButtons(WizardButton.Cancel | WizardButton.Finish);
				return false;
			}

			// Previous is always offered; Next replaces Finish only when CheckEnabled reports a
			// complete choice.
			SetWizardButtons(WizardButton.Previous | (CheckEnabled() ? WizardButton.Next : WizardButton.Finish));
			return true;
		}

		/// <summary>
		/// Wraps each ApplicationInfo in an ApplicationItem and selects the entry whose DisplayName
		/// equals currentApplication, or index 0 if none matches. With names A, B, C and
		/// currentApplication B, index 1 is selected. With duplicate names, the last match wins.
		/// </summary>
		private void ListApplications()
		{
			cmbApplications.BeginUpdate();

			try
			{
				cmbApplications.Items.Clear();
				ApplicationItem application;

				int currentIndex = 0;
				int currentIndexSet = 0;

				foreach(ApplicationInfo item in (Settings["CollaborationModel"] as CollaborationModel).CollaborationInfo.ApplicationInfos)
				{
					application = new ApplicationItem(item);
					cmbApplications.Items.Add(application);
					if(item.DisplayName == currentApplication)
					{
						currentIndexSet = currentIndex;
					}
					currentIndex++;
				}

				// With no applications nothing is selected, so the identity list stays empty.
				if (cmbApplications.Items.Count > 0) cmbApplications.SelectedIndex = currentIndexSet;
			}
			finally
			{
				cmbApplications.EndUpdate();
			}
		}

		/// <summary>
		/// True when manual entry is chosen, or when the component option is chosen and exactly one
		/// identity row is selected.
		/// </summary>
		protected override bool CheckEnabled()
		{
			return ((lbIdentities.SelectedItems.Count.Equals(1) && rbProvidedByAISComponentTarget.Checked) || rbManuallyEnteredSourceValuesTarget.Checked);
		}

		/// <summary>
		/// Builds one flat list. Each provider entity comes first, followed by its provider
		/// associations; identities come after all entities. Associations of non-provider entities
		/// are skipped. Each row holds the display name, the provider name and the type text, and
		/// its Tag holds the model object. Example: entity E with associations A1 and A2 (only A2 a
		/// provider), then identity I, gives rows E=0, A2=1, I=2. If A2's provider name matches
		/// currentIdentityProviderName, row 1 is selected.
		/// </summary>
		private void ListIdentityProviders()
		{
			ListViewItem listViewItem;
			int currentIndex = 0;
			int currentIndexSet = 0;
			
			lbIdentities.BeginUpdate();
			
			try
			{
				lbIdentities.Items.Clear();

				foreach(EntityInfo entity in ((cmbApplications.SelectedItem as ApplicationItem).ApplicationInfo.EntityInfos))
				{
					if(entity.IsIdentityProvider)
					{
						listViewItem = new ListViewItem(entity.DisplayName);
						listViewItem.Tag = entity;
						listViewItem.SubItems.Add(entity.IdentityProviderName);
						// OnWizardNext and OnWizardBack compare this third-column text against the
						// enum names, so both must use the same ToString form.
						listViewItem.SubItems.Add(IdentityProviderType.Entity.ToString());
						lbIdentities.Items.Add(listViewItem);
						if(entity.IdentityProviderName == currentIdentityProviderName )
						{
							currentIndexSet = currentIndex;
						}
						currentIndex++;

						foreach(AssociationInfo associationInfo in entity.AssociationInfos)
						{
							if(associationInfo.IsIdentityProvider)
							{
								listViewItem = new ListViewItem(associationInfo.DisplayName);
								listViewItem.Tag = associationInfo;
								listViewItem.SubItems.Add(associationInfo.IdentityProviderName);
								listViewItem.SubItems.Add(IdentityProviderType.Association.ToString());
								lbIdentities.Items.Add(listViewItem);
								if(associationInfo.IdentityProviderName == currentIdentityProviderName )
								{
									currentIndexSet = currentIndex;
								}
								currentIndex++;
							}
						}
					}
				}

				foreach(IdentityInfo identityProvider in (cmbApplications.SelectedItem as ApplicationItem).ApplicationInfo.IdentityInfos)
				{
					if(identityProvider.IsIdentityProvider)
					{
						listViewItem = new ListViewItem(identityProvider.DisplayName);
						listViewItem.Tag = identityProvider;
						listViewItem.SubItems.Add(identityProvider.IdentityProviderName);
						listViewItem.SubItems.Add(IdentityProviderType.Identity.ToString());
						lbIdentities.Items.Add(listViewItem);
						if(identityProvider.IdentityProviderName == currentIdentityProviderName )
						{
							currentIndexSet = currentIndex;
						}
						currentIndex++;
					}
				}

				// Selects the last matching row, or row 0 if none matched. This raises
				// lbIdentities_SelectedIndexChanged, which refreshes the buttons.
				if ( lbIdentities.Items.Count > 0 )
					lbIdentities.Items[currentIndexSet].Selected = true;
			}
			finally
			{
				lbIdentities.EndUpdate();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds designer-created components; it is disposed only on an explicit
			// Dispose, not from a finalizer.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// All target keys are removed first so the Add calls below never meet an existing key.
		/// Choosing the component option records the application and, if a row is selected, the
		/// provider type and name, then jumps straight to CorrelationCharacteristicsPage. Manual
		/// entry records only the input type and follows the base navigation.
		/// </summary>
		public override string OnWizardNext()
		{
			Settings.Remove("TargetCorrelationInputType");
			Settings.Remove("TargetIdentityProviderName");
			Settings.Remove("TargetIdentityProviderType");
			Settings.Remove("TargetApplication");
			Settings.Remove("UseTableBasedCorrelation");

			if(rbProvidedByAISComponentTarget.Checked)
			{
				Settings.Add("TargetCorrelationInputType", CorrelationInputType.ProvidedByAnAISComponent);
				Settings.Add("TargetApplication", (cmbApplications.SelectedItem as ApplicationItem).ApplicationInfo);

				if(lbIdentities.SelectedItems.Count != 0)
				{
					// The three checks are exclusive because each row carries exactly one type
					// text. The Tag cast matches the object stored for that type.
					if( lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Entity.ToString())
					{
						Settings.Add("TargetIdentityProviderType", IdentityProviderType.Entity);
						Settings.Add("TargetIdentityProviderName", (lbIdentities.SelectedItems[0].Tag as EntityInfo).IdentityProviderName);
					}
						
					if( lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Identity.ToString())
					{
						Settings.Add("TargetIdentityProviderType", IdentityProviderType.Identity);
						Settings.Add("TargetIdentityProviderName", (lbIdentities.SelectedItems[0].Tag as IdentityInfo).IdentityProviderName);
					}

					if( lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Association.ToString())
					{
						Settings.Add("TargetIdentityProviderType", IdentityProviderType.Association);
						Settings.Add("TargetIdentityProviderName", (lbIdentities.SelectedItems[0].Tag as AssociationInfo).IdentityProviderName);
					}
				}
				
				return "CorrelationCharacteristicsPage";
			}

			Settings.Add("TargetCorrelationInputType", CorrelationInputType.EnterSourceCodeManually);
			return base.OnWizardNext();
		}

		/// <summary>
		/// Saves the same state as OnWizardNext so that a later visit can restore the choice in
		/// OnSetActive. The page returns to CorrelationTableBasedSourcePage only when the source
		/// was of the ProvidedByAnAISComponent kind; otherwise it uses the base navigation.
		/// </summary>
		public override string OnWizardBack()
		{
			Settings.Remove("TargetCorrelationInputType");
			Settings.Remove("TargetIdentityProviderName");
			Settings.Remove("TargetIdentityProviderType");
			Settings.Remove("TargetApplication");
			Settings.Remove("UseTableBasedCorrelation");

			if(rbProvidedByAISComponentTarget.Checked)
			{
				Settings.Add("TargetCorrelationInputType", CorrelationInputType.ProvidedByAnAISComponent);
				Settings.Add("TargetApplication", (cmbApplications.SelectedItem as ApplicationItem).ApplicationInfo);

				if(lbIdentities.SelectedItems.Count != 0)
				{
					if( lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Entity.ToString())
					{
						Settings.Add("TargetIdentityProviderType", IdentityProviderType.Entity);
						Settings.Add("TargetIdentityProviderName", (lbIdentities.SelectedItems[0].Tag as EntityInfo).IdentityProviderName);
					}
						
					if( lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Identity.ToString())
					{
						Settings.Add("TargetIdentityProviderType", IdentityProviderType.Identity);
						Settings.Add("TargetIdentityProviderName", (lbIdentities.SelectedItems[0].Tag as IdentityInfo).IdentityProviderName);
					}

					if( lbIdentities.SelectedItems[0].SubItems[2].Text == IdentityProviderType.Association.ToString())
					{
						Settings.Add("TargetIdentityProviderType", IdentityProviderType.Association);
						Settings.Add("TargetIdentityProviderName", (lbIdentities.SelectedItems[0].Tag as AssociationInfo).IdentityProviderName);
					}
				}
			}
			else
			{
				Settings.Add("TargetCorrelationInputType", CorrelationInputType.EnterSourceCodeManually);
			}

			if((CorrelationInputType)Settings["SourceCorrelationInputType"] == CorrelationInputType.ProvidedByAnAISComponent)
				return "CorrelationTableBasedSourcePage";
			else
				return base.OnWizardBack();
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Designer-generated layout. Nearly all property values come from this page's resource
		/// file, and it wires the four event handlers below.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new System.Resources.ResourceManager(typeof(CorrelationTableBasedTargetPage));
			this.rbManuallyEnteredSourceValuesTarget = new System.Windows.Forms.RadioButton();
			this.lblDocument = new System.Windows.Forms.Label();
			this.lbIdentities = new System.Windows.Forms.ListView();
			this.clIdentityProviderType = new System.Windows.Forms.ColumnHeader();
			this.clName = new System.Windows.Forms.ColumnHeader();
			this.lblSelectApplication = new System.Windows.Forms.Label();
			this.cmbApplications = new System.Windows.Forms.ComboBox();
			this.rbProvidedByAISComponentTarget = new System.Windows.Forms.RadioButton();
			this.labelInputType = new System.Windows.Forms.Label();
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
			// rbManuallyEnteredSourceValuesTarget
			// 
			this.rbManuallyEnteredSourceValuesTarget.AccessibleDescription = resources.GetString("rbManuallyEnteredSourceValuesTarget.AccessibleDescription");
			this.rbManuallyEnteredSourceValuesTarget.AccessibleName = resources.GetString("rbManuallyEnteredSourceValuesTarget.AccessibleName");
			this.rbManuallyEnteredSourceValuesTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.Anchor")));
			this.rbManuallyEnteredSourceValuesTarget.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.Appearance")));
			this.rbManuallyEnteredSourceValuesTarget.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.BackgroundImage")));
			this.rbManuallyEnteredSourceValuesTarget.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.CheckAlign")));
			this.rbManuallyEnteredSourceValuesTarget.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.Dock")));
			this.rbManuallyEnteredSourceValuesTarget.Enabled = ((bool)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.Enabled")));
			this.rbManuallyEnteredSourceValuesTarget.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.FlatStyle")));
			this.rbManuallyEnteredSourceValuesTarget.Font = ((System.Drawing.Font)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.Font")));
			this.rbManuallyEnteredSourceValuesTarget.Image = ((System.Drawing.Image)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.Image")));
			this.rbManuallyEnteredSourceValuesTarget.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.ImageAlign")));
			this.rbManuallyEnteredSourceValuesTarget.ImageIndex = ((int)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.ImageIndex")));
			this.rbManuallyEnteredSourceValuesTarget.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.ImeMode")));
			this.rbManuallyEnteredSourceValuesTarget.Location = ((System.Drawing.Point)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.Location")));
			this.rbManuallyEnteredSourceValuesTarget.Name = "rbManuallyEnteredSourceValuesTarget";
			this.rbManuallyEnteredSourceValuesTarget.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.RightToLeft")));
			this.rbManuallyEnteredSourceValuesTarget.Size = ((System.Drawing.Size)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.Size")));
			this.rbManuallyEnteredSourceValuesTarget.TabIndex = ((int)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.TabIndex")));
			this.rbManuallyEnteredSourceValuesTarget.TabStop = true;
			this.rbManuallyEnteredSourceValuesTarget.Text = resources.GetString("rbManuallyEnteredSourceValuesTarget.Text");
			this.rbManuallyEnteredSourceValuesTarget.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.TextAlign")));
			this.rbManuallyEnteredSourceValuesTarget.Visible = ((bool)(resources.GetObject("rbManuallyEnteredSourceValuesTarget.Visible")));
			this.rbManuallyEnteredSourceValuesTarget.CheckedChanged += new System.EventHandler(this.rbManuallyEnteredSourceValuesTarget_CheckedChanged);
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
			// rbProvidedByAISComponentTarget
			// 
			this.rbProvidedByAISComponentTarget.AccessibleDescription = resources.GetString("rbProvidedByAISComponentTarget.AccessibleDescription");
			this.rbProvidedByAISComponentTarget.AccessibleName = resources.GetString("rbProvidedByAISComponentTarget.AccessibleName");
			this.rbProvidedByAISComponentTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbProvidedByAISComponentTarget.Anchor")));
			this.rbProvidedByAISComponentTarget.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbProvidedByAISComponentTarget.Appearance")));
			this.rbProvidedByAISComponentTarget.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbProvidedByAISComponentTarget.BackgroundImage")));
			this.rbProvidedByAISComponentTarget.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbProvidedByAISComponentTarget.CheckAlign")));
			this.rbProvidedByAISComponentTarget.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbProvidedByAISComponentTarget.Dock")));
			this.rbProvidedByAISComponentTarget.Enabled = ((bool)(resources.GetObject("rbProvidedByAISComponentTarget.Enabled")));
			this.rbProvidedByAISComponentTarget.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbProvidedByAISComponentTarget.FlatStyle")));
			this.rbProvidedByAISComponentTarget.Font = ((System.Drawing.Font)(resources.GetObject("rbProvidedByAISComponentTarget.Font")));
			this.rbProvidedByAISComponentTarget.Image = ((System.Drawing.Image)(resources.GetObject("rbProvidedByAISComponentTarget.Image")));
			this.rbProvidedByAISComponentTarget.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbProvidedByAISComponentTarget.ImageAlign")));
			this.rbProvidedByAISComponentTarget.ImageIndex = ((int)(resources.GetObject("rbProvidedByAISComponentTarget.ImageIndex")));
			this.rbProvidedByAISComponentTarget.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbProvidedByAISComponentTarget.ImeMode")));
			this.rbProvidedByAISComponentTarget.Location = ((System.Drawing.Point)(resources.GetObject("rbProvidedByAISComponentTarget.Location")));
			this.rbProvidedByAISComponentTarget.Name = "rbProvidedByAISComponentTarget";
			this.rbProvidedByAISComponentTarget.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbProvidedByAISComponentTarget.RightToLeft")));
			this.rbProvidedByAISComponentTarget.Size = ((System.Drawing.Size)(resources.GetObject("rbProvidedByAISComponentTarget.Size")));
			this.rbProvidedByAISComponentTarget.TabIndex = ((int)(resources.GetObject("rbProvidedByAISComponentTarget.TabIndex")));
			this.rbProvidedByAISComponentTarget.TabStop = true;
			this.rbProvidedByAISComponentTarget.Text = resources.GetString("rbProvidedByAISComponentTarget.Text");
			this.rbProvidedByAISComponentTarget.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbProvidedByAISComponentTarget.TextAlign")));
			this.rbProvidedByAISComponentTarget.Visible = ((bool)(resources.GetObject("rbProvidedByAISComponentTarget.Visible")));
			this.rbProvidedByAISComponentTarget.CheckedChanged += new System.EventHandler(this.rbProvidedByAISComponentTarget_CheckedChanged);
			// 
			// labelInputType
			// 
			this.labelInputType.AccessibleDescription = resources.GetString("labelInputType.AccessibleDescription");
			this.labelInputType.AccessibleName = resources.GetString("labelInputType.AccessibleName");
			this.labelInputType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInputType.Anchor")));
			this.labelInputType.AutoSize = ((bool)(resources.GetObject("labelInputType.AutoSize")));
			this.labelInputType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInputType.Dock")));
			this.labelInputType.Enabled = ((bool)(resources.GetObject("labelInputType.Enabled")));
			this.labelInputType.Font = ((System.Drawing.Font)(resources.GetObject("labelInputType.Font")));
			this.labelInputType.Image = ((System.Drawing.Image)(resources.GetObject("labelInputType.Image")));
			this.labelInputType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInputType.ImageAlign")));
			this.labelInputType.ImageIndex = ((int)(resources.GetObject("labelInputType.ImageIndex")));
			this.labelInputType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInputType.ImeMode")));
			this.labelInputType.Location = ((System.Drawing.Point)(resources.GetObject("labelInputType.Location")));
			this.labelInputType.Name = "labelInputType";
			this.labelInputType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInputType.RightToLeft")));
			this.labelInputType.Size = ((System.Drawing.Size)(resources.GetObject("labelInputType.Size")));
			this.labelInputType.TabIndex = ((int)(resources.GetObject("labelInputType.TabIndex")));
			this.labelInputType.Text = resources.GetString("labelInputType.Text");
			this.labelInputType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInputType.TextAlign")));
			this.labelInputType.Visible = ((bool)(resources.GetObject("labelInputType.Visible")));
			// 
			// CorrelationTableBasedTargetPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.labelInputType);
			this.Controls.Add(this.rbManuallyEnteredSourceValuesTarget);
			this.Controls.Add(this.lblDocument);
			this.Controls.Add(this.lbIdentities);
			this.Controls.Add(this.lblSelectApplication);
			this.Controls.Add(this.cmbApplications);
			this.Controls.Add(this.rbProvidedByAISComponentTarget);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CorrelationTableBasedTargetPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.headerPanel, 0);
			this.Controls.SetChildIndex(this.headerSeparator, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.subtitleLabel, 0);
			this.Controls.SetChildIndex(this.headerPicture, 0);
			this.Controls.SetChildIndex(this.rbProvidedByAISComponentTarget, 0);
			this.Controls.SetChildIndex(this.cmbApplications, 0);
			this.Controls.SetChildIndex(this.lblSelectApplication, 0);
			this.Controls.SetChildIndex(this.lbIdentities, 0);
			this.Controls.SetChildIndex(this.lblDocument, 0);
			this.Controls.SetChildIndex(this.rbManuallyEnteredSourceValuesTarget, 0);
			this.Controls.SetChildIndex(this.labelInputType, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A new application invalidates the identity list, so the list is rebuilt before the
		/// buttons are recomputed.
		/// </summary>
		private void cmbApplications_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListIdentityProviders();
			SetWizardButtons(WizardButton.Previous | (CheckEnabled() ? WizardButton.Next : WizardButton.Finish));
		}

		/// <summary>
		/// Selecting or clearing a row can change whether exactly one row is selected, which
		/// decides between Next and Finish.
		/// </summary>
		private void lbIdentities_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetWizardButtons(WizardButton.Previous | (CheckEnabled() ? WizardButton.Next : WizardButton.Finish));
		}

		/// <summary>
		/// Toggling the radio pair raises CheckedChanged on both buttons, so the buttons are
		/// recomputed twice with the same result.
		/// </summary>
		private void rbProvidedByAISComponentTarget_CheckedChanged(object sender, EventArgs e)
		{
			SetWizardButtons(WizardButton.Previous | (CheckEnabled() ? WizardButton.Next : WizardButton.Finish));
		}

		private void rbManuallyEnteredSourceValuesTarget_CheckedChanged(object sender, EventArgs e)
		{
			SetWizardButtons(WizardButton.Previous | (CheckEnabled() ? WizardButton.Next : WizardButton.Finish));
		}
	}
}
