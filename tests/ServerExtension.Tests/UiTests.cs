/*
 * Drives the Windows Forms property pages and the wizard of the report and correlation components
 * in real modal windows. InSheet hosts one PropertyPage in a PropertySheet and runs the test's
 * steps from the sheet's Shown handler. It then presses OK and rethrows any failure after the
 * dialog closes. WhenOpen polls the open forms on a timer, so a dialog that a click opens modally
 * can be filled in. The layout tests give the page a stubbed collaboration service whose template
 * comes from TemplateReportlet, then read the tree's node texts and checks.
 */
using System;
using System.Windows.Forms;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Extension.Report.UI.AddReportletWizard;
using LANSANIA.Server.Extension.Correlation;
using LANSANIA.Server.Extension.Correlation.UI.TableBased;
using LANSANIA.Server.Extension.Report;
using LANSANIA.Server.Extension.Report.UI;
using AdapterIntegration.Tests;
using Xunit;

namespace ServerExtension.Tests
{
	/// <summary>The pages in 012's PropertySheet, as the snap-in shows a component's pages (under Xvfb).</summary>
	public class UiTests
	{
		/// <summary>Runs act on the first open form of type T once it shows up (a modal dialog opened by a click).</summary>
		static void WhenOpen<T>(Action<T> act) where T : Form
		{
			// The Windows Forms timer ticks through the message loop, so it keeps running while a
			// modal dialog blocks the click that opened it; it stops after acting once.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
					if (form is T && form.Visible) { timer.Stop(); act((T)form); return; }
			};
			timer.Start();
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches all descendants by control name and takes the first match; a missing name
			// throws IndexOutOfRangeException.
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>Shows the page for the component in a sheet, runs steps on it, then presses OK.</summary>
		static void InSheet(PropertyPage page, Action<Control, Button> steps, object collaborationReference = null)
		{
			LANSANIA.MMC.Library.Resources.Res.LogManager = new LANSANIA.Diagnostics.Logging.LogManager();
			PropertySheet sheet = new PropertySheet();
			// Pages get the collaboration reference through the sheet's Settings. Tests that need
			// a server pass a stub here.
			sheet.Settings["CollaborationReferenceInfo"] = collaborationReference;
			sheet.Pages.Add(page);
			Exception failure = null;
			// The steps run once the sheet is shown. An exception is stored rather than thrown
			// inside the event, and finally cancels the sheet if OK left it open, so ShowDialog
			// can return.
			sheet.Shown += (s, e) =>
			{
				try { steps(page.MainControl, Find<Button>(sheet, "btnApply")); Find<Button>(sheet, "btnOk").PerformClick(); }
				catch (Exception ex) { failure = ex; }
				finally { if (sheet.Visible) sheet.CancelPropertySheet(); }
			};
			sheet.ShowDialog(false);
			// Rethrown here, on the test's own stack, after the modal loop has ended.
			if (failure != null) throw failure;
		}

		[Fact]
		public void ReportParameterAddedInTheSheetIsAppliedToTheReport()
		{
			Host host = new Host();
			Report report = Stub.Set(new Report(host.Collaboration), Stub.Of<IReportContext>("get_Name", "Daily"));
			ReportConfig config = new ReportConfig();
			bool appliedEnabled = false;
			InSheet(new PropertyPage("Parameters", config) { ControlType = typeof(ReportParametersPropertyPage), Component = report }, (control, apply) =>
			{
				// Registered before the click, because the click opens the parameter dialog
				// modally and does not return until that dialog closes.
				WhenOpen<ReportParameter>(dialog =>
				{
					dialog.ParameterName = "Process";
					dialog.ParameterType = "Int";
					// Calling the OK handler directly accepts the entered name and type.
					dialog.OnOkClicked(null, EventArgs.Empty);
				});
				Find<Button>(control, "btnAddReportParameter").PerformClick();
				// Adding a parameter is expected to enable Apply. The state is read here because
				// the sheet is gone once InSheet returns.
				appliedEnabled = apply.Enabled;
				Assert.Equal(1, Find<ListBox>(control, "lstReportParameters").Items.Count);
			});
			Assert.True(appliedEnabled);
			// OK wrote the new parameter into config, and applying config makes GetConfiguration
			// carry the Int type.
			report.ApplyConfiguration(config);
			Assert.Equal("Int", ((ReportConfig)report.GetConfiguration()).GetParameter("Process").Type);
		}

