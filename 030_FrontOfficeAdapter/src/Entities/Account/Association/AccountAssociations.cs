using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using FrontOffice.Adapter.Tools;

namespace FrontOffice.Adapter.Entities.Account.Association 
{
    /// <summary>
    /// Summary description for <see cref="AccountAssociations"/>.
    /// 
    /// These are the methods on AccountAssociations which are part of the Adapter Model, 
    /// and which the Runtime can call: 
    ///   Exists 
    ///   Add 
    ///   Update 
    ///   Delete 
    ///   GetDocument 
    ///   Dispose 
    ///   GetDocumentSample 
    ///   GetDocumentTemplate 
    ///   IdentityProvider 
    /// </summary>
    [Component("AccountAssociations", "FrontOfficeAdapter.Accounts")]
    public class AccountAssociations : AssociationBase, IIdentityProvider
    {
        AdapterConfig adapterConfig;
        EntityBase entityBase;
        
        public override AssociationType AssociationType
        {
            get
            {
                // If AssociationType was Memory you have to assure that operations 
                // Add, Update and Delete are persisted (on disc or similar) 
                return AssociationType.Persistent;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AccountAssociations"/> class.
        /// </summary>
        public AccountAssociations(EntityBase entityBase) : base(entityBase)
        {
            this.entityBase = entityBase;
            // The configuration is taken from the parent once, at construction; the connection
            // string is then read anew for each operation.
            this.adapterConfig = (AdapterConfig) ((IConfiguration)(entityBase.Parent)).GetConfiguration();
        }
        
        /// <summary>
        /// This IdentityProvider provides identities for the AdapterConfiguration.
        /// </summary>
        public override IIdentityProvider IdentityProvider
        {
            get
            {
                // Returning this makes every identity created here carry this component as its
                // provider.
                return this;
            }
        }
        
        /// <summary>
        /// Tests for existence of the identity. Returns true if an identity exists, otherwise false.
        /// The identity must exist for all other methods with an identity input parameter.
        ///
        /// This method should be implemented so as not to require much time or many resources on the
        /// underlying system.
        /// </summary>
        /// <param name="identity">Identity value to find.</param>
        public override bool Exists(Identity identity)
        {
            if (null == identity)
            {
                throw new ArgumentNullException("identity");
            }
            // Identities of any other provider are refused before the database is touched, since
            // their values are not keys of this table.
            if (identity.Provider.IdentityProviderName != IdentityProviderName)
            {
                throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
            }
            // Each call builds its own data set with its own commands, so no query state is shared
            // between calls.
            AccountAssociationDataSet dataSet = new AccountAssociationDataSet();
            AccountAssociationSchema.AccountReferenceDataTable table = dataSet.AccountReference;
           
            // Each operation opens its own connection and disposes of it in the finally block,
            // also when the query throws.
            System.Data.Odbc.OdbcConnection conn = new OdbcConnection(this.adapterConfig.ConnectionString);
            try
            {
                System.Data.Odbc.OdbcDataAdapter dbAdapter = new OdbcDataAdapter();
                dataSet.oleDbSelectSingleAccountReference.Connection = conn;
                // Convert.ToInt32 throws for a value that is not a number in Int32 range, before
                // any query runs; this matches IdentityValueType.
                dataSet.oleDbSelectSingleAccountReference.Parameters["AccountReferenceID"].Value = Convert.ToInt32(identity.Value);

                dbAdapter.SelectCommand = dataSet.oleDbSelectSingleAccountReference;
                // No Open call is needed here, because Fill opens a closed connection itself and
                // closes it again afterwards.
                dbAdapter.Fill(dataSet, table.TableName);

            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }

            // Zero rows means the key is unknown; any row found means it exists.
            if (0==table.Rows.Count)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

       
        /// <summary>
        /// Adds an AisDocument. The document is validated before it is added.
        /// Returns an identity for the AisDocument. The new identity can be found in the
        /// AcpNotification if the Add was triggered by a write, or as a return value if
        /// it was done directly (like NetDirect).
        /// </summary>
        /// <param name="aisDocument"><see cref="AisDocument">AisDocument</see> to add.</param>
        public override Identity Add(AisDocument aisDocument)
        {
            
            if (null == aisDocument)
            {
                throw new ArgumentNullException("aisDocument");
            }
            AccountAssociationDocument accountAssociationDocument = aisDocument as AccountAssociationDocument;
            if (null == accountAssociationDocument)
            {
                string errorMessage = "Expected an instance of type '{0}' but got one of '{1}'";
                string formattedMessage = string.Format(errorMessage, typeof(AccountAssociationDocument),
                                                        aisDocument.GetType());
                throw new ArgumentException(formattedMessage);
            }


            //Populate Typed DataSet
            AccountAssociationDataSet dataSet = new AccountAssociationDataSet();
            AccountAssociationSchema.AccountReferenceDataTable table = dataSet.AccountReference;

            AccountAssociationSchema.AccountReferenceRow row = table.NewAccountReferenceRow();
            row.AccountID = (int)accountAssociationDocument.AccountID;
            row.IdentityApplicationName = (string)accountAssociationDocument.IdentityApplicationName;
            row.IdentityName= (string)accountAssociationDocument.IdentityName;
            row.IdentityValue= (string)accountAssociationDocument.IdentityValue;

            // The row enters the table in the Added state, so the adapter runs only its
            // InsertCommand for it.
            table.AddAccountReferenceRow(row);

            //Connect and save the datatable into the database
            OdbcConnection conn = new OdbcConnection(this.adapterConfig.ConnectionString);
            try
            {
                OdbcDataAdapter dbAdapter = new OdbcDataAdapter();
                dbAdapter.InsertCommand = dataSet.oleDbInsertAccountReference;
                // The connection is open before it is handed to the data set and stays open for
                // the whole save.
                conn.Open();
                dataSet.OdbcConnection = conn;
                dataSet.DataAdapterUpdate(dbAdapter, table.TableName);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            // The key is read only after the save, so the identity carries whatever the save wrote
            // back into the row rather than the value the new row started with.
            return new Identity(IdentityProvider, Convert.ToInt32(row.AccountReferenceID));
        }
        

       
        /// <summary>
        /// Update an AisDocument. The document is validated before it is updated.
        /// </summary>
        /// <param name="identity">Identity of the AisDocument to update.</param>
        /// <param name="aisDocument"><see cref="AisDocument"/> to update.</param>
        public override void Update(Identity identity, AisDocument aisDocument)
        {
            
            if (null == identity)
            {
                throw new ArgumentNullException("identity");
            }
            if (null == aisDocument)
            {
                throw new ArgumentNullException("aisDocument");
            }
            AccountAssociationDocument accountAssociationDocument = aisDocument as AccountAssociationDocument;
            if (null == accountAssociationDocument)
            {
                string errorMessage = "Expected an instance of type '{0}' but got one of '{1}'";
                string formattedMessage = string.Format(errorMessage, typeof(AccountAssociationDocument),
                                                        aisDocument.GetType());
                throw new ArgumentException(formattedMessage);
            }
            if (identity.Provider.IdentityProviderName != IdentityProviderName)
            {
                throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
            }

            AccountAssociationDataSet dataSet = new AccountAssociationDataSet();
            AccountAssociationSchema.AccountReferenceDataTable table = dataSet.AccountReference;
            
            System.Data.Odbc.OdbcConnection conn = new OdbcConnection(this.adapterConfig.ConnectionString);
            try
            {
                System.Data.Odbc.OdbcDataAdapter dbAdapter = new OdbcDataAdapter();
                dataSet.oleDbSelectSingleAccountReference.Connection = conn;
                dataSet.oleDbSelectSingleAccountReference.Parameters["AccountReferenceID"].Value = Convert.ToInt32(identity.Value);

                dbAdapter.SelectCommand = dataSet.oleDbSelectSingleAccountReference;
                dbAdapter.Fill(dataSet, table.TableName);

            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
 

            // Update only changes an existing link and never creates one, so a missing key is an
            // error here.
            if (0 == table.Rows.Count)
            {
                throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));
            }

            //Get the existing row
            AccountAssociationSchema.AccountReferenceRow row = table[0];
             
            // The row came from Fill in the Unchanged state; these assignments mark it Modified,
            // so the adapter runs only its UpdateCommand for it.
            row.AccountID = (int)accountAssociationDocument.AccountID;
            row.IdentityApplicationName = (string)accountAssociationDocument.IdentityApplicationName;
            row.IdentityName= (string)accountAssociationDocument.IdentityName;
            row.IdentityValue= (string)accountAssociationDocument.IdentityValue;
           
            //Connect and save the datatable into the database
            conn = new OdbcConnection(this.adapterConfig.ConnectionString);
            try
            {
                OdbcDataAdapter dbAdapter = new OdbcDataAdapter();
                dbAdapter.UpdateCommand = dataSet.oleDbUpdateAccountReference;
                conn.Open();
                dataSet.OdbcConnection = conn;
                dataSet.DataAdapterUpdate(dbAdapter, table.TableName);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }

       
        
        /// <summary>
        /// Delete an AisDocument.
        /// </summary>
        /// <param name="identity">Identity of the AisDocument to delete.</param>
        public override void Delete(Identity identity)
        {
            
            if (null == identity)
            {
                throw new ArgumentNullException("identity");
            }
            if (identity.Provider.IdentityProviderName != IdentityProviderName)
            {
                throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
            }

            int rows;
            OdbcConnection conn = new OdbcConnection(this.adapterConfig.ConnectionString);
            try
            {
                conn.Open();
                AccountAssociationDataSet dataSet = new AccountAssociationDataSet();
                dataSet.oleDbDeleteAccountReference.Connection = conn;
                dataSet.oleDbDeleteAccountReference.Parameters["AccountReferenceID"].Value =
                    Convert.ToInt32(identity.Value);

                rows = dataSet.oleDbDeleteAccountReference.ExecuteNonQuery();
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            // Zero affected rows means no link had that key; this is reported the same way Update
            // and GetDocument report a missing identity.
            if (0 == rows)
            {
                throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));
            }
        }
        
        
        
        /// <summary>
        /// Returns the document with the specified identity.
        /// The identity must exist.
        /// </summary>
        /// <param name="identity">Identity of the AisDocument to retrieve.</param>
        /// <returns><see cref="AisDocument"/> is returned.</returns>
        public override AisDocument GetDocument(Identity identity)
        {
            if (null == identity)
            {
                throw new ArgumentNullException("identity");
            }
            if (identity.Provider.IdentityProviderName != IdentityProviderName)
            {
                throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
            }

           
            AccountAssociationDataSet dataSet = new AccountAssociationDataSet();
            AccountAssociationSchema.AccountReferenceDataTable table = dataSet.AccountReference;

            // Setting the parameter before the connection is assigned is fine, because neither is
            // used until Fill runs.
            dataSet.oleDbSelectSingleAccountReference.Parameters["AccountReferenceID"].Value = Convert.ToInt32(identity.Value);

            System.Data.Odbc.OdbcConnection conn = new OdbcConnection(this.adapterConfig.ConnectionString);
            try
          {
                System.Data.Odbc.OdbcDataAdapter dbAdapter = new System.Data.Odbc.OdbcDataAdapter();
                dataSet.oleDbSelectSingleAccountReference.Connection = conn;
                dbAdapter.SelectCommand = dataSet.oleDbSelectSingleAccountReference;
                dbAdapter.Fill(dataSet, table.TableName);

            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }

            if (0 == table.Rows.Count)
            {
                // Returns the document only when the key exists, matching the precondition stated
                // above.
                throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));
            }
            
            AccountAssociationSchema.AccountReferenceRow row = table[0];

            //Populate AccountAssociationDocument
            AccountAssociationDocument accountAssociationDocument = new AccountAssociationDocument();

            //Set value for property 'AccountReferenceID'
            accountAssociationDocument.AccountReferenceID = (AisInt)row.AccountReferenceID;
            accountAssociationDocument.AccountID = (AisInt)row.AccountID;
            accountAssociationDocument.IdentityApplicationName = (AisString)row.IdentityApplicationName;
            accountAssociationDocument.IdentityName = (AisString)row.IdentityName;
            accountAssociationDocument.IdentityValue = (AisString)row.IdentityValue;
            // Tags the stored external value with the provider built from its own application and
            // identity names, so the runtime reads IdentityValue as an identity of that external
            // system.
            accountAssociationDocument["IdentityValue"].IdentityProviderName = new IdentityProviderName(row.IdentityApplicationName, row.IdentityName).ToString();

            return accountAssociationDocument;
        }

        
        
        /// <summary>
        /// Dispose method called by garbage collector or by client code.
        /// If necessary, free any allocated resources used for data access.
        /// </summary>
        public override void Dispose()
        {
            
        }
        
        /// <summary>
        /// This method returns an empty, yet invalid instance of <see cref="AccountAssociationDocument"/> class.
        /// </summary>
        /// <returns><see cref="AccountAssociationDocument">AccountAssociationDocument</see></returns>
        public override AisDocument GetDocumentSample()
        {
            
            // The sample is the same object as the template, with both provider names already set.
            return GetDocumentTemplate();
        }

        /// <summary>
        /// This method returns an empty and valid instance of <see cref="AccountAssociationDocument"/> class.
        /// </summary>
        /// <returns><see cref="AccountAssociationDocument">AccountAssociationDocument</see></returns>
        public override AisDocument GetDocumentTemplate()
        {
            
            AccountAssociationDocument accountAssociationDocument = new AccountAssociationDocument();
                
            // field AccountReferenceID is the identity provider
            AisDocumentType accountAssociationDocumentType = accountAssociationDocument.GetDocumentType();
            AisPropertyType fieldX = accountAssociationDocumentType["AccountReferenceID"];
            // AccountReferenceID is tagged with this component's own provider, so it is the field
            // that holds this association's identity.
            fieldX.IdentityProviderName = IdentityProviderName.ToString();

            // field AccountID is a reference
            fieldX = accountAssociationDocumentType["AccountID"];
            // AccountID is tagged with the parent component's provider, which makes it a reference
            // to an account and not a key of this table.
            fieldX.IdentityProviderName = ((PersistentComponentBase)Parent).IdentityProvider.IdentityProviderName.ToString();
            
            return accountAssociationDocument;

        }

        /// <summary>
        /// NumberOfIdentities should return the number of identities
        /// provided by this IdentityProvider
        /// </summary>
        public int NumberOfIdentities
        {
            get
            {
                int returnValue;
                OdbcConnection conn = new OdbcConnection(this.adapterConfig.ConnectionString);
                try
                {
                    conn.Open();
                    OdbcCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT COUNT (*) FROM AccountReference";
                    cmd.CommandType = CommandType.Text;
                    // The count covers every row of the table without a filter; Convert.ToInt32
                    // accepts whichever numeric type the provider returns for COUNT.
                    returnValue = Convert.ToInt32(cmd.ExecuteScalar());
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Dispose();
                    }
                }
                return returnValue;
            }
        }

