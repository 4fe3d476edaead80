/*
 * Last step of the collaboration import wizard: it shows a summary built from the shared wizard
 * Settings and, on Finish, performs the import. OnSetActive caches the ServerModel that
 * OnWizardFinish later uses, so the page must be activated before finishing. Finishing unzips the
 * import file into a temporary folder if that folder is absent, imports it through the server's
 * collaborations model and stores the result in the parent's Settings under "CollaborationModel".
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ImportCollaboration
{
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;

using LANSANIA.MMC.SnapIn.Configuration.Misc;

using Resources = LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Models;


public class CompletePage : WizardPageExterior
{
	#region UI variables
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label lblSummary;

	private System.ComponentModel.IContainer components = null;
	#endregion

	/// <summary>
	/// Set from Settings on each activation; it is null if the entry is missing or is not a
	/// ServerModel.
	/// </summary>
	private ServerModel serverModel;

	public CompletePage ()
	{
		InitializeComponent ();
	}


	public override bool OnSetActive()
	{
		if (!base.OnSetActive())
			return false;

		try
		{
			this.serverModel = this.Settings["ServerModel"] as ServerModel;

			this.SetWizardButtons (WizardButton.Back | WizardButton.Finish | WizardButton.Cancel);
				
			// The summary shows the folder that contains the import file, not the file itself; for
			// example, C:\data\a.zip gives C:\data.
			this.lblSummary.Text = Resources.Resource_Wizard_ImportCollaboration_ImportFolder.GetString() + Environment.NewLine;
			this.lblSummary.Text += "  " + Path.GetDirectoryName((string) this.Settings["ImportFile"]) + 
				Environment.NewLine;

			this.lblSummary.Text += Resources.Resource_Wizard_ImportCollaboration_CollaborationName.GetString() + 
				Environment.NewLine;
			this.lblSummary.Text += "  " + this.Settings["CollaborationName"] + Environment.NewLine;
		}
		catch (SocketException ex)
		{
			MessageBox.Show (this, Resources.Resource_LostServerExceptionCloseMMC_Text.GetString(),
				Resources.Resource_LostServerException_Caption.GetString(),
				MessageBoxButtons.OK, MessageBoxIcon.Warning);

			// A lost server connection leaves only Close and Cancel available, and the page
			// reports failure by returning false.
			SetWizardButtons(WizardButton.Close | WizardButton.Cancel);

			return false;
		}

		return true;
	}


	public override bool OnWizardFinish()
	{
		((WizardForm) this.Parent).Cursor = Cursors.WaitCursor;

		string tempFolderName = (string) this.Settings["TempFolderName"];
		string collaborationName = (string) this.Settings["CollaborationName"];
		string fileName = (string) this.Settings["ImportFile"];
		bool isClearLogs = (bool) this.Settings["ClearLogs"];

		try
		{
			// An existing temporary folder is used as is, without extracting; either way, the
			// finally block deletes it.
			if (!Directory.Exists(tempFolderName))
			{
				ZipWrapper zipWrapper = new ZipWrapper(this.serverModel.LogManager);
				zipWrapper.Unzip (fileName, tempFolderName);
			}

			CollaborationModel collaborationModel = this.serverModel.CollaborationsModel.
				ImportNewCollaboration (collaborationName, tempFolderName, isClearLogs);

			((WizardFormBase) this.Parent).Settings.Add ("CollaborationModel", collaborationModel);
		}
		catch (SocketException ex)
		{
			MessageBox.Show (this, Resources.Resource_LostServerExceptionCloseMMC_Text.GetString(),
				Resources.Resource_LostServerException_Caption.GetString(),
				MessageBoxButtons.OK, MessageBoxIcon.Warning);

			SetWizardButtons(WizardButton.Close | WizardButton.Cancel);

			return false;
		}
		catch (Exception ex)
		{
			MessageBox.Show (this, Resources.Resource_Wizard_ImportCollaboration_CompletePage_CouldntImport.GetString(),
				Resources.Resource_Wizard_ImportCollaboration_CompletePage_CouldntImportCaption.GetString(),
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			// Other failures show a generic message, and the exception details go only to the
			// server model's log.
			this.serverModel.LogManager.Append (ex);
			return false;
		}
		finally
		{
			// Удаление временных данных 
			if (Directory.Exists(tempFolderName))
				Directory.Delete (tempFolderName, true);

			((WizardForm) this.Parent).Cursor = Cursors.Default;
		}

		// The base finish runs only after a successful import, and only after the finally cleanup
		// has run.
		return base.OnWizardFinish();
	}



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

	#region Component Designer generated code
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
	#endregion
}
}
