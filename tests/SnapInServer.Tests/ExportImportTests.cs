using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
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
	}
}
