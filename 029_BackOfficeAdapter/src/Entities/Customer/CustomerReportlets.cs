/*
 * Serves two customer reportlets. The financial summary returns the customer entity's own
 * document. The sales order history queries one customer's sales rows since a date over ODBC and
 * copies each row into a document built in code. GetReportletTemplate returns the empty template
 * for a reportlet name. GetSalesOrderHistoryTemplate builds the history template and is used both
 * for that lookup and when filling results. The constructor reads the ODBC connection string from
 * the parent's configuration.
 */
using System;
using System.Data;
using System.Data.Odbc;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using BackOffice.Adapter.Entities.Customer;
using BackOffice.Adapter.Tools;

namespace BackOffice.Adapter.Entities.Customer
{
	/// <summary>
	/// Reportlets for the entity 'Customers'
	/// </summary>
	[Component("CustomerReportlets", "BackOfficeAdapter.Customers")]
	public class CustomerReportlets: ReportletBase
	{
		private AdapterConfig adapterConfig;
		private EntityBase entityBase;

		public CustomerReportlets(EntityBase entityBase)
			: base(entityBase)
		{
			// The cast throws InvalidCastException at construction if the parent's configuration
			// is not an AdapterConfig.
			this.adapterConfig = (AdapterConfig)entityBase.Parent.GetConfiguration();
			this.entityBase = entityBase;
		}

		#region IReportletComponent Members

		public override AisDocument GetReportletTemplate(string reportletName)
		{
			switch (reportletName)
			{
				case "ViewFinancialSummary":
					return entityBase.GetDocumentTemplate();
				case "ViewSalesOrderHistory":
					// The sales order entity is a sibling, found through the grandparent's entity
					// table; the cast throws if that entry is not a SalesOrders instance.
					EntityBase entitySalesOrders = Parent.Parent.Entities["SalesOrders"];
					BackOffice.Adapter.Entities.SalesOrder.SalesOrders salesOrders =
						(BackOffice.Adapter.Entities.SalesOrder.SalesOrders)entitySalesOrders;
					return GetSalesOrderHistoryTemplate(salesOrders);
				default:
					// Any other name, including null (a null string falls to default in a switch),
					// is rejected.
					throw new ArgumentOutOfRangeException("reportletName", reportletName, "Unknown reportlet.");
			}
		}

		[IntegrationMethod]
		public AisDocument ViewFinancialSummary(Identity customerIdentity)
		{
			AisDocument aisSourceSystemDocument = entityBase.GetDocument(customerIdentity);

			return aisSourceSystemDocument;
		}

		[IntegrationMethod]
		public AisDocument ViewSalesOrderHistory(Identity customerIdentity, DateTime since)
		{
			// check arguments
			if (null == customerIdentity) { throw new ArgumentNullException("customerIdentity"); }
			// verify provider
			if (customerIdentity.Provider.IdentityProviderName != Parent.IdentityProvider.IdentityProviderName)
			{
				// Only identities issued by this adapter's own provider are accepted, compared by
				// provider name.
				throw new ArgumentOutOfRangeException("customerIdentity", customerIdentity.Provider.IdentityProviderName,
					"IdentityProvider not supported: " + customerIdentity.Provider.IdentityProviderName);
			}

			// The identity value must convert to an int, for example "42" becomes 42; anything
			// non-numeric makes Convert throw.
			int iCustomerId = Convert.ToInt32(customerIdentity.Value);

			EntityBase entitySalesOrders = Parent.Parent.Entities["SalesOrders"];
			BackOffice.Adapter.Entities.SalesOrder.SalesOrders salesOrders =
				(BackOffice.Adapter.Entities.SalesOrder.SalesOrders)entitySalesOrders;

			BackOffice.Adapter.Entities.SalesOrder.SalesOrderDataSet dataSet = new BackOffice.Adapter.Entities.SalesOrder.SalesOrderDataSet();
			dataSet.oleDbSelectSalesByCustomerSince.Parameters["CustomerID"].Value = iCustomerId;
			dataSet.oleDbSelectSalesByCustomerSince.Parameters["DateOfEntry"].Value = since;
			// Fill opens the closed connection itself and closes it afterwards, and the using
			// block disposes it once the rows are loaded.
			using (OdbcConnection new_Connection = new OdbcConnection(this.adapterConfig.ConnectionString))
			{

			OdbcDataAdapter myOleDbDataAdapter = new OdbcDataAdapter();
			dataSet.oleDbSelectSalesByCustomerSince.Connection = new_Connection;
			myOleDbDataAdapter.SelectCommand = dataSet.oleDbSelectSalesByCustomerSince;
			myOleDbDataAdapter.Fill(dataSet, dataSet.SalesOrder.TableName);
			}
			// When no orders match, the result is null rather than an empty history, so callers
			// must check for null.
			if (0 == dataSet.SalesOrder.Rows.Count)
			{
				return null;
			}
			AisDocument aisSourceSystemDocument = GetSalesOrderHistoryTemplate(salesOrders);

			AisDocumentCollection salesOrdersCol =
				(AisDocumentCollection)aisSourceSystemDocument.Properties["SalesOrders"].Value;
			// Each selected row becomes one SalesOrder document appended to the collection, in the
			// order the rows were returned.
			foreach (DataRow aisSchemaRow in dataSet.SalesOrder.Rows)
			{
				var nextSalesOrder = salesOrdersCol.AddNewDocument();
				Helper.CopyValuesFromDataRow2AisDocument(nextSalesOrder, aisSchemaRow);
			}
			return aisSourceSystemDocument;
		}

		private AisDocument GetSalesOrderHistoryTemplate(EntityBase salesOrderEntity)
		{
			// create the type
			AisDocumentType reportletType = new AisDocumentType("SalesOrderHistory");
			// create the order type
			AisDocumentType salesOrderDocType = new AisDocumentType("SalesOrder");
			salesOrderDocType.PropertyTypes.Add("SalesOrderID", AisValueType.Integer);
			salesOrderDocType.PropertyTypes.Add("CustomerID", AisValueType.Integer);
			salesOrderDocType.PropertyTypes.Add("DateOfEntry", AisValueType.Date);
			salesOrderDocType.PropertyTypes.Add("Amount", AisValueType.Decimal);
			// create the order collection type
			AisDocumentCollectionType salesOrdercollectionType
				= new AisDocumentCollectionType("SalesOrderHistoryCollection", salesOrderDocType);
			reportletType.PropertyTypes.Add("SalesOrders",salesOrdercollectionType);
			// The history method depends on this property already holding a collection that it can
			// cast and add documents to.
			reportletType.PropertyTypes["SalesOrders"].DefaultValueType = AisDefaultValueType.AlwaysEmptyList;

			// Captions for the new types come from the resources of the assembly holding this
			// class.
			AisCommonHelper.LoadCaption(reportletType.TypeSet, "BackOffice.Adapter.Resources", this.GetType().Assembly);
			return new AisDocument(reportletType);
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// No resources are held between calls, because each query opens and disposes its own
		/// connection.
		/// </summary>
		public override void Dispose()
		{
			// nothing to do
		}

		#endregion
	}
}
