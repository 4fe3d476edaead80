using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using MMCConsole;
using Xunit;
using static SnapInServer.Tests.Driver;

namespace SnapInServer.Tests
{
	[Collection("Server")]
	public class ServerTests
	{
		private readonly ServerFixture server;

		public ServerTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>
		/// The new root node, selected as the window opens, shows the connection wizard; on Finish
		/// it connects and lists "Demo".
		/// </summary>
		[Fact]
		public void ConnectionWizardConnectsAndExpands()
		{
			ServerNode root;
			using (ConsoleForm form = ServerFixture.Open(out root))
			{
				Driver.Run(form.Show, wizard =>
				{
					Named<RadioButton>(wizard, "rbSpecify").Checked = true;
					Next(wizard);
					Named<TextBox>(wizard, "tbServerName").Text = "127.0.0.1";
					Named<NumericUpDown>(wizard, "udPort").Value = 9812;
					Named<TextBox>(wizard, "tbUri").Text = "Server.Configuration";
					Next(wizard);
					Finish(wizard);
				});
				Application.DoEvents();
				Assert.Equal(ServerState.Running, root.ServerModel.ServerState);
				Assert.Contains("Demo", form.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text));
				// No Windows service control here: Start and Stop are left out, Pause and Resume
				// are never added; the rest of the menu works.
				string[] menu = form.BuildMenu(root.Cookie).MenuItems.Cast<System.Windows.Forms.MenuItem>().Select(item => item.Text).ToArray();
				Assert.Empty(menu.Intersect(new[] { "Start", "Stop", "Pause", "Resume" }));
				Assert.Contains("Import Collaboration...", menu);
			}
		}

		/// <summary>
		/// The three pages: general shows the version, extended sends URI, port, e-mail, originator
		/// and SMTP (after an invalid address is refused with its message), details the description.
		/// </summary>
		[Fact]
		public void PropertiesAreAppliedToTheServer()
		{
			ServerNode root;
			using (ConsoleForm form = ServerFixture.Connected(out root))
			{
				string version = null;
				Driver driver = Driver.Run(root.ShowPropertyPages, sheet =>
				{
					version = string.Join("|", All<Label>(Tab(sheet, 0)).Select(label => label.Text));
					TabPage extended = Tab(sheet, 1);
					Named<TextBox>(extended, "tbEMail").Text = "no address";
					Click(sheet, "btnOk");
					Named<TextBox>(extended, "tbEMail").Text = "admin@example.org";
					Named<TextBox>(extended, "tbOriginator").Text = "ais@example.org";
					Named<TextBox>(extended, "tbSmtpServer").Text = "smtp.example.org";
					Named<TextBox>(extended, "tbUri").Text = "Server.Other";
					Named<NumericUpDown>(extended, "numPort").Value = 9813;
					All<TextBox>(Tab(sheet, 2)).First().Text = "Test server";
					Click(sheet, "btnOk");
				});
				Assert.Contains("1.1", version);
				Assert.Single(driver.Messages);
				string xml = File.ReadAllText(Path.Combine(server.Dir, "Configuration/Server.xml"));
				// The new port and URI are stored for the server's next start.
				foreach (string value in new[] { "admin@example.org", "ais@example.org", "smtp.example.org", "Test server", "Server.Other", ">9813<" })
					Assert.Contains(value, xml);
			}
		}

		/// <summary>Expanding the connected root again lists each collaboration once.</summary>
		[Fact]
		public void ExpandingAgainListsEachCollaborationOnce()
		{
			ServerNode root;
			using (ConsoleForm form = ServerFixture.Connected(out root))
			{
				root.OnExpand();
				Application.DoEvents();
				string[] names = root.Children.OfType<CollaborationNode>().Select(node => node.Name).ToArray();
				Assert.Contains("Demo", names);
				Assert.Equal(names.Distinct().Count(), names.Length);
			}
		}

		/// <summary>The server's licence refuses a new collaboration: the wizard shows its message and stays open.</summary>
		[Fact]
		public void NewCollaborationShowsTheLicenceRefusal()
		{
			ServerNode root;
			using (ConsoleForm form = ServerFixture.Connected(out root))
			{
				Driver driver = Driver.Run(() => root.addCollaboration_Handler(null, root), wizard =>
				{
					Next(wizard);
					Next(wizard);
					Next(wizard);
					Box(wizard, 0).Text = "Second";
					Next(wizard);
					Finish(wizard);
				});
				Assert.Equal(2, driver.Messages.Count);
				Assert.StartsWith("left open", driver.Messages[1]);
				Assert.DoesNotContain("Second", root.ServerModel.ServerInfo.CollaborationReferenceInfos.Cast<LANSANIA.Server.Definition.Models.CollaborationReferenceInfo>().Select(info => info.DisplayName));
			}
		}
	}
}
