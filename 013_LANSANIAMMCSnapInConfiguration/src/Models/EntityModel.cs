using System;
using System.Collections;
using System.Configuration.Assemblies;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    /// <summary>
    /// This class represents an LANSANIA Entity. Because it is a Model, Entity Services are not represented
    /// by this class. 
    /// </summary>
    public class EntityModel : BaseCollaborationDocumentModel, IIdentityProviderModel
    {
        /// <summary>
        /// Class-level: the model wraps one EntityInfo held in the base Document; updates and
        /// deletes keep the application's EntityInfos collection in step with the server's copy.
        /// </summary>
        private ApplicationModel applicationModel;
        private string name;
        private EntitiesModel entitiesModel;

        /// <summary>
        /// Create When a new Entity needs to be created.
        /// </summary>
        /// <param name="logManager"></param>
        /// <param name="collaborationModel"></param>
        /// <param name="applicationModel"></param>
        /// <param name="entitiesModel"></param>
        /// <param name="entityInfo"></param>
        public EntityModel(LogManager logManager, CollaborationModel collaborationModel, ApplicationModel applicationModel, EntitiesModel entitiesModel, EntityInfo entityInfo) :
            base(logManager, entityInfo, collaborationModel)
        {
            this.applicationModel  = applicationModel;
            this.entitiesModel     = entitiesModel;
            // The name is captured once at construction and is used as the server-side key for
            // update and delete, so a rename in Document.Name does not change which server entity
            // is addressed.
            this.name              = entityInfo.Name;
            this.Initialize();
        }

        private void Initialize()
        {
            // Deleting and exporting need an admin user, while updating needs only an application
            // user.
            this.DeleteProtectionLevel = ProtectionLevel.AdminUser;
            this.UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
            this.ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

        #region Update related stuff
        /// <summary>
        /// Updates the Entity in memory and in database
        /// </summary>
        internal void UpdateEntityInfo()
        {
            Update(null);
        }

        /// <summary>
        /// Removes the cached EntityInfo first and re-adds whatever Document holds in the finally
        /// block, so the collection always ends up with exactly one entry for this entity, even
        /// when the server call fails.
        /// </summary>
        protected override void UpdateImp(BaseOperationParameters operationParameters)
        {
            // Update can only be used from within an UnitOfWork, and the Connection
            // must support this Entity configuration model type.
            CanUpdate(true);
            EntityInfo documentOld;
            IEntityInfoServices service = null;

            // Get the old EntityInfo model, remove this from the cache
            documentOld = this.applicationModel.ApplicationInfo.EntityInfos[Document.Name];

            // The lookup uses Document.Name, which may already hold a new name, while the server
            // call below uses the name captured at construction.
            this.applicationModel.ApplicationInfo.EntityInfos.Remove(documentOld);
            // update the dateModified of the document, we log against the original version of the
            // document 
            ContextBase context = Document.Context as ContextBase;
            // Stamps the document with the context's modification date before sending, so the
            // server can compare versions; a mismatch surfaces as
            // SynchronizationConflictException.
            Document.DateModified = context.DateModified;
            service = EntityInfo.Service as IEntityInfoServices;
            try
            {
                // On success the server's returned copy replaces Document, so later updates carry
                // the server's state.
                Document = service.UpdateEntityInfo(applicationModel.ApplicationInfo.Name, this.name ,Document);
            }
            catch (SynchronizationConflictException)
            {
                // On a version conflict the server copy is reloaded under the original name so the
                // cache holds current data; the exception still reaches the caller.
                Document = service.GetEntityInfo(applicationModel.ApplicationInfo.Name, this.name);
                throw;
            }
            catch (NamingConflictException)
            {
                // On a naming or license failure the reload uses Document.Name, the name the
                // update attempted, not the captured name.
                Document = service.GetEntityInfo(applicationModel.ApplicationInfo.Name, Document.Name);
                throw;
            }
            catch (LicenseException)
            {
                Document = service.GetEntityInfo(applicationModel.ApplicationInfo.Name, Document.Name);
                throw;
            }
            finally
            {
                // Runs on every path, including exceptions not caught above; in that case the
                // unsent local Document is what gets re-added.
                applicationModel.ApplicationInfo.EntityInfos.Add(Document);
            }

        }
        #endregion

        #region Delete related stuff
        /// <summary>
        /// Delete the Entity in memory and in database
        /// </summary>
        internal void DeleteEntityInfo()
        {
            Delete(null);
        }
        /// <summary>
        /// Without a collaboration service nothing is deleted, neither on the server nor in the
        /// cache, and no error is raised.
        /// </summary>
        protected override void DeleteImp(BaseOperationParameters operationParameters)
        {
            // Delete can only be used from within an UnitOfWork, and the Connection
            // must support this Entity configuration model type.
            CanDelete(true);

            ICollaborationService collaborationService = applicationModel.CollaborationModel.CollaborationService;
            if (collaborationService != null)
            {
                // the service will take care of all kinds of things. 
                collaborationService.EntityInfoServices.DeleteEntityInfo(this.applicationModel.ApplicationInfo.Name, this.name);
                
                // delete from collection
                EntityInfo documentOld = this.applicationModel.ApplicationInfo.EntityInfos[this.Document.Name];
                // The cache entry is removed only after the server delete returns, so a failing
                // server call leaves the cache untouched.
                this.applicationModel.ApplicationInfo.EntityInfos.Remove(documentOld);
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Property which is typed on the EntityInfo instead of BaseConfigurationModel
        /// </summary>
        internal EntityInfo Document
        {
            get
            {
                return base.Document as EntityInfo;
            }
            set
            {
                base.Document = value;
            }
        }
        /// <summary>
        /// Property which is typed on the Entity info Service instead of BaseService
        /// </summary>
        internal IEntityInfoServices Service
        {
            get
            {
                return base.Service as IEntityInfoServices;
            }

        }
        #endregion
        public ApplicationModel ApplicationModel
        {
            get { return this.applicationModel; }

        }
        public EntityInfo EntityInfo
        {
            get { return this.Document; }
        }

        public EntitiesModel EntitiesModel
        {
            get { return this.entitiesModel; }
        }
        
        public EntityQueriesModel EntityQueriesModel
        {
            // Each access builds a new child model over the current EntityInfo collections;
            // callers should not expect the same instance twice.
            get { return new EntityQueriesModel(this.LogManager, this.EntityInfo.QueryInfos , this); } 
        }

        public EntityJournalsModel EntityJournalsModel
        {
            get { return new EntityJournalsModel(this.LogManager, this.EntityInfo.JournalInfos, this); } 
        }

        public EntityReportletsModel EntityReportletsModel
        {
            get { return new EntityReportletsModel(LogManager, EntityInfo.ReportletInfos, this); }
        }

        public EntityServicesModel EntityServicesModel
        {
            get { return new EntityServicesModel(this.LogManager, this.EntityInfo.ServiceInfos, this); }
        }

        public AssociationsModel AssociationsModel
        {
            get { return new AssociationsModel(this.LogManager, this.EntityInfo.AssociationInfos, this.CollaborationModel, this); }
        }

        public bool IsIdentityProvider
        {
            get { return this.EntityInfo.IsIdentityProvider; }
        }

        public override string IdentityProviderName
        {
            get
            {
                return this.EntityInfo.IdentityProviderName;
            }
        }

        // explicitly implement the interface so that we can add a different exception
        // when calling wrongly.
        string IIdentityProviderModel.IdentityProviderName
        {
            get
            {
                // Every explicit IIdentityProviderModel member first rejects entities that are not
                // identity providers with MethodAccessException, then casts Reference to
                // IIdentityProvider.
                string name = null;

                if (this.IsIdentityProvider == false)
                {
                    throw new MethodAccessException(string.Format("The Entity '{0}' is no identiy provider.", this.Name));
                }

                // try the entity, which might implement the operation, give an 
                // OperationNotSupportedException with an empty context
                try
                {
                    // A null result from the provider is treated the same as
                    // OperationNotSupportedException, so either case produces the rethrown error
                    // below.
                    object providerName = ((IIdentityProvider)EntityInfo.Reference).IdentityProviderName;
                    if (providerName != null)
                        name = providerName.ToString();
                }
                catch (OperationNotSupportedException)
                {
                    // handled below, name stays null
                }
                
                // Since we are not cross cutting, we simply alter the exception to a better
                // context, we need to add something.
                if (name == null)
                {
                    throw new OperationNotSupportedException("IIdentityProvider.IdentityProviderName", 
                        string.Format("The property IIdentityProvider.IdentityProviderName is not implemented for the Entity '{0}'", Name));
                }
                return name;
            }
        }

                
        bool IIdentityProviderModel.Exists(Identity identity)
        {
            if (this.IsIdentityProvider == false)
            {
                throw new MethodAccessException(string.Format("The Entity '{0}' is no identiy provider.", this.Name));
            }

            // Checked after the provider check, so a non-provider entity reports
            // MethodAccessException even for a null identity.
            if (null == identity)
            {
                throw new ArgumentNullException("identity");
            }

            try
            {
                // The call to the Instance specific implementation, that throws the 
                // OperationNotSupportedException with an empty context
                return ((IIdentityProvider)EntityInfo.Reference).Exists(identity);
            }
            catch (OperationNotSupportedException)
            {
                // Since we are not cross cutting, we simply alter the exception to a better
                // context, we need to add something.
                throw new OperationNotSupportedException("IIdentityProvider.Exists",
                    string.Format("The method IIdentityProvider.Exists is not implemented for the Entity '{0}'", Name));
            }

        }

        object[]  IIdentityProviderModel.GetIdentityValues()
        {
            ArrayList list;
            IteratorBaseIdentity iterator = null;

            if (this.IsIdentityProvider == false)
            {
                throw new MethodAccessException(string.Format("The Entity '{0}' is no identiy provider.", this.Name));
            }

            list = new ArrayList();
            try
            {
                // The iterator is read to the end; an empty provider yields an empty array, and a
                // null iterator is reported as unsupported.
                iterator = ((IIdentityProvider)EntityInfo.Reference).GetIdentityIterator();
            }
            catch (OperationNotSupportedException)
            {
                // handled below, iterator stays null
            }

            // Since we are not cross cutting, we simply alter the exception to a better
            // context, we need to add something.
            if (iterator == null)
            {
                throw new OperationNotSupportedException("IIdentityProvider.GetIdentityIterator",
                    string.Format("The method IIdentityProvider.GetIdentityIterator is not implemented for the Entity '{0}'", Name));
            }

            while (iterator.Read())
            {
                // Stores only the raw inner value of each identity, so the array elements have
                // IdentityValueType, not Identity.
                list.Add(iterator.Identity.Value.Value);
            }
            return list.ToArray();
        }

        int  IIdentityProviderModel.NumberOfIdentities
        {
            get 
            {
                if (this.IsIdentityProvider == false)
                {
                    throw new MethodAccessException(string.Format("The Entity '{0}' is no identiy provider.", this.Name));
                }

                try
                {
                    return ((IIdentityProvider)EntityInfo.Reference).NumberOfIdentities;
                }
                catch (OperationNotSupportedException)
                {
                    // Since we are not cross cutting, we simply alter the exception to a better
                    // context, we need to add something.
                    throw new OperationNotSupportedException("IIdentityProvider.NumberOfIdentities",
                        string.Format("The property IIdentityProvider.NumberOfIdentities is not implemented for the Entity '{0}'", Name));
                }
            }
        }

        Type  IIdentityProviderModel.IdentityValueType
        {
            get 
            {
                if (this.IsIdentityProvider == false)
                {
                    throw new MethodAccessException(string.Format("The Entity '{0}' is no identiy provider.", this.Name));
                }

                try
                {
                    return ((IIdentityProvider)EntityInfo.Reference).IdentityValueType;
                }
                catch (OperationNotSupportedException)
                {
                    // Since we are not cross cutting, we simply alter the exception to a better
                    // context, we need to add something.
                    throw new OperationNotSupportedException("IIdentityProvider.IdentityValueType",
                        string.Format("The property IIdentityProvider.IdentityValueType is not implemented for the Entity '{0}'", Name));
                }
            }
        }

        IIdentityProvider  IIdentityProviderModel.IdentityProvider
        {
            get 
            {
                if (this.IsIdentityProvider == false)
                {
                    throw new MethodAccessException(string.Format("The Entity '{0}' is no identiy provider.", this.Name));
                }

                // Unlike the other members, this returns the provider without catching
                // OperationNotSupportedException, and it throws InvalidCastException if Reference
                // does not implement the interface.
                return ((IIdentityProvider)EntityInfo.Reference);
            }
        }

        public override void Export(string exportZipFileName)
        {
            Export(new Providers.ExportOperationParameters(Service.ExportEntity, ApplicationModel.ApplicationInfo.Name, Name, exportZipFileName));
        }
    }
}
