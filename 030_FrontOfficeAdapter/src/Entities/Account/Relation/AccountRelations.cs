/*
 * Stores and queries many-to-many relations between accounts and identities of one configured
 * target identity provider. Each relation is a row of an AccountReference table reached over ODBC,
 * using the connection string from the parent component's AdapterConfig. Each method that touches
 * the database creates and disposes its own OdbcConnection. It fills a typed
 * AccountRelationDataSet or a plain DataSet, then maps the rows back to Identity or RelationData
 * values. Relation classifiers are names kept in a RelationClassifier table, and a null or empty
 * classifier passes validation and is stored as ID 0. The same rows serve as linking requests,
 * which are read, promoted or marked failed by their AccountReferenceID, and the target provider
 * is resolved from the Config that ApplyConfiguration sets.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Xml.Serialization;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Adapter.Data;
using System.Windows.Forms;

namespace FrontOffice.Adapter.Entities.Account.Relation
{
    [Component(
        "AccountRelations",
        "FrontOfficeAdapter.Accounts"
    )]
    public class AccountRelations : AssociationBase, IBidirectionalRelation, IRelation, ILinking, IConfiguration
    {
        #region private member data

        #region adapterconfig

        /// <summary>
        /// Configuration of the parent component, read once in the constructor; its
        /// ConnectionString is used by every ODBC connection and every iterator this class creates.
        /// </summary>
        private AdapterConfig adapterConfig;

        #endregion

        #region entitybase

        /// <summary>
        /// The entity passed to the constructor, which is also handed to the base class.
        /// </summary>
        private EntityBase entityBase;

        #endregion

        #region config

        /// <summary>
        /// Holds the Application and Identity names that select the target identity provider. It
        /// starts as an empty new Config and is replaced by ApplyConfiguration, which stores null
        /// when given an argument that is not a Config.
        /// </summary>
        private Config config;

        #endregion

        #endregion

        #region association type

        /// <summary>
        /// Tells the integration framework that this association is a relation rather than another
        /// association kind.
        /// </summary>
        public override AssociationType AssociationType
        {
            get
            {
                return AssociationType.Relation;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Requires entityBase.Parent to implement IConfiguration and to return an AdapterConfig;
        /// otherwise the casts below throw InvalidCastException during construction.
        /// </summary>
        public AccountRelations(EntityBase entityBase)
            :
            base(entityBase)
        {
            this.entityBase = entityBase;
            this.config = new Config();

            // The adapter configuration is fetched once here, so later changes to the parent's
            // configuration object are seen only if GetConfiguration returned a shared reference.
            this.adapterConfig = (AdapterConfig)((IConfiguration)entityBase.Parent).GetConfiguration();
        }
        #endregion

        #region identity provider

        /// <summary>
        /// The provider of the parent component, which must be a PersistentComponentBase or the
        /// cast throws; SourceIdentityProvider returns the same parent provider.
        /// </summary>
        public override IIdentityProvider IdentityProvider
        {
            get
            {
                return ((PersistentComponentBase)base.Parent).IdentityProvider;
            }
        }

        #endregion

        #region reference to identity

        /// <summary>
        /// Reports whether the account identified by identity has at least one AccountReference row
        /// pointing at the configured target provider. The identity value goes through
        /// Convert.ToInt32, so it may be an int or a numeric string; other values throw
        /// FormatException.
        /// </summary>
        public override bool Exists(Identity identity)
        {
            if (null == identity)
            {
                throw new System.ArgumentNullException("identity");
            }
            // A provider other than this component's is rejected with an exception instead of
            // returning false, so callers must only pass identities from IdentityProvider.
            if (!((object)identity.Provider).Equals(this.IdentityProvider))
            {
                throw new System.ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName);
            }

            AccountRelationSchema.AccountReferenceDataTable accountReferenceTable;
            AccountRelationDataSet accountReferenceDataSet;
            accountReferenceDataSet = new AccountRelationDataSet();
            accountReferenceTable = accountReferenceDataSet.AccountReference;

            // No explicit Open is needed here because DataAdapter.Fill opens a closed connection
            // itself and closes it again afterwards.
            using (OdbcDataAdapter accountReferenceDataAdapter = new OdbcDataAdapter())
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {

                accountReferenceDataSet.oleDbSelectAccountRelationFromAccountID.Connection = conn;
                // The select is narrowed to rows whose IdentityApplicationName and IdentityName
                // match the target provider, so links from the same account to other providers are
                // not counted.
                accountReferenceDataSet.oleDbSelectAccountRelationFromAccountID.Parameters["IdentityApplicationName"].Value = TargetIdentityProvider.IdentityProviderName.ApplicationName;
                accountReferenceDataSet.oleDbSelectAccountRelationFromAccountID.Parameters["IdentityName"].Value = TargetIdentityProvider.IdentityProviderName.IdentityName;
                accountReferenceDataSet.oleDbSelectAccountRelationFromAccountID.Parameters["AccountID"].Value = Convert.ToInt32(identity.Value);
                accountReferenceDataAdapter.SelectCommand = accountReferenceDataSet.oleDbSelectAccountRelationFromAccountID;
                accountReferenceDataAdapter.Fill(accountReferenceDataSet, accountReferenceTable.TableName);


            }

            // Any number of matching rows above zero means the account exists as a relation
            // source; for example, two links give true and no row gives false.
            if (accountReferenceTable.Rows.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Entity-level add, update, delete and document retrieval are passed straight to
        /// AssociationBase; the relation rows themselves are written only through the IRelation
        /// members below.
        /// </summary>
        public override Identity Add(AisDocument aisDocument)
        {
            return base.Add(aisDocument);
        }
        public override void Update(Identity identity, AisDocument aisDocument)
        {
            base.Update(identity, aisDocument);
        }
        public override void Delete(Identity identity)
        {
            base.Delete(identity);
        }
        public override AisDocument GetDocument(Identity identity)
        {
            return base.GetDocument(identity);
        }

        /// <summary>
        /// Nothing is held between calls, because every connection and adapter is created and
        /// disposed inside the method that uses it.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// Delegates to GetDocumentTemplate, which always throws, so asking for a sample also ends
        /// in OperationNotSupportedException.
        /// </summary>
        public override AisDocument GetDocumentSample()
        {
            return GetDocumentTemplate();
        }

        public override AisDocument GetDocumentTemplate()
        {
            throw new OperationNotSupportedException("GetDocumentTemplate", "GetDocumentTemplate not supported");
        }

        #endregion

        #region relations

        #region RelationMultiplicity
        /// <summary>
        /// Reported to the framework as many-to-many; this property does not constrain what Add
        /// accepts.
        /// </summary>
        public RelationMultiplicity Multiplicity
        {
            get
            {
                return RelationMultiplicity.ManyToMany;
            }
        }
        #endregion

        #region Identityprovider

        /// <summary>
        /// Sources of relations are always identities of the parent component's provider, and their
        /// values are treated as integer account IDs throughout.
        /// </summary>
        public IIdentityProvider SourceIdentityProvider
        {
            get
            {
                return ((PersistentComponentBase)this.Parent).IdentityProvider;
            }
        }

        /// <summary>
        /// Resolved on every access rather than cached, so a configuration applied later takes
        /// effect at once. Each access also performs a fresh lookup three parent levels up using
        /// config.Application and config.Identity.
        /// </summary>
        public IIdentityProvider TargetIdentityProvider
        {
            get
            {

                return base.Parent.Parent.Parent.GetIdentityProvider(new IdentityProviderName(config.Application, config.Identity));
            }
        }

        #endregion

        #region AddRelation

        /// <summary>
        /// Adds one relation row after validating the classifier and both providers and after
        /// checking that the account has no existing link to the target provider. The row is then
        /// inserted through the data set's insert command.
        /// </summary>
        void IRelation.Add(RelationData relationData)
        {
            string classifier;
            Identity sourceIdentity, targetIdentity;
            ValidateRelationData(relationData, out classifier, out sourceIdentity, out targetIdentity);

            // The cast (int)sourceIdentity.Value requires the value to be a boxed Int32; a string
            // value throws InvalidCastException here, although the Convert call further down would
            // accept it. The check matches only account ID and the target provider's names, not
            // the target value, so any existing link to that provider blocks the add.
            if (ExistsLink((int)sourceIdentity.Value, targetIdentity.Provider.IdentityProviderName.ApplicationName, targetIdentity.Provider.IdentityProviderName.IdentityName))
            {
                throw new ApplicationException("Link already exists to: " + targetIdentity.Provider.IdentityProviderName.IdentityName);
            }





            AccountRelationSchema.AccountReferenceDataTable accountReferenceTable;
            AccountRelationSchema.AccountReferenceRow datarow;


            AccountRelationDataSet accountRelationDataSet;


            accountRelationDataSet = new AccountRelationDataSet();
            accountReferenceTable = accountRelationDataSet.AccountReference;

            // NewAccountReferenceRow creates a detached row with the table's schema;
            // AddAccountReferenceRow below attaches it in the Added state, which is what makes the
            // adapter run the insert command for it.
            datarow = accountReferenceTable.NewAccountReferenceRow();


            datarow.AccountID = Convert.ToInt32(sourceIdentity.Value.ToString());
            datarow.IdentityApplicationName = targetIdentity.Provider.IdentityProviderName.ApplicationName;
            datarow.IdentityName = targetIdentity.Provider.IdentityProviderName.IdentityName;
            datarow.IdentityValue = targetIdentity.Value.ToString();
            // Unknown classifiers were already rejected by ValidateRelationData, so this yields
            // either the stored ID or 0 for a null or empty classifier.
            datarow.RelationClassifierID = GetClassifierID(classifier);


            accountReferenceTable.AddAccountReferenceRow(datarow);

            using (OdbcDataAdapter accountReferenceDataAdapter = new OdbcDataAdapter())
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {
                accountReferenceDataAdapter.InsertCommand = accountRelationDataSet.oleDbInsertAccountRelation;

                // The connection is opened and handed to the data set before DataAdapterUpdate
                // runs, so the insert command executes on this open connection; the using block
                // closes it afterwards.
                conn.Open();
                accountRelationDataSet.OdbcConnection = conn;
                accountRelationDataSet.DataAdapterUpdate(accountReferenceDataAdapter, accountReferenceTable.TableName);
            }

        }

        #endregion

        #region UpdateRelation

        /// <summary>
        /// Both relation records are validated first, so invalid input reports its own validation
        /// error; valid input always ends in OperationNotSupportedException because updating a
        /// relation is not supported.
        /// </summary>
        void IRelation.Update(RelationData originalRelationData, RelationData updatedRelationData)
        {
            ValidateRelationData(originalRelationData);
            ValidateRelationData(updatedRelationData);

            throw new LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException("Update", "Update Relation not implemented!");
        }

        #endregion

        #region DeleteRelation

        /// <summary>
        /// Deletes the rows that link the source account to the exact target identity, matching
        /// account ID, target application name, identity name and value. The classifier is
        /// validated but plays no part in the delete.
        /// </summary>
        void IRelation.Delete(RelationData relationData)
        {
            string classifier;
            Identity sourceIdentity, targetIdentity;
            ValidateRelationData(relationData, out classifier, out sourceIdentity, out targetIdentity);

            AccountRelationDataSet accountReferenceDataSet;


            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {

                conn.Open();
                accountReferenceDataSet = new AccountRelationDataSet();
                // Only AccountID, the two target provider names and IdentityValue are bound; no
                // classifier parameter is set, so a link is removed whatever classifier it
                // carries.
                accountReferenceDataSet.oleDbDeleteAccountRelationWitoutClassifier.Connection = conn;

                accountReferenceDataSet.oleDbDeleteAccountRelationWitoutClassifier.Parameters["AccountID"].Value = Convert.ToInt32(sourceIdentity.Value.ToString());
                accountReferenceDataSet.oleDbDeleteAccountRelationWitoutClassifier.Parameters["IdentityApplicationName"].Value = targetIdentity.Provider.IdentityProviderName.ApplicationName;
                accountReferenceDataSet.oleDbDeleteAccountRelationWitoutClassifier.Parameters["IdentityName"].Value = targetIdentity.Provider.IdentityProviderName.IdentityName;
                accountReferenceDataSet.oleDbDeleteAccountRelationWitoutClassifier.Parameters["IdentityValue"].Value = targetIdentity.Value.ToString();

                int rows;
                // ExecuteNonQuery returns the number of affected rows; more than one matching row
                // is deleted without complaint, and zero is turned into the exception below.
                rows = accountReferenceDataSet.oleDbDeleteAccountRelationWitoutClassifier.ExecuteNonQuery();

                if (rows == 0)
                {
                    throw new ApplicationException("Relation does not exist. SourceIdentity Value: " + Convert.ToString(sourceIdentity.Value) + " TargetIdentity Value: " + Convert.ToString(targetIdentity.Value));
                }
            }

        }

        #endregion

        #region ExistsRelation

        /// <summary>
        /// Validates like Add, so invalid data raises its validation error, and then always throws
        /// OperationNotSupportedException.
        /// </summary>
        bool IRelation.Exists(RelationData relationData)
        {
            string classifier;
            Identity sourceIdentity, targetIdentity;
            ValidateRelationData(relationData, out classifier, out sourceIdentity, out targetIdentity);

            throw new LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException("Exists", "Exists Relation not implemented!");
        }

        #endregion

        /// <summary>
        /// Overload for callers that only need the checks and not the extracted values;
        /// IRelation.Update uses it on both of its arguments.
        /// </summary>
        private void ValidateRelationData(RelationData relationData)
        {
            string classifier;
            Identity sourceIdentity, targetIdentity;
            ValidateRelationData(relationData, out classifier, out sourceIdentity, out targetIdentity);

        }
        /// <summary>
        /// Checks run in a fixed order: the classifier, which costs a database query, then the
        /// source provider, then the target provider. The first failing check throws, and on
        /// success the three out values are ready for the caller to use.
        /// </summary>
        private void ValidateRelationData(RelationData relationData, out string classifier, out Identity sourceIdentity, out Identity targetIdentity)
        {
            classifier = relationData.RelationClassifier;
            ValidateClassifier(classifier);

            sourceIdentity = relationData.SourceIdentity;
            ValidateSourceIdentityProviderName(sourceIdentity);

            targetIdentity = relationData.TargetIdentity;
            ValidateTargetIdentityProviderName(targetIdentity);
        }

        /// <summary>
        /// Compares the provider names through object.Equals, so the outcome follows
        /// IdentityProviderName's own Equals. A null identity or provider throws
        /// NullReferenceException before any comparison takes place.
        /// </summary>
        private void ValidateTargetIdentityProviderName(Identity identity)
        {
            if (((object)identity.Provider.IdentityProviderName).Equals(TargetIdentityProvider.IdentityProviderName))
            {
                return;
            }
            else
            {
                throw new ApplicationException("TargetIdentityProvider not supported: " + identity.Provider.IdentityProviderName);
            }
        }

        /// <summary>
        /// Same check as for the target, but against SourceIdentityProvider; every method taking a
        /// source identity calls this before touching the database.
        /// </summary>
        private void ValidateSourceIdentityProviderName(Identity identity)
        {
            if (((object)identity.Provider.IdentityProviderName).Equals(SourceIdentityProvider.IdentityProviderName))
            {
                return;
            }
            else
            {
                throw new ApplicationException("SourceIdentityProvider not supported: " + identity.Provider.IdentityProviderName);
            }
        }
        private void ValidateIdentityProviderName(Identity identity)
        {
            if (((object)identity.Provider.IdentityProviderName).Equals(this.IdentityProvider.IdentityProviderName))
            {
                return;
            }
            else
            {
                throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName);
            }
        }

        /// <summary>
        /// Throws a plain System.Exception naming the classifier, not an ApplicationException like
        /// the provider checks, so catch clauses must account for the difference.
        /// </summary>
        private void ValidateClassifier(string classifier)
        {
            if (!ExistsClassifier(classifier))
            {
                throw new Exception("Classifier " + classifier + " not supported");
            }
        }



        /// <summary>
        /// Null or empty counts as valid and means that no classifier applies. Otherwise every name
        /// is reloaded from the database on each call and compared with string.Equals, which is
        /// exact and case-sensitive. For example, with stored names Member and Owner, Owner returns
        /// true but owner returns false.
        /// </summary>
        private bool ExistsClassifier(string classifier)
        {
            if (classifier != null
                &&
                !classifier.Equals(string.Empty))
            {
                string[] classifiers = GetAllClassifers();

                for (int i = 0; i < classifiers.Length; i++)
                {
                    if (classifiers[i].Equals(classifier))
                    {
                        return true;
                    }
                }


                return false;
            }
            else
            {
                return true;
            }
        }
        #region GetAllRelations
        /// <summary>
        /// Liefert alle Relationen zwischen Quell- und Zielidentitäten
        /// </summary>
        /// <returns>RelationDataIterator</returns>
        public RelationIteratorBase GetAllRelations()
        {
            // The iterator receives the providers and the connection string and is initialised to
            // cover every relation row; rows are read as the caller iterates, not here.
            AccountRelationIterator accountReferenceIterator;

            accountReferenceIterator = new AccountRelationIterator(SourceIdentityProvider,
                                                                       TargetIdentityProvider,
                                                                       adapterConfig.ConnectionString);
            accountReferenceIterator.InitIteratorGetAll();

            return accountReferenceIterator;
        }

        #endregion

        #region GetRelationsForClassifier
        /// <summary>
        /// Liefert alle Relationen mit einem bestimmten Klassifikator
        /// classifier gibt die Art der Beziehung
        /// zwischen den beiden Identität an
        /// Falls classifier leer ist, werden alle Relationen zurückgeliefert
        /// </summary>
        /// <param name="classifier"></param>
        /// <returns>RelationDataIterator</returns>
        public RelationIteratorBase GetRelationsForClassifier(string classifier)
        {

            // A null or empty classifier returns all relations, as the summary states, before any
            // classifier lookup is made.
            if ((classifier == null) || (classifier == string.Empty))
                return GetAllRelations();

            // An unknown classifier throws before any iterator is created; ValidateClassifier
            // would let a null or empty one pass, but those already returned above.
            ValidateClassifier(classifier);

            AccountRelationIterator accountReferenceIterator;

            accountReferenceIterator = new AccountRelationIterator(SourceIdentityProvider,
                                                                       TargetIdentityProvider,
                                                                       adapterConfig.ConnectionString);
            accountReferenceIterator.InitIteratorGetAllWithClassifier(classifier);


            return accountReferenceIterator;
        }
        #endregion

        /// <summary>
        /// Returns 0 for a null or empty classifier and also when no RelationClassifier row has
        /// that name. If several rows share the name, the ID from the first returned row is used.
        /// </summary>
        private int GetClassifierID(string classifier)
        {
            if (classifier == null || classifier == "")
                return 0;

            // ODBC binds parameters by position to each question mark, so the parameter name added
            // below serves only for the lookup by name in the next lines.
            string selectStatement = "SELECT RelationClassifierID FROM RelationClassifier where RelationClassifier = ?";
            DataSet dataSet;
            OdbcDataAdapter dataAdapter;
            DataRow datarow;

            dataSet = new DataSet();
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {
                dataAdapter = new OdbcDataAdapter();
                conn.Open();
                dataAdapter.SelectCommand = new OdbcCommand(selectStatement);
                // Arguments are name, ODBC type, size 50 and source column; the size caps the
                // bound NVarChar value at 50 characters.
                dataAdapter.SelectCommand.Parameters.Add("RelationClassifier", System.Data.Odbc.OdbcType.NVarChar, 50, "RelationClassifier");
                dataAdapter.SelectCommand.Parameters["RelationClassifier"].Value = classifier;
                dataAdapter.SelectCommand.Connection = conn;
                dataAdapter.Fill(dataSet);
            }

            // Fill with no table name puts the result into the first table of the fresh DataSet,
            // so Tables[0] is always the query result.
            if (dataSet.Tables[0].Rows.Count == 0) { return 0; }
            else
            { datarow = dataSet.Tables[0].Rows[0]; }

            return Convert.ToInt32(datarow["RelationClassifierID"]);
        }
        /// <summary>
        /// True when the account already has any AccountReference row for the given target
        /// application and identity name. The target value and classifier are not compared, so a
        /// link to a different target identity of the same provider still counts.
        /// </summary>
        private bool ExistsLink(int accountID, string identityApplicationName, string identityName)
        {

            string selectStatement = "SELECT AccountID FROM AccountReference where AccountID = ?  AND IdentityApplicationName = ?  AND IdentityName = ? ";
            DataSet dataSet;
            OdbcDataAdapter dataAdapter;



            dataSet = new DataSet();
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {
                dataAdapter = new OdbcDataAdapter();
                conn.Open();
                dataAdapter.SelectCommand = new OdbcCommand(selectStatement);
                // Parameters are added in the same order as the question marks in the statement:
                // account ID, application name, then identity name. Reordering these additions
                // would bind values to the wrong columns.
                dataAdapter.SelectCommand.Parameters.Add("AccountID", System.Data.Odbc.OdbcType.Int, 0, "AccountID");
                dataAdapter.SelectCommand.Parameters["AccountID"].Value = accountID;
                dataAdapter.SelectCommand.Parameters.Add("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "AccountID");
                dataAdapter.SelectCommand.Parameters["IdentityApplicationName"].Value = identityApplicationName;
                dataAdapter.SelectCommand.Parameters.Add("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName");
                dataAdapter.SelectCommand.Parameters["IdentityName"].Value = identityName;
                dataAdapter.SelectCommand.Connection = conn;
                dataAdapter.Fill(dataSet);
            }

            if (dataSet.Tables[0].Rows.Count == 0) { return false; }

            return true;
        }
        #region GetAllClassifiers
        /// <summary>
        /// Liefert alle Klassifikatoren des Relation als String-Array zurück
        /// </summary>
        /// <returns>Klassifikatoren der Relation</returns>
        public string[] GetAllClassifers()
        {

            // Returns every classifier name in whatever order the database yields, because the
            // query has no ORDER BY clause. An empty table gives an empty array, which makes every
            // non-empty classifier fail ExistsClassifier.
            string selectStatement = "SELECT RelationClassifier FROM RelationClassifier";
            DataSet dataSet;
            OdbcDataAdapter dataAdapter;


            DataRow datarow;

            dataSet = new DataSet();
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {
                dataAdapter = new OdbcDataAdapter();
                conn.Open();
                dataAdapter.SelectCommand = new OdbcCommand(selectStatement);
                dataAdapter.SelectCommand.Connection = conn;
                dataAdapter.Fill(dataSet);
            }


            string[] classifierString;
            classifierString = new string[dataSet.Tables[0].Rows.Count];

            for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
            {
                datarow = dataSet.Tables[0].Rows[i];

                // Convert.ToString turns a DBNull column value into an empty string, so a null
                // name appears as an empty entry instead of null.
                classifierString[i] = Convert.ToString(datarow["RelationClassifier"]);
            }

            return classifierString;
        }
        #endregion

        #region GetRelationsWithSource

        /// <summary>
        /// Liefert alle Relationen deren Quelle sourceIdentity ist
        /// sourceIdentity kann nicht null sein!
        ///
        ///Kann z.B. falls sourceIdentity User ist alle Groups abfragen
        /// 
        /// Falls zu sourceIdentity keine Beziehung besteht,
        /// wird ein leeres RelationDataArray[] zurückgeliefert
        /// </summary>
        /// <param name="sourceIdentity"></param>        
        /// <returns>Liste der zu sourceIdentity gehörigen identities als RelationData[]</returns>
        public RelationData[] GetRelationsWithSource(Identity sourceIdentity)
        {
            // Returns one RelationData per link from the source account to the configured target
            // provider. The result is an empty array when there are none, and the classifier is
            // not carried into the results.
            ValidateSourceIdentityProviderName(sourceIdentity);

            AccountRelationDataSet accountReferenceDataSet;
            accountReferenceDataSet = new AccountRelationDataSet();



            using (OdbcDataAdapter accountReferenceDataAdapter = new OdbcDataAdapter())
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {
                conn.Open();
                // Parameters can be filled before the connection is attached because they are only
                // sent when Fill executes the command.
                accountReferenceDataSet.oleDbSelectAccountRelationFromAccountID.Parameters["AccountID"].Value = Convert.ToInt32(sourceIdentity.Value);
                accountReferenceDataSet.oleDbSelectAccountRelationFromAccountID.Parameters["IdentityApplicationName"].Value = TargetIdentityProvider.IdentityProviderName.ApplicationName;
                accountReferenceDataSet.oleDbSelectAccountRelationFromAccountID.Parameters["IdentityName"].Value = TargetIdentityProvider.IdentityProviderName.IdentityName;
                accountReferenceDataAdapter.SelectCommand = accountReferenceDataSet.oleDbSelectAccountRelationFromAccountID;
                accountReferenceDataAdapter.SelectCommand.Connection = conn;
                // Rows go into a table named AlteredIdentities, which Fill creates in the data
                // set; the loop below reads back from that same name.
                accountReferenceDataAdapter.Fill(accountReferenceDataSet, "AlteredIdentities");

            }

            RelationData[] relatedIdentities = new RelationData[accountReferenceDataSet.Tables["AlteredIdentities"].Rows.Count];

            for (int i = 0; i < accountReferenceDataSet.Tables["AlteredIdentities"].Rows.Count; i++)
            {
                DataRow dataRow = accountReferenceDataSet.Tables["AlteredIdentities"].Rows[i];

                relatedIdentities[i].SourceIdentity = sourceIdentity;
                // The stored IdentityValue is rebuilt in the target provider's value type. For
                // example, a stored 42 becomes an Int32 identity of 42 when the provider's
                // IdentityValueType is Int32, and the string 42 otherwise.
                if (TargetIdentityProvider.IdentityValueType.Equals(typeof(Int32)))
                    relatedIdentities[i].TargetIdentity = new Identity(TargetIdentityProvider, Convert.ToInt32(dataRow["IdentityValue"]));
                else
                    relatedIdentities[i].TargetIdentity = new Identity(TargetIdentityProvider, Convert.ToString(dataRow["IdentityValue"]));
            }
            return relatedIdentities;
        }
        #endregion

        #region GetRelatedTargetsWithSourceByClassifier
        /// <summary>
        /// Liefert alle Zielidentities, die mit sourceIdentity über den angegebenen Klassifikator verbunden sind
        /// </summary>
        /// <param name="sourceIdentity"></param>
        /// <param name="classifier"></param>
        /// <returns></returns>
        public Identity[] GetRelatedTargetsWithSourceByClassifier(Identity sourceIdentity, string classifier)
        {
            // Returns only the target identities linked from the source account under the given
            // classifier name, built in the target provider's value type as in
            // GetRelationsWithSource.
            ValidateSourceIdentityProviderName(sourceIdentity);
            ValidateClassifier(classifier);

            ValidateSourceIdentityProviderName(sourceIdentity);

            AccountRelationDataSet accountReferenceDataSet;
            accountReferenceDataSet = new AccountRelationDataSet();



            using (OdbcDataAdapter accountReferenceDataAdapter = new OdbcDataAdapter())
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {
                conn.Open();
                accountReferenceDataSet.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters["AccountID"].Value = Convert.ToInt32(sourceIdentity.Value);
                accountReferenceDataSet.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters["IdentityApplicationName"].Value = TargetIdentityProvider.IdentityProviderName.ApplicationName;
                accountReferenceDataSet.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters["IdentityName"].Value = TargetIdentityProvider.IdentityProviderName.IdentityName;
                // The classifier name itself, not its ID, is bound here, so the typed command must
                // resolve it against RelationClassifier.
                accountReferenceDataSet.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters["RelationClassifier"].Value = classifier;
                accountReferenceDataAdapter.SelectCommand = accountReferenceDataSet.oleDbSelectAccountRelationFromAccountIDWithClassifier;
                accountReferenceDataAdapter.SelectCommand.Connection = conn;
                accountReferenceDataAdapter.Fill(accountReferenceDataSet, "AlteredIdentities");

            }

            Identity[] relatedTargets = new Identity[accountReferenceDataSet.Tables["AlteredIdentities"].Rows.Count];

            for (int i = 0; i < accountReferenceDataSet.Tables["AlteredIdentities"].Rows.Count; i++)
            {
                DataRow dataRow = accountReferenceDataSet.Tables["AlteredIdentities"].Rows[i];

                if (TargetIdentityProvider.IdentityValueType.Equals(typeof(Int32)))
                    relatedTargets[i] = new Identity(TargetIdentityProvider, Convert.ToInt32(dataRow["IdentityValue"]));
                else
                    relatedTargets[i] = new Identity(TargetIdentityProvider, Convert.ToString(dataRow["IdentityValue"]));
            }
            return relatedTargets;
        }
        #endregion

        #region ExistsOneRelationSource

        /// <summary>
        /// Validates the source provider and then always throws OperationNotSupportedException.
        /// </summary>
        public bool ExistsOneRelationSource(Identity sourceIdentity)
        {
            ValidateSourceIdentityProviderName(sourceIdentity);


            throw new LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException("ExistsOneRelationSource", "ExistsOneRelationSource Relation not implemented!");
        }
        #endregion

        #region GetRelationsWithTarget

        /// <summary>
        /// Liefert alle Relationen deren Ziel targetIdentity ist
        /// targetIdentity kann nicht null sein!
        /// 
        /// Falls zu targetIdentity keine Beziehung besteht,
        /// wird ein leeres RelationDataArray[] zurückgeliefert
        /// </summary>
        /// <param name="targetIdentity"></param>        
        /// <returns>Liste der zu targetIdentity gehörigen identities als RelationData[]</returns>
        public RelationData[] GetRelationsWithTarget(Identity targetIdentity)
        {
            // Looks up every account linked to the given target identity by matching the target's
            // application name, identity name and value; each result pairs the given target with a
            // source account identity.
            ValidateTargetIdentityProviderName(targetIdentity);


            AccountRelationDataSet accountReferenceDataSet;
            accountReferenceDataSet = new AccountRelationDataSet();

            using (OdbcDataAdapter accountReferenceDataAdapter = new OdbcDataAdapter())
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {

                conn.Open();
                accountReferenceDataSet.oleDbSelectAccountRelationFromReferenceID.Parameters["IdentityApplicationName"].Value = targetIdentity.Provider.IdentityProviderName.ApplicationName;
                accountReferenceDataSet.oleDbSelectAccountRelationFromReferenceID.Parameters["IdentityName"].Value = targetIdentity.Provider.IdentityProviderName.IdentityName;
                // The target value is bound as a string because IdentityValue is stored as text,
                // so an int value 42 matches a stored value of 42.
                accountReferenceDataSet.oleDbSelectAccountRelationFromReferenceID.Parameters["IdentityValue"].Value = Convert.ToString(targetIdentity.Value);
                accountReferenceDataAdapter.SelectCommand = accountReferenceDataSet.oleDbSelectAccountRelationFromReferenceID;
                accountReferenceDataAdapter.SelectCommand.Connection = conn;
                accountReferenceDataAdapter.Fill(accountReferenceDataSet, "AlteredIdentities");
            }

            RelationData[] relatedIdentities = new RelationData[accountReferenceDataSet.Tables["AlteredIdentities"].Rows.Count];

            for (int i = 0; i < accountReferenceDataSet.Tables["AlteredIdentities"].Rows.Count; i++)
            {
                DataRow dataRow = accountReferenceDataSet.Tables["AlteredIdentities"].Rows[i];

                relatedIdentities[i].TargetIdentity = targetIdentity;
                // The AccountID column is converted to Int32, matching the integer form that the
                // source side uses everywhere else.
                relatedIdentities[i].SourceIdentity = new Identity(SourceIdentityProvider, Convert.ToInt32(dataRow["AccountID"]));
            }
            return relatedIdentities;
        }
        #endregion

        #region GetRelatedSourcesWithTargetByClassifier
        /// <summary>
        /// Liefert alle Quellidentities, die mit targetIdentity über den angegebenen Klassifikator verbunden sind
        /// </summary>
        /// <param name="targetIdentity"></param>
        /// <param name="classifier"></param>
        /// <returns></returns>
        public Identity[] GetRelatedSourcesWithTargetByClassifier(Identity targetIdentity, string classifier)
        {
            // Same lookup as GetRelationsWithTarget, narrowed to one classifier name, and it
            // returns only the source account identities.
            ValidateTargetIdentityProviderName(targetIdentity);
            ValidateClassifier(classifier);

            ValidateTargetIdentityProviderName(targetIdentity);

            AccountRelationDataSet accountReferenceDataSet;
            accountReferenceDataSet = new AccountRelationDataSet();



            using (OdbcDataAdapter accountReferenceDataAdapter = new OdbcDataAdapter())
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {
                conn.Open();
                accountReferenceDataSet.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters["IdentityApplicationName"].Value = targetIdentity.Provider.IdentityProviderName.ApplicationName;
                accountReferenceDataSet.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters["IdentityName"].Value = targetIdentity.Provider.IdentityProviderName.IdentityName;
                accountReferenceDataSet.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters["IdentityValue"].Value = Convert.ToString(targetIdentity.Value);
                accountReferenceDataSet.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters["RelationClassifier"].Value = classifier;
                accountReferenceDataAdapter.SelectCommand = accountReferenceDataSet.oleDbSelectAccountRelationFromReferenceIDWithClassifier;
                accountReferenceDataAdapter.SelectCommand.Connection = conn;
                accountReferenceDataAdapter.Fill(accountReferenceDataSet, "AlteredIdentities");

            }

            Identity[] relatedSources = new Identity[accountReferenceDataSet.Tables["AlteredIdentities"].Rows.Count];

            for (int i = 0; i < accountReferenceDataSet.Tables["AlteredIdentities"].Rows.Count; i++)
            {
                DataRow dataRow = accountReferenceDataSet.Tables["AlteredIdentities"].Rows[i];

                relatedSources[i] = new Identity(SourceIdentityProvider, Convert.ToInt32(dataRow["AccountID"]));
            }
            return relatedSources;
        }
        #endregion

        #region ExistsOneRelationTarget

        /// <summary>
        /// Validates the target provider and then always throws OperationNotSupportedException.
        /// </summary>
        public bool ExistsOneRelationTarget(Identity targetIdentity)
        {
            ValidateTargetIdentityProviderName(targetIdentity);


            throw new LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException("ExistsOneRelationTarget", "ExistsOneRelationTarget Relation not implemented!");
        }
        #endregion

        #endregion

        #region links

        #region LinkingRequestIdentityProvider

        /// <summary>
        /// Get the IdentityProviders for Link of the underlying parent component
        /// </summary>
        public IIdentityProvider LinkingRequestIdentityProvider
        {
            // Looked up by the fixed name AccountRelationLinkIdentity in the Identities collection
            // two parent levels up; its values are treated as integer AccountReferenceID keys.
            get
            {
                return base.Parent.Parent.Identities["AccountRelationLinkIdentity"];
            }
        }
        #endregion

        #region GetLinkingRequest

        /// <summary>
        /// Reads the linking request stored under an AccountReferenceID and turns it into a
        /// LinkingRequest. Exactly one matching row is required; zero rows, or more than one, throw
        /// an ApplicationException.
        /// </summary>
        public LANSANIA.Adapter.Integration.LinkingRequest GetLinkingRequest(Identity linkingRequestIdentity)
        {
            LANSANIA.Adapter.Integration.LinkingRequest linkingRequest;

            if (null == linkingRequestIdentity)
            {
                throw new System.ArgumentNullException("linkingRequestIdentity");
            }
            if (!((object)linkingRequestIdentity.Provider).Equals(LinkingRequestIdentityProvider))
            {
                throw new System.ApplicationException("IdentityProvider not supported: " + linkingRequestIdentity.Provider.IdentityProviderName);
            }

            AccountRelationDataSet accountReferenceDataSet;
            accountReferenceDataSet = new AccountRelationDataSet();

            using (OdbcDataAdapter accountReferenceDataAdapter = new OdbcDataAdapter())
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {

                conn.Open();
                accountReferenceDataSet.oleDbSelectAccountLinkByReferenceID.Parameters["AccountReferenceID"].Value = Convert.ToInt32(linkingRequestIdentity.Value);
                accountReferenceDataAdapter.SelectCommand = accountReferenceDataSet.oleDbSelectAccountLinkByReferenceID;
                accountReferenceDataAdapter.SelectCommand.Connection = conn;
                accountReferenceDataAdapter.Fill(accountReferenceDataSet, "Relations");


            }

            if (accountReferenceDataSet.Tables["Relations"].Rows.Count == 1)
            {
                DataRow dataRow = accountReferenceDataSet.Tables["Relations"].Rows[0];

                linkingRequest = new LANSANIA.Adapter.Integration.LinkingRequest();
                linkingRequest.LinkingHint = "";
                // The operation defaults to Recommend with an empty hint and switches to Assert
                // only when the row carries a non-empty IdentityValue. For example, an
                // IdentityValue of 1007 gives the hint 1007 with Assert, while DBNull leaves an
                // empty hint with Recommend.
                linkingRequest.LinkingOperation = LANSANIA.Adapter.Integration.LinkingOperation.Recommend;

                if (!(dataRow["IdentityValue"] is DBNull))
                    linkingRequest.LinkingHint = Convert.ToString(dataRow["IdentityValue"]);

                if ((string)linkingRequest.LinkingHint != "")
                    linkingRequest.LinkingOperation = LANSANIA.Adapter.Integration.LinkingOperation.Assert;

                // An absent classifier is reported as an empty string rather than null.
                linkingRequest.LinkingRequestClassifier = "";

                if (!(dataRow["RelationClassifier"] is DBNull))
                    linkingRequest.LinkingRequestClassifier = Convert.ToString(dataRow["RelationClassifier"]);

                // The source is always built from the row's AccountID as an Int32 identity of the
                // source provider.
                linkingRequest.SourceIdentity = new Identity(SourceIdentityProvider, Convert.ToInt32(dataRow["AccountID"]));

                return linkingRequest;
            }
            else
                throw new ApplicationException("linkingRequestIdentity does not exist. Identity Value: " + Convert.ToString(linkingRequestIdentity.Value));
        }
        #endregion

        #region ExistsLinkingRequest

        /// <summary>
        /// Prüft ob im Adapter ein LinkingRequest mit der angegebenen 
        /// LinkingRequestIdentity existiert.
        /// </summary>
        /// <param name="linkingRequestIdentity">
        /// Zu prüfende LinkingRequestIdentity
        /// </param>
        /// <returns>
        /// Ja wenn der angegebene LinkingRequestIdentity existiert, ansonsten Nein.
        /// </returns>
        public bool ExistsLinkingRequest(Identity linkingRequestIdentity)
        {
            // Existence is decided entirely by the linking-request identity provider, not by a
            // query in this class.
            return LinkingRequestIdentityProvider.Exists(linkingRequestIdentity);
        }
        #endregion

        #region PromoteLinkingRequest

        /// <summary>
        /// Promote LinkingRequests
        /// </summary>
        /// <param name="linkingRequestIdentity"></param>
        /// <param name="relationData"></param>
        public void PromoteLinkingRequest(Identity linkingRequestIdentity, RelationData relationData)
        {
            // Turns a linking request into a stored link by writing the account, the target
            // provider names, the target value and the classifier ID into the row with the given
            // AccountReferenceID. The relation data goes through the same checks and
            // duplicate-link test as IRelation.Add.
            string classifier;
            Identity sourceIdentity, targetIdentity;

            if (null == linkingRequestIdentity)
            {
                throw new System.ArgumentNullException("linkingRequestIdentity");
            }
            if (!((object)linkingRequestIdentity.Provider).Equals(LinkingRequestIdentityProvider))
            {
                throw new System.ApplicationException("IdentityProvider not supported: " + linkingRequestIdentity.Provider.IdentityProviderName);
            }

            ValidateRelationData(relationData, out classifier, out sourceIdentity, out targetIdentity);

            // As in Add, the cast requires the source value to be a boxed Int32, and any existing
            // link from that account to the target provider stops the promotion.
            if (ExistsLink((int)sourceIdentity.Value, targetIdentity.Provider.IdentityProviderName.ApplicationName, targetIdentity.Provider.IdentityProviderName.IdentityName))
            {
                throw new ApplicationException("Link already exists to: " + targetIdentity.Provider.IdentityProviderName.IdentityName);
            }

            int classifierID;

            // The classifier is resolved before the connection opens; a null or empty classifier
            // is written as ID 0.
            classifierID = GetClassifierID(classifier);


            AccountRelationDataSet accountReferenceDataSet;
            accountReferenceDataSet = new AccountRelationDataSet();


            using (OdbcDataAdapter accountReferenceDataAdapter = new OdbcDataAdapter())
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {

                conn.Open();
                accountReferenceDataSet.oleDbUpdateAccountLink.Parameters["AccountID"].Value = Convert.ToInt32(sourceIdentity.Value);
                accountReferenceDataSet.oleDbUpdateAccountLink.Parameters["IdentityApplicationName"].Value = Convert.ToString(targetIdentity.Provider.IdentityProviderName.ApplicationName);
                accountReferenceDataSet.oleDbUpdateAccountLink.Parameters["IdentityName"].Value = Convert.ToString(targetIdentity.Provider.IdentityProviderName.IdentityName);
                accountReferenceDataSet.oleDbUpdateAccountLink.Parameters["IdentityValue"].Value = Convert.ToString(targetIdentity.Value);
                accountReferenceDataSet.oleDbUpdateAccountLink.Parameters["RelationClassifierID"].Value = classifierID;
                accountReferenceDataSet.oleDbUpdateAccountLink.Parameters["AccountReferenceID"].Value = Convert.ToInt32(linkingRequestIdentity.Value);

                accountReferenceDataAdapter.UpdateCommand = accountReferenceDataSet.oleDbUpdateAccountLink;
                accountReferenceDataAdapter.UpdateCommand.Connection = conn;
                // ExecuteScalar runs the update and its result is discarded, so an
                // AccountReferenceID that matches no row raises no error here.
                accountReferenceDataAdapter.UpdateCommand.ExecuteScalar();
            }
        }
        #endregion

        #region FailedLinkingRequest

        /// <summary>
        /// Reports to the Integration Server that an LinkingRequest failed,
        /// a cause containing a generic failure message has to be provided
        /// </summary>
        /// <param name="linkingRequestIdentity">
        /// The linkingRequestIdentity reported as failed
        /// </param>
        /// <param name="cause">
        /// The cause containing a generic failure message
        /// </param>
        public void FailedLinkingRequest(Identity linkingRequestIdentity, string cause)
        {
            // Records the failure by writing cause into the Message column of the row with the
            // given AccountReferenceID; the relation data in that row is left as it is.
            if (null == linkingRequestIdentity)
            {
                throw new System.ArgumentNullException("linkingRequestIdentity");
            }
            if (!((object)linkingRequestIdentity.Provider).Equals(LinkingRequestIdentityProvider))
            {
                throw new System.ApplicationException("IdentityProvider not supported: " + linkingRequestIdentity.Provider.IdentityProviderName);
            }


            AccountRelationDataSet accountReferenceDataSet;
            accountReferenceDataSet = new AccountRelationDataSet();


            using (OdbcDataAdapter accountReferenceDataAdapter = new OdbcDataAdapter())
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {

                conn.Open();
                accountReferenceDataSet.oleDbUpdateAccountLinkMeassage.Parameters["Message"].Value = cause;
                accountReferenceDataSet.oleDbUpdateAccountLinkMeassage.Parameters["AccountReferenceID"].Value = Convert.ToInt32(linkingRequestIdentity.Value);

                accountReferenceDataAdapter.UpdateCommand = accountReferenceDataSet.oleDbUpdateAccountLinkMeassage;
                accountReferenceDataAdapter.UpdateCommand.Connection = conn;
                accountReferenceDataAdapter.UpdateCommand.ExecuteScalar();
            }
        }

        #endregion

        #region GetAllLinkingRequestClassifers

        /// <summary>
        /// Gets all supported LinkingRequestClassifiers
        /// </summary>
        /// <returns>
        /// LinkingRequestClassifiers supported by the underlying component
        /// </returns>
        public string[] GetAllLinkingRequestClassifers()
        {
            // Uses the same query as GetAllClassifers, so linking-request classifiers are exactly
            // the relation classifiers, with DBNull names mapped to empty strings.
            string selectStatement = "SELECT RelationClassifier FROM RelationClassifier";
            DataSet dataSet;
            OdbcDataAdapter dataAdapter;


            DataRow datarow;

            dataSet = new DataSet();
            using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
            {
                dataAdapter = new OdbcDataAdapter();
                conn.Open();
                dataAdapter.SelectCommand = new OdbcCommand(selectStatement);
                dataAdapter.SelectCommand.Connection = conn;
                dataAdapter.Fill(dataSet);
            }


            string[] classifierString;
            classifierString = new string[dataSet.Tables[0].Rows.Count];

            for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
            {
                datarow = dataSet.Tables[0].Rows[i];

                classifierString[i] = Convert.ToString(datarow["RelationClassifier"]);
            }

            return classifierString;
        }
        #endregion

        #region GetLinkingRequestHintDescription

        /// <summary>
        /// Returns a AsciiString HintDescription for a 
        /// given LinkingRequestClassifer.
        /// </summary>
        /// <param name="linkingRequestClassifier">
        /// The linkingRequestClassifier
        /// </param>
        /// <returns>
        /// The HintDescription for the given LinkingRequestClassifier
        /// </returns>
        public string GetLinkingRequestHintDescription(string linkingRequestClassifier)
        {
            // No separate description is stored; the classifier name itself is returned as the
            // hint description.
            return linkingRequestClassifier;
        }
        #endregion

        #region GetAllLinkingRequests

        /// <summary>
        /// Returns a all LinkingRequests as LinkingRequestIteratorBase.
        /// </summary>
        /// <returns>
        /// A LinkingRequestIterator containing all LinkingRequests from
        /// the component.
        /// </returns>
        public IteratorBase GetAllLinkingRequests()
        {
            // The iterator gets the linking-request provider and the connection string and is set
            // up to cover all linking requests; rows are read as the caller iterates.
            AccountRelationLinkIterator accountRelationLinkIterator;

            accountRelationLinkIterator = new AccountRelationLinkIterator(LinkingRequestIdentityProvider,
                                                                       adapterConfig.ConnectionString);
            accountRelationLinkIterator.InitIteratorGetAll();

            return accountRelationLinkIterator;
        }
        #endregion

        #region GetLinkingRequestsForClassifier

        /// <summary>
        /// Returns all LinkingRequests with a given LinkingRequestClassifier as
        /// LinkingRequestIteratorBase.
        /// </summary>
        /// <param name="linkingRequestClassifier">
        /// The linkingRequestClassifier
        /// </param>
        /// <returns>
        /// A LinkingRequestIterator containing all LinkingRequests with the
        /// given classifier from the component. 
        /// If the given linkingRequestClassifier is empty or null all
        /// LinkingRequests are returned.
        /// </returns>
        public IteratorBase GetLinkingRequestsForClassifier(string linkingRequestClassifier)
        {

            // A null or empty classifier returns every linking request before any validation or
            // classifier lookup is made.
            if ((linkingRequestClassifier == null) || (linkingRequestClassifier == string.Empty))
                return GetAllLinkingRequests();

            // Unknown classifiers throw here, before the classifier-filtered iterator is created.
            ValidateLinkClassifier(linkingRequestClassifier);

            AccountRelationLinkIterator accountRelationLinkIterator;

            accountRelationLinkIterator = new AccountRelationLinkIterator(LinkingRequestIdentityProvider, adapterConfig.ConnectionString);
            accountRelationLinkIterator.InitIteratorGetAllByClassifier(linkingRequestClassifier);


            return accountRelationLinkIterator;
        }
        #endregion

        /// <summary>
        /// Throws a plain System.Exception naming the classifier when ExistsLinkClassifier returns
        /// false.
        /// </summary>
        private void ValidateLinkClassifier(string classifier)
        {
            if (!ExistsLinkClassifier(classifier))
            {
                throw new Exception("Linking Request Classifers " + classifier + " not supported");
            }
        }

        /// <summary>
        /// Works like ExistsClassifier: null or empty is accepted, and otherwise the name must
        /// exactly match one of the names loaded from the database on this call.
        /// </summary>
        private bool ExistsLinkClassifier(string classifier)
        {
            if (classifier != null
                &&
                !classifier.Equals(string.Empty))
            {
                string[] classifiers = GetAllLinkingRequestClassifers();

                for (int i = 0; i < classifiers.Length; i++)
                {
                    if (classifiers[i].Equals(classifier))
                    {
                        return true;
                    }
                }


                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion

        #region GetPropertyPageDescriptions

        /// <summary>
        /// Returns the list of property page descriptions that taken together make up
        /// the adapter's configuration user interface.
        /// </summary>
        /// <returns>
        /// An array of <see cref="PropertyPageDescription"/> describing the property page
        /// to be shown in the adapter's configuration user interface.
        /// </returns>
        public PropertyPageDescription[] GetPropertyPageDescriptions()
        {
            // Offers exactly one property page, labelled Target Identity, which edits the Config
            // that selects the target provider.
            PropertyPageDescription[] propertyPageDescription = new PropertyPageDescription[1];
            PropertyPageDescription p1 = new PropertyPageDescription("Target Identity", typeof(AccountRelationPropertyPage));
            propertyPageDescription[0] = p1;

            return propertyPageDescription;
        }



        #endregion


        /// <summary>
        /// The as cast stores null for any argument that is not a Config, and
        /// TargetIdentityProvider then throws NullReferenceException on its next access.
        /// </summary>
        public void ApplyConfiguration(object configuration)
        {
            config = configuration as Config;
        }

        /// <summary>
        /// Returns true whenever resolving the provider named by the configuration returns without
        /// throwing. Any exception, including a cast failure for a non-Config argument or a null
        /// argument, is caught and reported as false.
        /// </summary>
        public bool ValidateConfiguration(object configuration)
        {
            try
            {
                IIdentityProvider i;
                i = base.Parent.Parent.Parent.GetIdentityProvider(new IdentityProviderName(((Config)configuration).Application, ((Config)configuration).Identity));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the stored Config object itself, so changes the caller makes to it affect the
        /// target provider resolved on the next access.
        /// </summary>
        public object GetConfiguration()
        {
            return config;
        }


        #region IRelation Members

        /// <summary>
        /// The explicit IRelation members expose the same Name and DisplayName that the base class
        /// holds.
        /// </summary>
        string IRelation.Name
        {
            get
            {
                return base.Name;
            }
        }

        string IRelation.DisplayName
        {
            get
            {
                return base.DisplayName;
            }
        }

        #endregion
    }
}
