using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Extension.Report.UI;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Web.WebService.Data;
using Xunit;
using NewReport = LANSANIA.MMC.SnapIn.Configuration.Wizards.NewReport;
using AddReportlet = LANSANIA.Server.Extension.Report.UI.AddReportletWizard;

namespace SnapInRules.Tests
{
	[Collection("server")]
	public class ReportTests
	{
		readonly Server server;
		public ReportTests(Server server) { this.server = server; }

		[Fact]
		public void NewReportWithParameterReportletAndLayoutRuns()
		{
			ReportsNode reports = server.Node<ReportsNode>("Rules", "Reports");
			Server.WhenOpen<NewReport.WizardForm>(wizard =>
			{
				wizard.PressNext();
				ComboBox applications = Server.On<ComboBox>(wizard);
				applications.SelectedIndex = applications.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "BackOfficeAdapter");
				ListBox entities = Server.On<ListBox>(wizard);
				entities.SelectedIndex = entities.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "Customers");
				Server.Shot("report-selection");
				wizard.PressNext();
				Server.Find<TextBox>(wizard, "tbDisplayName").Text = "Orders";
				wizard.PressNext();
				Server.Shot("report-complete");
				wizard.PressFinish();
				Server.WhenOpen<PropertySheet>(sheet =>
				{
					TabControl tabs = Server.All(sheet).OfType<TabControl>().First();
					tabs.SelectedIndex = 1;
					Server.WhenOpen<ReportParameter>(dialog =>
					{
						dialog.ParameterName = "Since";
						dialog.ParameterType = "DateTime";
						dialog.OnOkClicked(null, System.EventArgs.Empty);
					});
					Server.Find<Button>(sheet, "btnAddReportParameter").PerformClick();
					Server.Shot("report-parameters");
					tabs.SelectedIndex = 2;
					Server.WhenOpen<AddReportlet.WizardForm>(wizard2 =>
					{
						wizard2.PressNext();
						ListBox entities2 = Server.On<ListBox>(wizard2);
						entities2.SelectedIndex = entities2.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "Customers");
						wizard2.PressNext();
						Server.On<ListView>(wizard2).Items[0].Selected = true;
						Server.Shot("reportlet-select");
						wizard2.PressNext();
						Server.Shot("reportlet-name");
						wizard2.PressNext();
						Server.Shot("reportlet-complete");
						Server.WhenOpen<PropertySheet>(reportletSheet =>
						{
							TabControl tabs2 = Server.All(reportletSheet).OfType<TabControl>().First();
							tabs2.SelectedIndex = 1;
							Server.Shot("reportlet-sheet");
							Server.All(tabs2.TabPages[1]).OfType<ListView>().First().Items[0].Selected = true;
							Server.WhenOpen<ReportletParameterAssignment>(assign =>
							{
								Server.Find<RadioButton>(assign, "radioConst").Checked = true;
								Server.Find<TextBox>(assign, "txtConstant").Text = "1";
								Server.Shot("reportlet-assign");
								Server.Find<Button>(assign, "btnOk").PerformClick();
							});
							Server.All(tabs2.TabPages[1]).OfType<Button>().First().PerformClick();
							Server.Shot("reportlet-assigned");
							Server.Find<Button>(reportletSheet, "btnOk").PerformClick();
						}, sheet);
						wizard2.PressFinish();
					});
					Server.Find<Button>(sheet, "btnAddReportlets").PerformClick();
					Server.Shot("report-reportlets");
					tabs.SelectedIndex = 3;
					Server.Shot("report-layout");
					Server.Find<Button>(sheet, "btnOk").PerformClick();
				});
			});
			server.Command(reports, "New Report...");
			string saved = File.ReadAllText(Path.Combine(server.Dir, "Configuration/Collaborations/Demo/Demo.xml"));
			Assert.Contains("<DisplayName>Orders</DisplayName>", saved);
			IWebServices web = reports.Children.OfType<ReportNode>().Single().Model.CollaborationModel.CollaborationService.WebServices;
			AisParameterList parameters = web.GetReportParameters(new GlobalReportName("Orders"));
			Assert.Equal(new[] { "Since" }, parameters.Cast<AisParameterDefinition>().Select(p => p.Name));
			// The report runs its reportlet with the assigned values: the constant can't become the Identity it takes.
			AisParameterValue since = new AisParameterValue();
			since.SetParameterValue(new System.DateTime(2000, 1, 1));
			Assert.Equal("identity", Assert.Throws<System.ArgumentNullException>(() => web.GetReportInstanceAsXml(new GlobalReportName("Orders"), new[] { since })).ParamName);
			Assert.Contains("<CustomerDocument", web.GetReportTemplateAsXml(new GlobalReportName("Orders")));
		}
	}
}
