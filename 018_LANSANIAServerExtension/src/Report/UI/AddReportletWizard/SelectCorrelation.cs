/*
 * Wizard page that lets the user pick one correlation for a new reportlet. OnSetActive reads the
 * collaboration, entity and any earlier choice from the shared wizard Settings. It then lists the
 * configured correlations whose source or target identity provider matches the entity's identity
 * provider. Picking a list entry maps its display name back to a CorrelationInfo, and Next is
 * enabled only while exactly one entry is selected. The choice is written back to
 * Settings["Correlation"] on both Next and Back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Extension.Report.UI.AddReportletWizard
{
	/// <summary>
	/// Summary description for SelectCorrelation.
	/// </summary>
	public class SelectCorrelation : WizardPageInterior
	{
		/// <summary>
		/// Read from Settings in OnSetActive; FillCorrelations and the selection handler both
		/// enumerate its CorrelationInfos, so it must be set before either runs.
		/// </summary>
		private CollaborationInfo collaboration;
		/// <summary>
		/// Current choice, null while nothing is selected; seeded from Settings so an earlier pick
		/// can be reselected.
		/// </summary>
		private CorrelationInfo correlation;
		private ListBox lstCorrelations;
		private Label label1;
		private Label label2;

		#region Designer code
		private System.ComponentModel.IContainer components = null;

		#endregion

		public SelectCorrelation()
		{
			InitializeComponent();
			headerPicture.Image = Resources.Res.GetObject("Image_Report_Large") as System.Drawing.Image;
		}

		#region Designer code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCorrelation));
			this.lstCorrelations = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.headerPicture)).BeginInit();
			this.SuspendLayout();
			//
			// titleLabel
			//
			resources.ApplyResources(this.titleLabel, "titleLabel");
			//
			// subtitleLabel
			//
			resources.ApplyResources(this.subtitleLabel, "subtitleLabel");
			//
			// lstCorrelations
			//
			resources.ApplyResources(this.lstCorrelations, "lstCorrelations");
			this.lstCorrelations.Name = "lstCorrelations";
			this.lstCorrelations.SelectedIndexChanged += new System.EventHandler(this.lstCorrelations_SelectedIndexChanged);
			//
			// label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// label2
			//
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			//
			// SelectCorrelation
			//
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstCorrelations);
			resources.ApplyResources(this, "$this");
			this.Name = "SelectCorrelation";
			this.Controls.SetChildIndex(this.lstCorrelations, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.headerPanel, 0);
			this.Controls.SetChildIndex(this.headerSeparator, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.subtitleLabel, 0);
			this.Controls.SetChildIndex(this.headerPicture, 0);
			((System.ComponentModel.ISupportInitialize)(this.headerPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Returning false keeps the page from activating.
		/// </summary>
		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
			{
				return false;
			}

			this.collaboration = base.Settings["CollaborationInfo"] as CollaborationInfo;
			this.correlation = base.Settings["Correlation"] as CorrelationInfo;

			try
			{
				FillCorrelations();
			}
			catch(System.Net.Sockets.SocketException)
			{
				System.Windows.Forms.MessageBox.Show(this, Resources.Res.GetString("LostServerException.Text"), Resources.Res.GetString("LostServerException.Caption"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				// After a lost connection the only usable button is Cancel.
				SetWizardButtons(WizardButton.Cancel | WizardButton.Disabled);
				return false;
			}
			catch (System.Exception)
			{
				// Any other failure while filling the list rejects activation without a message.
				return false;
			}
			SetButtons();
			return true;
		}

		public override string OnWizardNext()
		{
			base.Settings["Correlation"] = this.correlation;
			return base.OnWizardNext ();
		}

		public override string OnWizardBack()
		{
			// Saving on Back as well keeps the pick when the user returns to this page.
			base.Settings["Correlation"] = this.correlation;
			return base.OnWizardBack ();
		}

		private void SetButtons()
		{
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
		}

		protected override bool CheckEnabled()
		{
			// True only when exactly one list entry is selected, so an empty list leaves Next
			// disabled.
			return lstCorrelations.SelectedItems.Count.Equals(1);
		}

		/// <summary>
		/// Rebuilds the list from the collaboration, keeping only correlations tied to the entity's
		/// identity provider, and restores the previous pick by display name.
		/// </summary>
		private void FillCorrelations()
		{
			IIdentityProvider sourceIdentityProvider, targetIdentityProvider;

			EntityInfo entity = this.Settings["Entity"] as EntityInfo;

            lstCorrelations.BeginUpdate();

            try
            {
                int indexToSelect = -1;
                // Captured before Clear so the earlier choice can be found again among the new
                // entries.
                String selectedCorrelationProvider = this.correlation != null ? this.correlation.DisplayName : null;

                lstCorrelations.Items.Clear();

                foreach (CorrelationInfo correlation in collaboration.CorrelationInfos)
                {
                    if (correlation.IsConfigured)
                    {
                        try
                        {
                            // A correlation whose cast or provider lookup throws is caught below
                            // and simply left out of the list.
                            CorrelationBase correlationBase = (CorrelationBase)correlation.Reference;
                            sourceIdentityProvider = correlationBase.SourceIdentityProvider;
                            targetIdentityProvider = correlationBase.TargetIdentityProvider;
                            if (sourceIdentityProvider != null && targetIdentityProvider != null)
                            {
                                // For example, with entity provider P, a correlation from P to Q
                                // is listed, and so is one from Q to P; one from Q to R is not.
                                if (sourceIdentityProvider.IdentityProviderName.Equals(((EntityBase)entity.Reference).IdentityProvider.IdentityProviderName) ||
                                   targetIdentityProvider.IdentityProviderName.Equals(((EntityBase)entity.Reference).IdentityProvider.IdentityProviderName))
                                {
                                    int index = lstCorrelations.Items.Add(correlation.DisplayName);
                                    if (correlation.DisplayName.Equals(selectedCorrelationProvider))
                                        indexToSelect = index;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // With no earlier pick the first entry is chosen; with an empty list the index
                // stays -1 and nothing is selected.
                if (-1 == indexToSelect && lstCorrelations.Items.Count > 0)
                    indexToSelect = 0;

                // If this changes the index, SelectedIndexChanged fires, which updates
                // this.correlation and the buttons.
                lstCorrelations.SelectedIndex = indexToSelect;
            }
            finally
            { 
                lstCorrelations.EndUpdate();
            }
		}
		#region Control events

		/// <summary>
		/// Fired when the selected correlation changes.
		/// </summary>
		private void lstCorrelations_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = lstCorrelations.SelectedIndex;
			// Entries are display-name strings, so the name is matched back to the first
			// CorrelationInfo with that DisplayName.
			string selectedName = (index >= 0) ? lstCorrelations.Items[index] as string : null;
			this.correlation = null;
			if (selectedName != null)
			{
				foreach (CorrelationInfo info in this.collaboration.CorrelationInfos)
				{
					if (selectedName.Equals(info.DisplayName))
					{
						this.correlation = info;
						break;
					}
				}
			}
			SetButtons();
		}
		#endregion
	}
}
