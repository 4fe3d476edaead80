/*
 * Stores front-office accounts in an ODBC database and exposes them to the integration framework
 * as documents keyed by an integer account ID. Each operation builds a fresh AccountDataSet for
 * the configured AIS user and binds the ID to one of its prepared commands. It runs that command
 * on a short-lived OdbcConnection made from the adapter configuration, which the constructor reads
 * once. Reads fill the Account table and map its first row into a document with Helper; writes map
 * a document onto a row, stamp ModifyDate and push the row back. The class is also its own
 * identity provider: it checks the provider name of identities passed to its single-account
 * operations and hands enumeration to the AccountQueries component.
 */
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Integration;
using System;
using System.Data.Odbc;
using System.Reflection;
using FrontOffice.Adapter.Tools;

namespace FrontOffice.Adapter.Entities.Account
{
	[Component("Accounts", "FrontOfficeAdapter")]
	public class Accounts : EntityBase, IIdentityProvider
	{
		/// <summary>
		/// Configuration of the owning adapter, cast once in the constructor; it supplies the
		/// connection string, AIS user and user name used by the queries below.
		/// </summary>
		private AdapterConfig adapterConfig;

		public Accounts(AdapterBase adapterBase) : base(adapterBase)
		{
			// The cast throws InvalidCastException if the adapter returns a configuration of
			// another type, so construction fails at once.
			adapterConfig = (AdapterConfig) adapterBase.GetConfiguration();
		}

		/// <summary>
		/// Returns the entity itself, so identities created in Add carry this object as their
		/// provider.
		/// </summary>
		public override IIdentityProvider IdentityProvider
		{
			get
			{
				return this;
			}
		}
        
        
		public override bool Exists(Identity identity)
		{
			if(null == identity) 
			{
				throw new ArgumentNullException("identity");
			}

			// Rejects identities from another provider before touching the database; Update,
			// Delete, GetDocument and GetIdentityDescription open with the same guard.
			if(identity.Provider.IdentityProviderName != IdentityProviderName)
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
			}

			AccountDataSet dataset = new AccountDataSet(adapterConfig.AisUser);
			
			AccountSchema.AccountDataTable table = dataset.Account;
			
			// Convert.ToInt32 turns the identity value into the integer key, e.g. "42" or 42
			// becomes 42; a non-numeric string throws FormatException and a null value becomes 0.
			dataset.oleDbSelectSingleAccount.Parameters["AccountID"].Value = Convert.ToInt32(identity.Value);


			using(OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString))
			{
				OdbcDataAdapter adapter = new OdbcDataAdapter();
				dataset.oleDbSelectSingleAccount.Connection = con;
				adapter.SelectCommand = dataset.oleDbSelectSingleAccount;
				// Fill opens the closed connection itself and closes it again, which is why no
				// Open call is needed here, unlike the write paths.
				adapter.Fill(dataset, dataset.Account.TableName);
			}

