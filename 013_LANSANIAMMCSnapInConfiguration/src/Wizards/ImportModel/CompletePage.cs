/*
 * Final page of the model import wizard: it shows a summary of the chosen settings and runs the
 * import when the user clicks Finish. OnSetActive reads the zip file name, the model, the rename
 * map and the display names from the wizard Settings into fields, so OnWizardFinish and
 * AppendEventLog depend on the page having been activated first. OnWizardFinish casts the model to
 * IImportProvider and imports the zip file with the renames. On any failure it shows a message box
 * and returns false, which keeps the wizard open; every failure except a naming conflict is also
 * written to the collaboration model's event log. The Load handler builds the page title from a
 * resource key that ends in the component type description.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;

using LANSANIA.Adapter.Integration;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ImportModel
{
	/// <summary>
	/// Zeigt die Zusammenfassung für alle gewählten Einstellungen und schließt den Import/ Export-Wizard ab.
	/// </summary>
	public class CompletePage : WizardPageExterior
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblSummary;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set by OnSetActive from the wizard Settings and read when the user clicks Finish.
		/// </summary>
		string zipFileName;
		BaseModel baseModel;
		NameValueCollection topLevelRenames;
		string[] topLevelDisplayNames;

		/// <summary>
		/// Initialisiert eine neue Instanz von <see cref="CompletePage"/>. 
		/// </summary>
		public CompletePage()
		{
			InitializeComponent();
		}

		public override bool OnSetActive ()
		{
			// If the base class refuses activation, the fields are left unchanged and no summary
			// is built.
			if(!base.OnSetActive()) return false;

			zipFileName = (string)Settings["ZipFileName"];
			baseModel = (BaseModel)Settings["Model"];
			topLevelRenames = (NameValueCollection)Settings["TopLevelRenames"];
			topLevelDisplayNames = (string[])Settings["TopLevelDisplayNames"];

			// Enables Finish at once; this page has no input of its own that needs checking.
			SetWizardButtons(WizardButton.Back | WizardButton.Cancel | WizardButton.Finish);

			//String builder for the summary
			lblSummary.Text = Resource_Wizard_ImportModel_ImportFile.GetString ()+ Environment.NewLine;
			lblSummary.Text += "  " + zipFileName + Environment.NewLine;
			lblSummary.Text += Resource_Wizard_ImportModel_ComponentsToImport.GetString() + Environment.NewLine;

			// For example, with display names "A" and "B" and a rename map of B→"C", the label
			// ends with the lines "  A" and "  B (<RenamedTo> C)". Names with no entry in the map
			// are shown without a suffix.
			foreach(string topLevelDisplayName in topLevelDisplayNames)
			{
				lblSummary.Text += "  " + topLevelDisplayName;
				// The rename map is keyed by display name; Get returns null for a name that has no
				// entry.
				if(topLevelRenames.Get(topLevelDisplayName)!=null)
					lblSummary.Text += " (" + Resource_Wizard_ImportModel_RenamedTo.GetString () +" " + topLevelRenames[topLevelDisplayName] + ")";
				lblSummary.Text += Environment.NewLine;
			}
			return true;
		}

		public override bool OnWizardFinish()
		{
			// The wait cursor set here is reset in the finally block, which also runs when a catch
			// handler returns false.
			try
			{
				((WizardForm)Parent).Cursor = Cursors.WaitCursor;
				((Models.Providers.IImportProvider)baseModel).Import(zipFileName , topLevelRenames);
			}
			catch(NamingConflictException ex)
			{
				// A naming conflict is only reported to the user, with the conflicting name; it is
				// not logged.
				MessageBox.Show(this, Resource_Wizard_ImportModel_ExistsAlready.GetString ( ex.Name ), Resource_Wizard_ImportModel_ImportError.GetString (), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			catch(System.IO.IOException ex)
			{
				// Like the conflict and catch-all cases, these two handlers return false,
				// so the wizard stays open after the message.
				AppendEventLog ( LogEntryType.Error, Resource_FileAccessExceptionMessage_Long.GetString ( zipFileName , ex.Message ), ex );
				MessageBox.Show(this, Resource_FileAccessExceptionMessage_Long.GetString ( zipFileName , ex.Message ), Resource_Wizard_ImportModel_ImportError.GetString (), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			catch(UnauthorizedAccessException ex)
			{
				AppendEventLog ( LogEntryType.Error, Resource_FileAccessExceptionMessage_Long.GetString ( zipFileName , ex.Message ), ex );
				MessageBox.Show(this, Resource_FileAccessExceptionMessage_Long.GetString ( zipFileName , ex.Message ), Resource_Wizard_ImportModel_ImportError.GetString (), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			catch(Exception ex)
			{
				// The catch-all handler must stay after the more specific handlers. It logs the
				// error and shows an error icon rather than a warning icon.
				AppendEventLog ( LogEntryType.Error, Resource_Wizard_ImportModel_CompletePage_UnknownImportError.GetString ( zipFileName ), ex );
				MessageBox.Show(this, Resource_Wizard_ImportModel_CompletePage_UnknownImportError.GetString ( zipFileName ), Resource_Wizard_ImportModel_ImportError.GetString (), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				((WizardForm)Parent).Cursor = Cursors.Default;
			}
			// Reached only when the import succeeded; the base class then decides how the wizard
			// finishes.
			return base.OnWizardFinish ();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
					components.Dispose();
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
			this.Load += new System.EventHandler(this.CompletePage_Load);
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.watermarkPicture, 0);
			this.Controls.SetChildIndex(this.lblSummary, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).EndInit();
			this.ResumeLayout(false);

		}

		private void CompletePage_Load(object sender, System.EventArgs e)
		{
			string strTypeDescription = (string)Settings["ComponentTypeDescription"];

			// For example, a ComponentTypeDescription of "X" gives the key
			// "Wizard.ImportModel.CompletePage.Titel.X".
			this.titleLabel.Text = Resources.ResourceFactory.CreateStringResource( string.Format("Wizard.ImportModel.CompletePage.Titel.{0}",strTypeDescription) ).GetResource();
		   
		}

		/// <summary>
		/// Protokolliert die übermittelten Daten im EventLog.
		/// </summary>
		private void AppendEventLog ( LogEntryType logEntryType, string message, Exception exception)
		{
			// baseModel must be either a BaseCollaborationDocumentModel or a
			// BaseCollaborationDocumentModelCollection; any other type makes the cast in the else
			// branch throw, and because this method is called inside the catch handlers, that
			// exception would escape OnWizardFinish.
			if (baseModel is BaseCollaborationDocumentModel)
			{
				((BaseCollaborationDocumentModel)baseModel).CollaborationModel.AppendEventLog (logEntryType, message, exception);
			}
			else
			{
				((BaseCollaborationDocumentModelCollection)baseModel).CollaborationModel.AppendEventLog (logEntryType, message, exception);
			}
		}

	}
}
