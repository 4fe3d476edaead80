namespace BackOffice.Adapter.Entities.SalesOrder
{
	using System;
	using System.Data;
	using System.Data.Odbc;
	using BackOffice.Adapter.Entities.SalesOrder;
	using BackOffice.Adapter.Tools;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Definition;
	using LANSANIA.Adapter.Data.Helpers;
	using LANSANIA.Adapter.Data.Types;
	using LANSANIA.Adapter.Integration;
	using LANSANIA.Adapter.Integration.Runtime;

	/// <summary>
	/// This component is used to integrate with the SalesOrder table.
	/// </summary>
	[Component("SalesOrders", "BackOfficeAdapter")]
	public class SalesOrders : EntityBase, IIdentityProvider
	{
		/// <summary>
		/// Adpater specific entity configuration.
		/// </summary>
		AdapterConfig adapterConfig;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="adapterBase">The reference to the AIS 2.0 base adapter.</param>
		public SalesOrders(AdapterBase adapterBase) : base (adapterBase)
		{
			// The cast assumes the base adapter implements IConfiguration and returns an
			// AdapterConfig; otherwise construction fails with an InvalidCastException.
			adapterConfig = (AdapterConfig) ((IConfiguration) adapterBase).GetConfiguration();
		}

		/// <summary>
		/// The representation for the identity being either the primary key on AIS side or the primary key on external-system side.
		/// </summary>
		public override IIdentityProvider IdentityProvider
		{
			// The entity is its own identity provider, so identities it issues carry this
			// provider's name and are checked against it in Update and GetDocument.
			get {return this;}
		}

		/// <summary>
		/// Determines if a Sales Order exists. Not supported.
		/// </summary>
		/// <param name="identity">Identity of the Sales Order.</param>
		/// <exception cref="OperationNotSupportedException">Always thrown.</exception>
		public override bool Exists(Identity identity)
		{
			throw new OperationNotSupportedException("Exists", "Exists() not supported");
		}

		/// <summary>
		/// Creates a new Sales Order.
		/// </summary>
		/// <param name="document">Sales Order to create.</param>
		/// <exception cref="ArgumentNullException">Sales Order to create not specified.</exception>
		/// <returns>The identity of the created Sales Order.</returns>
		public override Identity Add(AisDocument document)
		{
			if (null == document)
				throw new ArgumentNullException("document");

			SalesOrderDataSet salesOrderDataset = new SalesOrderDataSet();
			SalesOrderSchema.SalesOrderDataTable salesOrderTable = salesOrderDataset.SalesOrder;
			SalesOrderSchema.SalesOrderRow salesOrderRow = salesOrderTable.NewSalesOrderRow();
			Helper.CopyValuesFromAisDocument2DataRow(document, salesOrderRow);
			salesOrderTable.AddSalesOrderRow(salesOrderRow);

			// The order total is always recomputed from the line items as the sum of Price times
			// NumberOfUnits, so any Amount in the incoming document is overwritten. Example: lines
			// of 2 x 10.50 and 3 x 4.00 give 33.00.
			decimal amount = decimal.Zero;
			AisDocumentCollection salesOrderLineItems = (AisDocumentCollection) document.Properties["SalesOrderLineItems"].Value;
			SalesOrderSchema.SalesOrderLineItemDataTable salesOrderLineItemTable = salesOrderDataset.SalesOrderLineItem;
			// With no line item collection the order is inserted with no lines and an amount of
			// zero.
			if (null != salesOrderLineItems)
			{
				foreach (AisDocument salesOrderLineItem in salesOrderLineItems)
				{
					SalesOrderSchema.SalesOrderLineItemRow salesOrderLineItemRow = salesOrderLineItemTable.NewSalesOrderLineItemRow();
					Helper.CopyValuesFromAisDocument2DataRow(salesOrderLineItem, salesOrderLineItemRow);
					salesOrderLineItemTable.AddSalesOrderLineItemRow(salesOrderLineItemRow);
					amount = amount + salesOrderLineItemRow.Price * salesOrderLineItemRow.NumberOfUnits;
				}
			}
			salesOrderRow.Amount = amount;

            // The order row must be inserted first, because the line items need the SalesOrderID
            // it receives before they can be written.
            using (OdbcConnection oleDbConnection = new OdbcConnection( adapterConfig.ConnectionString ))
            {
                // insert sales order
                OdbcDataAdapter oleDbDataAdapter = new OdbcDataAdapter();
                oleDbConnection.Open();
                salesOrderDataset.OdbcConnection = oleDbConnection;
                // Order and lines are written in one transaction: it is committed after the lines,
                // and closing the connection on a failure rolls the order row back as well.
                OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();
                salesOrderDataset.oleDbInsertSalesOrder.Transaction = oleDbTransaction;
                salesOrderDataset.oleDbInsertSalesOrderLineItem.Transaction = oleDbTransaction;

                oleDbDataAdapter.InsertCommand = salesOrderDataset.oleDbInsertSalesOrder;
                salesOrderDataset.DataAdapterUpdate( oleDbDataAdapter, salesOrderTable.TableName );
                // This reads the key from the row after the insert, so it depends on
                // DataAdapterUpdate bringing the generated SalesOrderID back into the row.
                string id = salesOrderRow.SalesOrderID.ToString();

                // Every line item row is given the new order's key before the line insert runs,
                // because the rows were built before that key existed.
                foreach (DataRow dataRow in salesOrderDataset.SalesOrderLineItem.Rows)
                {
                    SalesOrderSchema.SalesOrderLineItemRow row = (SalesOrderSchema.SalesOrderLineItemRow) dataRow;
                    row.SalesOrderID = int.Parse(id);
                }

                // insert sales order line item
                oleDbDataAdapter.InsertCommand = salesOrderDataset.oleDbInsertSalesOrderLineItem;
                // Order and lines are written in two separate updates of the one transaction, so a
                // failure here leaves no order saved without its lines.
                oleDbDataAdapter.Update( salesOrderDataset, salesOrderLineItemTable.TableName );
                oleDbTransaction.Commit();
                return new Identity(IdentityProvider, int.Parse(id));
            }
        }
		
		/// <summary>
		/// Updates a Sales Order
		/// </summary>
		/// <param name="identity">The Identity of the Sales Order to update.</param>
		/// <param name="aisDocument">The updated Sales Order.</param>
		/// <exception cref="ArgumentNullException">No Identity specified</exception>
		public override void Update(Identity identity, AisDocument aisDocument)
		{
			if (null == identity)
				throw new ArgumentNullException("identity");

			if (null == aisDocument)
				throw new ArgumentNullException("document");

			// Only identities issued by this provider are accepted; an identity from another
			// entity would name a different table's key.
			if (identity.Provider.IdentityProviderName != this.IdentityProviderName)
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());

			SalesOrderDataSet salesOrderDataset = new SalesOrderDataSet();
			int id = Convert.ToInt32(identity.Value);
			using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
			{
				OdbcDataAdapter oleDbDataAdapter = new OdbcDataAdapter();

				salesOrderDataset.oleDbSelectSingleSalesOrder.Parameters["SalesOrderID"].Value = id;
				oleDbDataAdapter.SelectCommand = salesOrderDataset.oleDbSelectSingleSalesOrder;
				oleDbDataAdapter.SelectCommand.Connection = oleDbConnection;
				oleDbDataAdapter.Fill(salesOrderDataset, "SalesOrder");

				// An unknown order key is reported as an ApplicationException rather than as a
				// silent no-op.
				if (salesOrderDataset.SalesOrder.Rows.Count == 0)
					throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value) );

				SalesOrderSchema.SalesOrderDataTable salesOrderTable = salesOrderDataset.SalesOrder;
				SalesOrderSchema.SalesOrderRow salesOrderRow = salesOrderTable[0];
				Helper.CopyValuesFromAisDocument2DataRow(aisDocument, salesOrderRow);

				salesOrderDataset.oleDbSelectSingleSalesOrderLineItem.Parameters["SalesOrderID"].Value = Convert.ToInt32(identity.Value);
				oleDbDataAdapter.SelectCommand = salesOrderDataset.oleDbSelectSingleSalesOrderLineItem;
				oleDbDataAdapter.SelectCommand.Connection = oleDbConnection;
				oleDbDataAdapter.Fill(salesOrderDataset, "SalesOrderLineItem");

				decimal amount = decimal.Zero;
				AisDocumentCollection salesOrderLineItems = (AisDocumentCollection) aisDocument.Properties["SalesOrderLineItems"].Value;
				SalesOrderSchema.SalesOrderLineItemDataTable salesOrderLineItemTable = salesOrderDataset.SalesOrderLineItem;
				// If the document has no line item collection, the stored lines are left as they
				// are and the amount becomes zero.
				if (null != salesOrderLineItems)
				{
					bool foundMatch = false;
					// Stored lines are matched to incoming items by SalesOrderLineItemID; only
					// matched lines are overwritten and added to the total. Incoming items without
					// an ID are skipped here.
					foreach (SalesOrderSchema.SalesOrderLineItemRow salesOrderLineItemRow in salesOrderLineItemTable.Rows)
					{
						foundMatch = false;
						foreach (AisDocument salesOrderLineItem in salesOrderLineItems)
						{
							if (null != salesOrderLineItem["SalesOrderLineItemID"].Value)
							{
								int salesOrderLineItemId = (int) salesOrderLineItem["SalesOrderLineItemID"].Value;
								if (salesOrderLineItemRow.SalesOrderLineItemID == salesOrderLineItemId)
								{
									foundMatch = true;
									Helper.CopyValuesFromAisDocument2DataRow(salesOrderLineItem, salesOrderLineItemRow);
									amount = amount + salesOrderLineItemRow.Price * salesOrderLineItemRow.NumberOfUnits;
								}
								// The search stops at the first incoming item with a matching ID,
								// so a duplicate ID in the document is applied once only.
								if (foundMatch)
									break;
							}
						}
					}

					// An item with no SalesOrderLineItemID is taken as new. It is given this order's key
					// and inserted, and its price times units is added to the total.
					foreach (AisDocument salesOrderLineItem in salesOrderLineItems)
					{
						if (null == salesOrderLineItem["SalesOrderLineItemID"].Value)
						{
							//item has been added
							SalesOrderSchema.SalesOrderLineItemRow salesOrderLineItemRow = salesOrderLineItemTable.NewSalesOrderLineItemRow();
							Helper.CopyValuesFromAisDocument2DataRow(salesOrderLineItem, salesOrderLineItemRow);
							salesOrderLineItemRow.SalesOrderID = id;
							salesOrderLineItemTable.AddSalesOrderLineItemRow(salesOrderLineItemRow);
							amount = amount + salesOrderLineItemRow.Price * salesOrderLineItemRow.NumberOfUnits;
						}
					}
				}

				// Lines and order are written in one transaction, so a failed line write takes back
				// the lines already written and no order keeps an Amount its lines do not show.
				oleDbConnection.Open();
				OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();
				oleDbDataAdapter.UpdateCommand = salesOrderDataset.oleDbUpdateSalesOrderLineItem;
				oleDbDataAdapter.UpdateCommand.Connection = oleDbConnection;
				oleDbDataAdapter.UpdateCommand.Transaction = oleDbTransaction;
				oleDbDataAdapter.DeleteCommand = salesOrderDataset.oleDbDeleteSalesOrderLineItem;
				oleDbDataAdapter.DeleteCommand.Connection = oleDbConnection;
				oleDbDataAdapter.DeleteCommand.Transaction = oleDbTransaction;
				oleDbDataAdapter.InsertCommand = salesOrderDataset.oleDbInsertSalesOrderLineItem;
				oleDbDataAdapter.InsertCommand.Connection = oleDbConnection;
				oleDbDataAdapter.InsertCommand.Transaction = oleDbTransaction;
				// Line changes are saved before the order so the order's Amount is written only
				// after its lines have been stored.
				oleDbDataAdapter.Update(salesOrderDataset, salesOrderLineItemTable.TableName);

				// The total covers matched and new lines only; stored lines with no match in the
				// document are not counted.
				salesOrderRow.Amount = amount;

				oleDbDataAdapter.UpdateCommand = salesOrderDataset.oleDbUpdateSalesOrder;
				oleDbDataAdapter.UpdateCommand.Connection = oleDbConnection;
				oleDbDataAdapter.UpdateCommand.Transaction = oleDbTransaction;
				salesOrderDataset.DataAdapterUpdate(oleDbDataAdapter, salesOrderTable.TableName);
				oleDbTransaction.Commit();
			}
		}
		
		/// <summary>
		/// Retrieves a Sales Order.
		/// </summary>
		/// <param name="identity">The Identity of the Sales Order to retrieve.</param>
		/// <exception cref="ArgumentNullException">No Identity specified</exception>
		/// <exception cref="ApplicationException">Identity does not exist in the table</exception>
		/// <returns>The sales order.</returns>
		public override AisDocument GetDocument(Identity identity)
		{
			if (null == identity)
				throw new ArgumentNullException("identity");

			if (identity.Provider.IdentityProviderName != this.IdentityProviderName)
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());

			AisDocument aisDocument = this.GetDocumentTemplate();
			SalesOrderDataSet salesOrderDataset = new SalesOrderDataSet();
			using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
			{
				OdbcDataAdapter oleDbDataAdapter = new OdbcDataAdapter();

				salesOrderDataset.oleDbSelectSingleSalesOrder.Parameters["SalesOrderID"].Value = Convert.ToInt32(identity.Value);
				oleDbDataAdapter.SelectCommand = salesOrderDataset.oleDbSelectSingleSalesOrder;
				oleDbDataAdapter.SelectCommand.Connection = oleDbConnection;
				oleDbDataAdapter.Fill(salesOrderDataset, "SalesOrder");

				salesOrderDataset.oleDbSelectSingleSalesOrderLineItem.Parameters["SalesOrderID"].Value = Convert.ToInt32(identity.Value);
				oleDbDataAdapter.SelectCommand = salesOrderDataset.oleDbSelectSingleSalesOrderLineItem;
				oleDbDataAdapter.SelectCommand.Connection = oleDbConnection;
				oleDbDataAdapter.Fill(salesOrderDataset, "SalesOrderLineItem");
			}
			// This check runs after the connection is closed, which is fine because the filled
			// data set is held in memory.
			if (salesOrderDataset.SalesOrder.Rows.Count == 0)
				throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value) );

			// The order row is copied into the result, and with it, through the data set's
			// relation, its line items into the line collection.
			DataRow dataRow = salesOrderDataset.SalesOrder[0];
			Helper.CopyValuesFromDataRow2AisDocument(aisDocument, dataRow);
			return aisDocument;
		}

		public override void Dispose()
		{
		}

		public override AisDocument GetDocumentSample()
		{
			return GetDocumentTemplate();
		}

		/// <summary>
		/// The document layout is derived from the typed data set's columns, so a column added to
		/// the schema shows up as a property automatically.
		/// </summary>
		public override AisDocument GetDocumentTemplate()
		{
			SalesOrderDataSet salesOrderDataset = new SalesOrderDataSet();
			AisDocumentType salesDocumentType = new AisDocumentType( salesOrderDataset.SalesOrder.TableName );

			foreach (DataColumn dataColumn in salesOrderDataset.SalesOrder.Columns)
			{
				AisValueType aisValueType = AisCommonHelper.MapSystemTypeToAisValueType(dataColumn.DataType);
				AisPropertyType aisPropertyType = salesDocumentType.PropertyTypes.Add(dataColumn.ColumnName, aisValueType);
			}

			// SalesOrderID is read-only and the primary identity, because the database assigns it
			// on insert.
			AisPropertyType templatePropertyType = salesDocumentType["SalesOrderID"];
			templatePropertyType.ReadOnly = true;
			templatePropertyType.IdentityProviderName = this.IdentityProviderName.ToString();
			templatePropertyType.PrimaryIdentity = true;

			templatePropertyType = salesDocumentType["CustomerID"];
			templatePropertyType.Required = true;
			templatePropertyType.Nullable = false;
			// CustomerID is tied to the Customers entity's identity provider so the platform can
			// resolve it as a link to a customer. This assumes a "Customers" entity is registered
			// on the parent adapter.
			templatePropertyType.IdentityProviderName = base.Parent.Entities["Customers"].IdentityProvider.IdentityProviderName.ToString();
			templatePropertyType.PrimaryIdentity = false;

			AisDocumentType salesOrderTitleDocumentType = new AisDocumentType(salesOrderDataset.SalesOrderLineItem.TableName);
			foreach (DataColumn dataColumn in salesOrderDataset.SalesOrderLineItem.Columns)
			{
				AisValueType aisValueType = AisCommonHelper.MapSystemTypeToAisValueType(dataColumn.DataType);
				AisPropertyType aisPropertyType = salesOrderTitleDocumentType.PropertyTypes.Add(dataColumn.ColumnName, aisValueType);
			}

			// Line IDs are read-only because they are assigned by the database; Update relies on
			// them to match existing lines.
			templatePropertyType = salesOrderTitleDocumentType["SalesOrderLineItemID"];
			templatePropertyType.ReadOnly = true;

			templatePropertyType = salesOrderTitleDocumentType["SalesOrderID"];
			templatePropertyType.ReadOnly = true;
			templatePropertyType.IdentityProviderName = this.IdentityProviderName.ToString();
			templatePropertyType.PrimaryIdentity = false;

			templatePropertyType = salesOrderTitleDocumentType["ProductID"];
			templatePropertyType.Required = true;
			templatePropertyType.Nullable = false;
			// ProductID links to the "Products" entity, which must be registered on the parent
			// adapter.
			templatePropertyType.IdentityProviderName = base.Parent.Entities["Products"].IdentityProvider.IdentityProviderName.ToString();
			templatePropertyType.PrimaryIdentity = false;

			templatePropertyType = salesOrderTitleDocumentType["NumberOfUnits"];
			templatePropertyType.Required = true;
			templatePropertyType.Nullable = false;

			AisDocumentCollectionType salesOrderTitleCollection = new AisDocumentCollectionType("SalesOrderLineItemCollection", salesOrderTitleDocumentType);

			templatePropertyType = salesDocumentType.PropertyTypes.Add("SalesOrderLineItems", salesOrderTitleCollection);
			// A new document starts with an empty line collection instead of null.
			templatePropertyType.DefaultValueType = AisDefaultValueType.CreateEmptyCollection;

			AisCommonHelper.LoadCaption(salesDocumentType.TypeSet, "BackOffice.Adapter.Resources", base.GetType().Assembly);

			return new AisDocument(salesDocumentType);
		}

		public override AisDocument GetThumbnailSample()
		{
			return GetThumbnailTemplate();
		}

		public override AisDocument GetThumbnailTemplate()
		{
			// No thumbnail layout is defined, so callers get null.
			return null;
		}

		/// <summary>
		/// Number of Sales Orders in table.
		/// </summary>
		public int NumberOfIdentities
		{
			get
			{
				int numberOfIdentities;
				using (OdbcConnection oleDbConnection = new OdbcConnection( adapterConfig.ConnectionString ))
				{
					oleDbConnection.Open();
					OdbcCommand oleDbCommand = oleDbConnection.CreateCommand();
					oleDbCommand.CommandText = "SELECT COUNT (*) FROM SalesOrder";
					oleDbCommand.CommandType = CommandType.Text;
					numberOfIdentities = Convert.ToInt32(oleDbCommand.ExecuteScalar());
				}
				return numberOfIdentities;
			}
		}

		/// <summary>
		/// Returns a string description for the identity.
		/// </summary>
		/// <param name="identity">The identity</param>
		/// <exception cref="ArgumentNullException">No Identity specified</exception>
		/// <exception cref="ApplicationException">IdentityProvider is not supported.</exception>
		/// <returns>a string representation of the identity.</returns>
		public string GetIdentityDescription(Identity identity)
		{
			if (null == identity)
				throw new ArgumentNullException("identity");

			if (identity.Provider.IdentityProviderName != this.IdentityProviderName)
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());

			return Convert.ToString(identity.Value);
		}

		/// <summary>
		/// This property return a reference to the IdentityProvider that implements a naming system.
		/// </summary>
		public IdentityProviderName IdentityProviderName
		{
			get
			{
				// The identity name comes from the parent adapter and this entity's name, and it
				// must match the name that Update and GetDocument check against.
				return new IdentityProviderName(this.Parent.Name, Helper.GetIdentityName(this.Name));
			}
		}

		/// <summary>
		/// Iterating over identities is not provided; callers receive null.
		/// </summary>
		IteratorBaseIdentity IIdentityProvider.GetIdentityIterator(Identity startIdentity, int maxNumberOfIdentities)
		{
			return null;
		}

		IteratorBaseIdentity IIdentityProvider.GetIdentityIterator()
		{
			return null;
		}

		/// <summary>
		/// Represents the Value type used in Identity objects.
		/// </summary>
		public Type IdentityValueType
		{
			get
			{
				// Identity values are ints, which matches the Convert.ToInt32 calls on
				// identity.Value.
				return typeof(int);
			}
		}
	}
}