			// Is there an entry for this identity value?
			if(table.Rows.Count == 0)
			{
				return false;
			}
			return true;
		}

		public override Identity Add(AisDocument document)
		{
			if(null == document) 
			{
				throw new ArgumentNullException("document");
			}

			AccountDataSet dataset = new AccountDataSet(adapterConfig.AisUser);
			
			AccountSchema.AccountDataTable table = dataset.Account;
			AccountSchema.AccountRow dataRow = table.NewAccountRow();

			// Helper copies the document's property values onto the new row's columns.
			Helper.CopyValuesFromAisDocument2DataRow(document, dataRow);

			// ModifyDate is overwritten with local time whatever the document held, both here and
			// in Update.
			dataRow["ModifyDate"] = DateTime.Now;
			table.AddAccountRow(dataRow);

			using(OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString))
			{
				OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
				dataAdapter.InsertCommand = dataset.oleDbInsertAccount;
				// The connection is opened explicitly and handed to the dataset, whose
				// DataAdapterUpdate runs the insert command for the added row.
				con.Open();
				dataset.OdbcConnection = con;
				dataset.DataAdapterUpdate(dataAdapter, table.TableName);
			}
			// Built from the row's AccountID as it stands after DataAdapterUpdate returns,
			// converted to int to match IdentityValueType.
			Identity result = new Identity(IdentityProvider, Convert.ToInt32(dataRow.AccountID));
			return result;
		}

		public override void Update(Identity identity, AisDocument document)
		{
			if(null == identity) 
			{
				throw new ArgumentNullException("identity");
			}

			if(null == document) 
			{
				throw new ArgumentNullException("document");
			}

			if(identity.Provider.IdentityProviderName != IdentityProviderName)
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
			}

			AccountDataSet dataset = new AccountDataSet(adapterConfig.AisUser);
			
			AccountSchema.AccountDataTable table = dataset.Account;
			
			// The row is loaded first so that editing it marks it Modified, which makes
			// dataAdapter.Update below run the update command rather than an insert.
			dataset.oleDbSelectSingleAccount.Parameters["AccountID"].Value = Convert.ToInt32(identity.Value);

			using (OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString))
			{
				OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
				dataset.oleDbSelectSingleAccount.Connection = con;
				dataAdapter.SelectCommand = dataset.oleDbSelectSingleAccount;
				dataAdapter.Fill(dataset, dataset.Account.TableName);
			}

			// Is there an entry for this identity value?
			if(table.Rows.Count == 0)
			{
				// Reached only when no row matches the identity value; nothing is written in that
				// case.
				throw new ApplicationException("Identity does not exist. Identity Value: " +  Convert.ToString(identity.Value));
			}

			// Get the dataRow for the Identity we want to update
            AccountSchema.AccountRow dataRow = table[0];
          
			// Copy data to the dataRow
			Helper.CopyValuesFromAisDocument2DataRow(document, dataRow);

			dataRow["ModifyDate"] = DateTime.Now;
			
			// Associate connection
			using(OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString))
			{
				OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
				dataAdapter.UpdateCommand = dataset.oleDbUpdateAccount;
				con.Open();
				dataset.OdbcConnection = con;
				// A second connection is used for the write; only the first row was edited, so
				// only UpdateCommand is set on the adapter.
				dataAdapter.Update(dataset, dataset.Account.TableName);
			}
		}

		public override void Delete(Identity identity)
		{
			if(null == identity) 
			{
				throw new ArgumentNullException("identity");
			}

			if(identity.Provider.IdentityProviderName != IdentityProviderName)
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
			}

			// The key is converted once and reused for all three delete commands.
			int accountId = Convert.ToInt32(identity.Value);
			
			// delete the found rows
			AccountDataSet dataset = new AccountDataSet(adapterConfig.AisUser);

			dataset.oleDbDeleteSingleAccount.Parameters["AccountID"].Value = accountId;

			FrontOffice.Adapter.Entities.Account.Association.AccountAssociationDataSet assrefDataSet = 
				new FrontOffice.Adapter.Entities.Account.Association.AccountAssociationDataSet();
			
			assrefDataSet.oleDbDeleteAccountReferenceFromAccountID.Parameters["AccountID"].Value = accountId;
			
			//delete associated quotations
			FrontOffice.Adapter.Entities.Quotation.QuotationDataSet quotationDataSet =
				new FrontOffice.Adapter.Entities.Quotation.QuotationDataSet();
			
			int rowsAffected;
			
			using (OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString))
			{
				// All three deletes share this one opened connection and run in a fixed order: the
				// account row, its account references, then its quotations.
				con.Open();

				dataset.oleDbDeleteSingleAccount.Connection = con;

				// Only the account delete's row count is kept; the reference and quotation deletes
				// run whatever it is.
				rowsAffected = dataset.oleDbDeleteSingleAccount.ExecuteNonQuery();
				
				assrefDataSet.OdbcConnection = con;
			
				assrefDataSet.oleDbDeleteAccountReferenceFromAccountID.ExecuteNonQuery();
				
				quotationDataSet.OdbcConnection = con;
				
				quotationDataSet.DeleteQuotationFromAccountID(accountId);
			}

			// The missing-account error is raised only after the reference and quotation deletes
			// have already executed for the same ID.
			if(rowsAffected == 0)
			{
				throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));
			}
		}

		public override AisDocument GetDocument(Identity identity)
		{
			if(null == identity) 
			{
				throw new ArgumentNullException("identity");
			}

			if(identity.Provider.IdentityProviderName != IdentityProviderName)
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
			}
			AccountDataSet dataset = new AccountDataSet(adapterConfig.AisUser);
			
			AccountSchema.AccountDataTable table = dataset.Account;
			
			dataset.oleDbSelectSingleAccount.Parameters["AccountID"].Value = Convert.ToInt32(identity.Value);
			
			using (OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString))
			{
				OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
				dataset.oleDbSelectSingleAccount.Connection = con;
				dataAdapter.SelectCommand = dataset.oleDbSelectSingleAccount;
				dataAdapter.Fill(dataset, dataset.Account.TableName);
			}

			// Is there an entry for this identity value?
			if(table.Rows.Count == 0)
			{
				throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));
			}

			// Get the dataRow for the Identity we want to get
            AccountSchema.AccountRow dataRow = table[0];

			// A fresh template supplies the document structure and captions before the row's
			// column values are copied into its properties.
			AisDocument result = GetDocumentTemplate();

			Helper.CopyValuesFromDataRow2AisDocument(result, dataRow);

			return result;
		}

		public override void Dispose()
		{
		}

		public override AisDocument GetDocumentSample()
		{
			// Get empty Document based on the document type of this entity
			AisDocument result = GetDocumentTemplate();
			return result;
		}

		public override AisDocument GetDocumentTemplate()
		{
			AisDocument document;
			AisDocumentType dtDocumentType;
			AisPropertyType    ptLocalProperty;

			Helper helper = new Helper();
			// The blueprint is built from the account schema resource named here.
			document = helper.CreateBluePrint("FrontOffice.Adapter.Entities.Account.AccountDocument.xsd");

			//make sure all the "id" properties have an identityProvider
			dtDocumentType = document.GetDocumentType();
			// Captions are looked up in the adapter's own resources within this type's assembly.
			AisCommonHelper.LoadCaption(dtDocumentType.TypeSet, "FrontOffice.Adapter.Resources", GetType().Assembly);
			ptLocalProperty = dtDocumentType["AccountID"];
			// Tags the AccountID property with this entity's provider name, linking that
			// property's value to this provider.
			ptLocalProperty.IdentityProviderName = IdentityProviderName.ToString();

			return document;
		}

		public override AisDocument GetThumbnailSample()
		{
			// Get Thumbnail Template
			return GetThumbnailTemplate();
		}

		public override AisDocument GetThumbnailTemplate()
		{
			// Always returns null, and GetThumbnailSample passes that null on.
			return null;
		}


		/// <summary>
		/// Counts accounts by filling the Account table from oleDbSelectAccount and counting its
		/// rows; this dataset constructor takes the connection and UserName, unlike the
		/// AisUser-based one used elsewhere.
		/// </summary>
		public int NumberOfIdentities
		{
			get
			{
				AccountDataSet dataset;
				using (OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString))
				{
					dataset = new AccountDataSet(con, adapterConfig.UserName);

					OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
					dataAdapter.SelectCommand = dataset.oleDbSelectAccount;
					dataAdapter.Fill(dataset, "Account");
				}
				return dataset.Tables["Account"].Rows.Count;
			}
		}

		public string GetIdentityDescription(Identity identity)
		{
			if(null == identity) 
			{
				throw new ArgumentNullException("identity");
			}

			if(identity.Provider.IdentityProviderName != IdentityProviderName)
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
			}
			// Fetches the whole document through GetDocument, which repeats the checks and throws
			// if no row exists, then returns its Name property as text.
			AisDocument document = GetDocument(identity);
			return document.Properties["Name"].Value.ToString();
		}

		public IdentityProviderName IdentityProviderName
		{
			get
			{
				// Built anew on each call from the parent's name and an identity name derived from
				// this component's name.
				return new IdentityProviderName(Parent.Name, Tools.Helper.GetIdentityName(Name));
			}
		}

		IteratorBaseIdentity IIdentityProvider.GetIdentityIterator(Identity startIdentity, int maxNumberOfIdentities)
		{
			// Enumeration is delegated to the component registered under this key; the cast throws
			// if that entry is of another type.
			AccountQueries accountQueries = (AccountQueries)Queries["AccountQueries"];
			return accountQueries.ListFromStartIdentity(startIdentity, maxNumberOfIdentities);
		}
    
		IteratorBaseIdentity IIdentityProvider.GetIdentityIterator()
		{
			return ((AccountQueries)Queries["AccountQueries"]).List();
		}

		/// <summary>
		/// Declares int as the identity value type, matching the Convert.ToInt32 conversions of
		/// identity values in this class.
		/// </summary>
		public Type IdentityValueType 
		{
			get
			{
				return typeof(int);
			}
		}
	}
}
