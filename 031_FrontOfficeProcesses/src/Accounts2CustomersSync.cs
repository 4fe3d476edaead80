/*
 * Copies front-office account changes into a back-office entity, creating, updating or unlinking
 * one back-office record per account. A configuration object supplies the two adapter names, the
 * back-office entity name and a transformation name. ApplyConfiguration or ValidateConfiguration
 * sets it, and Start reads it without a null check, so one of them has to run first. Start makes
 * three passes in a fixed order: accounts inserted since a stored journal token, accounts updated
 * since another, then accounts listed as deleted. Each record goes to addCustomer, updateCustomer
 * or deleteAccountAssociation, which link accounts to back-office records through account
 * association documents and refresh sync logs through Helper. Journal tokens and the last run time
 * are written back into the configuration, and per-step timers feed the log entry written at the
 * end.
 */
using System;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;

using FrontOffice.Processes.Configuration;
using FrontOffice.Adapter.Entities.Account;
using FrontOffice.Adapter.Entities.Account.Association;
using FrontOffice.Processes.Toolkit;

namespace FrontOffice.Processes
{
    /// <summary>
    /// Besides ProcessBase it implements IConfiguration, so a host can show a property page and can
    /// get, validate and apply an Accounts2CustomersSyncConfig. Start relies on Parent, Context and
    /// AppendLogEntry, reached through this.
    /// </summary>
    [Component("Accounts2CustomersSync")]
    public class Accounts2CustomersSync : ProcessBase, IConfiguration
    {
        #region private members

        /// <summary>
        /// Stays null until ApplyConfiguration or ValidateConfiguration stores an instance. Besides
        /// the names of adapters, entity and transformation, it holds state that Start changes
        /// while running: the inserted and updated journal tokens and LastRunTime.
        /// </summary>
        private Configuration.Accounts2CustomersSyncConfig config = null;

        #endregion
        #region process execution

