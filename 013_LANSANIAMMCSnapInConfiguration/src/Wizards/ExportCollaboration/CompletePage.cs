/*
 * Shows the target path from Settings and, on Finish, hands the CollaborationModel stored in
 * Settings the folder, passwords and expiry that ExportLocationPage recorded. If the export fails,
 * the exception message is shown in an error box.
 */
using System;
using System.IO;
using System.Windows.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ExportCollaboration
{
	/// <summary>
	/// Last page of the export wizard: shows the file and, on Finish, exports the collaboration
	/// through the server into that zip file.
	/// </summary>
	public class CompletePage : SummaryPage
	{
		public CompletePage() : base(Resource_Image_Collaboration_Large.GetImage(), Resource_Wizard_ExportCollaboration_CompletePage_Title.GetString(),
			Resource_Wizard_ExportCollaboration_CompletePage_Description.GetString(), 100)
		{
		}

		protected override string Summary()
		{
			return Resource_Wizard_ExportModel_ExportFile.GetString() + Environment.NewLine + "  " + (string)Settings["ZipFileName"];
		}

		protected override void Complete()
		{
			CollaborationModel collaborationModel = (CollaborationModel)Settings["CollaborationModel"];
			// Only the folder is passed. ExportLocationPage built ZipFileName from that folder
			// plus ExportFileName, so the summary shows the path the archive is expected to get.
			// With no expiry checked, ExpirationDate arrives as DateTime.MaxValue.
			collaborationModel.ExportCollaboration(Path.GetDirectoryName((string)Settings["ZipFileName"]), (string)Settings["AdminPassword"],
				(string)Settings["UserPassword"], (DateTime)Settings["ExpirationDate"]);
		}

		protected override void Failed(Exception ex)
		{
			MessageBox.Show(this, ex.Message, Resource_Wizard_ExportModel_CompletePage_ExportError.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
