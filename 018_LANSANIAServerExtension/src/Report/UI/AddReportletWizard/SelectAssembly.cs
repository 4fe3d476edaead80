/*
 * Wizard page that lists the reportlets an entity offers, one row per integration method, followed
 * by composite reportlets found in report and extension assemblies, and passes the chosen row on
 * to later pages. All state shared with other pages goes through the Settings dictionary.
 * OnSetActive reads the collaboration, entity, assemblies proxy and any earlier choice from it and
 * clears stale selection keys. FillReportlets and ListCompositeReportLets then rebuild the list,
 * and OnWizardNext or OnWizardBack write the method name, row tag and type back. Selection changes
 * keep the reportlet field and the Next button in step, and going back checks the collaboration's
 * correlations to pick the previous page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Extension.Report.Resources;
using AssemblyType = LANSANIA.Server.Definition.Services.AssemblyType;

namespace LANSANIA.Server.Extension.Report.UI.AddReportletWizard
{
	/// <summary>
	/// The fields below are filled by OnSetActive, so the list, the navigation methods and
	/// CheckForCorrelations expect it to have run first.
	/// </summary>
	public class SelectAssembly : WizardPageInterior
	{
        #region Fields

        private CollaborationInfo collaboration;
        private CollaborationReferenceInfo collaborationRef;
        private IServerService serverService;
        private EntityInfo entity;
        /// <summary>
        /// ReportletInfo of the selected row, set by the selection handler. It is null when the
        /// selected row is a composite row, whose tag is a proxy, or when no single row is
        /// selected.
        /// </summary>
        private ReportletInfo reportlet;
        private CompositeReportletInfo compositeReportlet;
        private ReportModel reportModel;
        private ColumnHeader clApplication;
        private ColumnHeader clVersion;
        private ColumnHeader clName;
        private Label lblDescription;
        private ColumnHeader clType;
        private ListView lvReportlets;
        private IContainer components;

        #endregion

        public SelectAssembly()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Add any constructor code after InitializeComponent call
            headerPicture.Image = (Image)Res.GetObject("Image_Report_Large");
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectAssembly));
            this.lvReportlets = new System.Windows.Forms.ListView();
            this.clApplication = new System.Windows.Forms.ColumnHeader();
            this.clType = new System.Windows.Forms.ColumnHeader();
            this.clName = new System.Windows.Forms.ColumnHeader();
            this.clVersion = new System.Windows.Forms.ColumnHeader();
            this.lblDescription = new System.Windows.Forms.Label();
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
            // lvReportlets
            // 
            this.lvReportlets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clApplication,
            this.clType,
            this.clName,
            this.clVersion});
            resources.ApplyResources(this.lvReportlets, "lvReportlets");
            this.lvReportlets.FullRowSelect = true;
            this.lvReportlets.HideSelection = false;
            this.lvReportlets.MultiSelect = false;
            this.lvReportlets.Name = "lvReportlets";
            this.lvReportlets.UseCompatibleStateImageBehavior = false;
            this.lvReportlets.View = System.Windows.Forms.View.Details;
            this.lvReportlets.SelectedIndexChanged += new System.EventHandler(this.lvReportlets_SelectedIndexChanged);
            // 
            // clApplication
            // 
            resources.ApplyResources(this.clApplication, "clApplication");
            // 
            // clType
            // 
            resources.ApplyResources(this.clType, "clType");
            // 
            // clName
            // 
            resources.ApplyResources(this.clName, "clName");
            // 
            // clVersion
            // 
            resources.ApplyResources(this.clVersion, "clVersion");
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // SelectAssembly
            // 
            this.Controls.Add(this.lvReportlets);
            this.Controls.Add(this.lblDescription);
            resources.ApplyResources(this, "$this");
            this.Name = "SelectAssembly";
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.lvReportlets, 0);
            ((System.ComponentModel.ISupportInitialize)(this.headerPicture)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		#region Methods

		/// <summary>
		/// Refuses activation by returning false when the base refuses, when Settings holds no
		/// entity, or when filling the list throws.
		/// </summary>
		public override bool OnSetActive()
		{
            if (!base.OnSetActive())
                return false;

            collaboration = Settings["CollaborationInfo"] as CollaborationInfo;
            collaborationRef = Settings["CollaborationReferenceInfo"] as CollaborationReferenceInfo;
            serverService = Settings["ServerService"] as IServerService;
            entity = Settings["Entity"] as EntityInfo;

            if (entity is null)
                return false;

            // Read before the key is removed below. OnWizardNext or OnWizardBack writes the field
            // back under the same key.
            reportlet = Settings["Reportlet"] as ReportletInfo;

            if (Settings.ContainsKey("Reportlet"))
                Settings.Remove("Reportlet");

            if (Settings.ContainsKey("ReportletType"))
                Settings.Remove("ReportletType");

            if (Settings.ContainsKey("CompositeReportlet"))
            {
                compositeReportlet = Settings["CompositeReportlet"] as
                    CompositeReportletInfo;
                Settings.Remove("CompositeReportlet");
            }

            reportModel = Settings["ReportModel"] as ReportModel;

            try
            {
                // A lost connection shows a warning, leaves Next enabled with Finish disabled and
                // refuses activation. Any other error refuses activation without a message.
                FillReportlets();
            }
            catch (System.Net.Sockets.SocketException)
            {
                MessageBox.Show(this, Res.GetString("LostServerException.Text"),
                    Res.GetString("LostServerException.Caption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                base.SetWizardButtons(WizardButton.Next | WizardButton.DisabledFinish);
                return false;
            }
            catch (Exception)
            {
               return false;
            }

            SetButtons();

            return true;
		}

        /// <summary>
        /// When the list has rows, column 0 is sized to its content but capped at half the list
        /// width, and the column argument is not used. With no rows, the given column is sized to
        /// its header instead. Any exception is swallowed.
        /// </summary>
        private void SetColumnWidthToBestFit(ListView lv, int column)
        {
            try
            {
                if (lv.Items.Count > 0)
                {
                    lv.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

                    // For a 400-pixel list whose first column would fit its content at 260, the
                    // column is set back to 200.
                    int half = lv.Width / 2;

                    if (lv.Columns[0].Width > half)
                    {
                        lv.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.None);
                        lv.Columns[0].Width = half;
                    }
                }
                else
                {
                    lv.Columns[column].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            }
            catch (Exception)
            {
            }
        }

        public override string OnWizardNext()
        {
            // Keys are removed before Add so Add never meets an existing key. This code assumes
            // one row is selected, which Next requires.
            Settings.Remove("IntegrationMethodName");
            Settings.Remove("CompositeReportlet");
            Settings.Remove("ReportletType");
            Settings.Add("IntegrationMethodName", lvReportlets.SelectedItems[0].SubItems[2].Text);
            // The tag is a ReportletInfo clone for reportlet rows and an AssemblyComponentProxy
            // for composite rows.
            Settings.Add("CompositeReportlet", lvReportlets.SelectedItems[0].Tag);
            Settings["Reportlet"] = reportlet;

            // Stores the ListViewSubItem itself rather than its Text, unlike the method name
            // above.
            Settings["ReportletType"] = lvReportlets.SelectedItems[0].SubItems[1];
            return base.OnWizardNext();
        }

        /// <summary>
        /// Decides whether the entity takes part in a relevant correlation. It returns false at
        /// once when the entity and the report environment use the same identity provider name.
        /// Otherwise it returns true as soon as any configured correlation has that provider as
        /// source or target.
        /// </summary>
        private bool CheckForCorrelations()
        {
            LANSANIA.Adapter.Integration.IIdentityProvider source, target;
            LANSANIA.Adapter.Integration.CorrelationBase corr;
            LANSANIA.Adapter.Integration.EntityBase referencedEntity;
            LANSANIA.Adapter.Integration.ReportBase report;
            ReportInfo reportInfo = Settings["ReportInfo"] as ReportInfo;
            referencedEntity = entity.Reference as LANSANIA.Adapter.Integration.EntityBase;
            report = reportInfo.Reference as LANSANIA.Adapter.Integration.ReportBase;

            if (report.ReportEnvironment != null && referencedEntity != null && referencedEntity.IdentityProvider.IdentityProviderName
              == report.ReportEnvironment.IdentityProvider.IdentityProviderName)
                return false;

            // A correlation whose cast or property access throws is skipped by the empty catch, so
            // one bad entry does not stop the scan.
            foreach (CorrelationInfo ci in collaboration.CorrelationInfos)
            {
                try
                {
                    corr = (LANSANIA.Adapter.Integration.CorrelationBase)ci.Reference;
                    source = corr.SourceIdentityProvider;
                    target = corr.TargetIdentityProvider;

                    if (source != null && target != null)
                    {
                        if (ci.IsConfigured)
                        {
                            if (source.IdentityProviderName.Equals((entity.Reference as
                                LANSANIA.Adapter.Integration.EntityBase).IdentityProvider.IdentityProviderName))
                                return true;
                            else
                                if (target.IdentityProviderName.Equals((entity.Reference as
                                    LANSANIA.Adapter.Integration.EntityBase).IdentityProvider.IdentityProviderName))
                                return true;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike Next, saves the selection only when exactly one row is selected, because Back
        /// stays enabled with nothing selected.
        /// </summary>
        public override string OnWizardBack()
        {
            Settings.Remove("IntegrationMethodName");
            Settings.Remove("CompositeReportlet");
            Settings.Remove("ReportletType");

            if (lvReportlets.SelectedItems.Count == 1)
            {
                Settings.Add("IntegrationMethodName", lvReportlets.SelectedItems[0].SubItems[2].Text);
                Settings.Add("CompositeReportlet", lvReportlets.SelectedItems[0].Tag);
                Settings["ReportletType"] = lvReportlets.SelectedItems[0].SubItems[1];
            }

            Settings["Reportlet"] = reportlet;

            // With no correlations, or none that involve this entity's identity provider,
            // navigation goes to "SelectionPage". Otherwise the base decides the previous page.
            if (collaboration.CorrelationInfos.Count == 0)
                return "SelectionPage";

            if (CheckForCorrelations() == false)
                return "SelectionPage";

            return base.OnWizardBack();
        }

		private void SetButtons()
		{
            // Back is always enabled. Next is enabled only while exactly one row is selected.
            base.SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
        }

		/// <summary>
		/// The list disallows multiple selection, so this is false only when nothing is selected.
		/// </summary>
		protected override bool CheckEnabled()
		{
            return lvReportlets.SelectedItems.Count.Equals(1);
		}

		/// <summary>
		/// Rebuilds the list from scratch: one row for each integration method of each entity
		/// reportlet, then the composite rows. A row whose method name equals the stored
		/// IntegrationMethodName is pre-selected, so returning to the page restores the earlier
		/// choice.
		/// </summary>
		private void FillReportlets()
		{
            AssemblyComponentProxy assemblyComponentProxy;
            AssembliesProxy assembliesProxy;
            string selectedReport = "";
            
            assembliesProxy = Settings["AssembliesProxy"] as AssembliesProxy;

            lvReportlets.BeginUpdate();

            try
            {
                if (Settings.ContainsKey("IntegrationMethodName"))
				    selectedReport = (string) Settings["IntegrationMethodName"];

                lvReportlets.Items.Clear();

                foreach (ReportletInfo reportletInfo in entity.ReportletInfos)
                {
                    // Looked up once per reportlet among the Adapter assemblies. It supplies the
                    // version and date shown on every row of that reportlet.
                    assemblyComponentProxy = CommonHelpers.GetAssemblyComponentProxy(assembliesProxy, AssemblyType.Adapter,reportletInfo);
					
					foreach(IntegrationMethodInfo imi in reportletInfo.IntegrationMethodInfos)
						{
							ListViewItem item = new ListViewItem(reportletInfo.DisplayName);
							// The selection handler reads this tag back into the reportlet field.
							item.Tag = reportletInfo.Clone();
							item.SubItems.Add(ReportConfig.ReportletType.Reportlet.ToString());
							item.SubItems.Add(imi.Name);
	            
							string typeName = assemblyComponentProxy.TypeAssemblyQualifiedName;

							int start = typeName.IndexOf("=");
							int end   = typeName.IndexOf(",",start);
							string version = typeName.Substring(start+1,end-start-1);
							item.SubItems.Add(version);
							// The assembly's modification time is shown as a local short date.
							item.SubItems.Add(
								CommonHelpers.ToLocalTime(assemblyComponentProxy.AssemblyProxy.DateModified).ToShortDateString()
								);
                    item = lvReportlets.Items.Add(item);

							if (imi.Name.Equals(selectedReport))
                        item.Selected = true;
						}
				}

                ListCompositeReportLets();

                // If nothing matched, the first row is chosen so Next can be enabled. The
                // selection change also runs SetButtons.
                if (lvReportlets.Items.Count > 0 && lvReportlets.SelectedItems.Count == 0)
                    lvReportlets.Items[0].Selected = true;
            }
            finally
            {
                lvReportlets.EndUpdate();
            }
		}

		/// <summary>
		/// Keeps the reportlet field and the buttons in step with the selection. A composite row
		/// yields null because its tag is a proxy.
		/// </summary>
		private void lvReportlets_SelectedIndexChanged(object sender, EventArgs e)
		{
			reportlet = lvReportlets.SelectedItems.Count == 1 ? lvReportlets.SelectedItems[0].Tag as ReportletInfo : null;

			SetButtons();
		}

        /// <summary>
        /// Appends composite reportlet rows from Report assemblies first, then from Extension
        /// assemblies. The list is not cleared here, so these rows follow the entity's reportlet
        /// rows.
        /// </summary>
        private void ListCompositeReportLets()
        {
            AssembliesProxy assembliesProxy = Settings["AssembliesProxy"] as AssembliesProxy;
            AssemblyComponentProxy[] assemblyComponentProxies = assembliesProxy.GetAssemblyComponentProxies(
                AssemblyType.Report, "", ComponentType.CompositeReportlet, "", true);

            ListCompositeReportlets(assemblyComponentProxies);

            assemblyComponentProxies = assembliesProxy.GetAssemblyComponentProxies(
                AssemblyType.Extension, "", ComponentType.CompositeReportlet, "", true);

            ListCompositeReportlets(assemblyComponentProxies);
        }

        /// <summary>
        /// Uses the same row layout as FillReportlets, but each method of each component gives one
        /// row, tagged with the component proxy.
        /// </summary>
        private void ListCompositeReportlets(AssemblyComponentProxy[] assemblyComponentProxies)
        {
            ListViewItem item;
            string selectedReport = "";
			
			_ = collaborationRef.Service;
            
            // Re-reads the stored method name so composite rows are pre-selected the same way as
            // reportlet rows.
            if (Settings.ContainsKey("IntegrationMethodName"))
                selectedReport = (string) Settings["IntegrationMethodName"];

            lvReportlets.BeginUpdate();

            try
            {
                foreach (AssemblyComponentProxy cp in assemblyComponentProxies)
                {
                    foreach (AssemblyComponentMethodProxy mp in cp.AssemblyComponentMethods)
                    {
                        item = new ListViewItem(cp.DisplayName);
                        item.Tag = cp;
                        item.SubItems.Add(ReportConfig.ReportletType.CompositeReportlet.ToString());
                        item.SubItems.Add(mp.Name);

                        string typeName = cp.TypeAssemblyQualifiedName;

                        int start = typeName.IndexOf("=");
                        int end = typeName.IndexOf(",", start);
                        string version = typeName.Substring(start + 1, end - start - 1);
                        item.SubItems.Add(version);
                        item.SubItems.Add(CommonHelpers.ToLocalTime(cp.AssemblyProxy.DateModified).ToShortDateString());
                        item = lvReportlets.Items.Add(item);

                        if (mp.Name.Equals(selectedReport))
                            item.Selected = true;
                    }
                }
            }
            finally
            {
                lvReportlets.EndUpdate();
            }
        }

        #endregion
    }
}
