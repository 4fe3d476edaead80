/*
 * Wraps one journal of an association as an editable node. It holds the journal's JournalInfo as
 * its document together with one IntegrationMethodInfo, and sends update, delete and export
 * requests for them to the server services. Each server call is addressed by the application,
 * entity and association names, reached through the parent AssociationJournalsModel, plus a
 * journal name. Each update takes the local entry out of its parent collection, calls the server,
 * and in a finally block puts back whatever object the call left behind. On a synchronization,
 * naming or license conflict the server copy is fetched again before the exception is rethrown.
 * CheckForPredefinedConstValues sets IsMMCConfigured from the constant invocations of a predefined
 * method.
 */
using System;
using System.Net.Sockets;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using SynchronizationConflictException = LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException;
using NamingConflictException = LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException;
using LicenseException = LANSANIA.Server.Definition.Services.Exceptions.LicenseException;
using ComponentType = LANSANIA.Server.Definition.Services.ComponentType;


namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class  AssociationJournalModel :  BaseCollaborationDocumentModel, IIntegrationMethodProvider
    {
        /// <summary>
        /// Parent collection model. It supplies the association path for server calls and the
        /// JournalInfos collection that UpdateImp and DeleteImp edit in place.
        /// </summary>
        private  AssociationJournalsModel  associationJournalsModel;
        /// <summary>
        /// The one integration method this node stands for. It is null when AddNewJournal built the
        /// node for a journal with no integration methods, and
        /// UpdatePredefinedIntegrationMethodInfo replaces it with the server's copy.
        /// </summary>
        private  IntegrationMethodInfo  integrationMethodInfo;
        /// <summary>
        /// Journal name taken once at construction. UpdateImp and DeleteImp send this value, not
        /// Document.Name, as the journal's key on the server, so the key stays the name the journal
        /// had when the model was built.
        /// </summary>
        private string name;
        /// <summary>
        /// Starts true and is lowered only by CheckForPredefinedConstValues, when a constant
        /// invocation fails validation.
        /// </summary>
        private bool isMMCConfigured = true;

        public AssociationJournalModel(LogManager logManager,CollaborationModel collaborationModel, AssociationJournalsModel associationJournalsModel,
                    JournalInfo journalInfo, IntegrationMethodInfo integrationMethodInfo)
            : base(logManager, journalInfo, collaborationModel)
        {
            this.associationJournalsModel = associationJournalsModel;
            this.integrationMethodInfo = integrationMethodInfo;
            name = journalInfo.Name;
            Initialize();
        }

        private void Initialize()
        {
            // Deleting and exporting a journal require AdminUser, while updating it needs only
            // ApplicationUser.
            DeleteProtectionLevel = ProtectionLevel.AdminUser;
            UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
            ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

        internal void UpdateAssociationJournalInfo()
        {
            // No operation parameters are passed; UpdateImp does not read them.
            Update(null);
        }

        protected override void  UpdateImp(BaseOperationParameters operationParameters)
        {
            CanUpdate(true);
            JournalInfo oldJournalInfo;

            IJournalInfoServices sci = null;

            // The entry is found by the current Document.Name and taken out before the server
            // call. The finally block adds Document back, so after success, a conflict or any
            // other failure, the collection holds a single entry for this journal.
            oldJournalInfo = associationJournalsModel.AssociationJournalInfos[Document.Name];
            associationJournalsModel.AssociationJournalInfos.Remove(oldJournalInfo);

            ContextBase documentContext = Document.Context as ContextBase;
            // The document sent to the server carries the DateModified recorded in its context.
            Document.DateModified = documentContext.DateModified;

            sci = JournalInfo.Service as IJournalInfoServices;
            try
            {
                // On success the JournalInfo returned by the server becomes the document,
                // replacing the one that was sent.
                Document = sci.UpdateJournalInfo(
                        associationJournalsModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                        associationJournalsModel.AssociationModel.EntityModel.EntityInfo.Name,
                        associationJournalsModel.AssociationModel.AssociationInfo.Name,
                        name,
                        Document);
            }
            catch (SynchronizationConflictException)
            {
                //Refresh current instance
                Document = sci.GetJournalInfo(
                        associationJournalsModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                        associationJournalsModel.AssociationModel.EntityModel.EntityInfo.Name,
                        associationJournalsModel.AssociationModel.AssociationInfo.Name,
                        name);
                // A bare throw keeps the original stack trace, while Document is now the copy
                // reloaded from the server under the stored name.
                throw;
            }
            catch (NamingConflictException)
            {
                //Refresh current instance
                Document = sci.GetJournalInfo(
                        associationJournalsModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                        associationJournalsModel.AssociationModel.EntityModel.EntityInfo.Name,
                        associationJournalsModel.AssociationModel.AssociationInfo.Name,
                        name);
                // Naming conflicts are handled the same way: reload the server copy, then rethrow.
                throw;
            }
            catch (LicenseException)
            {
                //Refresh current instance
                Document = sci.GetJournalInfo(
                        associationJournalsModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                        associationJournalsModel.AssociationModel.EntityModel.EntityInfo.Name,
                        associationJournalsModel.AssociationModel.AssociationInfo.Name,
                        name);
                // License failures also leave Document as the server copy before the exception
                // propagates.
                throw;
            }

            finally
            {
                // Runs on every exit path. If a refresh inside a catch block itself throws, the
                // Document added here is still the one that was sent.
                associationJournalsModel.AssociationJournalInfos.Add(Document);
            }
        }

        internal void DeleteAssociationJournalInfo()
        {
            // Like UpdateAssociationJournalInfo, passes no parameters; DeleteImp does not read
            // them.
            Delete(null);
        }

        protected override void DeleteImp(BaseOperationParameters operationParameters)
        {
            CanDelete(true);

            // When no collaboration service is available, nothing is deleted, on the server or
            // locally, and the method returns without error.
            ICollaborationService collaborationService = AssociationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService;
            if (null != collaborationService)
            {
                // The local entry is removed only after this server call returns, so a failed
                // delete leaves the collection unchanged.
                collaborationService.JournalInfoServices.DeleteJournalInfo(
                        AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                        AssociationModel.EntityModel.EntityInfo.Name,
                        AssociationModel.AssociationInfo.Name,
                        this.name);

                JournalInfo JInfo = AssociationModel.AssociationJournalsModel.AssociationJournalInfos[Document.Name];

                AssociationModel.AssociationJournalsModel.AssociationJournalInfos.Remove(JInfo);
            }
        }

        internal void UpdatePredefinedIntegrationMethodInfo()
        {
            IntegrationMethodInfo methodInfo;

            IIntegrationMethodInfoServices sci = null;

            try
            {
                // Finds the journal by this model's Name and the method by its own name, then
                // removes that method entry. The finally block of the next try adds the field's
                // current method back, keeping one entry per name.
                methodInfo = associationJournalsModel.AssociationModel.AssociationInfo.JournalInfos[this.Name].IntegrationMethodInfos[IntegrationMethodInfo.Name];

                associationJournalsModel.AssociationModel.AssociationInfo.JournalInfos[this.Name].IntegrationMethodInfos.Remove(methodInfo);

                ContextBase documentContext = IntegrationMethodInfo.Context as ContextBase;
                // Stamps the method with the DateModified held in its context before it is sent.
                IntegrationMethodInfo.DateModified = documentContext.DateModified;

            sci = IntegrationMethodInfo.Service as IIntegrationMethodInfoServices;
            }
            catch (SocketException e)
            {
                // Only socket failures are turned into ConnectionException, with the method name
                // in the message and the socket exception as inner exception. Other exceptions
                // from the lookups pass through unchanged.
                throw new ConnectionException(string.Format("Error while invoking operation method '{0}'.", "UpdatePredefinedIntegrationMethodInfo"), e);
            }
            
            try
            {
                // On success the returned method replaces the field, so IntegrationMethodInfo
                // reflects the server copy.
                integrationMethodInfo = sci.UpdatePredefinedIntegrationMethod(
                        AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                        AssociationModel.EntityModel.EntityInfo.Name,
                        AssociationModel.Name,
                        this.Name,
                        ComponentType.Journal,
                        IntegrationMethodInfo);
            }
            catch (SocketException e)
            {
                throw new ConnectionException(string.Format("Error while invoking operation method '{0}'.", "UpdatePredefinedIntegrationMethodInfo"), e);
            }
            catch (SynchronizationConflictException ex)
            {
                // Refresh current instance
                integrationMethodInfo = sci.GetIntegrationMethod(
                        AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                        AssociationModel.EntityModel.EntityInfo.Name,
                        Name,
                        Server.Definition.Services.ComponentType.Journal,
                        integrationMethodInfo.Name);

                // The refresh above used integrationMethodInfo.Name, which is still the name of
                // the method that was sent, because the failed update never assigned the field.
                throw ex;
            }
            catch (NamingConflictException nce)
            {
                // Refresh current instance
                integrationMethodInfo = sci.GetIntegrationMethod(
                        AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                        AssociationModel.EntityModel.EntityInfo.Name,
                        Name,
                        Server.Definition.Services.ComponentType.Journal,
                        integrationMethodInfo.Name);
                throw nce;
            }
            catch (LicenseException lex)
            {
                // Refresh current instance
                integrationMethodInfo = sci.GetIntegrationMethod(
                        AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                        AssociationModel.EntityModel.EntityInfo.Name,
                        Name,
                        Server.Definition.Services.ComponentType.Journal,
                        integrationMethodInfo.Name);
                throw lex;
            }
            finally
            {
                // Re-adds whichever method the field now holds. That is the updated one on
                // success, the refreshed one after a conflict, or the unchanged one after any
                // other failure.
                associationJournalsModel.AssociationModel.AssociationInfo.JournalInfos[this.Name].IntegrationMethodInfos.Add(integrationMethodInfo);
            }
        }
        
        internal void  DeletePredefinedMethodInfo()
        {
            try
            {
                // With a collaboration service present, the predefined method is deleted on the
                // server first. Only then is it removed from this journal's IntegrationMethodInfos
                // by name.
                ICollaborationService collaborationService = AssociationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService;
                if (null != collaborationService)
                {
                    collaborationService.IntegrationMethodInfoServices.DeletePredefinedIntegrationMethod(
                            AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                            AssociationModel.EntityModel.EntityInfo.Name,
                            AssociationModel.Name,
                            JournalInfo.Name,
                            ComponentType.Journal,
                            IntegrationMethodInfo.Name);

                    IntegrationMethodInfo IMInfo = JournalInfo.IntegrationMethodInfos[this.IntegrationMethodInfo.Name];

                    JournalInfo.IntegrationMethodInfos.Remove(IMInfo);
                }
            }
            catch (SocketException e)
            {
                // Socket failures surface as ConnectionException naming this method.
                throw new ConnectionException(string.Format("Error while invoking operation method '{0}'.", "DeletePredefinedMethodInfo"), e);                
            }
                        
        }

        #region Properties
        public IntegrationMethodInfo IntegrationMethodInfo
        {
            get
            {
                return this.integrationMethodInfo;
            }
            set
            {
                this.integrationMethodInfo = value;
            }
        }

        internal JournalInfo Document
        {
            get
            {
                // Yields null when the base document is not a JournalInfo.
                return base.Document as JournalInfo;
            }
            set
            {
                base.Document = value;
            }
        }

        public override string IdentityProviderName
        {
            get
            {
                // Delegates to the owning association, so every journal of one association reports
                // the same identity provider.
                return AssociationModel.IdentityProviderName;
            }
        }

        internal IJournalInfoServices Service
        {
            // Null when the base service is not an IJournalInfoServices. Export takes its
            // ExportJournal operation from here.
            get { return base.Service as IJournalInfoServices; }
        }

        public bool IsMMCConfigured
        {
            get { return isMMCConfigured; }
            set { isMMCConfigured = value; }
        }
        #endregion

        #region Other Properties
        public AssociationModel AssociationModel
        {
            get
            {
                return associationJournalsModel.AssociationModel;
            }
        }

        public JournalInfo JournalInfo
        {
            get
            {
                // Public read-only alias for the internal Document property.
                return this.Document;
            }
        }
        #endregion

        internal void CheckForPredefinedConstValues()
        {
            // Only predefined methods are examined. For any other method, or when no constant
            // invocation fails, the flag ends up true.
            if (IntegrationMethodInfo.IsPredefined)
            {
                foreach (InvocationInfo intPInfo in IntegrationMethodInfo.InvocationInfos)
                {
                    if (intPInfo.InvocationType == InvocationType.Const)
                    {
                        // The first invalid constant invocation sets the flag false and returns at
                        // once, so later invocations are not checked.
                        IsMMCConfigured = ValidateConstParameter(intPInfo);

                        if (!IsMMCConfigured)
                            return;
                    }
                }
            }

            IsMMCConfigured = true;
        }

        private bool ValidateConstParameter(InvocationInfo invocationInfo)
        {
            // ConstantType must resolve through Type.GetType, which returns null for a name it
            // cannot load. For example, "System.Int32" resolves, while an unknown name makes the
            // invocation invalid.
            Type paramTypeName = Type.GetType(invocationInfo.ConstantType);

            if (paramTypeName == null)
                return false;

            // A resolvable type still needs a non-empty value: ConstValue "5" passes, while null
            // or "" fails. The value is not parsed against the type.
            if (invocationInfo.ConstValue == null || invocationInfo.ConstValue == string.Empty)
                return false;

            return true;
        }

        public override void Export(string exportZipFileName)
        {
            // Exports only this journal, identified by application, entity, association and
            // journal names, through the service's ExportJournal operation into the given zip
            // file.
            Export(new Providers.ExportOperationParameters(Service.ExportJournal, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, Name, exportZipFileName));
        }
    }
}
