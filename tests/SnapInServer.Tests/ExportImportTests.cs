using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Controls;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Definition.Models;
using MMCConsole;
using Xunit;
using static SnapInServer.Tests.Driver;

namespace SnapInServer.Tests
{
	[Collection("Server")]
	public class ExportImportTests
	{
		private static LANSANIA.MMC.Library.MenuItem Task(BaseNode node, string text)
		{
			return node.TaskMenuItems.Cast<LANSANIA.MMC.Library.MenuItem>().Single(item => item.Text.StartsWith(text));
		}

		/// <summary>
		/// The collections' task menu: Export of an empty collection is refused with its message;
		/// Import opens the import wizard, whose file check (after the file dialog) asks the model to
		/// validate the zip.
		/// </summary>
		[Fact]
		public void TaskMenuExportAndImport()
		{
			ServerNode root;
			using (ConsoleForm form = ServerFixture.Connected(out root))
			{
				CollaborationNode demo = ServerFixture.Collaboration(root, "Demo");
				demo.OnExpand();
				BaseNode applications = demo.Children.Cast<BaseNode>().OfType<ApplicationsNode>().Single();
				Driver export = Driver.Run(() => root.Snapin.Command(applications.Cookie, Task(applications, "Export")));
				Assert.Equal("Export: There is nothing to export: the collection is empty.", Assert.Single(export.Messages));

				string zip = Path.GetTempFileName();
				Driver import = Driver.Run(() => root.Snapin.Command(applications.Cookie, Task(applications, "Import")), wizard =>
				{
					Next(wizard);
					Named<Button>(wizard, "btnChoseFileName").PerformClick();
				}, dialog =>
				{
					All<ComboBox>(dialog).First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = zip;
					All<Button>(dialog).First(button => button.Text.Contains("Open")).PerformClick();
				});
				// A file that is no export zip: its message, and Next stays disabled.
				Assert.Equal("Import error: The file '" + zip + "' is not a valid export file.", import.Messages[0]);
				Assert.StartsWith("left open", import.Messages[1]);
			}
		}

		/// <summary>
		/// Demo's schedules through the task menus: the collection's export wizard zips them and the import
		/// wizard adds the zip back, the clashing name renamed; one schedule's export zips it alone. The zip
		/// names hold brackets, as a save dialog offers them for a second copy.
		/// </summary>
		[Fact]
		public void SchedulesExportAndImportBack()
		{
			ServerNode root;
			using (ConsoleForm form = ServerFixture.Connected(out root))
			{
				CollaborationNode demo = ServerFixture.Collaboration(root, "Demo");
				demo.OnExpand();
				ActivitiesNode activities = demo.Children.Cast<BaseNode>().OfType<ActivitiesNode>().Single();
				SchedulesModel model = activities.ActivitiesModel.CollaborationModel.SchedulesModel;
				model.AddNewSchedule("Nightly", "", new ArrayList());
				activities.OnExpand();
				SchedulesNode schedules = activities.Children.Cast<BaseNode>().OfType<SchedulesNode>().Single();
				schedules.OnExpand();
				string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + " (2).zip"), one = zip + " (3).zip";
				Export(root, schedules, zip);
				Assert.Empty(Import(root, schedules, zip, "Nightly copy"));
				Assert.Equal(new[] { "Nightly", "Nightly copy" }, Names(model));

				// One schedule: its zip imported unrenamed is refused with its message, renamed it is added.
				schedules.OnExpand();
				Export(root, schedules.Children.Cast<BaseNode>().OfType<ScheduleNode>().Single(node => node.Model.Name == "Nightly"), one);
				Assert.Equal("Import error: An item named 'Nightly' already exists.", Import(root, schedules, one, null)[0]);
				Assert.Empty(Import(root, schedules, one, "Nightly single"));
				Assert.Equal(new[] { "Nightly", "Nightly copy", "Nightly single" }, Names(model));
			}
		}

		private static string[] Names(SchedulesModel model)
		{
			return model.CollaborationModel.CollaborationService.ScheduleInfoServices.GetScheduleInfos().Cast<ScheduleInfo>().Select(info => info.DisplayName).OrderBy(name => name).ToArray();
		}

		/// <summary>The import wizard on the zip, its one top-level name renamed unless rename is null; the messages shown.</summary>
		private static System.Collections.Generic.List<string> Import(ServerNode root, BaseNode node, string zip, string rename)
		{
			return Driver.Run(() => root.Snapin.Command(node.Cookie, Task(node, "Import")), wizard =>
			{
				Next(wizard);
				Named<Button>(wizard, "btnChoseFileName").PerformClick();
				Next(wizard);
				if (rename != null)
					All<ListViewEx>(wizard).Single().Items[0].SubItems[1].Text = rename;
				Next(wizard);
				Finish(wizard);
			}, dialog =>
			{
				All<ComboBox>(dialog).First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = zip;
				All<Button>(dialog).First(button => button.Text.Contains("Open")).PerformClick();
			}).Messages;
		}

		private static void Export(ServerNode root, BaseNode node, string zip)
		{
			Driver export = Driver.Run(() => root.Snapin.Command(node.Cookie, Task(node, "Export")), wizard =>
			{
				Next(wizard);
				Box(wizard, 0).Text = zip;
				Next(wizard);
				Finish(wizard);
			});
			Assert.Empty(export.Messages);
			Assert.True(File.Exists(zip));
		}
	}
}