		[Fact]
		public void ApplyingTheLayoutKeepsTheLayoutOfAReportletTheServerCannotFind()
		{
			Report report = Stub.Set(new Report(new Host().Collaboration), Stub.Of<IReportContext>("get_Name", "Daily"));
			ReportConfig config = new ReportConfig();
			ReportConfig.ReportletItem item = new ReportConfig.ReportletItem("Orders", "Orders1", "", "Customer", "Shop", "", "GetOrders", "Orders");
			item.AddLayout("/Orders1", "/OrderDocument", "/OrderDocument", "Orders", "Orders1", 0, true, "OrderDocument");
			config.ReportLetList.Add(item);
			// The stubbed server throws "Component could not be found" for any reportlet lookup.
			CollaborationReferenceInfo server = new CollaborationReferenceInfo { Service = Stub.Of<ICollaborationService>("get_ReportletInfoServices",
				Stub.Of<IReportletInfoServices>("GetReportletInfo", (Func<object[], object>)(a => throw new ArgumentException("Component could not be found")))) };
			PropertyPage page = new PropertyPage("Layout", config) { ControlType = typeof(ReportLayoutPropertyPage), Component = report };
			// A change in the tree activates Apply, as selecting a node does.
			InSheet(page, (control, apply) => { page.ActivateApply(); apply.PerformClick(); }, server);
			// Apply must keep the item's single layout even though the reportlet's schema could
			// not be read.
			Assert.Equal(1, item.LayoutAL.Count);
		}

		/// <summary>A composite reportlet whose template is a document of the given type.</summary>
		class TemplateReportlet : CompositeReportletBase
		{
			readonly AisDocumentType type;
			public TemplateReportlet(CollaborationBase collaboration, AisDocumentType type) : base(collaboration) { this.type = type; }
			/// <summary>
			/// Any name gets a new empty document of the given type as the template.
			/// </summary>
			public override AisDocument GetCompositeReportletTemplate(string name) { return new AisDocument(type); }
			public override void Dispose() { }
		}

		/// <summary>Order { Lines (caption "Order lines"): Line { Product, Quantity } }.</summary>
		static AisDocumentType OrderType()
		{
			AisDocumentType line = new AisDocumentType("Line");
			line.PropertyTypes.Add("Product", AisValueType.AisString);
			line.PropertyTypes.Add("Quantity", AisValueType.AisInt);
			AisDocumentType order = new AisDocumentType("Order");
			// The caption set on Lines is the text the tree shows for the collection node, as the
			// later asserts expect.
			order.PropertyTypes.Add("Lines", new AisDocumentCollectionType("Lines", line)).Caption = "Order lines";
			return order;
		}

		/// <summary>Shows the layout page of a report with the composite reportlet item, whose template has the given
		/// type, runs steps on the tree, then applies.</summary>
		static void InLayoutPage(AisDocumentType type, ReportConfig.ReportletItem item, Action<TreeView> steps)
		{
			Host host = new Host();
			Report report = Stub.Set(new Report(host.Collaboration), Stub.Of<IReportContext>("get_Name", "Daily"));
			ReportConfig config = new ReportConfig();
			config.ReportLetList.Add(item);
			CompositeReportletInfo info = new CompositeReportletInfo { IsConfigured = true, Reference = new TemplateReportlet(host.Collaboration, type) };
			// Every GetCompositeReportletInfo call answers with this info, whose reference
			// supplies the template.
			CollaborationReferenceInfo server = new CollaborationReferenceInfo { Service = Stub.Of<ICollaborationService>("get_CompositeReportletInfoServices",
				Stub.Of<ICompositeReportletInfoServices>("GetCompositeReportletInfo", info)) };
			PropertyPage page = new PropertyPage("Layout", config) { ControlType = typeof(ReportLayoutPropertyPage), Component = report };
			// Apply is activated and pressed after the steps, so the page writes the tree back
			// into the item before OK.
			InSheet(page, (control, apply) => { steps(Find<TreeView>(control, "tvwProperties")); page.ActivateApply(); apply.PerformClick(); }, server);
		}

