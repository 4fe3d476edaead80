/*
 * Reads the values the earlier pages put in the shared Settings, and the ServerModel stored under
 * "ServerModel", to build the summary and to create the collaboration. Summary and Complete read
 * the same four keys, so a key renamed on a page must be renamed in both.
 */
using System;
using System.Windows.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCollaboration
{
	/// <summary>
	/// Last page of the new-collaboration wizard: shows what the earlier pages stored and, on
	/// Finish, adds the collaboration on the server. The new model is left in Settings under
	/// "CollaborationModel" for the server node.
	/// </summary>
	public class CompletePage : SummaryPage
	{
		public CompletePage() : base(Resource_Image_Collaboration_Large.GetImage(), Resource_Wizard_Collaboration_CompletePage_Title.GetString(),
			Resource_Wizard_Collaboration_CompletePage_Description.GetString(), 150)
		{
		}

		protected override string Summary()
		{
			// Each line is a label, a tab and the value, and the last line has no trailing
			// newline. A null value concatenates as an empty string.
			return Resource_Wizard_Collaboration_CompletePage_Name.GetString() + "\t" + (string)Settings["CollaborationName"] + Environment.NewLine +
				Resource_Wizard_Description.GetString() + "\t" + (string)Settings["Description"] + Environment.NewLine +
				Resource_Wizard_Collaboration_CompletePage_EMail.GetString() + "\t" + (string)Settings["EMail"] + Environment.NewLine +
				Resource_Wizard_Collaboration_WebServiceRootUrl_Url.GetString() + "\t" + (string)Settings["WebServiceRootUrl"];
		}

		protected override void Complete()
		{
			ServerModel serverModel = (ServerModel)Settings["ServerModel"];
			CollaborationModel collaborationModel = serverModel.CollaborationsModel.AddNewCollaboration(
				(string)Settings["CollaborationName"], (string)Settings["Description"],
				(string)Settings["EMail"], (string)Settings["WebServiceRootUrl"]);
			// This line runs only when AddNewCollaboration returned without throwing, so the key
			// holds a model that was actually created.
			Settings.Add("CollaborationModel", collaborationModel);
		}

		protected override void Failed(Exception ex)
		{
			// A licence refusal is shown as a warning with the server's message and is not written
			// to the log. Every other exception is logged through the server's LogManager and then
			// shown as an error.
			if (ex is LANSANIA.Server.Definition.Services.Exceptions.LicenseException)
			{
				MessageBox.Show(this, ex.Message, Resource_LicenseException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			((ServerModel)Settings["ServerModel"]).LogManager.Append(ex, "Exception on adding new Collaboration");
			MessageBox.Show(this, ex.Message, Resource_Wizard_Collaboration_CantCreate_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
