using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Definition.Models;
using MMCConsole;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SnapIn.Tests
{
	public class SnapInTests
	{
		/// <summary>The snap-in in the stand-in console, as MMCConsole.exe starts it.</summary>
		private static ConsoleForm Open(out ServerNode root)
		{
			SnapinBase snapin = Program.CreateSnapin(typeof(AISSnapIn).Assembly.Location);
			ConsoleForm form = new ConsoleForm(snapin);
			snapin.Initialize(form);
			root = (ServerNode) snapin.RootNode;
			return form;
		}

		private static RemoteServerConfig Config(string port)
		{
			RemoteServerConfig config = new RemoteServerConfig();
			config.ServerName = "127.0.0.1";
			config.Channel = port;
			return config;
		}

		/// <summary>
		/// The server console (016) in a temporary copy of bin/ on port 9512 (dispatcher 9514,
		/// config services 9515) with one collaboration "Demo"; the root node connects to it as the
		/// connection wizard does, expands to the collaboration, and its menu and About box open.
		/// </summary>
		[Fact]
		public void RootNodeConnectsExpandsAndOffersItsCommands()
		{
			using (ConsoleServer server = new ConsoleServer(9512))
			{
				CollaborationInfo collaboration = new CollaborationInfo();
				collaboration.Name = collaboration.DisplayName = "Demo";
				collaboration.AssemblyName = "LANSANIA.Adapter.dll";
				collaboration.TypeFullName = "LANSANIA.Adapter.Integration.CollaborationBase";
				collaboration.WriteXml(Path.Combine(Directory.CreateDirectory(Path.Combine(server.Dir, "Configuration/Collaborations/Demo")).FullName, "Demo.xml"));
				server.Start();

				ServerNode root;
				using (ConsoleForm form = Open(out root))
				{
					root.Connect(Config("9512"));
					form.Show();
					form.Tree.Nodes[0].Expand();
					Application.DoEvents();

					Assert.Equal(ServerState.Running, root.ServerModel.ServerState);
					Assert.Equal(new[] { "Demo" }, form.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text));
					Assert.IsType<CollaborationNode>(root.Children[0]);
					System.Windows.Forms.Menu.MenuItemCollection menu = form.BuildMenu(root.Cookie).MenuItems;
					Assert.Contains(menu.Cast<System.Windows.Forms.MenuItem>(), item => item.Text == "P&roperties");
					Assert.Contains(menu.Cast<System.Windows.Forms.MenuItem>(), item => item.Text == "New Collaboration..." && item.Enabled);
					using (Form about = form.CreateAboutBox())
						Assert.Contains("Version", about.Controls[1].Text);
				}
			}
		}

		/// <summary>No server answers: the node stays, disconnected, and the window is usable.</summary>
		[Fact]
		public void UnreachableServerLeavesTheNodeDisconnected()
		{
			ServerNode root;
			using (ConsoleForm form = Open(out root))
			{
				root.Connect(Config("9599"));
				form.Show();
				Application.DoEvents();
				Assert.Equal(ServerState.Disconnected, root.ServerModel.ServerState);
				Assert.Empty(form.Tree.Nodes[0].Nodes);
			}
		}

		private class RefusedModel : BaseDocumentModel
		{
			public RefusedModel() : base(new LogManager(), new CollaborationInfo()) {}

			protected override void UpdateImp(BaseOperationParameters operationParameters)
			{
				throw new LANSANIA.Server.Definition.Services.Exceptions.LicenseException("The licence allows no more collaborations.");
			}
		}

		/// <summary>The server's licence refusal reaches the nodes as the snap-in's LicenseException, with the server's message.</summary>
		[Fact]
		public void LicenceRefusalBecomesTheModelsLicenseException()
		{
			LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.LicenseException e =
				Assert.Throws<LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.LicenseException>(() => new RefusedModel().Update(null));
			Assert.Equal("The licence allows no more collaborations.", e.Message);
		}
	}
}
