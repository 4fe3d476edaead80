/*
 * Represents one query of an association in the configuration snap-in, together with the
 * integration method tied to it, and keeps the server and the in-memory collections in step.
 * Update and delete calls go to the query and integration-method services, keyed by the
 * application, entity, association and query names, and the result is then put back into the
 * parent's collections. When an update hits a synchronization, naming or license conflict, the
 * local copy is reloaded from the server before the exception propagates. Predefined integration
 * methods are also checked for constant invocations with an unresolved type or an empty value, and
 * the outcome is kept in IsMMCConfigured.
 */
using System;

using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using ComponentType = LANSANIA.Server.Definition.Services.ComponentType;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class AssociationQueryModel : BaseCollaborationDocumentModel, IIntegrationMethodProvider
    {
        /// <summary>
        /// Parent collection model; the association, entity and application names used as service
        /// keys are all reached through it.
        /// </summary>
        private AssociationQueriesModel associationQueriesModel;
        private IntegrationMethodInfo integrationMethodInfo;
        /// <summary>
        /// Query name taken at construction; update and delete send this name to the server as the
        /// key, while local lookups use Document.Name.
        /// </summary>
        private string name;
        /// <summary>
        /// Starts true until CheckForPredefinedConstValues or the public setter changes it.
        /// </summary>
        private bool isMMCConfigured = true;

        #region Constructors

        public AssociationQueryModel(LogManager logManager, CollaborationModel collaborationModel, AssociationQueriesModel associationQueriesModel, QueryInfo queryInfo, IntegrationMethodInfo integrationMethodInfo)
            : base(logManager, queryInfo, collaborationModel)
        {
            this.associationQueriesModel = associationQueriesModel;
            this.integrationMethodInfo = integrationMethodInfo;
            this.name = queryInfo.Name;

            Initialize();
        }

        #endregion

        #region Methods

        private void Initialize()
        {
            // Deleting and exporting require an admin user, while updating is allowed to an
            // application user.
            DeleteProtectionLevel = ProtectionLevel.AdminUser;
            UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
            ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

        #region Update

        internal void UpdateAssociationQueryInfo()
        {
            // No operation parameters are passed, and UpdateImp does not read them.
            Update(null);
        }

        /// <summary>
        /// Finds the AIE query in question, excludes and updates it and finally, includes again the new (and updated) one.
        /// </summary>
        protected override void UpdateImp(BaseOperationParameters operationParameters)
        {
            // The permission check runs before the query is removed from the association, so if it
            // throws, nothing has been taken out yet.
            CanUpdate(true);

            QueryInfo queryInfo;
            IQueryInfoServices service = null;

            // The query is looked up by the document's name and removed from the association's
            // list; the finally block below adds a document back whatever the outcome.
            queryInfo = associationQueriesModel.AssociationModel.AssociationInfo.QueryInfos[Document.Name];
            associationQueriesModel.AssociationModel.AssociationInfo.QueryInfos.Remove(queryInfo);

            ContextBase context = Document.Context as ContextBase;
            // The context's modification timestamp is copied onto the document that is sent to the
            // server.
            Document.DateModified = context.DateModified;
            service = (QueryInfo.Service as IQueryInfoServices);

            try
            {
                // On success, the server's returned copy replaces the local document.
                Document = service.UpdateQueryInfo(associationQueriesModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    associationQueriesModel.AssociationModel.EntityModel.EntityInfo.Name,
                    associationQueriesModel.AssociationModel.AssociationInfo.Name,
                    this.name,
                    Document);
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException)
            {
                // The server's current copy replaces the local one before the rethrow, so the
                // model shows the stored state after a failed update; the two conflicts below do
                // the same.
                Document = service.GetQueryInfo(associationQueriesModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    associationQueriesModel.AssociationModel.EntityModel.EntityInfo.Name,
                    associationQueriesModel.AssociationModel.AssociationInfo.Name,
                    this.name);

                throw;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException)
            {
                Document = service.GetQueryInfo(associationQueriesModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    associationQueriesModel.AssociationModel.EntityModel.EntityInfo.Name,
                    associationQueriesModel.AssociationModel.AssociationInfo.Name,
                    this.name);

                throw;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException)
            {
                Document = service.GetQueryInfo(associationQueriesModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    associationQueriesModel.AssociationModel.EntityModel.EntityInfo.Name,
                    associationQueriesModel.AssociationModel.AssociationInfo.Name,
                    this.name);

                throw;
            }
            finally
            {
                // Adds whichever document is current: the updated copy, a reloaded one, or the
                // unchanged local one if another exception type escapes.
                this.associationQueriesModel.AssociationQueryInfos.Add(Document);
            }
        }

        #endregion

        #region Delete

        internal void DeleteAssociationQueryInfo()
        {
            Delete(null);
        }

        protected override void DeleteImp(BaseOperationParameters operationParameters)
        {
            CanDelete(true);

            ICollaborationService cs = AssociationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService;
            // Without a collaboration service, nothing is deleted, either locally or on the
            // server, and no error is raised.
            if (cs != null)
            {
                cs.QueryInfoServices.DeleteQueryInfo(AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    AssociationModel.EntityModel.EntityInfo.Name,
                    AssociationModel.AssociationInfo.Name,
                    name);

                // The local removal follows the server call, so if the server throws, the query
                // stays in the list.
                QueryInfo queryInfo = AssociationModel.AssociationQueriesModel.AssociationQueryInfos[Document.Name];
                this.AssociationModel.AssociationQueriesModel.AssociationQueryInfos.Remove(queryInfo);
            }
        }

        #endregion

        #region Predefined Methods

        internal void UpdatePredefinedIntegrationMethodInfo()
        {
            IntegrationMethodInfo imi;
            IIntegrationMethodInfoServices service = null;

            // Takes the method out of the query's list, stamps it with its context's modification
            // time and gets its service; a socket failure here is wrapped as a
            // ConnectionException.
            try
            {
                imi = this.associationQueriesModel.AssociationModel.AssociationInfo.QueryInfos[this.Name].IntegrationMethodInfos[integrationMethodInfo.Name];
                associationQueriesModel.AssociationModel.AssociationInfo.QueryInfos[this.Name].IntegrationMethodInfos.Remove(imi);

                ContextBase context = integrationMethodInfo.Context as ContextBase;
                integrationMethodInfo.DateModified = context.DateModified;
                service = (IntegrationMethodInfo.Service as IIntegrationMethodInfoServices);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new ConnectionException(string.Format ("Error while invoking operation method '{0}'.", "UpdatePredefinedIntegrationMethodInfo"), ex);
            }
            try
            {
                // The server's returned method replaces the field, so IntegrationMethodInfo
                // reflects the stored version afterwards.
                integrationMethodInfo = service.UpdatePredefinedIntegrationMethod(this.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    this.AssociationModel.EntityModel.EntityInfo.Name,
                    this.AssociationModel.Name,
                    this.Name,
                    ComponentType.Association,
                    integrationMethodInfo);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new ConnectionException(string.Format("Error while invoking operation method '{0}'.", "UpdatePredefinedIntegrationMethodInfo"), ex);
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException ex)
            {
                // On each conflict, the method is reloaded from the server before the exception is
                // rethrown, so the copy re-added in finally matches the server.
                integrationMethodInfo = service.GetIntegrationMethod(this.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    this.AssociationModel.EntityModel.EntityInfo.Name,
                    this.Name,
                    ComponentType.Association,
                    integrationMethodInfo.Name);

                throw ex;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException ex)
            {
                integrationMethodInfo = service.GetIntegrationMethod(this.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    this.AssociationModel.EntityModel.EntityInfo.Name,
                    this.Name,
                    ComponentType.Association,
                    integrationMethodInfo.Name);

                throw ex;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException ex)
            {
                integrationMethodInfo = service.GetIntegrationMethod(this.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    this.AssociationModel.EntityModel.EntityInfo.Name,
                    this.Name,
                    ComponentType.Association,
                    integrationMethodInfo.Name);

                throw ex;
            }
            finally
            {
                // Puts back whichever method the field now holds: the updated one, a reloaded one,
                // or the one that was sent.
                associationQueriesModel.AssociationModel.AssociationInfo.QueryInfos[this.Name].IntegrationMethodInfos.Add(integrationMethodInfo);
            }
        }

        internal void DeletePredefinedMethodInfo()
        {
            try
            {
                ICollaborationService cs = AssociationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService;

                // Without a collaboration service, the call does nothing.
                if (cs != null)
                {
                    cs.IntegrationMethodInfoServices.DeletePredefinedIntegrationMethod(
                            AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                            AssociationModel.EntityModel.EntityInfo.Name,
                            AssociationModel.Name,
                            QueryInfo.Name,
                            ComponentType.Association,
                            IntegrationMethodInfo.Name
                            );

                    // The local entry is removed by name only after the server call returns.
                    IntegrationMethodInfo queryMethodInfo = QueryInfo.IntegrationMethodInfos[IntegrationMethodInfo.Name];
                    QueryInfo.IntegrationMethodInfos.Remove(queryMethodInfo);
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // Socket failures from either step surface as a ConnectionException naming this
                // operation.
                throw new ConnectionException(string.Format("Error while invoking operation method '{0}'.", "DeletePredefinedMethodInfo"), ex);
            }
        }

        #endregion

        #endregion Methods

        #region Properties

        public IntegrationMethodInfo IntegrationMethodInfo
        {
            get { return integrationMethodInfo; }
            set { integrationMethodInfo = value; }
        }

        internal QueryInfo Document
        {
            // The as cast yields null if the base document is not a QueryInfo.
            get { return base.Document as QueryInfo; }
            set { base.Document = value; }
        }

        public override string IdentityProviderName
        {
            get
            {
                // Uses the identity provider of the owning association.
                return AssociationModel.IdentityProviderName;
            }
        }

        internal IQueryInfoServices Service
        {
            get { return base.Service as IQueryInfoServices; }
        }

        public AssociationModel AssociationModel
        {
            get { return this.associationQueriesModel.AssociationModel; }
        }

        public QueryInfo QueryInfo
        {
            get { return Document; }
        }

        /// <summary>
        /// True - if all pre-defined methods and their invocations are properly configured
        /// False - those pre-defined methods and their invocations, which should be configured manually but are not
        /// </summary>
        public bool IsMMCConfigured
        {
            get { return isMMCConfigured; }
            set { isMMCConfigured = value; }
        }

        #endregion Properties

        #region Check For Constant Value Invocation Methods

        /// <summary>
        /// Check pre-defined methods for invocation methods with constant value
        /// </summary>
        internal void CheckForPredefinedConstValues()
        {
            // Methods that are not predefined skip the scan and end up marked as configured.
            if (IntegrationMethodInfo.IsPredefined)
            {
                foreach (InvocationInfo invocationInfo in IntegrationMethodInfo.InvocationInfos)
                {
                    if (invocationInfo.InvocationType == InvocationType.Constant)
                    {
                        // The first constant invocation that fails sets false and ends the check;
                        // for example, with a valid constant followed by one with an empty value,
                        // the result is false after the second.
                        IsMMCConfigured = ValidateConstParameter(invocationInfo);

                        if (IsMMCConfigured == false)
                        {
                            return;  // as soon as constant is missing, stop checking and return control
                        }
                    }
                }
            }

            // Reached when no constant failed, including when there are no constant invocations at
            // all.
            IsMMCConfigured = true;
        }

        /// <summary>
        /// Tests wether invocation const value Type and value have been initialized
        /// </summary>
        /// <param name="invocationInfo"></param>
        /// <returns></returns>
        private bool ValidateConstParameter(InvocationInfo invocationInfo)
        {
            // Type.GetType returns null when the stored type name cannot be resolved, which counts
            // as unconfigured; "System.Int32", for example, resolves.
            Type invokeType = Type.GetType(invocationInfo.ConstantType);

            if (invokeType == null)
            {
                return false;
            }

            // Even with a resolved type, the constant still needs a non-null, non-empty value.
            if (invocationInfo.ConstValue == null || invocationInfo.ConstValue == String.Empty)
            {
                return false;
            }

            return true;
        }

        #endregion Check For Constant Value Invocation Methods

        public override void Export(string exportZipFileName)
        {
            // Passes the service's ExportQuery method, the application, entity, association and
            // query names, and the target zip file to the Export overload that takes operation
            // parameters.
            Export(new Providers.ExportOperationParameters(Service.ExportQuery, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, Name, exportZipFileName));
        }
    }
}
