/*
 * Lets the user pick a target application from a combo box and one of its entities from a list,
 * then stores both in the wizard's shared Settings. When the page is activated again after Next,
 * it only removes the values it stored earlier and keeps the existing lists and selection. On
 * first entry it fills the combo box. Choosing an application fills the entity list, and each
 * selection change re-checks whether Next may be enabled.
 */
using System;
using System.Windows.Forms;

using LANSANIA.Server.Definition.Models;

using LANSANIA.MMC.SnapIn.Configuration.Resources;

using LANSANIA.MMC.SnapIn.Configuration.Models;
using ApplicationItem = LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation.ApplicationItem;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation
{
	/// <summary>
	/// Summary description for SelectTargetPage.
	/// </summary>
	public partial class SelectTargetPage : LANSANIA.MMC.Library.Forms.Wizard.WizardPageInterior
	{
		private LANSANIA.MMC.SnapIn.Configuration.Models.CollaborationModel collaborationModel;

		public SelectTargetPage()
		{
			InitializeComponent();

			this.headerPicture.Image = Resource_Image_Transformation_Large.GetImage();
		}

		#region Overridden Base Class Members

		public override bool OnSetActive()
		{
			if(! base.OnSetActive()) return false;

			collaborationModel = base.Settings["CollaborationModel"] as CollaborationModel;
			// The key is present only when this page's OnWizardNext has already run. Removing both
			// keys here lets the later Settings.Add calls in OnWizardNext succeed again instead of
			// failing on a duplicate key.
			if(base.Settings.ContainsKey("TargetApplication"))
			{
				base.Settings.Remove("TargetApplication");
				base.Settings.Remove("TargetEntity");
			}
			else
			{
				lbEntities.Items.Clear();
				this.ListApplications();
			}

			base.SetWizardButtons(LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Back | (this.CheckEnabled() ? LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Next : LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Next_Disabled));
            return true;
		}

		protected override bool CheckEnabled()
		{
			// Next is allowed only when exactly one entity is selected, so an application with no
			// entities keeps Next disabled.
			return this.lbEntities.SelectedItems.Count.Equals(1);
		}

		#endregion

		#region Methods

		private void ListApplications()
		{
			this.cmbApplications.BeginUpdate();
			try
			{
				this.cmbApplications.Items.Clear();
                ApplicationItem item;

				// Defaults to the first application when no earlier target matches.
				int selectedIndex = 0;
				int i = 0;
				foreach(ApplicationInfo info in (this.Settings["CollaborationModel"] as CollaborationModel).CollaborationInfo.ApplicationInfos)
				{
					item = new ApplicationItem(info);
					this.cmbApplications.Items.Add(item);

					if(this.Settings.ContainsKey("TargetApplication") && info.Name == (this.Settings["TargetApplication"] as ApplicationItem).ApplicationInfo.Name)
					{
						selectedIndex = i;
					}
					i++;
				}
				if(this.cmbApplications.Items.Count > 0)
				{
					// Changing the index from -1 after Clear raises SelectedIndexChanged, which
					// fills the entity list through cmbApplications_SelectedIndexChanged.
					this.cmbApplications.SelectedIndex = selectedIndex;
				}
			}
			finally
			{
				this.cmbApplications.EndUpdate();
			}
		}

		private void ListEntities()
		{
			this.lbEntities.BeginUpdate();
			try
			{
				this.lbEntities.Items.Clear();
                EntityItem item;
				// Needs an application to be selected in the combo box, which holds whenever this
				// runs from its SelectedIndexChanged handler.
				foreach(EntityInfo info in (cmbApplications.SelectedItem as ApplicationItem).ApplicationInfo.EntityInfos)
				{
					item = new EntityItem(info);
					this.lbEntities.Items.Add(item);
				}
				if(this.lbEntities.Items.Count > 0)
				{
					// Preselecting the first entity means a new application choice enables Next
					// without another click.
					this.lbEntities.SetSelected(0, true);
				}

			}
			finally
			{
				this.lbEntities.EndUpdate();
			}
		}

		public override string OnWizardNext()
		{
			// Stores the ApplicationInfo and EntityInfo themselves, not the list wrapper items.
			base.Settings.Add("TargetApplication", (cmbApplications.SelectedItem as ApplicationItem).ApplicationInfo);
			base.Settings.Add("TargetEntity", (this.lbEntities.SelectedItem as EntityItem).EntityInfo);

			return base.OnWizardNext();
		}

		#endregion

		#region Dispose Method

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Eventhandler for Controls [cmbApplications, lbEntities]

		private void cmbApplications_SelectedIndexChanged(object sender, EventArgs e)
		{
            this.ListEntities();
            // An application without entities leaves nothing selected and raises no selection
            // change, so the buttons are updated here too.
            this.lbDocuments_SelectedIndexChanged(sender, e);
		}

		private void lbDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.SetWizardButtons(LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Back | (this.CheckEnabled() ? LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Next : LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Next_Disabled));
        }

		#endregion
	}
}
