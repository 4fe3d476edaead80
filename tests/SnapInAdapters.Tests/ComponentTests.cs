/*
 * Each test adds a component to an application through its collection node's "new" wizard, works
 * the windows that follow, and checks the result against the server's own copy of the application.
 * Every test in the collection shares one AdapterServer, so anything added stays for the later
 * tests. The applications and entities are reused, while Job deletes the components it adds.
 * Window handling goes through AdapterServer.Modal, whose returned message texts must stay empty,
 * except for the Delete question, or the test fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Definition.Models;
using Xunit;
using static SnapInAdapters.Tests.AdapterServer;

namespace SnapInAdapters.Tests
{
	/// <summary>
	/// Joins the collection that ServerCollection defines, so xUnit creates one AdapterServer for
	/// all these tests and passes it to the constructor.
	/// </summary>
	[Collection("Server")]
	/// <summary>
	/// The components of the applications: each added by its collection's "new" wizard, its property sheet
	/// confirmed (renamed on the General page where the node's name is editable) and deleted, each step read
	/// back from the server.
	/// </summary>
	public class ComponentTests
	{
		/// <summary>
		/// The shared fixture holds the running server, the console form and the connected root
		/// node; tests must not dispose it.
		/// </summary>
		readonly AdapterServer server;

		public ComponentTests(AdapterServer server)
		{
			this.server = server;
		}

		/// <summary>
		/// Returns the entity node, adding it through the New Entity wizard only the first time,
		/// with the entity's name used as both component and node name; server.Application likewise
		/// adds the application only once.
		/// </summary>
		EntityNode Entity(string application, string entity)
		{
			EntitiesNode entities = Child<EntitiesNode>(server.Application(application));
			// Child expanded the application node, not this collection, so the collection is
			// expanded here before its children are searched.
			entities.OnExpand();
			// Looks up by display name, so a second test asking for the same entity reuses the one
			// already added.
			if (!entities.Children.Cast<BaseNode>().Any(node => node.DisplayName == entity))
				server.New(entities, "New Entity...", entity, entity);
			return Child<EntityNode>(entities, entity);
		}

		/// <summary>
		/// New, properties (renamed to "name 2"), delete; returns the names the server had after each step
		/// (null: gone), the nodes the wizard added and the tabs of the property sheet.
		/// </summary>
		string[] Job<TC, TI>(BaseNode parent, string menu, string component, string name, Func<DocumentBase> read) where TC : BaseNode where TI : BaseNode
		{
			// Job returns five values, and the tests compare them. For Identity they are
			// "PaymentTerms", "PaymentTerms", "General,Details", "PaymentTerms 2" and then null
			// once the component is gone.
			TC collection = Child<TC>(parent);
			collection.OnExpand();
			// Snapshot of the existing children, compared by display name, so the nodes value
			// lists only what the wizard added, e.g. "List,ListAvailableProducts" for a query, one
			// node per integration method.
			BaseNode[] before = collection.Children.Cast<BaseNode>().ToArray();
			// An empty list means the wizard showed no message box and left no window that the
			// steps did not expect.
			Assert.Empty(server.New(collection, menu, component, name));
			string created = read().DisplayName, nodes = string.Join(",", Item<TC, TI>(parent, name).ParentNode.Children.Cast<BaseNode>().Where(node => !before.Any(old => old.DisplayName == node.DisplayName)).Select(node => node.DisplayName));
			// Where the General page cannot rename the node (queries, journals), the server keeps
			// the old name; EntityQuery therefore expects "ProductQueries" as the renamed value.
			string tabs = string.Join(",", server.Rename(Item<TC, TI>(parent, name), name + " 2"));
			string renamed = read().DisplayName;
			// The Yes/No question of the Delete verb is the only message expected. When no rename
			// took effect, "name 2" matches no node and Item falls back to the first one.
			Assert.Single(Delete(Item<TC, TI>(parent, name + " 2")));
			// The tests expect null here, so the lookup done by read must give null once the
			// component is deleted.
			return new[] { created, nodes, tabs, renamed, read()?.DisplayName };
		}

		/// <summary>The item node of that name, or the first (the nodes of a component's methods bear their names).</summary>
		static TI Item<TC, TI>(BaseNode parent, string name) where TC : BaseNode where TI : BaseNode
		{
			TC collection = Child<TC>(parent);
			collection.OnExpand();
			// The fallback covers method nodes, which bear the method's name rather than the
			// component's.
			return collection.Children.OfType<TI>().FirstOrDefault(node => node.DisplayName == name) ?? collection.Children.OfType<TI>().First();
		}

		/// <summary>The New Process wizard adds a process of an assembly beside the server (bin/).</summary>
		[Fact]
		public void ProcessOfAServerAssembly()
		{
			// Processes sit under the collaboration's Rules node, not under an application.
			ProcessesNode processes = Child<ProcessesNode>(Child<RulesNode>(server.Collaboration));
			// Close shuts the window that opens after the wizard without confirming it.
			Assert.Empty(server.New(processes, "New Process...", "ProductImport", "Import", Close));
			// The process is read back from the server, whose record names the assembly that
			// supplies ProductImport.
			Assert.Equal("FrontOffice.Processes.dll", server.Demo.ProcessInfoServices.GetProcessInfo("Import").AssemblyName);
		}

		[Fact]
		public void Identity()
		{
			Assert.Equal(new[] { "PaymentTerms", "PaymentTerms", "General,Details", "PaymentTerms 2", null },
				Job<IdentitiesNode, IdentityNode>(server.Application("BackOffice"), "New Identity...", "PaymentTerms", "PaymentTerms", () => server.Info("BackOffice").IdentityInfos["PaymentTerms"]));
		}

		[Fact]
		public void EntityItself()
		{
			Assert.Equal(new[] { "SalesOrders", "SalesOrders", "General,Details", "SalesOrders 2", null },
				Job<EntitiesNode, EntityNode>(server.Application("BackOffice"), "New Entity...", "SalesOrders", "SalesOrders", () => server.Info("BackOffice").EntityInfos["SalesOrders"]));
		}

		/// <summary>The association's component supplies its own page (IConfiguration).</summary>
		[Fact]
		public void AssociationWithItsComponentPage()
		{
			// The association's own configuration page appears as the extra "Target Identity" tab.
			Assert.Equal(new[] { "AccountRelations", "AccountRelations", "General,Target Identity,Details", "AccountRelations 2", null },
				Job<AssociationsNode, AssociationNode>(Entity("FrontOffice", "Accounts"), "New Association...", "AccountRelations", "AccountRelations", () => server.Info("FrontOffice").EntityInfos["Accounts"].AssociationInfos["AccountRelations"]));
		}

		/// <summary>One node per integration method of the query; the method's own name stays.</summary>
		[Fact]
		public void EntityQuery()
		{
			Assert.Equal(new[] { "ProductQueries", "List,ListAvailableProducts", "General,Integration methods,Characteristics,Details", "ProductQueries", null },
				Job<EntityQueriesNode, EntityQueryNode>(Entity("BackOffice", "Products"), "New Query...", "ProductsProductQueries", "ProductQueries", () => server.Info("BackOffice").EntityInfos["Products"].QueryInfos["ProductQueries"]));
		}

		[Fact]
		public void EntityJournal()
		{
			Assert.Equal(new[] { "ProductJournals", "ListModifiedSince", "General,Integration methods,Characteristics,Details", "ProductJournals", null },
				Job<EntityJournalsNode, EntityJournalNode>(Entity("BackOffice", "Products"), "New Journal...", "ProductJournals", "ProductJournals", () => server.Info("BackOffice").EntityInfos["Products"].JournalInfos["ProductJournals"]));
		}

		[Fact]
		public void EntityService()
		{
			Assert.Equal(new[] { "QuotationServices", "QuotationServices", "General,Integration methods,Details", "QuotationServices 2", null },
				Job<EntityServicesNode, EntityServiceNode>(Entity("FrontOffice", "Quotations"), "New Service...", "QuotationServices", "QuotationServices", () => server.Info("FrontOffice").EntityInfos["Quotations"].ServiceInfos["QuotationServices"]));
		}

		[Fact]
		public void EntityReportlet()
		{
			Assert.Equal(new[] { "CustomerReportlets", "CustomerReportlets", "General,Integration methods,Details", "CustomerReportlets 2", null },
				Job<EntityReportletsNode, EntityReportletNode>(Entity("BackOffice", "Customers"), "New Report...", "CustomerReportlets", "CustomerReportlets", () => server.Info("BackOffice").EntityInfos["Customers"].ReportletInfos["CustomerReportlets"]));
		}

		[Fact]
		public void AssociationQuery()
		{
			// The association is added without a check and is never deleted, because the query
			// under test needs it as its parent.
			AssociationsNode associations = Child<AssociationsNode>(Entity("FrontOffice", "Accounts"));
			server.New(associations, "New Association...", "AccountAssociations", "AccountAssociations");
			Assert.Equal(new[] { "AccountAssociationQueries", "List,ListReferenced,ListReferencedFromAccount,ListReferencedFromAccountForBackOffice", "General,Integration methods,Characteristics,Details", "AccountAssociationQueries", null },
				Job<AssociationQueriesNode, AssociationQueryNode>(Child<AssociationNode>(associations, "AccountAssociations"), "New Query...", "AccountAssociationQueries", "AccountAssociationQueries",
					() => server.Info("FrontOffice").EntityInfos["Accounts"].AssociationInfos["AccountAssociations"].QueryInfos["AccountAssociationQueries"]));
		}

		/// <summary>
		/// The predefined journal method of that name on the customers' journal method, with the token passed
		/// through; the further steps work the windows that follow (its property sheet).
		/// </summary>
		EntityJournalNode NewPredefinedJournalMethod(string baseMethod, string name, params Action<Form>[] then)
		{
			EntityNode products = Entity("BackOffice", "Customers");
			EntityJournalsNode journals = Child<EntityJournalsNode>(products);
			journals.OnExpand();
			// The customers' journal is added only on first use, because two tests share it.
			if (journals.Children.Count == 0)
				server.New(journals, "New Journal...", "CustomerJournals", "CustomerJournals");
			// The wizard steps are: start page, base method, the sinceDateTime parameter that
			// passes the token, one page passed unchanged, name and description, then finish. The
			// then steps handle the windows after finish.
			Assert.Empty(Modal(() => server.Menu(Child<EntityJournalsNode>(products), "New Predefined Journal Method..."), new Action<Form>[] { form =>
			{
				WizardFormBase wizard = (WizardFormBase) form;
				wizard.PressNext();
				Pick(wizard, baseMethod);
				wizard.PressNext();
				Pick(wizard, "sinceDateTime");
				wizard.PressNext();
				wizard.PressNext();
				Type(wizard, name, "Customers inserted since the token");
				wizard.PressNext();
				wizard.PressFinish();
			} }.Concat(then).ToArray()));
			// The node is looked up again after the wizard, by the new method's name.
			return Child<EntityJournalNode>(Child<EntityJournalsNode>(products), name);
		}

		IntegrationMethodInfo Method(string name)
		{
			// The method is read from the server's copy, so each assertion checks what was saved
			// rather than the console's model.
			return (IntegrationMethodInfo) server.Info("BackOffice").EntityInfos["Customers"].JournalInfos["CustomerJournals"].IntegrationMethodInfos[name];
		}

		[Fact]
		public void PredefinedJournalMethod()
		{
			EntityJournalNode node = NewPredefinedJournalMethod("ListInsertedCustomers", "NewCustomers");
			IntegrationMethodInfo method = Method("NewCustomers");
			// A predefined method must keep its base method's name and be marked configured
			// straight after the wizard.
			Assert.Equal(new object[] { true, "ListInsertedCustomers", true }, new object[] { method.IsPredefined, method.BaseDocumentName, method.IsConfigured });
			string[] tabs = null;
			// A predefined method's sheet shows a Parameters tab where component sheets show
			// Integration methods.
			Modal(() => node.Snapin.ShowProperties(node.Cookie), sheet => { tabs = Tabs(sheet); Press(sheet, "btnOk"); });
			Assert.Equal(new[] { "General", "Parameters", "Characteristics", "Details" }, tabs);
		}

		/// <summary>The property sheet that opens for the method's filled-in parameter keeps the constant entered, and the method counts as configured.</summary>
		[Fact]
		public void PredefinedMethodParameterTakesTheEnteredConstant()
		{
			// This step handles the property sheet that opens for the method's parameter: it
			// selects a simple constant value, enters "DE" and confirms.
			NewPredefinedJournalMethod("ListInsertedCustomersByCountry", "CustomersByCountry", sheet =>
			{
				sheet.Controls.Find("rbtSimpleSetValues", true).OfType<RadioButton>().First().Checked = true;
				Set(sheet, "txtSimpleValue", "DE");
				Press(sheet, "btnOk");
			});
			IntegrationMethodInfo method = Method("CustomersByCountry");
			// Invocation infos are keyed by parameter name; the Country parameter must hold the
			// constant and have it active.
			InvocationInfo country = (InvocationInfo) method.InvocationInfos["Country"];
			Assert.Equal(new object[] { "DE", true, true }, new object[] { country.ConstValue, country.ConstValueActive, method.IsConfigured });
		}
	}
}
