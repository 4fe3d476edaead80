/*
 * Exercises the BackOffice sample adapter against its SQLite database, covering customers,
 * products and sales orders plus their journals, queries and reportlets. The constructor builds
 * the adapter and the three entity objects, keeping the customer and product EntityInfo so tests
 * can register journal, query and reportlet objects under them. Tests go through the adapter API,
 * while Scalar reads the database directly over ODBC to check what was stored or to install a
 * trigger. Expected identities and amounts depend on the rows the sample database starts with.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using BackOffice.Adapter.Entities.Customer;
using BackOffice.Adapter.Entities.Product;
using BackOffice.Adapter.Entities.SalesOrder;
using BackOffice.Adapter.Tools;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Models;
using Xunit;

namespace SampleAdapters.Tests
{
	public class BackOfficeTests
	{
		/// <summary>
		/// Full path of the SQLite file, so Scalar can open its own connection to the same database
		/// the adapter writes to.
		/// </summary>
		readonly string db;
		readonly Customers customers;
		readonly Products products;
		readonly SalesOrders salesOrders;
		/// <summary>
		/// Kept as fields so that tests can add journal, query and reportlet infos under the
		/// customer and product entities.
		/// </summary>
		readonly EntityInfo customerInfo = new EntityInfo(), productInfo = new EntityInfo();

		/// <summary>
		/// xUnit creates a new instance for each test, so this setup runs before every test.
		/// </summary>
		public BackOfficeTests()
		{
			ApplicationInfo app;
			string dir = Sample.Databases();
			db = Path.Combine(dir, "BackOffice.db");
			AdapterBase adapter = Sample.BackOffice(dir, out app);
			customers = Sample.Add(app.EntityInfos, customerInfo, "Customers", () => new Customers(adapter));
			products = Sample.Add(app.EntityInfos, productInfo, "Products", () => new Products(adapter));
			salesOrders = Sample.Add(app.EntityInfos, new EntityInfo(), "SalesOrders", () => new SalesOrders(adapter));
		}

		/// <summary>
		/// Opens a fresh ODBC connection on every call and returns the first column of the first
		/// row. For DDL such as CREATE TRIGGER the result is simply ignored.
		/// </summary>
		object Scalar(string sql)
		{
			using (OdbcConnection c = new OdbcConnection("Driver=SQLite3;Database=" + db + ";"))
			{
				c.Open();
				return new OdbcCommand(sql, c).ExecuteScalar();
			}
		}

		/// <summary>
		/// Drains the iterator, turning each row into "identity description", for example "1 Desk",
		/// so a whole result can be compared with one Assert.Equal.
		/// </summary>
		static List<string> Names(IteratorBase iterator)
		{
			List<string> names = new List<string>();
			while (iterator.Read()) names.Add(iterator.Identity.Value + " " + ((IteratorBaseIdentity)iterator).Description);
			return names;
		}

		[Fact]
		public void CustomerIsAddedUpdatedAndRead()
		{
			Identity id = customers.Add(Sample.Set(customers.GetDocumentTemplate(), "Name", "Fir Imports", "M_Country", "Canada"));
			customers.Update(id, Sample.Set(customers.GetDocument(id), "Name", "Fir Imports Ltd"));

			AisDocument doc = customers.GetDocument(id);
			Assert.Equal("Fir Imports Ltd", doc["Name"].Value);
			Assert.Equal("Canada", doc["M_Country"].Value);
			// The new customer gets identity 4, which the test takes to follow the rows the sample
			// data starts with.
			Assert.Equal(4, Convert.ToInt32(id.Value));
		}

		[Fact]
		public void CustomerJournalListsTheInsertedCustomer()
		{
			CustomerJournals journals = Sample.Add(customerInfo.JournalInfos, new JournalInfo(), "CustomerJournals", () => new CustomerJournals(customers));
			// Taking the window from one second ago keeps the insert below inside it, and the
			// second Read returning false shows it is the only insert in that window.
			DateTime since = DateTime.Now.AddSeconds(-1);
			Identity id = customers.Add(Sample.Set(customers.GetDocumentTemplate(), "Name", "Gum Tree Ltd"));

			IteratorBaseJournal journal = journals.ListInsertedCustomers(new JournalToken(since));
			Assert.True(journal.Read());
			Assert.Equal(id.Value, journal.Identity.Value);
			Assert.False(journal.Read());

			// From DateTime.MinValue, the whole deleted history is read; the first entry expected
			// is customer 3.
			journal = journals.ListDeletedCustomers(new JournalToken(DateTime.MinValue));
			Assert.True(journal.Read());
			Assert.Equal(3, Convert.ToInt32(journal.Identity.Value));
		}

		[Fact]
		public void UnknownAndForeignIdentitiesAreRejected()
		{
			Assert.Contains("does not exist", Assert.Throws<ApplicationException>(() => customers.GetDocument(new Identity(customers, 99))).Message);
			Assert.False(customers.Exists(new Identity(customers, 99)));
			// The identity is a product's, so customers.Update refuses it even though a document
			// template is valid.
			Assert.Contains("not supported", Assert.Throws<ApplicationException>(() => customers.Update(new Identity(products, 1), customers.GetDocumentTemplate())).Message);
			// For sales orders, Exists is expected to throw rather than return false.
			Assert.Throws<LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException>(() => salesOrders.Exists(new Identity(salesOrders, 1)));
		}
	
		[Fact]
		public void ProductQueriesListAllAndAvailableProducts()
		{
			ProductQueries queries = Sample.Add(productInfo.QueryInfos, new QueryInfo(), "ProductsProductQueries", () => new ProductQueries(products));
			Assert.Equal(new[] { "1 Desk", "2 Chair", "3 Lamp" }, Names(queries.List()));
			Assert.Equal(new[] { "1 Desk", "2 Chair" }, Names(queries.ListAvailableProducts()));
		}

		[Fact]
		public void SalesOrderIsAddedWithLinesAndRead()
		{
			AisDocument order = Sample.Set(salesOrders.GetDocumentTemplate(), "CustomerID", 2, "S_City", "Wien");
			AisDocumentCollection lines = (AisDocumentCollection)order["SalesOrderLineItems"].Value;
			Sample.Set(lines.AddNewDocument(), "ProductID", 1, "NumberOfUnits", 2, "Price", 10.5m);
			Sample.Set(lines.AddNewDocument(), "ProductID", 2, "NumberOfUnits", 3, "Price", 4m);
			Identity id = salesOrders.Add(order);

			order = salesOrders.GetDocument(id);
			// The amount is derived from the lines: 2 × 10.5 + 3 × 4 = 21 + 12 = 33.
			Assert.Equal(33m, order["Amount"].Value);
			Assert.Equal(2, order["CustomerID"].Value);
			Assert.Equal("Wien", order["S_City"].Value);
			lines = (AisDocumentCollection)order["SalesOrderLineItems"].Value;
			Assert.Equal(new object[] { 1, 2, 10.5m, 2, 3, 4m }, new[] { lines[0]["ProductID"].Value, lines[0]["NumberOfUnits"].Value, lines[0]["Price"].Value, lines[1]["ProductID"].Value, lines[1]["NumberOfUnits"].Value, lines[1]["Price"].Value });
		}

		[Fact]
		public void SalesOrderUpdateChangesAStoredLineOnce()
		{
			// Order 2 holds line 3 (2 x 80.00); the document names the line by its ID only.
			Identity id = new Identity(salesOrders, 2);
			AisDocument order = salesOrders.GetDocumentTemplate();
			AisDocumentCollection lines = (AisDocumentCollection)order["SalesOrderLineItems"].Value;
			Sample.Set(lines.AddNewDocument(), "SalesOrderLineItemID", 3, "ProductID", 2, "NumberOfUnits", 3, "Price", 80m);
			salesOrders.Update(id, order);

			Assert.Equal(240m, salesOrders.GetDocument(id)["Amount"].Value);
		}

		[Fact]
		public void SalesOrderIsKeptWholeWhenALineCannotBeWritten()
		{
			// The database refuses new line items: the new order, and order 2's changed line 3 (2 x 80.00), are taken back.
			Scalar("CREATE TRIGGER NoLines BEFORE INSERT ON SalesOrderLineItem BEGIN SELECT RAISE(ABORT, 'no lines'); END");
			AisDocument order = Sample.Set(salesOrders.GetDocumentTemplate(), "CustomerID", 2);
			Sample.Set(((AisDocumentCollection)order["SalesOrderLineItems"].Value).AddNewDocument(), "ProductID", 1, "NumberOfUnits", 2, "Price", 10.5m);
			Assert.Throws<OdbcException>(() => salesOrders.Add(order));
			// Convert.ToInt64 makes the comparison independent of the integer type the driver
			// returns for COUNT(*).
			Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SalesOrder")));

			order = salesOrders.GetDocumentTemplate();
			AisDocumentCollection lines = (AisDocumentCollection)order["SalesOrderLineItems"].Value;
			Sample.Set(lines.AddNewDocument(), "SalesOrderLineItemID", 3, "ProductID", 2, "NumberOfUnits", 3, "Price", 80m);
			Sample.Set(lines.AddNewDocument(), "ProductID", 1, "NumberOfUnits", 1, "Price", 250m);
			Assert.Throws<OdbcException>(() => salesOrders.Update(new Identity(salesOrders, 2), order));
			Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT NumberOfUnits FROM SalesOrderLineItem WHERE SalesOrderLineItemID = 3")));
		}

		[Fact]
		public void FinancialSummaryShowsTheCustomersCredit()
		{
			CustomerReportlets reportlets = Sample.Add(customerInfo.ReportletInfos, new ReportletInfo(), "CustomerReportlets", () => new CustomerReportlets(customers));
			AisDocument summary = reportlets.ViewFinancialSummary(new Identity(customers, 1));
			Assert.Equal("Alder Trading", summary["Name"].Value);
			// Available credit 5000 against a limit of 10000 is what customer 1's stored data
			// yields.
			Assert.Equal(5000m, summary["AvailableCredit"].Value);
			Assert.Equal(10000m, summary["CreditLimit"].Value);
		}
	}
}
