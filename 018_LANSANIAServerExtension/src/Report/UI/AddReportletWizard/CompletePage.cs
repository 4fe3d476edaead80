/*
 * The last page of the add-reportlet wizard: it shows a summary of the choices that earlier pages
 * stored in the shared Settings dictionary and, on finish, writes the chosen reportlet back into
 * Settings. OnSetActive copies the Settings entries into fields and builds the summary text.
 * OnWizardFinish works from those fields, so it relies on OnSetActive having run first. A plain
 * reportlet gets the entered display name and description, while a composite one is created
 * through the ReportModel. Either way, "ReportletType" is set to match. On any error it shows a
 * message box and returns false instead of calling the base finish.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

using LANSANIA.Server.Definition.Services.Exceptions;

using LANSANIA.Server.Extension.Report.Resources;

namespace LANSANIA.Server.Extension.Report.UI.AddReportletWizard
{
	/// <summary>
	/// Fertigstellungsseite.
	/// </summary>
	public class CompletePage : WizardPageExterior
	{
		/// <summary>
		/// Filled in OnSetActive from Settings. Because of the as casts, each is null when the
		/// stored value is null or of another type.
		/// </summary>
		LANSANIA.Server.Definition.Models.CollaborationInfo collaboration;
		LANSANIA.Server.Definition.Models.ApplicationInfo application;
		LANSANIA.Server.Definition.Models.EntityInfo entity;
		LANSANIA.Server.Definition.Models.CorrelationInfo correlation;
		/// <summary>
		/// This field and compositeReportlet are only assigned when their key exists, so they keep
		/// any value from an earlier activation of this page.
		/// </summary>
		LANSANIA.Server.Definition.Models.ReportletInfo reportlet;
		AssemblyComponentProxy compositeReportlet;
		string displayName;
		string description;
		ReportModel reportModel;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblSummary;
		private System.ComponentModel.IContainer components;

		public CompletePage() {
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer component container only on an explicit dispose, not from a
		/// finalizer.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletePage));
			this.label1 = new System.Windows.Forms.Label();
			this.lblSummary = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, "titleLabel");
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// lblSummary
			// 
			this.lblSummary.BackColor = System.Drawing.Color.LightGray;
			this.lblSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lblSummary, "lblSummary");
			this.lblSummary.Name = "lblSummary";
			// 
			// CompletePage
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblSummary);
			resources.ApplyResources(this, "$this");
			this.Name = "CompletePage";
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.watermarkPicture, 0);
			this.Controls.SetChildIndex(this.lblSummary, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Initialisierungsmethode; Wird vor der Anzeige der Seite aufgerufen.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> falls die Seite angezeigt werden soll.<br></br>
		///		<c>false</c> falls die Seite nicht angezeigt werden soll.
		/// </returns>
		public override bool OnSetActive()
		{
			// If the base page declines activation, the fields and summary are left unchanged.
			if (!base.OnSetActive())
			{
				return false;
			}

			reportModel = base.Settings["ReportModel"] as ReportModel;
			collaboration = base.Settings["CollaborationInfo"] as LANSANIA.Server.Definition.Models.CollaborationInfo;
			application = base.Settings["Application"] as LANSANIA.Server.Definition.Models.ApplicationInfo;
			entity = base.Settings["Entity"] as LANSANIA.Server.Definition.Models.EntityInfo;
			correlation = base.Settings["Correlation"] as LANSANIA.Server.Definition.Models.CorrelationInfo;
			displayName = base.Settings["DisplayName"] as string;
			description = base.Settings["Description"] as string;

			if (base.Settings.ContainsKey("Reportlet"))
			{
				reportlet = base.Settings["Reportlet"] as ReportletInfo;
			}
			if (base.Settings.ContainsKey("CompositeReportlet"))
			{
				compositeReportlet = base.Settings["CompositeReportlet"] as AssemblyComponentProxy;
			}

			// Each present value adds a line of the form "<caption>\t<value>" plus a newline. For
			// example, an application "Sales" yields "<caption>\tSales". The description comes
			// last and has no trailing newline.
			lblSummary.Text = "";
			if (application != null)
				lblSummary.Text += LANSANIA.Server.Extension.Report.Resources.Res.GetString("Wizard.AddReportlet.SelectedApplication") + "\t" + application.DisplayName + System.Environment.NewLine;

			if (entity != null)
				lblSummary.Text += LANSANIA.Server.Extension.Report.Resources.Res.GetString("Wizard.AddReportlet.SelectedEntity") + "\t" + entity.DisplayName + System.Environment.NewLine;

			if (correlation != null)
				lblSummary.Text += LANSANIA.Server.Extension.Report.Resources.Res.GetString("Wizard.AddReportlet.SelectedCorrelation") + "\t" + correlation.DisplayName + System.Environment.NewLine;

			if (reportlet != null)
				lblSummary.Text += LANSANIA.Server.Extension.Report.Resources.Res.GetString("Wizard.AddReportlet.SelectedReportlet") + "\t" + reportlet.DisplayName + System.Environment.NewLine;

			if (compositeReportlet != null)
				lblSummary.Text += LANSANIA.Server.Extension.Report.Resources.Res.GetString("Wizard.AddReportlet.SelectedCompositeReportlet") + "\t" + compositeReportlet.DisplayName + System.Environment.NewLine;

			if (displayName != null)
				lblSummary.Text += LANSANIA.Server.Extension.Report.Resources.Res.GetString("Wizard.AddReportlet.DisplayName") + "\t" + displayName + System.Environment.NewLine;

			if (description != null)
				lblSummary.Text += LANSANIA.Server.Extension.Report.Resources.Res.GetString("Wizard.AddReportlet.Description") + "\t" + description;

			// Next is not offered, because this is the last page.
			this.SetWizardButtons(WizardButton.Back | WizardButton.Finish);
			return true;
		}

		/// <summary>
		/// Aktion die ausgeführt wird wenn der Benutzer auf finish drückt, wenn nicht von der Seite aus andere Aktionen durchzuführen sind gleicht die Methode
		/// einen Aufruf der Basismethode.
		/// </summary>
		public override bool OnWizardFinish()
		{
			// The report is used only in the composite path, for its Name.
			LANSANIA.Server.Definition.Models.ReportInfo report = base.Settings["ReportInfo"] as LANSANIA.Server.Definition.Models.ReportInfo;

			// The finally block below restores the default cursor on every exit path.
			Parent.Cursor = Cursors.WaitCursor;
			try {
				// The return value is not used. Any exception thrown here goes to the catch blocks
				// below, so finishing stops with a message.
				CommonHelpers.FilterIdentifier(displayName);

				if (reportlet != null) {
					ReportletInfo r = reportlet;
					r.DisplayName = displayName;
					r.Description = description;

					// The entry is removed before Add so that Add does not meet an existing key.
					// The same pattern is used for each Settings update below.
					base.Settings.Remove("Reportlet");
					base.Settings.Add("Reportlet", r);
					base.Settings.Remove("ReportletType");
					base.Settings.Add("ReportletType", ReportConfig.ReportletType.Reportlet);
				}
				// This check does not depend on the one above. If both reportlets are set,
				// "ReportletType" ends as CompositeReportlet because it is written last.
				if (compositeReportlet != null) {
                    // This needs reportModel, report, application and entity to be non-null, since
                    // their members are read here. The created object replaces the proxy under
                    // "CompositeReportlet".
                    CompositeReportletInfo r = reportModel.AddNewCompositeReportlet(report.Name, displayName, description, application.Name, entity.Name, compositeReportlet);
					base.Settings.Remove("CompositeReportlet");
					base.Settings.Add("CompositeReportlet", r);
					base.Settings.Remove("ReportletType");
					base.Settings.Add("ReportletType", ReportConfig.ReportletType.CompositeReportlet);
				}
			} catch (System.Net.Sockets.SocketException) {
				System.Windows.Forms.MessageBox.Show(this, Res.GetString("LostServerException.Text"), Res.GetString("LostServerException.Caption"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// Only a lost connection swaps Finish for Cancel. The other errors leave the
				// buttons as they were, so the user can retry.
				this.SetWizardButtons(WizardButton.Back | WizardButton.Cancel);
				return false;
			} catch (NamingConflictException ex) {
				System.Windows.Forms.MessageBox.Show(this, ex.Message, Res.GetString("Wizard.AddReportlet.ExistsAlready"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			} catch(Exception ex) {
				System.Windows.Forms.MessageBox.Show(this, ex.Message, Res.GetString("Wizard.AddReportlet.CantCreate"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			} finally {
				Parent.Cursor = Cursors.Default;
			}
			// Reached only when no exception occurred.
			return base.OnWizardFinish();
		}
	}
}
