/*
 * Shows the components a subclass returns from GetComponents in a single-selection list and
 * records the chosen one in Settings under the key given to the constructor. Each time the page
 * becomes active, OnSetActive takes back any earlier choice, rebuilds the list and reselects the
 * matching entry. Next stays enabled only while exactly one row is selected, and OnWizardNext
 * stores that row's proxy. If the server connection is lost while the list is loading, the page
 * warns the user and leaves only Back and Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards
{
	/// <summary>
	/// Wizard page listing the components the server's assemblies offer (adapters for a new
	/// application, processes for a new process). The chosen component is stored in Settings
	/// under the page's key; Next is enabled once exactly one is selected.
	/// </summary>
	public abstract class ComponentSelectionPage : WizardPageInterior
	{
		private string settingsKey;
		private ListView lvComponents = new ListView();

		protected ComponentSelectionPage(string settingsKey, string title, string subtitle)
		{
			this.settingsKey = settingsKey;
			this.Name = "SelectionPage";
			this.headerPicture.Image = LANSANIA.Branding.BrandingResource_Image_AIS_Medium.GetImage();
			this.titleLabel.Text = title;
			this.subtitleLabel.Text = subtitle;
			lvComponents.View = View.Details;
			lvComponents.FullRowSelect = true;
			lvComponents.HideSelection = false;
			lvComponents.MultiSelect = false;
			lvComponents.Location = new Point(16, 72);
			lvComponents.Size = new Size(465, 230);
			lvComponents.Columns.Add(Resource_Wizard_ComponentSelectionPage_Component.GetString(), 200, HorizontalAlignment.Left);
			lvComponents.Columns.Add(Resource_Wizard_ComponentSelectionPage_Assembly.GetString(), 250, HorizontalAlignment.Left);
			// Every selection change re-evaluates whether Next is allowed.
			lvComponents.SelectedIndexChanged += new EventHandler(lvComponents_SelectedIndexChanged);
			Controls.Add(lvComponents);
		}

		/// <summary>
		/// The components to offer, read from the collaboration's assemblies.
		/// </summary>
		protected abstract AssemblyComponentProxy[] GetComponents();

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

			// The earlier choice is matched by TypeFullName, not object identity, because the list
			// is rebuilt from a fresh GetComponents call. The entry is then removed so that the
			// Add in OnWizardNext does not meet a key that is already present when the user comes
			// back and presses Next again.
			string selected = Settings.ContainsKey(settingsKey) ? ((AssemblyComponentProxy)Settings[settingsKey]).TypeFullName : null;
			Settings.Remove(settingsKey);
			lvComponents.Items.Clear();
			try
			{
				AssemblyComponentProxy[] components = GetComponents();
				if (components != null)
				{
					foreach (AssemblyComponentProxy component in components)
					{
						// Null entries are skipped, so a sparse array still fills the list.
						if (component == null)
							continue;
						ListViewItem item = lvComponents.Items.Add(component.DisplayName);
						item.SubItems.Add(component.AssemblyName);
						item.Tag = component;
						// When nothing was chosen before, selected is null, and a component is
						// preselected only if its TypeFullName is also null.
						item.Selected = component.TypeFullName == selected;
					}
				}
			}
			catch (System.Net.Sockets.SocketException)
			{
				// SetButtons is not reached on this path, so Next stays off and the method returns
				// false.
				MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				SetWizardButtons(WizardButton.Back | WizardButton.Cancel);
				return false;
			}
			SetButtons();
			return true;
		}

		protected override bool CheckEnabled()
		{
			return lvComponents.SelectedItems.Count == 1;
		}

		public override string OnWizardNext()
		{
			// Next is enabled only when exactly one row is selected, so index 0 exists, and its
			// Tag holds the proxy set in OnSetActive.
			Settings.Add(settingsKey, lvComponents.SelectedItems[0].Tag);
			return base.OnWizardNext();
		}

		private void SetButtons()
		{
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}

		private void lvComponents_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetButtons();
		}
	}
}