		static string Texts(TreeNode node)
		{
			string texts = "";
			// Unchecked nodes get " (off)", so one string shows both the order and the checks of a
			// node's children.
			foreach (TreeNode child in node.Nodes) texts += child.Text + (child.Checked ? "" : " (off)") + ";";
			return texts;
		}

		[Fact]
		public void LayoutPageShowsTheSavedLayoutOfACollectionsChildren()
		{
			ReportConfig.ReportletItem item = new ReportConfig.ReportletItem("Orders", "", "", "", "", "GetOrders", "Orders");
			item.AddLayout("/Order", "/Order", "/Order", "Orders", "Order", 0, true, "Order");
			item.AddLayout("/Order/Lines", "/Order/Lines", "/Order/Lines", "Order lines", "Lines", 0, true, "Lines");
			item.AddLayout("/Order/Lines/Line", "/Order/Lines/Line", "/Order/Lines/Line", "Line", "Line", 0, true, "Line");
			item.AddLayout("/Order/Lines/Line/Product", "/Order/Lines/Line/Product", "/Order/Lines/Line/Product", "Product", "Product", 1, false, "Product");
			item.AddLayout("/Order/Lines/Line/Quantity", "/Order/Lines/Line/Quantity", "/Order/Lines/Line/Quantity", "Qty", "Quantity", 0, true, "Quantity");
			string shown = null;
			InLayoutPage(OrderType(), item, tree => shown = Texts(tree.Nodes[0].Nodes[0].Nodes[0]));
			// The children follow the saved order, with Quantity at 0 before Product at 1, and
			// they carry the saved captions and checks instead of the schema's.
			Assert.Equal("Qty;Product (off);", shown);
			Assert.Equal("Qty", item.GetLayout("/Order/Lines/Line/Quantity").Caption);
		}

		[Fact]
		public void LayoutPageKeepsASavedPropertyPlacedAfterOneTheSchemaLost()
		{
			ReportConfig.ReportletItem item = new ReportConfig.ReportletItem("Orders", "", "", "", "", "GetOrders", "Orders");
			item.AddLayout("/Order", "/Order", "/Order", "Orders", "Order", 0, true, "Order");
			item.AddLayout("/Order/Lines", "/Order/Lines", "/Order/Lines", "Order lines", "Lines", 0, true, "Lines");
			item.AddLayout("/Order/Lines/Line", "/Order/Lines/Line", "/Order/Lines/Line", "Line", "Line", 0, true, "Line");
			item.AddLayout("/Order/Lines/Line/Product", "/Order/Lines/Line/Product", "/Order/Lines/Line/Product", "Product", "Product", 0, true, "Product");
			item.AddLayout("/Order/Lines/Line/Price", "/Order/Lines/Line/Price", "/Order/Lines/Line/Price", "Price", "Price", 1, true, "Price");
			item.AddLayout("/Order/Lines/Line/Quantity", "/Order/Lines/Line/Quantity", "/Order/Lines/Line/Quantity", "Qty", "Quantity", 2, false, "Quantity");
			string shown = null;
			InLayoutPage(OrderType(), item, tree => shown = Texts(tree.Nodes[0].Nodes[0].Nodes[0]));
			// Price is saved but missing from the schema. Quantity, saved at 2 after it, must
			// still show after Product, with its caption and unchecked state.
			Assert.Equal("Product;Qty (off);", shown);
			Assert.Equal("Qty", item.GetLayout("/Order/Lines/Line/Quantity").Caption);
		}

