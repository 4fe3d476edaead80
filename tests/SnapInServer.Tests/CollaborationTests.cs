/*
 * Tests the collaboration node of the snap-in against the shared server. Each test opens a
 * connected console form and takes a collaboration node by name. It then drives a property sheet,
 * wizard, password form or confirmation through Driver.Run, which takes the action that opens the
 * windows, handlers for those windows and the message box texts it collects in Messages. Results
 * are checked on the server's side too, through its services, the server's files or an exported
 * zip.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Models;
using MMCConsole;
using Xunit;
using static SnapInServer.Tests.Driver;

namespace SnapInServer.Tests
{
	/// <summary>
	/// One ServerFixture serves every test in the "Server" collection, so changes made to the
	/// server last from one test to the next.
	/// </summary>
	[Collection("Server")]
	public class CollaborationTests
	{
		private readonly ServerFixture server;

		public CollaborationTests(ServerFixture server)
		{
			this.server = server;
		}

		private static LANSANIA.MMC.Library.MenuItem Item(CollaborationNode node, string text)
		{
			// The item is found by prefix and with Single, so exactly one top menu item must start
			// with the text, or the call throws.
			return node.TopMenuItems.Cast<LANSANIA.MMC.Library.MenuItem>().Single(item => item.Text.StartsWith(text));
		}

		/// <summary>Expanding a collaboration starts it on the server and lists its three child nodes.</summary>
		[Fact]
		public void ExpandStartsTheCollaboration()
		{
			ServerNode root;
			using (ConsoleForm form = ServerFixture.Connected(out root))
			{
				CollaborationNode demo = ServerFixture.Collaboration(root, "Demo");
				// The node is expanded through the tree control, as a click would do it, rather
				// than through OnExpand.
				form.Tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "Demo").Expand();
				Application.DoEvents();
				Assert.Equal(ExecutionState.Started, ((ICollaborationService) demo.CollaborationReferenceInfo.Service).ExecutionState);
				Assert.Equal(3, demo.Children.Count);
			}
		}

		/// <summary>The four pages: an empty name is refused with its message; e-mail, history size and description reach the server.</summary>
		[Fact]
		public void PropertiesAreAppliedToTheCollaboration()
		{
			ServerNode root;
			using (ConsoleForm form = ServerFixture.Connected(out root))
			{
				CollaborationNode demo = ServerFixture.Collaboration(root, "Demo");
				string rights = null;
				Driver driver = Driver.Run(demo.ShowPropertyPages, sheet =>
				{
					TabPage general = Tab(sheet, 0);
					// An empty name makes OK show a message instead of closing; it is one of the
					// two messages counted below.
					Named<TextBox>(general, "tbName").Text = "";
					Click(sheet, "btnOk");
					Named<TextBox>(general, "tbName").Text = "Demo";
					Named<TextBox>(general, "tbNotification").Text = "demo@example.org";
					Named<NumericUpDown>(Tab(sheet, 1), "udHistoryEntries").Value = 42;
					// The labels on tab 2 are joined with "|" so that one Contains check can
					// search all of them.
					rights = string.Join("|", All<Label>(Tab(sheet, 2)).Select(label => label.Text));
					All<TextBox>(Tab(sheet, 3)).First().Text = "Demo collaboration";
					Click(sheet, "btnOk");
				});
				Assert.Equal(2, driver.Messages.Count);
				Assert.Contains("AdminUser", rights);
				CollaborationInfo info = ((ICollaborationService) demo.CollaborationReferenceInfo.Service).CollaborationInfoServices.GetCollaborationInfo();
				Assert.Equal("demo@example.org", info.Email);
				Assert.Equal(42, info.HistoryEntries);
				Assert.Equal("Demo collaboration", info.Description);
			}
		}

		/// <summary>The export wizard writes the collaboration, with the passwords given, into a zip.</summary>
		[Fact]
		public void ExportWritesAZip()
		{
			ServerNode root;
			// The wizard is given only the folder, and the test expects the zip to be named after
			// the collaboration.
			string zip = Path.Combine(server.Dir, "export/Demo.zip");
			using (ConsoleForm form = ServerFixture.Connected(out root))
			{
				CollaborationNode demo = ServerFixture.Collaboration(root, "Demo");
				// Demo is expanded first, which starts it as ExpandStartsTheCollaboration shows.
				demo.OnExpand();
				Driver.Run(() => root.Snapin.Command(demo.Cookie, Item(demo, "Export")), wizard =>
				{
					Next(wizard);
					Box(wizard, 0).Text = Path.GetDirectoryName(zip);
					// This password must come back as AdminPassword in the exported Demo.xml.
					Box(wizard, 1).Text = "topsecret";
					Next(wizard);
					Finish(wizard);
				});
			}
			using (ZipFile file = new ZipFile(zip))
				Assert.NotNull(file.GetEntry("Demo.xml"));
			string dir = Path.Combine(server.Dir, "unzipped");
			// The zip is extracted and read back with ImportXml to see what the wizard wrote.
			new FastZip().ExtractZip(zip, dir, null);
			CollaborationInfo exported = new CollaborationInfo();
			exported.ImportXml(Path.Combine(dir, "Demo.xml"));
			Assert.Equal("topsecret", exported.AdminPassword);
		}

		/// <summary>The import wizard brings a zipped collaboration folder in under a new name; a node is added.</summary>
		[Fact]
		public void ImportAddsTheCollaboration()
		{
			ServerNode root;
			string zip = Path.Combine(server.Dir, "import/Demo.zip");
			using (ConsoleForm form = ServerFixture.Connected(out root))
			{
				// Demo's configuration folder is zipped into import/, and the test expects the
				// file to be import/Demo.zip.
				new ZipWrapper(root.Snapin.LogManager).Zip(Path.Combine(server.Dir, "Configuration/Collaborations/Demo"), Path.GetDirectoryName(zip));
				Driver.Run(() => root.importCollaboration_Handler(null, root), wizard =>
				{
					Next(wizard);
					Box(wizard, 0).Text = zip;
					// The new name keeps the import from clashing with Demo, which is still
					// present.
					Box(wizard, 1).Text = "Imported";
					Next(wizard);
					Next(wizard);
					Finish(wizard);
				});
				// The new collaboration is looked for both in the tree's nodes and in the server's
				// reference list.
				Assert.Contains("Imported", root.Children.OfType<CollaborationNode>().Select(node => node.CollaborationReferenceInfo.DisplayName));
				Assert.Contains("Imported", root.ServerModel.ServerService.ServerInfoServices.GetServerInfo().CollaborationReferenceInfos
					.Cast<CollaborationReferenceInfo>().Select(info => info.DisplayName));
			}
		}

		/// <summary>The unlock form with the administrator password grants administrator rights (Export is offered) and says so.</summary>
		[Fact]
		public void UnlockWithThePassword()
		{
			ServerNode root;
			using (ConsoleForm form = ServerFixture.Connected(out root))
			{
				CollaborationNode locked = ServerFixture.Collaboration(root, "Locked");
				locked.OnExpand();
				// Without the password the user has application rights only: Export is grayed.
				Assert.True(Item(locked, "Export").Grayed);
				Driver driver = Driver.Run(() =>
				{
					// The form runs on a thread of its own; the command returns at once.
					int open = Application.OpenForms.Count;
					root.Snapin.Command(locked.Cookie, Item(locked, "Unlock"));
					for (int i = 0; i < 100 && (Item(locked, "Export").Grayed || Application.OpenForms.Count > open); i++)
					{
						System.Threading.Thread.Sleep(100);
						Application.DoEvents();
					}
				}, password =>
				{
					Named<TextBox>(password, "tbPassword1").Text = "secret";
					Click(password, "btnOK");
				});
				Assert.False(Item(locked, "Export").Grayed);
				// Exactly one message is expected, the confirmation of the unlock.
				Assert.StartsWith("Collaboration unlocked", Assert.Single(driver.Messages));
			}
		}

		/// <summary>Delete, confirmed, stops the collaboration and removes it from the server and the tree.</summary>
		[Fact]
		public void DeleteRemovesTheCollaboration()
		{
			ServerNode root;
			using (ConsoleForm form = ServerFixture.Connected(out root))
			{
				CollaborationNode spare = ServerFixture.Collaboration(root, "Spare");
				// DialogResult.Yes answers the delete confirmation, which is the single message
				// checked next.
				Driver driver = Driver.Run(DialogResult.Yes, () => root.Snapin.Delete(spare.Cookie));
				Assert.Single(driver.Messages);
				Assert.DoesNotContain("Spare", form.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text));
				// The server is checked by Name, while the tree was checked by node text.
				Assert.DoesNotContain("Spare", root.ServerModel.ServerService.ServerInfoServices.GetServerInfo().CollaborationReferenceInfos
					.Cast<CollaborationReferenceInfo>().Select(info => info.Name));
			}
		}
	}
}