        /// <summary>
        /// Start creates this with the parameterless constructor, unlike the step timers, and ends
        /// it with EndProcess. No StartStep call comes in between.
        /// </summary>
        private ExecutionTime processExecution;
        private ExecutionTime getAdapter;
        private ExecutionTime getAdapterObjects;
        /// <summary>
        /// These timers get initial values here, and Start replaces them at the beginning of every
        /// run, so the report only covers the current run.
        /// </summary>
        private ExecutionTime getCustomerDocument = new ExecutionTime(true);
        private ExecutionTime getCustomerDocumentTemplate = new ExecutionTime(true);
        private ExecutionTime getAccountDocument = new ExecutionTime(true);
        private ExecutionTime getAssociationDocument = new ExecutionTime(true);
        private ExecutionTime stepMergeDocuments = new ExecutionTime(true);
        private ExecutionTime getIsModified = new ExecutionTime(true);
        private ExecutionTime stepDeleteAssociation = new ExecutionTime(true);
        private ExecutionTime stepAddAssociation = new ExecutionTime(true);
        private ExecutionTime stepGetAssociationQuery = new ExecutionTime(true);
        private ExecutionTime stepAddCustomer = new ExecutionTime(true);
        private ExecutionTime stepUpdateCustomer = new ExecutionTime(true);
        private ExecutionTime stepUpdateSnycLog = new ExecutionTime(true);
        private ExecutionTime getTransformation;
        private ExecutionTime stepCheckExecution = new ExecutionTime(true);
        /// <summary>
        /// These three are assigned only in Start, just before each list call. In the report their
        /// ToString is called only after all three passes have run.
        /// </summary>
        private ExecutionTime processJournalInserted; 
        private ExecutionTime processJournalUpdated;
        private ExecutionTime processJournalDeleted;
        private ExecutionTime stepUpdateSingleSnycLog = new ExecutionTime(true);
        /// <summary>
        /// This timer and stepUpdateSingleSnycLog are passed by ref to Helper.UpdateAllSyncLogs, so
        /// that method may replace the instances that the report later reads.
        /// </summary>
        private ExecutionTime getTransformationCollection = new ExecutionTime(true);

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Accounts2CustomersSync"/> class.
        /// </summary>
        /// <param name="collaborationBase">The collaboration to which this process belongs.</param>
        public Accounts2CustomersSync(CollaborationBase collaborationBase) : base(collaborationBase)
        {    
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Releases all resources that are being used.
        /// </summary>
        public override void Dispose()
        {
            
        }
        #endregion

        #region configuration

        /// <summary>
        /// Returns an array with exactly one page, made of a localized title and the property page
        /// type that the host instantiates.
        /// </summary>
        public LANSANIA.Adapter.Integration.UI.PropertyPageDescription[] GetPropertyPageDescriptions()
        {
            LANSANIA.Adapter.Integration.UI.PropertyPageDescription[] pageDescriptions = new LANSANIA.Adapter.Integration.UI.PropertyPageDescription[1];
            PropertyPageDescription page1 = new PropertyPageDescription(Res.Get("PropertyPageTitle"), typeof(Configuration.Account2CustomerSyncPropertyPage));

            pageDescriptions[0] = page1;

            return pageDescriptions;
        }

        /// <summary>
        /// When no configuration has been applied, a fresh default object is returned but not
        /// stored. Changes to it only take effect once it comes back through ApplyConfiguration.
        /// Otherwise the live instance is returned, so a caller's edits reach this process
        /// directly.
        /// </summary>
        public object GetConfiguration()
        {
            if (config == null)
                return new Accounts2CustomersSyncConfig();
            else
                return config;
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for any other type. A null argument passes
        /// the cast and resets config to null.
        /// </summary>
        public void ApplyConfiguration(object configuration)
        {
            config = (Accounts2CustomersSyncConfig)configuration;
        }


        /// <summary>
        /// The candidate becomes the active configuration before it is checked, so it stays in
        /// place whether this returns true or false. The explanatory message is discarded; only the
        /// boolean reaches the caller.
        /// </summary>
        public bool ValidateConfiguration(object configuration)
        {
            config = (Accounts2CustomersSyncConfig)configuration;
            string message;
            return this.ValidateContextObjects(config, out message);
        }


        /// <summary>
        /// Validates the existence of objects referenced in the configuration.
        /// </summary>
        /// <param name="config">The configuration data objectto validate.</param>
        /// <param name="message">Returns a message to the user interface if validation failed.</param>
        /// <returns><see langword="True"/> if the configured objects exist in the current context, otherwise <see langword="false"/>.</returns>
        public bool ValidateContextObjects(Accounts2CustomersSyncConfig config, out string message)
        {
            // Checks follow the order in which the objects depend on each other: both adapters,
            // the transformation, the objects reached from the front-office Accounts entity, the
            // back-office entity, and finally how the transformation is wired. The first failure
            // sets message and returns false. Each null check expects the indexer to return null
            // for an unknown name.
            AdapterBase frontOfficeAdapter = (AdapterBase)this.Parent.Applications[config.FrontOfficeAdapterName];
            if (frontOfficeAdapter == null)
            {
                message = Res.Get("NoFOAdapter");
                return false;
            }
            AdapterBase backOfficeAdapter = (AdapterBase)this.Parent.Applications[config.BackOfficeAdapterName];
            if (backOfficeAdapter == null)
            {
                message = Res.Get("NoBOAdapter");
                return false;
            }
            TransformationBase tfm = (TransformationBase)this.Parent.Transformations[config.Transformation];
            if (tfm == null)
            {
                message = Res.Get("NoTransformation");
                return false;
            }
            EntityBase frontOfficeEntity;
            EntityBase backOfficeEntity;

            AssociationBase frontOfficeAssociation;

            AccountQueries frontOfficeQuery;
            AccountJournals frontOfficeJournal;

            AccountAssociationQueries frontOfficeAssociationQuery;


            // Every front-office name here is a fixed string. Only the adapter names, the
            // back-office entity name and the transformation name come from config.
            frontOfficeEntity = (EntityBase)frontOfficeAdapter.Entities["Accounts"];
            if (frontOfficeEntity == null)
            {
                message = string.Format(Res.Get("NoEntity"), "Accounts");
                return false;
            }

            frontOfficeQuery = (AccountQueries)frontOfficeEntity.Queries["AccountQueries"];
            if (frontOfficeQuery == null)
            {
                message = string.Format(Res.Get("NoQuery"), "AccountQueries");
                return false;
            }

            frontOfficeJournal = (AccountJournals)frontOfficeEntity.Journals["AccountJournals"];
            if (frontOfficeJournal == null)
            {
                message = string.Format(Res.Get("NoJournal"), "AccountJournals");
                return false;
            }

            frontOfficeAssociation = (AssociationBase)frontOfficeEntity.Associations["AccountAssociations"];
            if (frontOfficeAssociation == null)
            {
                message = string.Format(Res.Get("NoAssociation"), "AccountAssociations");
                return false;
            }

            frontOfficeAssociationQuery = (AccountAssociationQueries)frontOfficeAssociation.Queries["AccountAssociationQueries"];
            if (frontOfficeAssociationQuery == null)
            {
                message = string.Format(Res.Get("NoAssociationQuery"), "AccountAssociationQueries");
                return false;
            }

            backOfficeEntity = (EntityBase)backOfficeAdapter.Entities[config.BackOfficeEntityName];
            if (backOfficeEntity == null)
            {
                message = string.Format(Res.Get("NoEntity"), config.BackOfficeEntityName);
                return false;
            }

            // The transformation must map the configured front-office adapter's Accounts entity
            // onto the configured back-office entity. Example: FrontOfficeAdapterName "FO",
            // BackOfficeAdapterName "BO" and BackOfficeEntityName "Customers" require source
            // parent "FO", source entity "Accounts", target parent "BO" and target entity
            // "Customers". Any mismatch picks the matching resource message.
            if (tfm.SourceEntity.Parent.Name != config.FrontOfficeAdapterName)
            {
                message = Res.Get("NoTransformationSourceAdapter");
                return false;
            }

            if (tfm.TargetEntity.Parent.Name != config.BackOfficeAdapterName)
            {
                message = Res.Get("NoTransformationTargetAdapter");
                return false;
            }

            if (tfm.SourceEntity.Name != "Accounts")
            {
                message = Res.Get("NoTransformationSourceEntity");
                return false;
            }

            if (tfm.TargetEntity.Name != config.BackOfficeEntityName)
            {
                message = Res.Get("NoTransformationTargetEntity");
                return false;
            }

            // On success message is the empty string rather than null.
            message = "";
            return true;

        }
        #endregion
        #region execution

        /// <summary>
        /// Looks up the same objects that ValidateContextObjects checks but adds no checks of its
        /// own, so it depends on a configuration that has passed validation. After setup it runs
        /// the inserted, updated and deleted passes in that order. Every pass asks Context for an
        /// execution hint before each record and reports progress after it.
        /// </summary>
        public override void Start()
        {
            // Creating fresh timers here means the figures in the final log entry cover only this
            // call of Start, not earlier runs.
            processExecution = new ExecutionTime();
            getAdapter = new ExecutionTime(true);
            getAdapterObjects = new ExecutionTime(true);
            getCustomerDocument = new ExecutionTime(true);
            getCustomerDocumentTemplate = new ExecutionTime(true);
            getAccountDocument = new ExecutionTime(true);
            getAssociationDocument = new ExecutionTime(true);
            stepMergeDocuments = new ExecutionTime(true);
            getIsModified = new ExecutionTime(true);
            stepDeleteAssociation = new ExecutionTime(true);
            stepAddAssociation = new ExecutionTime(true);
            stepGetAssociationQuery = new ExecutionTime(true);
            stepAddCustomer = new ExecutionTime(true);
            stepUpdateCustomer = new ExecutionTime(true);
            stepUpdateSnycLog = new ExecutionTime(true);
            getTransformation = new ExecutionTime(true);
            stepCheckExecution = new ExecutionTime(true);
            stepUpdateSingleSnycLog = new ExecutionTime(true);
            getTransformationCollection = new ExecutionTime(true);

            AdapterBase frontOfficeAdapter, backOfficeAdapter;
            EntityBase frontOfficeEntity, backOfficeEntity;

            AssociationBase frontOfficeAssociation;

            TransformationBase transformation;

            AccountAssociationQueries frontOfficeAssociationQuery;

            AccountQueries frontOfficeQuery;
            AccountIterator frontOfficeIterator;

            AccountJournals frontOfficeJournal;
            AccountJournalIterator frontOfficeJournalIterator;

            AisDocument frontOfficeDocument;
            Identity frontOfficeIdentity;
            DateTime timestamp;
            AisBoolean isModified;

            // counter is a running progress index shared by all three passes; the other three feed
            // the result text. Example: two inserted accounts, three updated accounts of which one
            // is unmodified, and one deleted account. That ends with lastInsertCounter 2,
            // lastUpdateCounter 2, lastDeleteCounter 1 and counter 5.
            int counter = 0;
            int lastUpdateCounter = 0;
            int lastInsertCounter = 0;
            int lastDeleteCounter = 0;

            // Both adapter lookups add to the same timer, which is started and ended once for each
            // lookup.
            getAdapter.StartStep();
            frontOfficeAdapter = (AdapterBase)this.Parent.Applications[config.FrontOfficeAdapterName];
            getAdapter.EndStep();

            getAdapter.StartStep();
            backOfficeAdapter = (AdapterBase)this.Parent.Applications[config.BackOfficeAdapterName];
            getAdapter.EndStep();



            getAdapterObjects.StartStep();
            frontOfficeEntity = (EntityBase)frontOfficeAdapter.Entities["Accounts"];
            getAdapterObjects.EndStep();

            getAdapterObjects.StartStep();
            frontOfficeQuery = (AccountQueries)frontOfficeEntity.Queries["AccountQueries"];
            getAdapterObjects.EndStep();

            getAdapterObjects.StartStep();
            frontOfficeJournal = (AccountJournals)frontOfficeEntity.Journals["AccountJournals"];
            getAdapterObjects.EndStep();

            getAdapterObjects.StartStep();
            frontOfficeAssociation = (AssociationBase)frontOfficeEntity.Associations["AccountAssociations"];
            getAdapterObjects.EndStep();

            getAdapterObjects.StartStep();
            frontOfficeAssociationQuery = (AccountAssociationQueries)frontOfficeAssociation.Queries["AccountAssociationQueries"];
            getAdapterObjects.EndStep();

            getAdapterObjects.StartStep();
            backOfficeEntity = (EntityBase)backOfficeAdapter.Entities[config.BackOfficeEntityName];
            getAdapterObjects.EndStep();

            getAdapterObjects.StartStep();
            getTransformation.StartStep();
            transformation =
            (TransformationBase)this.Parent.Transformations[config.Transformation];
            getTransformation.EndStep();

            // The stored token is cast to JournalToken and selects the accounts inserted since
            // that point. The timestamp is taken after listing. It becomes the sync-log time for
            // this pass and the LastRunTime if the pass is terminated.
            processJournalInserted = new ExecutionTime();
            frontOfficeJournalIterator = (AccountJournalIterator)
                frontOfficeJournal.ListInsertedAccountsSince((FrontOffice.Adapter.Tools.JournalToken)config.LastInsertedAccountsToken);
            processJournalInserted.EndProcess();
            timestamp = DateTime.Now;

            // inserted accounts
            while (frontOfficeJournalIterator.Read())
            {
                stepCheckExecution.StartStep();
                // On Suspend the current token is saved and ReadyToSuspend is called, but break
                // only leaves the switch, so the current record is processed once the call
                // returns. On Terminate the token and LastRunTime are saved and Start returns at
                // once. The remaining passes and the final log entry are then skipped.
                switch (Context.GetExecutionHint())
                {
                    case ProcessExcecutionHint.Suspend:
                        config.LastInsertedAccountsToken = frontOfficeJournalIterator.Token;
                        this.Context.ReadyToSuspend();
                        break;
                    case ProcessExcecutionHint.Terminate:
                        config.LastInsertedAccountsToken = frontOfficeJournalIterator.Token;
                        config.LastRunTime = (AisDateTime)timestamp;
                        return ; //because 'break' does not exit the while loop
                    case ProcessExcecutionHint.Execute: // run as planned
                        break;
                }
                stepCheckExecution.EndStep();

                // Loads the account's current front-office document. The journal only supplies its
                // identity.
                frontOfficeIdentity = frontOfficeJournalIterator.Identity;

                getAccountDocument.StartStep();
                frontOfficeDocument = frontOfficeEntity.GetDocument(frontOfficeIdentity);
                getAccountDocument.EndStep();

                getIsModified.StartStep();
                // For a newly inserted account, a non-null IsModified result is only reported
                // through Debug.Notify as an error. Processing continues and a back-office record
                // is still added.
                isModified = transformation.IsModified(frontOfficeIdentity, frontOfficeDocument);
                getIsModified.EndStep();
                if (!isModified.IsNull)
                {
                    Debug.Notify("Sync log is out of sync",Debug.ExceptionLevel.Error);
                }


                // inserting the customer
                addCustomer(
                        frontOfficeDocument,
                        frontOfficeEntity,
                        frontOfficeAssociation,
                        frontOfficeIdentity,
                        backOfficeEntity,
                        transformation,
                        timestamp);

                // An inserted account always counts, since addCustomer has no early return.
                lastInsertCounter += 1;
                counter += 1;

                ProcessExecutionProgress progress = new ProcessExecutionProgress(counter,
                    "Account ID = " + frontOfficeIdentity.Value.ToString());
                this.Context.SetExecutionProgress(progress);

                // The token is advanced after each handled record, so the stored value follows the
                // last account processed.
                config.LastInsertedAccountsToken = frontOfficeJournalIterator.Token;
            }



            // The updated pass mirrors the inserted one but keeps its own token,
            // LastUpdatedAccountsToken, so the two passes resume independently.
            processJournalUpdated = new ExecutionTime();
            frontOfficeJournalIterator = (AccountJournalIterator)
                frontOfficeJournal.ListUpdatedAccountsSince((FrontOffice.Adapter.Tools.JournalToken)config.LastUpdatedAccountsToken);
            processJournalUpdated.EndProcess();
            timestamp = DateTime.Now;

            // update accounts
            while (frontOfficeJournalIterator.Read())
            {
                stepCheckExecution.StartStep();
                switch (Context.GetExecutionHint())
                {
                    case ProcessExcecutionHint.Suspend:
                        config.LastUpdatedAccountsToken = frontOfficeJournalIterator.Token;
                        this.Context.ReadyToSuspend();
                        break;
                    case ProcessExcecutionHint.Terminate:
                        config.LastUpdatedAccountsToken = frontOfficeJournalIterator.Token; 
                        config.LastRunTime = (AisDateTime)timestamp;
                        return; //because 'break' does not exit the while loop
                    case ProcessExcecutionHint.Execute: // run as planned
                        break;
                }
                stepCheckExecution.EndStep();

                frontOfficeIdentity = frontOfficeJournalIterator.Identity;

                getAccountDocument.StartStep();
                frontOfficeDocument = frontOfficeEntity.GetDocument(frontOfficeIdentity);
                getAccountDocument.EndStep();

                getIsModified.StartStep();
                isModified = transformation.IsModified(frontOfficeIdentity, frontOfficeDocument);
                getIsModified.EndStep();

                // Only a definite false skips the record; true and null both lead to
                // updateCustomer. Example: an account whose IsModified result is null is passed
                // on, and updateCustomer returns early if no association exists for it. A skipped
                // record still advances the token but adds nothing to either counter.
                if (isModified.IsFalse)
                {
                    config.LastUpdatedAccountsToken = frontOfficeJournalIterator.Token;
                    continue;
                }


                // update the customer
                updateCustomer(
                        frontOfficeDocument,
                        frontOfficeEntity,
                        frontOfficeAssociation,
                        frontOfficeIdentity,
                        backOfficeEntity,
                        transformation,
                        timestamp,
                        frontOfficeAssociationQuery);

                // The update counter rises even when updateCustomer returned early without finding
                // an association or a back-office record.
                lastUpdateCounter += 1;
                counter += 1;
                
                ProcessExecutionProgress progress = new ProcessExecutionProgress(counter,
                    "Account ID = " + frontOfficeIdentity.Value.ToString());
                this.Context.SetExecutionProgress(progress);

                config.LastUpdatedAccountsToken = frontOfficeJournalIterator.Token;
            }


            // This pass uses the query's ListDeleted instead of a journal token, so it keeps no
            // resume state. Suspend and Terminate save no token here, and each run handles
            // whatever the query returns. This timestamp is the one stored as LastRunTime after
            // the pass.
            processJournalDeleted = new ExecutionTime();
            frontOfficeIterator = (AccountIterator)
                frontOfficeQuery.ListDeleted();
            processJournalDeleted.EndProcess();
            timestamp = DateTime.Now;

            // deleted accounts
            while (frontOfficeIterator.Read())
            {
                stepCheckExecution.StartStep();
                switch (Context.GetExecutionHint())
                {
                    case ProcessExcecutionHint.Suspend:
                        this.Context.ReadyToSuspend();
                        break;
                    case ProcessExcecutionHint.Terminate:
                        config.LastRunTime = (AisDateTime)timestamp;
                        return; //because 'break' does not exit the while loop
                    case ProcessExcecutionHint.Execute: // run as planned
                        break;
                }
                stepCheckExecution.EndStep();

                frontOfficeIdentity = frontOfficeIterator.Identity;

                stepDeleteAssociation.StartStep();
                // Only association records are removed; nothing here deletes the back-office
                // record the association pointed to.
                this.deleteAccountAssociation(frontOfficeAssociation, frontOfficeIdentity, frontOfficeAssociationQuery);
                stepDeleteAssociation.EndStep();
                lastDeleteCounter += 1;
                counter += 1;
                
                ProcessExecutionProgress progress = new ProcessExecutionProgress(counter,
                    "Account ID = " + frontOfficeIdentity.Value.ToString());
                this.Context.SetExecutionProgress(progress);
            }

            // LastRunTime is the time taken just before the deleted pass started, not the moment
            // Start finishes.
            config.LastRunTime = (AisDateTime)timestamp;

            processExecution.EndProcess();

            // The localized format receives, in order, DisplayName, the update count, the insert
            // count and the delete count as placeholders 0 to 3. A timing block from every timer
            // follows, separated by lines of asterisks.
            string result = Res.Get("AccountProcessResult");
            result = String.Format(result,
                this.DisplayName,
                lastUpdateCounter,
                lastInsertCounter,
                lastDeleteCounter);
            result += "\r\n****************************************************************";
            result += "\r\nProcess Execution:     " + processExecution.ToString();
            result += "\r\n****************************************************************";
            result += "\r\nGet Adapter:           " + getAdapter.ToString();
            result += "\r\nGet Adapter Objects:   " + getAdapterObjects.ToString();
            result += "\r\nGet Transformation:    " + getTransformation.ToString();
            result += "\r\nprocess Journal Inserted:      " + processJournalInserted.ToString();
            result += "\r\nprocess Journal Updated:      " + processJournalUpdated.ToString();
            result += "\r\nprocess Journal Deleted:      " + processJournalDeleted.ToString();
            result += "\r\n****************************************************************";
            result += "\r\nget Customer Document: " + getCustomerDocument.ToString();
            result += "\r\nget Customer Template: " + getCustomerDocumentTemplate.ToString();
            result += "\r\nget Account Document : " + getAccountDocument.ToString();
            result += "\r\nget Association Doc :  " + getAssociationDocument.ToString();
            result += "\r\nMerge Documents\t:      " + stepMergeDocuments.ToString();
            result += "\r\nget Is Modified :      " + getIsModified.ToString();
            result += "\r\nDelete Association :   " + stepDeleteAssociation.ToString();
            result += "\r\nAdd Association :      " + stepAddAssociation.ToString();
            result += "\r\nGet AssociationQuery : " + stepGetAssociationQuery.ToString();
            result += "\r\nAdd Customer :         " + stepAddCustomer.ToString();
            result += "\r\nUpdate Customer :      " + stepUpdateCustomer.ToString();
            result += "\r\nCheck Execution :      " + stepCheckExecution.ToString();
            result += "\r\n****************************************************************";
            result += "\r\nUpdate SnycLog :       " + stepUpdateSnycLog.ToString();
            result += "\r\nGet Trans Collection : " + getTransformationCollection.ToString();
            result += "\r\nUpdate single SnycLog :" + stepUpdateSingleSnycLog.ToString();
            result += "\r\n****************************************************************";

            // Reached only when no pass was terminated early, since Terminate returns before this
            // point.
            AppendLogEntry(LogEntryType.Message, result);
        }

        #region Add customer

        /// <summary>
        /// Builds a new back-office record from the entity's empty template, merges the account
        /// data into it through the transformation, and adds it to get its identity. It then
        /// records an association from the account ID to that identity and updates the sync logs.
        /// The order is fixed: the association needs the identity returned by Add, and the sync
        /// logs need both the merged document and that identity.
        /// </summary>
        private void addCustomer(AisDocument accountDocument, EntityBase account,
            AssociationBase accountAssociation, Identity accountIdentity, 
            EntityBase customer, TransformationBase transformation, DateTime currentDateTime)
        {
            getCustomerDocumentTemplate.StartStep();
            AisDocument customerDocument;
            customerDocument = customer.GetDocumentTemplate();
            getCustomerDocumentTemplate.EndStep();

            stepMergeDocuments.StartStep();
            // Merge takes the document by ref and may replace it. Whatever document it leaves
            // behind is what gets added and passed to the sync-log update.
            transformation.Merge(accountDocument, ref customerDocument);
            stepMergeDocuments.EndStep();

            stepAddCustomer.StartStep();
            Identity newCustomerIdentity;
            newCustomerIdentity = customer.Add(customerDocument);
            stepAddCustomer.EndStep();

            AccountAssociationDocument Aad;
            Aad = new AccountAssociationDocument();
            // Convert.ToInt32 throws if the account identity value is not numeric or falls outside
            // the Int32 range. For example, an identity value of "42" becomes AccountID 42.
            Aad.AccountID = Convert.ToInt32(accountIdentity.Value);
            Aad.IdentityApplicationName = newCustomerIdentity.Provider.IdentityProviderName.ApplicationName;
            Aad.IdentityName = newCustomerIdentity.Provider.IdentityProviderName.IdentityName;
            // The customer identity is stored as text. updateCustomer later turns it back into a
            // number with int.Parse, so this round trip only works for integer values within the
            // Int32 range.
            Aad.IdentityValue = Convert.ToString(newCustomerIdentity.Value);

            stepAddAssociation.StartStep();
            accountAssociation.Add(Aad);
            stepAddAssociation.EndStep();

            stepUpdateSnycLog.StartStep();

            // updates sync-logs between 2to1 => 1 and 1to2 => 2, ...
            Helper.UpdateAllSyncLogs(
                customerDocument,
                accountDocument,
                newCustomerIdentity,
                accountIdentity,
                customer,
                account,
                currentDateTime,
                ref getTransformationCollection,
                ref stepUpdateSingleSnycLog
                );
            
            stepUpdateSnycLog.EndStep();
        }

        #endregion

        #region Update customer

        /// <summary>
        /// Uses only the first association that references the account, even if the query returns
        /// more than one. With no association it returns without creating anything, so an updated
        /// account that was never linked gets no back-office record here. If the linked record no
        /// longer exists, every association of the account is removed and the method returns
        /// without recreating it.
        /// </summary>
        private void updateCustomer(AisDocument accountDocument, EntityBase account, AssociationBase accountAssociation, Identity accountIdentity, EntityBase customer, TransformationBase transformation, DateTime currentDateTime, AccountAssociationQueries accountAssociationQuery)
        {
            AisDocument customerDocument;
            Identity customerIdentity;
            AccountAssociationDocument association;

            stepGetAssociationQuery.StartStep();
            IteratorBase iterator = accountAssociationQuery.ListReferencedFromAccount(accountIdentity);
            stepGetAssociationQuery.EndStep();

            Identity associationIdentity;
            bool next = iterator.Read();
            if (next == false)
                return;

            associationIdentity = iterator.Identity;

            getAssociationDocument.StartStep();
            association = (AccountAssociationDocument)accountAssociation.GetDocument(associationIdentity);
            getAssociationDocument.EndStep();

            string identityValue;
            // Example: a stored IdentityValue of "42" builds Identity(customer.IdentityProvider,
            // 42). The application and identity names saved in the association are not consulted;
            // the back-office entity's own provider is used. int.Parse throws for text that is not
            // an Int32.
            identityValue = association.IdentityValue.ToString();

            customerIdentity = new Identity(customer.IdentityProvider, int.Parse(identityValue));

            // The Exists check comes before GetDocument, so a dangling association is cleared
            // instead of loading a record that is not there.
            if (customer.Exists(customerIdentity) == false)
            {
                stepDeleteAssociation.StartStep();
                this.deleteAccountAssociation(accountAssociation, accountIdentity, accountAssociationQuery);
                stepDeleteAssociation.EndStep();
                return;
            }

            getCustomerDocument.StartStep();
            customerDocument = customer.GetDocument(customerIdentity);
            getCustomerDocument.EndStep();

            stepMergeDocuments.StartStep();
            // The account data is merged into the loaded back-office document, which is then
            // written back under the identity it came from.
            transformation.Merge(accountDocument, ref customerDocument);
            stepMergeDocuments.EndStep();

            stepUpdateCustomer.StartStep();
            customer.Update(customerIdentity, customerDocument);
            stepUpdateCustomer.EndStep();

            stepUpdateSnycLog.StartStep();
            // updates sync-logs between 2to1 => 1 and 1to2 => 2, ...
            Helper.UpdateAllSyncLogs(
                customerDocument,
                accountDocument,
                customerIdentity,
                accountIdentity,
                customer,
                account,
                currentDateTime,
                ref getTransformationCollection,
                ref stepUpdateSingleSnycLog
                );
            stepUpdateSnycLog.EndStep();

        }
        #endregion
        #region delete account association

        /// <summary>
        /// Removes every association that references the account, whether there are none, one or
        /// several. With none, the loop body never runs and nothing changes.
        /// </summary>
        private void deleteAccountAssociation(AssociationBase accountAssociation, Identity accountIdentity, AccountAssociationQueries accountAssociationQuery)
        {

            IteratorBase iterator = accountAssociationQuery.ListReferencedFromAccount(accountIdentity);

            while(iterator.Read())
            {
                accountAssociation.Delete(iterator.Identity);
            }
            return;

        }
        #endregion

        #endregion
    }
}
