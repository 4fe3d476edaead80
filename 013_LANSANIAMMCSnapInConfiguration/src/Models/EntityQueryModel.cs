/*
 * Wraps one query definition of an entity together with one of its integration methods, and keeps
 * the server and the cached entity's QueryInfos list in step. Updates and deletes call the query
 * or integration-method services with the application name, entity name and query name, then
 * remove or replace the matching local entry. If an update hits a synchronization, naming or
 * license conflict, the model reloads the server's current copy before rethrowing. A finally block
 * around each update call puts an entry back into the local list whatever the outcome.
 * Query-service calls use the name captured at construction, while local lookups use the
 * document's current name.
 */
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;

#region using
using System.Collections.Generic;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
#endregion

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    /// <summary>
    /// Summary description for EntityQueryModel.
    /// </summary>
    public class EntityQueryModel : BaseCollaborationDocumentModel
        , IIntegrationMethodProvider
    {
        /// <summary>
        /// The parent collection model, which supplies the entity, the application and the cached
        /// QueryInfos list that every update and delete works on.
        /// </summary>
        private EntityQueriesModel entityQueriesModel;
        /// <summary>
        /// The query name taken from the QueryInfo at construction and never reassigned here. It
        /// identifies the query to the query services for update, delete and the reload after a
        /// conflict, even if Document.Name later differs.
        /// </summary>
        private string name;

        /// <summary>
        /// The integration method this model handles. UpdatePredefinedIntegrationMethodInfo
        /// replaces it with the copy the server returns, or with the reloaded copy after a
        /// conflict.
        /// </summary>
        private IntegrationMethodInfo integrationMethodInfo;

        /// <summary>
        /// Default constructor
        /// </summary>
        public EntityQueryModel(LogManager logManager, CollaborationModel collaborationModel, EntityQueriesModel entityQueriesModel, QueryInfo queryInfo, IntegrationMethodInfo integrationMethodInfo)
            : base(logManager, queryInfo, collaborationModel)
        {
            this.entityQueriesModel = entityQueriesModel;
            this.integrationMethodInfo = integrationMethodInfo;

            name = queryInfo.Name;

            Initialize();
        }

        void Initialize()
        {
            // Updates are allowed at the application-user level, while delete and export need
            // admin.
            DeleteProtectionLevel = ProtectionLevel.AdminUser;
            UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
            ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

        internal void UpdateEntityQueryInfo()
        {
            // Passes no operation parameters; UpdateImp does not read them.
            Update(null);
        }

        protected override void UpdateImp(Providers.BaseOperationParameters operationParameters)
        {
            CanUpdate(true);

            // Find old model and remove it from list

            QueryInfo oldModel = entityQueriesModel.EntityModel.EntityInfo.QueryInfos[Document.Name];
            // The local entry is found by Document.Name and removed before the server call, so the
            // finally block can add the resulting copy as the only entry for this query.
            entityQueriesModel.EntityModel.EntityInfo.QueryInfos.Remove(oldModel);

            // Document.Context must be a ContextBase, or reading DateModified on the next line
            // throws. The DateModified sent with the update is taken from that context.
            ContextBase contextBase = Document.Context as ContextBase;

            Document.DateModified = contextBase.DateModified;

            IQueryInfoServices queryInfoServices = QueryInfo.Service as IQueryInfoServices;

            // Worked outcomes: on success the list receives the server's returned copy. On a
            // synchronization, naming or license conflict it receives the reloaded copy. On any
            // other exception it receives the local Document with its new DateModified, because
            // the finally block adds Document in every case.
            try
            {
                // The server's returned QueryInfo replaces Document, so the model holds the
                // server's version and, through the finally block, so does the local list.
                Document = queryInfoServices.UpdateQueryInfo(entityQueriesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    entityQueriesModel.EntityModel.EntityInfo.Name,
                    name, Document
                    );
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException)
            {
                // For each of the three conflict types, Document is reloaded from the server under
                // the original name before rethrowing. The local list then gets the server's
                // current copy rather than the rejected edit.
                Document = queryInfoServices.GetQueryInfo(entityQueriesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    entityQueriesModel.EntityModel.EntityInfo.Name,
                    name);

                throw;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException)
            {
                Document = queryInfoServices.GetQueryInfo(entityQueriesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    entityQueriesModel.EntityModel.EntityInfo.Name,
                    name);

                throw;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException)
            {
                Document = queryInfoServices.GetQueryInfo(entityQueriesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    entityQueriesModel.EntityModel.EntityInfo.Name,
                    name);

                throw;
            }
            finally
            { entityQueriesModel.EntityModel.EntityInfo.QueryInfos.Add(Document); }
        }

        internal void DeleteEntityQueryInfo()
        {
            Delete(null);
        }

        protected override void DeleteImp(Providers.BaseOperationParameters operationParameters)
        {
            CanDelete(true);

            // Service
            ICollaborationService collaborationService = EntityModel.ApplicationModel.CollaborationModel.CollaborationService;
            // With no collaboration service, nothing is deleted, either on the server or locally.
            if (collaborationService != null)
            {
                // The server delete runs first. If it throws, the local entry stays in QueryInfos.
                collaborationService.QueryInfoServices.DeleteQueryInfo(EntityModel.ApplicationModel.ApplicationInfo.Name,
                    EntityModel.EntityInfo.Name,
                    name);

                // Find this queryInfo in configuration model and remove it.
                QueryInfo queryInfo = EntityModel.EntityInfo.QueryInfos[Document.Name];
                EntityModel.EntityInfo.QueryInfos.Remove(queryInfo);
            }
        }

        internal void UpdatePredefinedIntegrationMethodInfo()
        {
            // We need to remove the methodInfo and then to update it, because otherwise we create
            // a new methodInfo when the the type has changed

            IIntegrationMethodInfoServices integrationMethodInfoServices = null;

            try
            {
                // Remove current method info from configuration

                IntegrationMethodInfo remove = entityQueriesModel.EntityModel.EntityInfo.QueryInfos[this.Name].IntegrationMethodInfos[integrationMethodInfo.Name];

                // The lookup uses the query's Name and the current method's name. The removal
                // happens before any server call.
                entityQueriesModel.EntityModel.EntityInfo.QueryInfos[this.Name].IntegrationMethodInfos.Remove(remove);

                // integrationMethodInfo.Context must be a ContextBase for the next line to work.
                // The DateModified it supplies is sent with the update.
                ContextBase contextBase = integrationMethodInfo.Context as ContextBase;

                integrationMethodInfo.DateModified = contextBase.DateModified;

                // Update integration method by using the parent service, because we attempt
                // to update the IntegrationMethodInfo of a QueryInfo
                integrationMethodInfoServices = IntegrationMethodInfo.Service as IIntegrationMethodInfoServices;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // Socket failures during this preparation step become ConnectionException, with
                // the original exception kept as the inner exception.
                throw new Exceptions.ConnectionException(string.Format("Error while invoking operation method '{0}'.", "UpdatePredefinedIntegrationMethodInfo")
                                                            , ex
                    );
            }

            try
            {
                // The method is sent as ComponentType.Query under the query's Name. The returned
                // method info replaces the field, and that copy is what the finally block adds
                // back.
                integrationMethodInfo = integrationMethodInfoServices.UpdatePredefinedIntegrationMethod(entityQueriesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                                            entityQueriesModel.EntityModel.EntityInfo.Name,
                                            this.Name,
                    LANSANIA.Server.Definition.Services.ComponentType.Query,
                    integrationMethodInfo
                );
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // A socket failure leaves integrationMethodInfo unchanged, so the finally block
                // re-adds the same local instance that was removed earlier.
                throw new Exceptions.ConnectionException(string.Format("Error while invoking operation method '{0}'.", "UpdatePredefinedIntegrationMethodInfo")
                                                            , ex
                    );
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException ex1)
            {
                // On each of the three conflicts, the server's current method is fetched by name
                // and stored in the field before rethrowing, so the local list receives that copy.
                integrationMethodInfo = integrationMethodInfoServices.GetIntegrationMethod(entityQueriesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    entityQueriesModel.EntityModel.EntityInfo.Name,
                    this.Name,
                    LANSANIA.Server.Definition.Services.ComponentType.Query,
                    integrationMethodInfo.Name
                );

                throw ex1;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException ex2)
            {
                integrationMethodInfo = integrationMethodInfoServices.GetIntegrationMethod(entityQueriesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    entityQueriesModel.EntityModel.EntityInfo.Name,
                    this.Name,
                    LANSANIA.Server.Definition.Services.ComponentType.Query,
                    integrationMethodInfo.Name
                );

                throw ex2;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException ex3)
            {
                integrationMethodInfo = integrationMethodInfoServices.GetIntegrationMethod(entityQueriesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    entityQueriesModel.EntityModel.EntityInfo.Name,
                    this.Name,
                    LANSANIA.Server.Definition.Services.ComponentType.Query,
                    integrationMethodInfo.Name
                );

                throw ex3;
            }
            finally
            {
                // Add new method info to configuration
                entityQueriesModel.EntityModel.EntityInfo.QueryInfos[Name].IntegrationMethodInfos.Add(integrationMethodInfo);
            }
        }

        internal void DeletePredefinedMethodInfo()
        {
            try
            {
                ICollaborationService collaborationService = EntityModel.ApplicationModel.CollaborationModel.CollaborationService;
                if (collaborationService != null)
                {
                    // The server delete comes first, and the local removal runs only if it returns
                    // normally. Nothing happens when there is no collaboration service.
                    collaborationService.IntegrationMethodInfoServices.DeletePredefinedIntegrationMethod(EntityModel.ApplicationModel.ApplicationInfo.Name,
                        EntityModel.EntityInfo.Name,
                        QueryInfo.Name,
                        LANSANIA.Server.Definition.Services.ComponentType.Query,
                        IntegrationMethodInfo.Name
                    );

                    // Remove the method info from the query
                    IntegrationMethodInfo methodInfo = QueryInfo.IntegrationMethodInfos[IntegrationMethodInfo.Name];
                    QueryInfo.IntegrationMethodInfos.Remove(methodInfo);
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // Only SocketException is wrapped, keeping the original as the inner exception.
                // Other service errors pass through unchanged.
                throw new Exceptions.ConnectionException(string.Format("Error while invoking operation method '{0}'.", "DeletePredefinedMethodInfo")
                                                            , ex
                    );
            }
        }

        internal QueryInfo Document
        {
            // Hides the base Document with a typed view. The as-cast gives null if the base
            // document is not a QueryInfo, and the setter writes straight to the base.
            get { return base.Document as QueryInfo; }
            set { base.Document = value; }
        }

        public override string IdentityProviderName
        {
            // The identity provider belongs to the owning entity and is not stored per query.
            get { return EntityModel.IdentityProviderName; }
        }

        internal IQueryInfoServices Service
        {
            get { return base.Service as IQueryInfoServices; }
        }

        /// <summary>
        /// The entity is always reached through the parent collection model, so this follows that
        /// model's current EntityModel.
        /// </summary>
        public EntityModel EntityModel { get { return entityQueriesModel.EntityModel; } }

        public QueryInfo QueryInfo { get { return Document; } }

        public IntegrationMethodInfo IntegrationMethodInfo
        {
            get { return integrationMethodInfo; }
            set { integrationMethodInfo = value; }
        }

        #region IIntegrationMethodProvider members

        /// <summary>
        /// An explicit interface view that exposes the method info read-only; the public property
        /// also allows setting it.
        /// </summary>
        IntegrationMethodInfo IIntegrationMethodProvider.IntegrationMethodInfo
        {
            get { return IntegrationMethodInfo; }
        }

        #endregion

        public override void Export(string exportZipFileName)
        {
            // Exports this single query, identified by application, entity and the query's Name,
            // through the service's ExportQuery delegate.
            Export(new Providers.ExportOperationParameters(Service.ExportQuery, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, Name, exportZipFileName));
        }
    }
}
