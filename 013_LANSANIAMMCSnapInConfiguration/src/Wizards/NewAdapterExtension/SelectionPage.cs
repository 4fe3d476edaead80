/*
 * A wizard page that lists the agent assembly components that match the node type in the shared
 * Settings and lets the user pick one of them. On activation it sets the header texts and the
 * first column's caption from Settings["NodeType"] and loads a header image. It then fills the
 * list through the CollaborationModel's assemblies proxy, preselecting rows whose display name
 * equals Settings["AdapterDisplayName"]. While exactly one row is selected the page offers Next,
 * and otherwise Finish; the selection handler keeps the buttons in step with that rule.
 * OnWizardNext stores the chosen row's Tag under "Adapter". A SocketException while listing shows
 * a lost-server warning and leaves only Cancel and Finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension
{
	/// <summary>
	/// Adapter Selection
	/// </summary>
	public class SelectionPage : WizardPageInterior
	{
		/// <summary>
		/// Each row's Tag holds the AssemblyComponentProxy it shows; the columns are display name,
		/// assembly name, version, local modification date and folder.
		/// </summary>
		private ListView lvAdapters;
		/// <summary>
		/// Its caption is replaced in OnSetActive according to the node type.
		/// </summary>
		private ColumnHeader clApplication;
		private ColumnHeader clVersion;
		private Label lblDescription;
		private IContainer components;
		private ColumnHeader clLibrary;
		private ColumnHeader clLocation;
		private ColumnHeader clDate;
		/// <summary>
		/// collaborationModel to fetch data
		/// </summary>
		private CollaborationModel collaborationModel;

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectionPage"/> class.
		/// </summary>
		public SelectionPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Called when [set active].
		/// </summary>
		/// <returns></returns>
		public override bool OnSetActive()
		{
			string resName = "";

			if (!base.OnSetActive())
			{
				return false;
			}

			// The value names the header image: a value X gives the resource "Image_X_Large".
			resName = (string)this.Settings["nodeTypeCapital"];
			// ListAdapters and its error logging both go through this model, so it has to be in
			// Settings before the page activates.
			this.collaborationModel = this.Settings["CollaborationModel"] as CollaborationModel;

			// The Association and Entity variants of journal, service and query share one set of
			// texts; a node type with no case keeps the designer texts.
			switch ((AdapterExtensionType)this.Settings["NodeType"])
			{
				case AdapterExtensionType.AssociationJournalNode:
				case AdapterExtensionType.EntityJournalNode:
					this.titleLabel.Text = Resource_Wizard_AdapterExtension_SelectionPage_Title_Journal.GetString();
					this.subtitleLabel.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Journal.GetString();
					this.lblDescription.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Description_Journal.GetString();
					this.clApplication.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Application_Journal.GetString();
					break;

				case AdapterExtensionType.AssociationServiceNode:
				case AdapterExtensionType.EntityServiceNode:
					this.titleLabel.Text = Resource_Wizard_AdapterExtension_SelectionPage_Title_Service.GetString();
					this.subtitleLabel.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Service.GetString();
					this.lblDescription.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Description_Service.GetString();
					this.clApplication.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Application_Service.GetString();
					break;

				case AdapterExtensionType.AssociationQueryNode:
				case AdapterExtensionType.EntityQueryNode:
					this.titleLabel.Text = Resource_Wizard_AdapterExtension_SelectionPage_Title_Query.GetString();
					this.subtitleLabel.Text = Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Query.GetString();
					this.lblDescription.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Description_Query.GetString();
					this.clApplication.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Application_Query.GetString();
					break;

				case AdapterExtensionType.AssociationNode:
					this.titleLabel.Text = Resource_Wizard_AdapterExtension_SelectionPage_Title_Association.GetString();
					this.subtitleLabel.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Association.GetString();
					this.lblDescription.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Description_Association.GetString();
					this.clApplication.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Application_Association.GetString();
					break;

				case AdapterExtensionType.EntityReportNode:
					this.titleLabel.Text = Resource_Wizard_AdapterExtension_SelectionPage_Title_Reportlet.GetString();
					this.subtitleLabel.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Reportlet.GetString();
					this.lblDescription.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Description_Reportlet.GetString();
					this.clApplication.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Application_Reportlet.GetString();
					break;

				case AdapterExtensionType.EntityNode:
					this.titleLabel.Text = Resource_Wizard_AdapterExtension_SelectionPage_Selection.GetString();
					this.subtitleLabel.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_SubTitleEntity.GetString();
					this.lblDescription.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_DescriptionEntity.GetString();
					this.clApplication.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Application_Entity.GetString();
					break;

				case AdapterExtensionType.IdentityNode:
					this.titleLabel.Text = Resource_Wizard_AdapterExtension_SelectionPage_Title_Identity.GetString();
					this.subtitleLabel.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_Identity.GetString();
					this.lblDescription.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Description_Identity.GetString();
					this.clApplication.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Application_Identity.GetString();
					break;

				case AdapterExtensionType.EventAgentNode:
					this.titleLabel.Text = Resource_Wizard_AdapterExtension_SelectionPage_Title_EventAgent.GetString();
					this.subtitleLabel.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_SubTitle_EventAgent.GetString();
					this.lblDescription.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Description_EventAgent.GetString();
					this.clApplication.Text =
						Resource_Wizard_AdapterExtension_SelectionPage_Application_EventAgent.GetString();
					break;
			}

			// Only SocketException is caught here, because ListAdapters logs every other listing
			// failure itself and rethrows only socket errors.
			try
			{
				// "EventAgent" reuses the entity image rather than looking up one of its own.
				if (resName.Equals("EventAgent"))
				{
					IImageResource ir = ResourceFactory.CreateImageResource("Image_Entity_Large");

					// When no resource is found, the header picture stays as it was.
					if (ir != null)
					{
						this.headerPicture.Image = ir.GetResource();
					}
				}
				else
				{
					IImageResource ir = ResourceFactory.CreateImageResource("Image_" + resName + "_Large");

					if (ir != null)
					{
						this.headerPicture.Image = ir.GetResource();
					}
				}
				ListAdapters();
			}
			catch (System.Net.Sockets.SocketException)
			{
				// The page then offers only Cancel and Finish and returns false, the same value it
				// returns when the base refuses activation.
				MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.SetWizardButtons(WizardButton.Cancel | WizardButton.Finish);
				return false;
			}

			// remove adapter from settings so we can check if any is selected:
			if (this.Settings.ContainsKey("Adapter"))
			{
				// OnWizardNext stores the choice with Add, so an entry left over from an earlier
				// pass has to be removed first.
				this.Settings.Remove("Adapter");
			}

			// If ListAdapters preselected exactly one row, Next is offered at once; otherwise
			// Finish stands in its place until a single row is picked.
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Finish));
			return true;
		}

		/// <summary>
		/// Checks if enabled for next
		/// </summary>
		/// <returns>true if an adapter is selected, otherwise false</returns>
		protected override bool CheckEnabled()
		{
			// Zero and several selected rows both count as no choice, so selecting two rows also
			// gives false.
			return (lvAdapters.SelectedItems.Count.Equals(1));
		}

		/// <summary>
		/// Lists all Providers in given folder.
		/// </summary>
		/// <param name="assembliesProxy">proxy to the assemblies</param>
		private void ListAdapters(AssembliesProxy assembliesProxy)
		{
			// Reads ApplicationInfo, ParentPath and nodeTypeSelection from Settings; the last is
			// parsed into ComponentType without regard to case, and outside any try, so a name
			// that matches no member throws straight to the caller.
			ApplicationInfo appInfo;
			AssemblyComponentProxy[] assemblies = null;
			ListViewItem lvi;
			ComponentType nodeType;
			string version;
			int vIndexStart, vIndexEnd;
			string adapterDisplayName = "";
			string parentPath;

			if (this.Settings.ContainsKey("AdapterDisplayName"))
			{
				adapterDisplayName = this.Settings["AdapterDisplayName"] as string;
			}

			appInfo = (ApplicationInfo)Settings["ApplicationInfo"];
			parentPath = (string)Settings["ParentPath"];
			nodeType = (ComponentType)Enum.Parse(typeof(ComponentType), (string)Settings["nodeTypeSelection"], true);

			try
			{
				// Retrieve assemblies containing contracts (Providers)
				assemblies = assembliesProxy.GetAssemblyComponentProxies(AssemblyType.Agent, appInfo.AssemblyPath, nodeType, parentPath, true);
			}
			catch (Exception ex)
			{
				// Socket errors are logged and rethrown so that OnSetActive can report the lost
				// server; any other failure is logged and the list is built from an empty array,
				// leaving the view cleared.
				this.collaborationModel.LogManager.Append(ex);
				if (ex is System.Net.Sockets.SocketException)
				{
					throw;
				}
				assemblies = new AssemblyComponentProxy[0];
			}

			// Painting is suspended while the rows are rebuilt, and the finally block resumes it
			// even when adding a row fails.
			lvAdapters.BeginUpdate();
			try
			{
				lvAdapters.Items.Clear();

				foreach (AssemblyComponentProxy entry in assemblies)
				{
					version = entry.TypeAssemblyQualifiedName;
					vIndexStart = version.IndexOf("=");
					vIndexEnd = version.IndexOf(",", vIndexStart);
					version = version.Substring(vIndexStart + 1, vIndexEnd - vIndexStart - 1);

					lvi = lvAdapters.Items.Add(entry.DisplayName);

					lvi.SubItems.Add(entry.AssemblyProxy.Name);
					lvi.SubItems.Add(version);
					// The modification date passes through CommonHelpers.ToLocalTime and is shown
					// as a short date.
					lvi.SubItems.Add(CommonHelpers.ToLocalTime(entry.AssemblyProxy.DateModified).ToShortDateString());
					lvi.SubItems.Add("./" + entry.AssemblyProxy.FolderProxy.Name);
					// OnWizardNext hands this proxy on as Settings["Adapter"].
					lvi.Tag = entry;

					// Every entry with the stored display name is selected, so two matching rows
					// leave two selected and CheckEnabled then reports no choice.
					if (adapterDisplayName == entry.DisplayName)
					{
						lvi.Selected = true;
					}
				}
			}
			catch (Exception ex)
			{
				// Failures while filling are only logged.
				this.collaborationModel.LogManager.Append(ex);
			}
			finally
			{
				lvAdapters.EndUpdate();
			}
		}

		/// <summary>
		/// Lists the adapters.
		/// </summary>
		private void ListAdapters()
		{
			// A fresh proxy is taken from the model on each call, so every refresh queries again.
			ListAdapters(this.collaborationModel.GetAssembliesProxy());
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectionPage));
			this.lvAdapters = new System.Windows.Forms.ListView();
			this.clApplication = new System.Windows.Forms.ColumnHeader();
			this.clLibrary = new System.Windows.Forms.ColumnHeader();
			this.clVersion = new System.Windows.Forms.ColumnHeader();
			this.clDate = new System.Windows.Forms.ColumnHeader();
			this.clLocation = new System.Windows.Forms.ColumnHeader();
			this.lblDescription = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			this.titleLabel.Name = "titleLabel";
			// 
			// subtitleLabel
			// 
			this.subtitleLabel.Name = "subtitleLabel";
			// 
			// headerPanel
			// 
			this.headerPanel.Name = "headerPanel";
			// 
			// headerPicture
			// 
			this.headerPicture.Name = "headerPicture";
			// 
			// headerSeparator
			// 
			this.headerSeparator.Name = "headerSeparator";
			// 
			// lvAdapters
			// 
			this.lvAdapters.AccessibleDescription = resources.GetString("lvAdapters.AccessibleDescription");
			this.lvAdapters.AccessibleName = resources.GetString("lvAdapters.AccessibleName");
			this.lvAdapters.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvAdapters.Alignment")));
			this.lvAdapters.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvAdapters.Anchor")));
			this.lvAdapters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvAdapters.BackgroundImage")));
			this.lvAdapters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clApplication,
            this.clLibrary,
            this.clVersion,
            this.clDate,
            this.clLocation});
			this.lvAdapters.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvAdapters.Dock")));
			this.lvAdapters.Enabled = ((bool)(resources.GetObject("lvAdapters.Enabled")));
			this.lvAdapters.Font = ((System.Drawing.Font)(resources.GetObject("lvAdapters.Font")));
			this.lvAdapters.FullRowSelect = true;
			this.lvAdapters.HideSelection = false;
			this.lvAdapters.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvAdapters.ImeMode")));
			this.lvAdapters.LabelWrap = ((bool)(resources.GetObject("lvAdapters.LabelWrap")));
			this.lvAdapters.Location = ((System.Drawing.Point)(resources.GetObject("lvAdapters.Location")));
			this.lvAdapters.Name = "lvAdapters";
			this.lvAdapters.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvAdapters.RightToLeft")));
			this.lvAdapters.Size = ((System.Drawing.Size)(resources.GetObject("lvAdapters.Size")));
			this.lvAdapters.TabIndex = ((int)(resources.GetObject("lvAdapters.TabIndex")));
			this.lvAdapters.Text = resources.GetString("lvAdapters.Text");
			this.lvAdapters.View = System.Windows.Forms.View.Details;
			this.lvAdapters.Visible = ((bool)(resources.GetObject("lvAdapters.Visible")));
			this.lvAdapters.SelectedIndexChanged += new System.EventHandler(this.lvAdapters_SelectedIndexChanged);
			// 
			// clApplication
			// 
			this.clApplication.Text = resources.GetString("clApplication.Text");
			this.clApplication.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("clApplication.TextAlign")));
			this.clApplication.Width = ((int)(resources.GetObject("clApplication.Width")));
			// 
			// clLibrary
			// 
			this.clLibrary.Text = resources.GetString("clLibrary.Text");
			this.clLibrary.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("clLibrary.TextAlign")));
			this.clLibrary.Width = ((int)(resources.GetObject("clLibrary.Width")));
			// 
			// clVersion
			// 
			this.clVersion.Text = resources.GetString("clVersion.Text");
			this.clVersion.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("clVersion.TextAlign")));
			this.clVersion.Width = ((int)(resources.GetObject("clVersion.Width")));
			// 
			// clDate
			// 
			this.clDate.Text = resources.GetString("clDate.Text");
			this.clDate.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("clDate.TextAlign")));
			this.clDate.Width = ((int)(resources.GetObject("clDate.Width")));
			// 
			// clLocation
			// 
			this.clLocation.Text = resources.GetString("clLocation.Text");
			this.clLocation.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("clLocation.TextAlign")));
			this.clLocation.Width = ((int)(resources.GetObject("clLocation.Width")));
			// 
			// lblDescription
			// 
			this.lblDescription.AccessibleDescription = resources.GetString("lblDescription.AccessibleDescription");
			this.lblDescription.AccessibleName = resources.GetString("lblDescription.AccessibleName");
			this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDescription.Anchor")));
			this.lblDescription.AutoSize = ((bool)(resources.GetObject("lblDescription.AutoSize")));
			this.lblDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDescription.Dock")));
			this.lblDescription.Enabled = ((bool)(resources.GetObject("lblDescription.Enabled")));
			this.lblDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblDescription.Font")));
			this.lblDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblDescription.Image")));
			this.lblDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescription.ImageAlign")));
			this.lblDescription.ImageIndex = ((int)(resources.GetObject("lblDescription.ImageIndex")));
			this.lblDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDescription.ImeMode")));
			this.lblDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblDescription.Location")));
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDescription.RightToLeft")));
			this.lblDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblDescription.Size")));
			this.lblDescription.TabIndex = ((int)(resources.GetObject("lblDescription.TabIndex")));
			this.lblDescription.Text = resources.GetString("lblDescription.Text");
			this.lblDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescription.TextAlign")));
			this.lblDescription.Visible = ((bool)(resources.GetObject("lblDescription.Visible")));
			// 
			// SelectionPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lvAdapters);
			this.Controls.Add(this.lblDescription);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SelectionPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.headerPanel, 0);
			this.Controls.SetChildIndex(this.headerSeparator, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.subtitleLabel, 0);
			this.Controls.SetChildIndex(this.headerPicture, 0);
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.lvAdapters, 0);
			this.ResumeLayout(false);

		}

		#endregion

		#region input control eventhandling

		/// <summary>
		/// Handles the SelectedIndexChanged event of the lvAdapters control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void lvAdapters_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Finish));
		}

		/// <summary>
		/// Handles the CheckedChanged event of the cbShowInstantiated control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cbShowInstantiated_CheckedChanged(object sender, EventArgs e)
		{
			// Rebuilds the list, which clears the current selection except for rows that match
			// AdapterDisplayName.
			ListAdapters();
		}

		#endregion input control eventhandling

		/// <summary>
		/// Called when [wizard next].
		/// </summary>
		/// <returns></returns>
		public override string OnWizardNext()
		{
			// Add throws if the key already exists, which is why OnSetActive removes it first;
			// SelectedItems[0] depends on Next being offered only while CheckEnabled holds.
			this.Settings.Add("Adapter", lvAdapters.SelectedItems[0].Tag);
			return base.OnWizardNext();
		}

		private void SelectAdapterPage_Load(object sender, EventArgs e)
		{
		}
	}
}