		[Fact]
		public void TickingANodeOtherThanTheSelectedOneChangesItsOwnChildren()
		{
			ReportConfig.ReportletItem item = new ReportConfig.ReportletItem("Orders", "", "", "", "", "GetOrders", "Orders");
			string shown = null;
			InLayoutPage(OrderType(), item, tree =>
			{
				// The root is selected while another node, Lines, is unchecked, to show that the
				// change goes to the ticked node's own subtree.
				tree.SelectedNode = tree.Nodes[0];
				tree.Nodes[0].Nodes[0].Checked = false;
				shown = Texts(tree.Nodes[0]) + Texts(tree.Nodes[0].Nodes[0]) + Texts(tree.Nodes[0].Nodes[0].Nodes[0]);
			});
			// Unchecking Lines unchecks its Line node and both of Line's properties.
			Assert.Equal("Order lines (off);Line (off);Product (off);Quantity (off);", shown);
			// After Apply the item also stores the cascaded uncheck for Quantity.
			Assert.False(item.GetLayout("/Order/Lines/Line/Quantity").IsChecked);
		}

		[Fact]
		public void CorrelationPageListsPairsThroughAFilter()
		{
			Correlation correlation = Stub.Set(new Correlation(new Host().Collaboration), Stub.Of<ICorrelationContext>("get_Name", "Customers",
				"get_CorrelationType", CorrelationType.TableBased, "get_SourceType", typeof(string), "get_TargetType", typeof(string), "get_Bidirectional", true));
			correlation.OnCreateComponent();
			foreach (string s in new[] { "A1", "B2", "A3" }) correlation.Add(s, "T" + s);
			int before = 0, after = 0;
			InSheet(new PropertyPage("Mapping", correlation.GetConfiguration()) { ControlType = typeof(CorrelationPropertyPage), Component = correlation }, (control, apply) =>
			{
				// The list of pairs is the page's first control.
				ListView list = (ListView)control.Controls[0];
				before = list.Items.Count;
				// The filter dialog opens modally from btnFilter, so the timer fills it in: source
				// prefix "A", then OK.
				WhenOpen<AddFilter>(dialog => { Find<TextBox>(dialog, "txtSourceElement").Text = "A"; Find<Button>(dialog, "btnOK").PerformClick(); });
				Find<Button>(control, "btnFilter").PerformClick();
				apply.PerformClick();
				// The filtered list shows after Apply: of the three pairs, A1 and A3 remain.
				after = list.Items.Count;
			});
			Assert.Equal(new[] { 3, 2 }, new[] { before, after });
		}

		[Fact]
		public void WizardNamesTheReportletThatCompletePageAdds()
		{
			WizardFormBase wizard = new WizardFormBase();
			// The Welcome, Name and Complete pages are the wizard's steps, in that order.
			wizard.Controls.AddRange(new Control[] { new WelcomePage(), new NamePage(), new CompletePage() });
			// The Name page proposes the reportlet's display name, here "Orders".
			wizard.Settings["Reportlet"] = new ReportletInfo { DisplayName = "Orders" };
			string summary = null, proposed = null;
			wizard.Shown += (s, e) =>
			{
				wizard.PressNext();
				TextBox name = Find<TextBox>(wizard, "txtName");
				proposed = name.Text;
				name.Text = "Open orders";
				wizard.PressNext();
				summary = Find<Label>(wizard, "lblSummary").Text;
				// Finish writes the edited name back into the ReportletInfo in Settings and sets
				// ReportletType.
				wizard.PressFinish();
			};
			Assert.Equal(DialogResult.OK, wizard.ShowDialog());
			Assert.Equal("Orders", proposed);
			Assert.Contains("Open orders", summary);
			Assert.Equal("Open orders", ((ReportletInfo)wizard.Settings["Reportlet"]).DisplayName);
			Assert.Equal(ReportConfig.ReportletType.Reportlet, wizard.Settings["ReportletType"]);
		}
	}
}