        /// <summary>
        /// GetIdentityDescription should return a string
        /// which can be used to locate a specific identity.
        /// It is used to display the identity during validation.
        /// </summary>
        /// <param name="identity">The identity for which to return a description</param>
        /// <returns>Identity description</returns>
        public string GetIdentityDescription(Identity identity)
        {
            if (null == identity)
            {
                throw new ArgumentNullException("identity");
            }
            if (identity.Provider.IdentityProviderName != IdentityProviderName)
            {
                throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
            }

            string returnValue;
            OdbcConnection conn = new OdbcConnection(this.adapterConfig.ConnectionString);
            try
            {
                conn.Open();
                OdbcCommand cmd = conn.CreateCommand();
                // The text is the application name and the identity value joined by a slash; for
                // example, application "CRM" and value "42" give "CRM/42".
                cmd.CommandText = "SELECT IdentityApplicationName + '/' + IdentityValue FROM AccountReference" + " WHERE AccountReferenceID = ?";
                // OleDb binds parameters by position to each "?" marker, so only the order of Add
                // calls matters, not the name given.
                cmd.Parameters.AddWithValue("AccountReferenceID", Convert.ToString(identity.Value));
                cmd.CommandType = CommandType.Text;
                // ExecuteScalar gives null when no row matches, and Convert.ToString turns that
                // into an empty string, so an unknown key yields an empty description rather than
                // an exception.
                returnValue = Convert.ToString(cmd.ExecuteScalar());
                
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }

            }
            return returnValue;
        }

