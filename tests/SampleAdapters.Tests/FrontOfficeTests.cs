/*
 * Checks the front-office sample adapter's entity, journal, association, query and service
 * components against new copies of the sample databases. The constructor creates the databases,
 * the adapter and its accounts, products and quotations components, registering each under an
 * EntityInfo of the application so it receives that info's context. Other components are created
 * the same way inside the tests. Documents are filled with Sample.Set, and results are read back
 * through the components or with scalar SQL over ODBC. xUnit builds a new instance for each test,
 * so each test gets its own databases.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using FrontOffice.Adapter.Entities.Account;
using FrontOffice.Adapter.Entities.Account.Association;
using FrontOffice.Adapter.Entities.Product;
using FrontOffice.Adapter.Entities.Quotation;
using FrontOffice.Adapter.Tools;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Models;
using Xunit;

namespace SampleAdapters.Tests
{
	public class FrontOfficeTests
	{
		readonly string db;
		readonly Accounts accounts;
		readonly Products products;
		readonly Quotations quotations;
		/// <summary>
		/// Kept as fields because journals and services are registered under these infos inside the
		/// tests.
		/// </summary>
		readonly EntityInfo accountInfo = new EntityInfo(), quotationInfo = new EntityInfo();

		public FrontOfficeTests()
		{
			ApplicationInfo app;
			string dir = Sample.Databases();
			db = Path.Combine(dir, "FrontOffice.db");
			AdapterBase adapter = Sample.FrontOffice(dir, out app);
			accounts = Sample.Add(app.EntityInfos, accountInfo, "Accounts", () => new Accounts(adapter));
			products = Sample.Add(app.EntityInfos, new EntityInfo(), "Products", () => new Products(adapter));
			quotations = Sample.Add(app.EntityInfos, quotationInfo, "Quotations", () => new Quotations(adapter));
		}

		object Scalar(string sql)
		{
			// Opens a separate ODBC connection to the same SQLite file for each query, to check
			// rows the adapter wrote or removed.
			using (OdbcConnection c = new OdbcConnection("Driver=SQLite3;Database=" + db + ";"))
			{
				c.Open();
				return new OdbcCommand(sql, c).ExecuteScalar();
			}
		}

		static List<object> Identities(IteratorBase iterator)
		{
			List<object> ids = new List<object>();
			while (iterator.Read()) ids.Add(Convert.ToInt32(iterator.Identity.Value));
			return ids;
		}

		[Fact]
		public void AccountCrudAndDeleteRemovesLinksAndQuotations()
		{
			Identity id = accounts.Add(Sample.Set(accounts.GetDocumentTemplate(), "Name", "Fig Garden", "M_City", "Oslo"));
			accounts.Update(id, Sample.Set(accounts.GetDocument(id), "M_City", "Bergen"));
			AisDocument doc = accounts.GetDocument(id);
			// The update is expected to change only the city and to record "AIS" as the modifying
			// user.
			Assert.Equal(new object[] { "Fig Garden", "Bergen", "AIS" }, new[] { doc["Name"].Value, doc["M_City"].Value, doc["ModifyUser"].Value });

			// Deletes sample account 1, not the account just added. Its references and quotations
			// must go too, leaving one quotation line item.
			accounts.Delete(new Identity(accounts, 1));
			Assert.False(accounts.Exists(new Identity(accounts, 1)));
			Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM AccountReference WHERE AccountID = 1")));
			Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Quotation WHERE AccountID = 1")));
			Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM QuotationLineItem")));
		}

		[Fact]
		public void AccountJournalsListOthersChangesButNotTheAdaptersOwn()
		{
			AccountJournals journals = Sample.Add(accountInfo.JournalInfos, new JournalInfo(), "AccountJournals", () => new AccountJournals(accounts));
			// The account the adapter itself adds must not appear in any journal. Sample accounts
			// 2 and 3 are expected as inserted since the token, and 1 to 3 as altered since
			// MinValue.
			JournalToken since = new JournalToken(new DateTime(2024, 6, 1));
			accounts.Add(Sample.Set(accounts.GetDocumentTemplate(), "Name", "Own Write"));

			Assert.Equal(new object[] { 2, 3 }, Identities(journals.ListInsertedAccountsSince(since)));
			Assert.Empty(Identities(journals.ListUpdatedAccountsSince(since)));
			Assert.Equal(new object[] { 1, 2, 3 }, Identities(journals.ListAlteredAccountsSince(new JournalToken(DateTime.MinValue))));
		}

		[Fact]
		public void AssociationIsAddedAndListedForTheAccount()
		{
			AssociationInfo associationInfo = new AssociationInfo();
			AccountAssociations associations = Sample.Add(accountInfo.AssociationInfos, associationInfo, "AccountAssociations", () => new AccountAssociations(accounts));
			AccountAssociationDocument doc = (AccountAssociationDocument)associations.GetDocumentTemplate();
			Sample.Set(doc, "AccountID", 2, "IdentityApplicationName", "BackOfficeAdapter", "IdentityName", "CustomerID", "IdentityValue", "2");
			Identity id = associations.Add(doc);
			// The new association's identity is expected to be 2.
			Assert.Equal(2, Convert.ToInt32(id.Value));
			Assert.Equal("2", associations.GetDocument(id)["IdentityValue"].Value);

			AccountAssociationQueries queries = Sample.Add(associationInfo.QueryInfos, new QueryInfo(), "AccountAssociationQueries", () => new AccountAssociationQueries(associations));
			Assert.Equal(new object[] { 2 }, Identities(queries.ListReferencedFromAccount(new Identity(accounts, 2))));
			associations.Delete(id);
			Assert.False(associations.Exists(id));
		}

		[Fact]
		public void ProductIsAddedUpdatedListedAndDeleted()
		{
			Identity id = products.Add(Sample.Set(products.GetDocumentTemplate(), "Name", "Shelf", "ReferencePrice", 120m, "Status", true));
			products.Update(id, Sample.Set(products.GetDocument(id), "ReferencePrice", 99.5m));
			Assert.Equal(99.5m, products.GetDocument(id)["ReferencePrice"].Value);
			// The product just added is expected among identities 1 to 3 before it is deleted.
			Assert.Equal(new object[] { 1, 2, 3 }, Identities(((IIdentityProvider)products).GetIdentityIterator()));
			products.Delete(id);
			Assert.False(products.Exists(id));
		}

		[Fact]
		public void QuotationIsReadWithLinesAndRejected()
		{
			AisDocument quotation = quotations.GetDocument(new Identity(quotations, 1));
			Assert.Equal("Springfield", quotation["S_City"].Value);
			// Line items come back nested in the quotation as a document collection.
			AisDocumentCollection lines = (AisDocumentCollection)quotation["QuotationLineItems"].Value;
			Assert.Equal(2, lines.Count);
			Assert.Equal(250m, ((AisDocument)lines[0])["ReferencePrice"].Value);

			QuotationServices services = Sample.Add(quotationInfo.ServiceInfos, new ServiceInfo(), "QuotationServices", () => new QuotationServices(quotations));
			services.RejectQuotation(new Identity(quotations, 2), "Out of stock");
			// Rejecting quotation 2 must set Rejected to 1 and store the given reason.
			Assert.Equal("Out of stock", Scalar("SELECT Reason FROM Quotation WHERE QuotationID = 2 AND Rejected = 1"));
		}
	}
}
