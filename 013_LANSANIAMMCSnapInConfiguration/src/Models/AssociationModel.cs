/*
 * Describes one association of an entity for the configuration snap-in and forwards its changes to
 * the collaboration service. It reaches the application and entity names, the local association
 * list and the entity model through the parent collection model. UpdateImp swaps the association's
 * entry in the local list for whatever the server returns, and DeleteImp removes it on the server
 * and then from the entity's list. The explicit IIdentityProviderModel members pass calls on to
 * the runtime object in AssociationInfo.Reference. Each of them first checks IsIdentityProvider,
 * and a provider that lacks a member is turned into an OperationNotSupportedException that names
 * this association.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using LANSANIA.Diagnostics.Logging;

using LANSANIA.Adapter;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;

using LANSANIA.Transformation;

using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;


namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class AssociationModel : BaseCollaborationDocumentModel, IIdentityProviderModel
    {
        #region Fields

        /// <summary>
        /// Parent collection model. It supplies the application and entity names for every server
        /// call and the local AssociationInfos list that UpdateImp rewrites.
        /// </summary>
        AssociationsModel associationsModel;
        /// <summary>
        /// Association name captured when the model is built. Server update, reload and delete
        /// calls use it as the key, while the local list lookups use the document's current Name.
        /// </summary>
        string name;

        #endregion Fields

        #region Constructors

        public AssociationModel(LogManager logManager, CollaborationModel collaborationModel, AssociationsModel associationsModel, AssociationInfo associationInfo)
            : base(logManager, associationInfo, collaborationModel)
        {
            this.associationsModel = associationsModel;
            this.name = associationInfo.Name;

            Initialize();
        }
        #endregion Constructors

        #region Methods

        void Initialize()
        {
            // Delete and export need the admin-user level, but update only needs the
            // application-user level.
            this.DeleteProtectionLevel = ProtectionLevel.AdminUser;
            this.UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
            this.ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Hides the base Document with a typed view. Because it uses the as operator, a base
        /// document of another type reads as null instead of throwing.
        /// </summary>
        internal new AssociationInfo Document
        {
            get { return base.Document as AssociationInfo; }
            set { base.Document = value; }
        }

        internal new IAssociationInfoServices Service
        {
            get { return base.Service as IAssociationInfoServices; }
        }

        public AssociationInfo AssociationInfo
        {
            get { return Document; }
        }
        public EntityModel EntityModel
        {
            // Taken from the parent collection, so every association of one entity reports the
            // same entity model.
            get { return this.associationsModel.EntityModel; }
        }

        public AssociationQueriesModel AssociationQueriesModel
        {
            // Each read builds a new model over the current AssociationInfo's query list, so two
            // reads return two separate wrapper objects.
            get { return new AssociationQueriesModel(this.LogManager, this.AssociationInfo.QueryInfos, this); }
        }

        public AssociationJournalsModel AssociationJournalsModel
        {
            get { return new AssociationJournalsModel(this.LogManager, this, this.AssociationInfo.JournalInfos); }
        }

        public AssociationServicesModel AssociationServicesModel
        {
            get { return new AssociationServicesModel(this.LogManager, this.AssociationInfo.ServiceInfos, this); }
        }

        #endregion Properties

        // Identityprovider

        #region Properties

        public bool IsIdentityProvider
        {
            // Read from the stored definition. Every explicit identity-provider member below
            // checks this flag first and throws MethodAccessException when it is false.
            get { return AssociationInfo.IsIdentityProvider; }
        }

        public override string IdentityProviderName
        {
            // Returns the name stored in the definition. The explicit IIdentityProviderModel
            // version below asks the runtime reference instead, so the two can differ.
            get { return AssociationInfo.IdentityProviderName; }
        }

        #endregion Properties

        #region Methods

        internal void UpdateAssociationInfo()
        {
            // Passes no operation parameters, and UpdateImp never reads its parameter anyway.
            Update(null);
        }

        protected override void UpdateImp(BaseOperationParameters operationParameters)
        {
            // The permission check runs before the local list is changed in any way.
            CanUpdate(true);

            AssociationInfo oldAssociationInfo;
            IAssociationInfoServices proxy = null;

            oldAssociationInfo = this.associationsModel.AssociationInfos[Document.Name];
            // The old entry leaves the list before the server call, and the finally block adds
            // back whichever Document is current when the method ends.
            this.associationsModel.AssociationInfos.Remove(oldAssociationInfo);
            ContextBase context = Document.Context as ContextBase;
            // The document takes on the modification time held by its context before it is sent.
            Document.DateModified = context.DateModified;
            proxy = Document.Service as IAssociationInfoServices;

            try
            {
                // On success, the server's returned copy replaces the local document.
                Document = proxy.UpdateAssociationInfo(this.associationsModel.ApplicationModel.ApplicationInfo.Name, this.associationsModel.EntityModel.EntityInfo.Name, name, Document);
            }
            catch (SynchronizationConflictException)
            {
                // After a synchronization conflict the server copy is reloaded by the original
                // name so the model shows the server state, and then the exception is rethrown to
                // the caller.
                Document = proxy.GetAssociationInfo(this.associationsModel.ApplicationModel.ApplicationInfo.Name, this.associationsModel.EntityModel.EntityInfo.Name, name);
                throw;
            }
            catch (NamingConflictException)
            {
                Document = proxy.GetAssociationInfo(this.associationsModel.ApplicationModel.ApplicationInfo.Name, this.associationsModel.EntityModel.EntityInfo.Name, name);
                throw;
            }
            catch (LicenseException)
            {
                Document = proxy.GetAssociationInfo(this.associationsModel.ApplicationModel.ApplicationInfo.Name, this.associationsModel.EntityModel.EntityInfo.Name, name);
                throw;
            }
            finally
            {
                // Runs on every exit path. After success or any of the three caught conflicts, the
                // server copy goes back into the list. After any other exception, the pre-call
                // document, now carrying the new DateModified, goes back instead.
                this.associationsModel.AssociationInfos.Add(Document);
            }
        }
        internal void DeleteAssociationInfo()
        {
            Delete(null);
        }

        protected override void DeleteImp(BaseOperationParameters operationParameters)
        {
            CanDelete(true);

            ICollaborationService proxy = this.associationsModel.ApplicationModel.CollaborationModel.CollaborationService;

            // With no collaboration service, nothing is deleted and no error is raised.
            if (proxy != null)
            {
                // Delete the association info in the server
                proxy.AssociationInfoServices.DeleteAssociationInfo(this.associationsModel.ApplicationModel.ApplicationInfo.Name, this.associationsModel.EntityModel.EntityInfo.Name, name);

                // Remove the association info object
                AssociationInfo assocInfo = this.associationsModel.EntityModel.EntityInfo.AssociationInfos[Document.Name];
                // The local entry is removed only after the server call returns, so a failing
                // server delete leaves the entity's list unchanged.
                this.associationsModel.EntityModel.EntityInfo.AssociationInfos.Remove(assocInfo);
            }
        }

        #endregion Methods

        #region Interface Implementation

        #region IIdentityProvider Members

        string IIdentityProviderModel.IdentityProviderName
        {
            get
            {
                // The name comes from the runtime provider and is converted with ToString.
                string ret = null;

                if (!this.IsIdentityProvider)
                {
                    throw new MethodAccessException(string.Format("The Association '{0}' is {1}", this.Name,"no identiy provider."));
                }
                try
                {
                    object providerName = ((IIdentityProvider)this.AssociationInfo.Reference).IdentityProviderName;
                    if (providerName != null)
                        ret = providerName.ToString();
                }
                catch (OperationNotSupportedException)
                {
                }
                // A provider that throws OperationNotSupportedException and one that returns a
                // null name both end up here, as the same exception naming this association.
                if (ret == null)
                {
                    throw new OperationNotSupportedException("IIdentityProvider.IdentityProviderName", string.Format("The property IIdentityProvider.IdentityProviderName is not implemented for the Association '{0}'", this.Name));
                }
                return ret;
            }
        }

        bool IIdentityProviderModel.Exists(Identity identity)
        {
            if (!this.IsIdentityProvider)
            {
                throw new MethodAccessException(string.Format("The Association '{0}' is {1}", this.Name, "no identiy provider."));
            }
            // The null check runs after the identity-provider check, so a non-provider with a null
            // identity gets MethodAccessException.
            if (null == identity)
                throw new ArgumentNullException("identity");

            try
            {
                return ((IIdentityProvider)this.AssociationInfo.Reference).Exists(identity);
            }
            catch (OperationNotSupportedException)
            {
                throw new OperationNotSupportedException("IIdentityProvider.Exists", string.Format("The method IIdentityProvider.Exists is not implemented for the Association '{0}'", this.Name));
            }
        }
        object[] IIdentityProviderModel.GetIdentityValues()
        {
            ArrayList retList;
            IteratorBaseIdentity it = null;

            if (!this.IsIdentityProvider)
            {
                throw new MethodAccessException(string.Format("The Association '{0}' is {1}", this.Name, "no identiy provider."));
            }
            retList = new ArrayList();
            try
            {
                // A provider that cannot iterate leaves it null, which the check below reports as
                // OperationNotSupportedException.
                it = ((IIdentityProvider)this.AssociationInfo.Reference).GetIdentityIterator();
            }
            catch (OperationNotSupportedException)
            {
            }
            if (it == null)
            {
                throw new OperationNotSupportedException("IIdentityProvider.GetIdentityIterator", string.Format("The method IIdentityProvider.GetIdentityIterator is not implemented for the Association '{0}'", this.Name));
            }
            // Reads until the iterator reports no more rows and stores the inner Value of each
            // identity. A provider with no identities gives an empty array.
            while (it.Read())
            {
                retList.Add(it.Identity.Value.Value);
            }
            return retList.ToArray();
        }

        int IIdentityProviderModel.NumberOfIdentities
        {
            get
            {
                if (!this.IsIdentityProvider)
                {
                    throw new MethodAccessException(string.Format("The Association '{0}' is {1}", this.Name,"no identiy provider."));
                }
                try
                {
                    // The provider's own OperationNotSupportedException is replaced by one that
                    // names this association; any other exception passes through unchanged.
                    return ((IIdentityProvider)this.AssociationInfo.Reference).NumberOfIdentities;
                }
                catch (OperationNotSupportedException)
                {
                    throw new OperationNotSupportedException("IIdentityProvider.NumberOfIdentities", string.Format("The property IIdentityProvider.NumberOfIdentities is not implemented for the Association '{0}'", this.Name));
                }
            }
        }

        Type IIdentityProviderModel.IdentityValueType
        {
            get
            {
                if (!this.IsIdentityProvider)
                {
                    throw new MethodAccessException(string.Format("The Association '{0}' is {1}", this.Name,"no identiy provider."));
                }
                try
                {
                    return ((IIdentityProvider)this.AssociationInfo.Reference).IdentityValueType;
                }
                catch (OperationNotSupportedException)
                {
                    throw new OperationNotSupportedException("IIdentityProvider.IdentityValueType", string.Format("The property IIdentityProvider.IdentityValueType is not implemented for the Association '{0}'", this.Name));
                }
            }
        }

        LANSANIA.Adapter.Integration.IIdentityProvider IIdentityProviderModel.IdentityProvider
        {
            get
            {
                if (!this.IsIdentityProvider)
                {
                    throw new MethodAccessException(string.Format("The Association '{0}' is {1}", this.Name, "no identiy provider."));
                }
                // Returns the runtime object itself without the not-supported wrapping used by the
                // other members.
                return (IIdentityProvider)this.AssociationInfo.Reference;
            }
        }

        #endregion IIdentityProvider Members

        #endregion Interface Implementation

        public override void Export(string exportZipFileName)
        {
            // Passes the service's ExportAssociation method along with the application, entity and
            // association names, so the base Export can call it with the zip path.
            Export(new Providers.ExportOperationParameters(Service.ExportAssociation, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, Name, exportZipFileName));
        }
    }
}
