/*
 * Drives the snap-in against the shared server to create a process with the New Process wizard,
 * set it up in its property sheet, run it and check what the server kept. The window handlers are
 * queued with WhenOpen before the command that opens the windows is issued. The handler for the
 * property sheet is queued from inside the wizard handler, so it waits for the sheet that Finish
 * opens. The test then polls the spooler history and reads the saved collaboration XML.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using Xunit;
using NewProcess = LANSANIA.MMC.SnapIn.Configuration.Wizards.NewProcess;

namespace SnapInRules.Tests
{
	/// <summary>
	/// The "server" collection shares one Server fixture, so the server and console are started
	/// once for all of its tests.
	/// </summary>
	[Collection("server")]
	public class ProcessTests
	{
		readonly Server server;
		public ProcessTests(Server server) { this.server = server; }

		/// <summary>New Process wizard, then its sheet (category, execution settings) applied, then Execute through the spooler.</summary>
		[Fact]
		public void NewProcessIsSavedAndExecutes()
		{
			ProcessesNode processes = server.Node<ProcessesNode>("Rules", "Processes");
			Server.WhenOpen<NewProcess.WizardForm>(wizard =>
			{
				wizard.PressNext();
				// The second page lists the available process types, and ProductImport is selected
				// by its item text.
				Server.On<ListView>(wizard).Items.Cast<ListViewItem>().First(item => item.Text == "ProductImport").Selected = true;
				wizard.PressNext();
				Server.On<TextBox>(wizard).Text = "Import";
				wizard.PressNext();
				Server.Shot("process-complete");
				wizard.PressFinish();
				Server.WhenOpen<PropertySheet>(sheet =>
				{
					// It opens on the process's own (unconfigured) page, which refuses empty settings.
					Server.Find<Button>(sheet, "btnOk").PerformClick();
					TabControl tabs = Server.All(sheet).OfType<TabControl>().First();
					// Tab 1 holds the ExposeViaWebService box, and Apply saves it before the sheet
					// is cancelled.
					tabs.SelectedIndex = 1;
					Server.Find<CheckBox>(sheet, "chkExposeViaWebService").Checked = true;
					Server.Find<Button>(sheet, "btnApply").PerformClick();
					tabs.SelectedIndex = 3;
					Server.Shot("process-detail");
					Server.Find<Button>(sheet, "btnCancel").PerformClick();
				});
			});
			server.Command(processes, "New Process...");
			// This message comes from the first OK click on the process's empty settings page.
			Assert.Contains(Server.Messages, m => m.Contains("Please check configuration settings."));
			ProcessNode process = processes.Children.OfType<ProcessNode>().Single(node => node.DisplayName == "Import");
			server.Command(process, "Execute");
			SpoolerUnitInfos history = null;
			// The test polls up to 50 times at 100 ms, about five seconds in all, because the unit
			// shows up in the history only after the spooler has run it.
			for (int i = 0; i < 50 && (history == null || !history.Cast<SpoolerUnitInfo>().Any(unit => unit.DisplayName == "Import")); i++, Thread.Sleep(100))
				history = process.Model.CollaborationModel.CollaborationService.GetSpoolerHistory();
			Assert.Contains(history.Cast<SpoolerUnitInfo>(), unit => unit.DisplayName == "Import");
			string saved = File.ReadAllText(Path.Combine(server.Dir, "Configuration/Collaborations/Demo/Demo.xml"));
			Assert.Contains("<Name>Import</Name>", saved);
			Assert.Contains("<ExposeViaWebService>true</ExposeViaWebService>", saved);
		}
	}
}
