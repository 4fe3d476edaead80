using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Server
{
	/// <summary>
	/// General page of the server node: the names of the default page plus the server's version,
	/// instance, and how many collaborations its licence allows (all read only).
	/// </summary>
	[ComVisible(false)]
	public class ServerDefaultPage : DefaultPage
	{
		private Label lblVersionValue = new Label();
		private Label lblInstanceValue = new Label();
		private Label lblCollaborationsValue = new Label();

		public ServerDefaultPage()
		{
			AddRow(Resource_PropertyPage_ServerDefaultPage_Version.GetString(), lblVersionValue, Bottom);
			AddRow(Resource_PropertyPage_ServerDefaultPage_Instance.GetString(), lblInstanceValue, Bottom + 28);
			AddRow(Resource_PropertyPage_ServerDefaultPage_Collaborations.GetString(), lblCollaborationsValue, Bottom + 56);
		}

		protected override void onInitForm(object sender, EventArgs e)
		{
			base.onInitForm(sender, e);
			ServerInfo serverInfo = ((ServerNode)page.BaseNode).ServerModel.ServerInfo;
			lblVersionValue.Text = serverInfo.Version;
			lblInstanceValue.Text = serverInfo.InstanceName;
			lblCollaborationsValue.Text = serverInfo.MaxCollaborations;
		}
	}
}