        /// <summary>
        /// IdentityProviderName property corresponds to the method GetIdentityIterator, which is the primary method used
        /// for acquiring the external identities in a system. This function is always called before any new identity is created. 
        /// In order to check whether a identity already exists, all external identities are acquired first. 
        /// Therefore, the length of the IdentityProviderName should be kept as small as possible.
        /// </summary>
        public IdentityProviderName IdentityProviderName
        {
            get
            {
                // Built from the grand-parent component's name and an identity name derived from
                // this component's Name; every incoming identity is compared against this value.
                return new IdentityProviderName(((ComponentBase)Parent.Parent).Name, Helper.GetIdentityName(Name));
            }
        }

        /// <summary>
        /// Returns all the identities of one IdentityProvider. This method is called to create identities external systems, externally created identities and
        /// to check whether the identity already exists. This function is always called before any new identity is created.
        /// </summary>
        /// <param name="startIdentity">Start reading from this identity.</param>
        /// <param name="maxNumberOfIdentities">Maximum number of identities to be read.</param>
        /// <returns>Returns null. This method is not used for account associations.</returns>
        IteratorBaseIdentity IIdentityProvider.GetIdentityIterator(Identity startIdentity, int maxNumberOfIdentities)
        {
            // The runtime gets null from this paged form; the parameterless GetIdentityIterator
            // below is the one that returns links.
            return null;
        }

        public IteratorBaseIdentity GetIdentityIterator()
        {
            AccountAssociationQueryIterator iterator = new AccountAssociationQueryIterator(this.adapterConfig, IdentityProvider);
            // The iterator is loaded before it is handed out, so the caller can read from it at
            // once.
            iterator.InitAll();
            return iterator;
            
        }

        /// <summary>
        /// This property gives the type of the value of the identites in 
        /// this IdentityProvider.
        /// </summary>
        public Type IdentityValueType
        {
            get
            {   
                // Must stay in step with the Convert.ToInt32 calls that every method applies to
                // identity values.
                return typeof(System.Int32);
            }
        }
    }
}
