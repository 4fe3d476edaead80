/*
 * Drives the report side of the snap-in and the AisControls web controls. The first test builds a
 * report through the New Report wizard and its property sheets. It nests WhenOpen callbacks so
 * each dialog is handled while the command that opened it is still running modally. It then checks
 * the saved configuration, the report's parameters through the web services, and the example page
 * served by the project's web server. GridPage hosts a throwaway page whose inline control
 * supplies fixed report XML, and the grid tests render it under different attributes and query
 * strings. The remaining tests call control helpers directly.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Extension.Report.UI;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Web.WebService.Data;
using LANSANIA.Web.WebServer.Server.AisServer;
using Xunit;
using NewReport = LANSANIA.MMC.SnapIn.Configuration.Wizards.NewReport;
using AddReportlet = LANSANIA.Server.Extension.Report.UI.AddReportletWizard;

namespace SnapInRules.Tests
{
	[Collection("server")]
	public class ReportTests
	{
		readonly Server server;
		/// <summary>
		/// xunit injects the one shared Server of the "server" collection, so every test here sees
		/// what earlier tests left on it, such as reports already added.
		/// </summary>
		public ReportTests(Server server) { this.server = server; }

		// The report the README sets up for the AisControls example page, which then shows it.
		[Fact]
		public void NewReportWithParameterReportletAndLayoutRuns()
		{
			// Expands Demo, Rules and Reports in the tree and selects that node, so the command at
			// the end runs on it.
			ReportsNode reports = server.Node<ReportsNode>("Rules", "Reports");
			// Registered before the command: the wizard opens modally inside server.Command, and
			// the timer behind WhenOpen ticks in that modal loop. Each nested WhenOpen below is
			// likewise registered before the click that opens its dialog.
			Server.WhenOpen<NewReport.WizardForm>(wizard =>
			{
				wizard.PressNext();
				ComboBox applications = Server.On<ComboBox>(wizard);
				// FindIndex gives -1 for a missing name, which clears the selection rather than
				// failing at this point.
				applications.SelectedIndex = applications.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "BackOfficeAdapter");
				ListBox entities = Server.On<ListBox>(wizard);
				entities.SelectedIndex = entities.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "Customers");
				Server.Shot("report-selection");
				wizard.PressNext();
				Server.Find<TextBox>(wizard, "tbDisplayName").Text = "Orders";
				wizard.PressNext();
				Server.Shot("report-complete");
				wizard.PressFinish();
				// Finishing the wizard opens the new report's property sheet, which is handled
				// here tab by tab.
				Server.WhenOpen<PropertySheet>(sheet =>
				{
					TabControl tabs = Server.All(sheet).OfType<TabControl>().First();
					tabs.SelectedIndex = 1;
					Server.WhenOpen<ReportParameter>(dialog =>
					{
						dialog.ParameterName = "Customer";
						dialog.ParameterType = "Identity";
						// The OK handler is called directly with a null sender, after name and
						// type are set through the dialog's properties.
						dialog.OnOkClicked(null, System.EventArgs.Empty);
					});
					// The click returns only after the parameter dialog registered above has been
					// handled and closed.
					Server.Find<Button>(sheet, "btnAddReportParameter").PerformClick();
					Server.Shot("report-parameters");
					tabs.SelectedIndex = 2;
					Server.WhenOpen<AddReportlet.WizardForm>(wizard2 =>
					{
						wizard2.PressNext();
						ListBox entities2 = Server.On<ListBox>(wizard2);
						entities2.SelectedIndex = entities2.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "Customers");
						wizard2.PressNext();
						// The third column holds the method name; Single fails if no row or
						// several rows match.
						Server.On<ListView>(wizard2).Items.Cast<ListViewItem>().Single(item => item.SubItems[2].Text == "ViewSalesOrderHistory").Selected = true;
						Server.Shot("reportlet-select");
						// The button the page shows (Enter presses it) leads on to the name page.
						((Button)wizard2.AcceptButton).PerformClick();
						// Confirms that the accept button moved on to the name page rather than
						// finishing.
						Assert.IsType<AddReportlet.NamePage>(wizard2.CurrentPage);
						Server.Shot("reportlet-name");
						wizard2.PressNext();
						Server.Shot("reportlet-complete");
						// The except argument skips the report's sheet, which is still open
						// underneath, so this callback gets the reportlet's own sheet.
						Server.WhenOpen<PropertySheet>(reportletSheet =>
						{
							TabControl tabs2 = Server.All(reportletSheet).OfType<TabControl>().First();
							tabs2.SelectedIndex = 1;
							Server.Shot("reportlet-sheet");
							// customerIdentity takes the report's parameter Customer, since a constant date.
							foreach (int i in new[] { 0, 1 })
							{
								Server.All(tabs2.TabPages[1]).OfType<ListView>().First().Items[i].Selected = true;
								// foreach gives each iteration its own i, so the callback sees the
								// 0 or 1 that was current when it was registered.
								Server.WhenOpen<ReportletParameterAssignment>(assign =>
								{
									Server.Find<RadioButton>(assign, i == 0 ? "radioParameter" : "radioConst").Checked = true;
									if (i == 0) Server.Find<ComboBox>(assign, "cmbReportParameter").SelectedIndex = 0;
									else Server.Find<TextBox>(assign, "txtConstant").Text = "2000-01-01";
									Server.Shot("reportlet-assign" + i);
									Server.Find<Button>(assign, "btnOk").PerformClick();
								});
								// The first button on the tab opens the assignment dialog for the
								// selected row and returns after it closes, so the next iteration
								// starts with the dialog gone.
								Server.All(tabs2.TabPages[1]).OfType<Button>().First().PerformClick();
							}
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
			// Runs the whole chain registered above; a failure inside any callback is rethrown
			// here by Command.
			server.Command(reports, "New Report...");
			string saved = File.ReadAllText(Path.Combine(server.Dir, "Configuration/Collaborations/Demo/Demo.xml"));
			Assert.Contains("<DisplayName>Orders</DisplayName>", saved);
			// Single assumes exactly one report under Reports; the web services are reached
			// through that report's collaboration model.
			IWebServices web = reports.Children.OfType<ReportNode>().Single().Model.CollaborationModel.CollaborationService.WebServices;
			AisParameterList parameters = web.GetReportParameters(new GlobalReportName("Orders"));
			Assert.Equal(new[] { "Customer" }, parameters.Cast<AisParameterDefinition>().Select(p => p.Name));
			// The example page (028) in the project's web server: customer 1's orders from the database through the
			// report's Identity parameter, and their chart.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			Uri page = new Uri("http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/example/Default.aspx");
			free.Stop();
			AisWebServerConfigurator site = new AisWebServerConfigurator();
			site.Start();
			// The site folder is found by climbing four levels up from the test assembly's folder.
			site.AddCollaboration("example", page, Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "../../../../028_AisControls/example")));
			try {
				string html = new WebClient().DownloadString(page);
				// Both amounts must appear as whole element texts, bounded by the tag brackets.
				Assert.Contains(">660.00<", html);
				Assert.Contains(">160.00<", html);
				// Pulls the chart URL out of the page and resolves it against the page address;
				// the first four bytes of its response must be the PNG signature.
				string src = Regex.Match(html, "src=\"([^\"]*ChartStreamer.ashx\\?UniqueID=[^\"]+)\"").Groups[1].Value;
				Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new WebClient().DownloadData(new Uri(page, src)).Take(4));
			}
			finally {
				// Stopped even when a download or assertion fails.
				site.Stop();
			}
		}

		// A DataGrid (028) on a page of the project's web server, over report rows Orders/Order with an Id and a Name,
		// given as ReportControl gives its data; returns the page for the query.
		static string GridPage(string grid, string query)
		{
			// A fresh folder per call with a bin subfolder; Parent gives the site root above bin.
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "grid-" + Guid.NewGuid().ToString("N"), "bin")).Parent.FullName;
			// The example's bin supplies the AisControls assembly the page registers.
			foreach (string file in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "../../../../028_AisControls/example/bin")))
				File.Copy(file, Path.Combine(dir, "bin", Path.GetFileName(file)));
			// The inline Rows control supplies two Order rows: Id 1 named b&c d (escaped in the
			// XML) and Id 2 named a. It is inserted first with ID Data, so ReportControl="Data"
			// finds it.
			File.WriteAllText(Path.Combine(dir, "Grid.aspx"), @"<%@ Page Language=""C#"" %>
<%@ Register TagPrefix=""ais"" Namespace=""AisControls"" Assembly=""AisControls"" %>
<script runat=""server"">
class Rows : Control, AisControls.Base.IReportControl
{
	public bool HasData { get { return true; } }
	public event EventHandler DataChanged;
	public System.Xml.XmlDocument XmlAisDocument { get {
		System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
		xml.LoadXml(""<r xmlns:xs='http://www.w3.org/2001/XMLSchema'><Orders>""
			+ ""<Order><Id xs:type='int'>1</Id><Name xs:type='string'>b&amp;c d</Name></Order>""
			+ ""<Order><Id xs:type='int'>2</Id><Name xs:type='string'>a</Name></Order></Orders></r>"");
		return xml;
	} }
	protected override void OnPreRender(EventArgs e) { DataChanged(this, e); }
}
protected override void OnInit(EventArgs e) { Controls.AddAt(0, new Rows { ID = ""Data"" }); base.OnInit(e); }
</script>
<html><body><form runat=""server"">" + grid + @"</form></body></html>");
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			Uri page = new Uri("http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/grid/Grid.aspx");
			free.Stop();
			AisWebServerConfigurator site = new AisWebServerConfigurator();
			site.Start();
			site.AddCollaboration("grid", page, dir);
			try {
				// The query, either empty or starting with ?, is appended to the page address.
				return new WebClient().DownloadString(page + query);
			}
			finally {
				// The site is stopped before its folder is deleted.
				site.Stop();
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void DataGridWithoutReportTableShowsNoItemMessage()
		{
			// The data has no table named Missing, so the grid renders its empty message.
			string html = GridPage(@"<ais:DataGrid id=""Grid"" runat=""server"" ReportControl=""Data"" Property=""Missing"" />", "");
			Assert.Contains("There is no data available", html);
		}

		// Rows linked to Order.aspx with the row's values of the named properties as query parameters.
		[Theory]
		// Sorted by Name: the row of Name a links to its own Id.
		[InlineData("", "?SortColumnGrid=Name&SortDirectionGrid=asc", "Id", "href=\"Order.aspx?Id=2\">a</a>")]
		// A value with an ampersand and a space, URL-encoded.
		[InlineData("", "", "Name", "href=\"Order.aspx?Name=b%26c+d\">1</a>")]
		// In JavaScript mode the row's script opens the URL of two parameters.
		[InlineData("JavaScriptEnabled=\"true\"", "", "Id,Name", "onclick=\"window.location.href=&#39;Order.aspx?Id=2&amp;Name=a&#39;;\"")]
		public void DataGridRowLinksOpenTheRowsRecord(string attributes, string query, string properties, string link)
		{
			// Adds one UrlParameter per comma-separated name, each reading the row property of the
			// same name; "Id,Name" yields two, which for row 2 gives Id=2 and Name=a.
			string html = GridPage(@"<ais:DataGrid id=""Grid"" runat=""server"" ReportControl=""Data"" Property=""Orders"" Href=""Order.aspx"" " + attributes + "><QueryParameters>"
				+ string.Concat(properties.Split(',').Select(p => "<ais:UrlParameter ParameterName=\"" + p + "\" ParameterProperty=\"" + p + "\" />")) + "</QueryParameters></ais:DataGrid>", query);
			Assert.Contains(link, html);
		}

		// The designer writes a grid column as a call of its constructor.
		[Fact]
		public void DataGridColumnConvertsToItsConstructor()
		{
			AisControls.DataGridColumn column = new AisControls.DataGridColumn("Order", "h", "Id", "i", true);
			// The type's converter turns the column into an InstanceDescriptor, and invoking the
			// descriptor rebuilds the column.
			InstanceDescriptor call = (InstanceDescriptor)TypeDescriptor.GetConverter(column).ConvertTo(column, typeof(InstanceDescriptor));
			AisControls.DataGridColumn copy = (AisControls.DataGridColumn)call.Invoke();
			// The order follows the constructor arguments, so any two swapped parameters make the
			// comparison fail.
			Assert.Equal(new object[] { "Order", "h", "Id", "i", true }, new object[] { copy.HeaderText, copy.HeaderStyle, copy.Key, copy.ItemStyle, copy.EnableSorting });
		}

		// A report value of the schema type date reaches the controls' tables as that date.
		[Fact]
		public void ReportDateValueIsReadAsDate()
		{
			XmlDocument xml = new XmlDocument();
			xml.LoadXml("<r xmlns:xs='http://www.w3.org/2001/XMLSchema'><Orders><Order><Since xs:type='date'>2024-01-31</Since></Order></Orders></r>");
			// Row 0 of the Orders table must hold a DateTime, not the text.
			Assert.Equal(new DateTime(2024, 1, 31), AisControls.Helpers.XmlHelper.ConvertXmlDocumentToDataTable(xml.DocumentElement, "Orders").Rows[0]["Since"]);
		}

		// The charts' colours as hex, also those without red.
		[Fact]
		public void ColorWithoutRedGivesItsHex()
		{
			// ColorToHex is static and non-public, so it is reached by reflection; if it were
			// renamed, GetMethod would return null and Invoke would throw.
			System.Reflection.MethodInfo hex = typeof(AisControls.Helpers.GraphicHelper).GetMethod("ColorToHex", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
			// Blue and Black both have zero red, yet each must still give six hex digits.
			Assert.Equal(new[] { "#0000FF", "#000000" }, new[] { System.Drawing.Color.Blue, System.Drawing.Color.Black }.Select(c => (string)hex.Invoke(null, new object[] { c })));
		}
	}
}
