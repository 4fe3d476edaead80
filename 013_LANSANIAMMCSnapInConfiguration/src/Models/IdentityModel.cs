/*
 * Wraps one IdentityInfo document that belongs to an application, handling update, delete and
 * export and exposing identity provider queries. The constructor keeps the identity's name at
 * creation. That stored name is the key sent to the server, while Document.Name locates the local
 * entry in ApplicationInfo.IdentityInfos. An update removes the local entry, calls the identity
 * service and re-adds whichever document results, even when the call fails. Every
 * IIdentityProviderModel member first checks IsIdentityProvider and then delegates to
 * IdentityInfo.Reference treated as an IIdentityProvider. Adapter "not supported" errors are
 * turned into an OperationNotSupportedException that names the member and this identity.
 */
using System;
using System.Collections.Generic;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using System.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation;
using LANSANIA.Adapter.Integration;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using SynchronizationConflictException = LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException;
using NamingConflictException = LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException;
using LicenseException = LANSANIA.Server.Definition.Services.Exceptions.LicenseException;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class IdentityModel : BaseCollaborationDocumentModel,IIdentityProviderModel
    {
        private ApplicationModel applicationModel;
        private IdentitiesModel identitiesModel;
        /// <summary>
        /// Identity name captured in the constructor. Update and delete use it as the server-side
        /// key, and nothing in this class reassigns it.
        /// </summary>
        private string name;

        public IdentityModel(LANSANIA.Diagnostics.Logging.LogManager logManager, ApplicationModel applicationModel, IdentitiesModel identitiesModel, LANSANIA.Server.Definition.Models.IdentityInfo identityInfo)
            : base(logManager, identityInfo, applicationModel.CollaborationModel)
        {
            this.applicationModel = applicationModel;
            this.identitiesModel = identitiesModel;

            name = identityInfo.Name;

            Initialize();
        }

        /// <summary>
        /// Deleting and exporting require the AdminUser level, while updating is allowed at the
        /// ApplicationUser level.
        /// </summary>
        private void Initialize()
        {
            this.DeleteProtectionLevel = MMC.SnapIn.Configuration.Models.Helpers.ProtectionLevel.AdminUser;
            this.UpdateProtectionLevel = MMC.SnapIn.Configuration.Models.Helpers.ProtectionLevel.ApplicationUser;
            this.ExportProtectionLevel = MMC.SnapIn.Configuration.Models.Helpers.ProtectionLevel.AdminUser;

        }

        public ApplicationModel ApplicationModel
        {
            get { return applicationModel; }
        }

        public LANSANIA.Server.Definition.Models.IdentityInfo IdentityInfo
        {
            get { return Document; }
        }

        public bool IsIdentityProvider
        {
            get { return IdentityInfo.IsIdentityProvider; }
        }

        /// <summary>
        /// Hides the base Document. It returns null when the base document is not an IdentityInfo.
        /// </summary>
        internal new LANSANIA.Server.Definition.Models.IdentityInfo Document
        {
            get { return base.Document as LANSANIA.Server.Definition.Models.IdentityInfo;  }
            set { base.Document = value; }
        }

        /// <summary>
        /// Returns the name stored on the IdentityInfo document. The explicit
        /// IIdentityProviderModel.IdentityProviderName below instead queries the referenced
        /// provider object.
        /// </summary>
        public override string IdentityProviderName
        {
            get { return IdentityInfo.IdentityProviderName; }
        }

        /// <summary>
        /// Service is typed as IIdentityInfoServices and is null when the base service is another
        /// kind. Export uses it for ExportIdentity.
        /// </summary>
        internal new LANSANIA.Server.Definition.Services.IIdentityInfoServices Service
        {
            get { return base.Service as LANSANIA.Server.Definition.Services.IIdentityInfoServices; }
        }

        internal void UpdateIdentityInfo()
        {
            // Null operation parameters are passed to the base Update, which is expected to call
            // UpdateImp.
            this.Update(null);
        }

        protected override void UpdateImp(BaseOperationParameters operationParameters)
        {
            #region Update IdentityInfo over IdentityInfoServices
            // The permission check runs before the local entry is removed, so a refused update
            // leaves the application's collection untouched.
            CanUpdate(true);

            LANSANIA.Server.Definition.Models.IdentityInfo oldIdentityInfo;
            LANSANIA.Server.Definition.Services.IIdentityInfoServices identityInfoServices = null;
            
            // The local entry is found by the document's current Name and removed, so the finally
            // block can insert the server's version in its place.
            oldIdentityInfo = this.applicationModel.ApplicationInfo.IdentityInfos[Document.Name];
            this.applicationModel.ApplicationInfo.IdentityInfos.Remove(oldIdentityInfo);

            ContextBase updatedContext = Document.Context as ContextBase;
            // The modification time sent to the server is taken from the document's context, so
            // the service receives the context's DateModified.
            Document.DateModified = updatedContext.DateModified;
            identityInfoServices = Document.Service as LANSANIA.Server.Definition.Services.IIdentityInfoServices;
            try
            {
                // The stored name, not Document.Name, identifies the identity on the server. On
                // success, the server's returned document replaces the local one.
                Document = identityInfoServices.UpdateIdentityInfo(this.ApplicationModel.ApplicationInfo.Name, name, Document);
            }
            catch (SynchronizationConflictException)
            {
                // On any of the three handled conflicts, the local document is replaced by the
                // server's current copy before the exception is rethrown, so the model shows
                // server state. The same is done for naming and license conflicts.
                Document = identityInfoServices.GetIdentityInfo(this.ApplicationModel.ApplicationInfo.Name, name);
                throw;
            }
            catch (NamingConflictException)
            {
                Document = identityInfoServices.GetIdentityInfo(this.ApplicationModel.ApplicationInfo.Name, name);
                throw;
            }
            catch (LicenseException)
            {
                Document = identityInfoServices.GetIdentityInfo(this.ApplicationModel.ApplicationInfo.Name, name);
                throw;
            }
            finally
            {
                // Runs on every outcome, so the collection never stays without this identity. On
                // success or a handled conflict the server copy is added. On any other exception,
                // including a failed GetIdentityInfo, the unchanged local Document is added.
                this.applicationModel.ApplicationInfo.IdentityInfos.Add(Document);
            }
            #endregion

        }

        internal void DeleteIdentityInfo()
        {
            this.Delete(null);
        }

        protected override void DeleteImp(BaseOperationParameters operationParameters)
        {
            // The permission check runs first. With no collaboration service, nothing is deleted
            // on the server or locally.
            CanDelete(true);

            ICollaborationService collaborationService = this.ApplicationModel.CollaborationModel.CollaborationService;

            if (collaborationService != null)
            {
                // The server delete uses the stored name. The local entry is removed only after
                // this call returns, so a server failure leaves the collection as it was.
                collaborationService.IdentityInfoServices.DeleteIdentityInfo(this.ApplicationModel.ApplicationInfo.Name, this.name);

                LANSANIA.Server.Definition.Models.IdentityInfo oldIdentityInfo;

                oldIdentityInfo = this.ApplicationModel.ApplicationInfo.IdentityInfos[Document.Name];
                this.ApplicationModel.ApplicationInfo.IdentityInfos.Remove(oldIdentityInfo);
            }
        }


        #region IIdentityProviderModel Members

        /// <summary>Gets the name of IIdentityProvider if implemented; otherwise throw a OperationNotSupportedException.</summary>
        /// <exception cref="System.MethodAccessException">
        /// if IsIdentityProvider is not true.</exception>
        /// <exception cref="LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException">
        /// if IIdentityProvider is not implemented.</exception>
        /// <returns>value of IIdentityProvider.IdentityProviderName</returns>
        string IIdentityProviderModel.IdentityProviderName
        {
            get 
            {
                string identityProviderName = null;
                // This check runs before the provider is touched, so a non-provider identity
                // always gets MethodAccessException.
                if (false == this.IsIdentityProvider)
                {
                    throw new MethodAccessException(String.Format("The IdentityInfo '{0}' is no identiy provider.",
                        this.Name));
                }

                try
                {
                    // The provider name is read as an object and converted with ToString.
                    object providerName = (this.IdentityInfo.Reference as LANSANIA.Adapter.Integration.IIdentityProvider).IdentityProviderName;
                    if (providerName != null)
                        identityProviderName = providerName.ToString();

                }
                catch (LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException){}

                // A null provider name and an unimplemented property, whose exception was
                // swallowed above, both end here with the same exception.
                if (identityProviderName == null)
                {
                    throw new OperationNotSupportedException("IIdentityProvider.IdentityProviderName",
                        String.Format("The property IIdentityProvider.IdentityProviderName is not implemented for the IdentityInfo '{0}'",
                        this.Name));
                }

                return identityProviderName;
            }
        }

        /// <summary>Determines whether the specified identity is exists.</summary>
        /// <param name="identity">Value to be find.</param>
        /// <exception cref="System.MethodAccessException">
        /// if IsIdentityProvider is not true.</exception>
        /// <exception cref="LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException">
        /// if IIdentityProvider is not implemented.</exception>
        /// <returns>True if the identity is exists; otherwise false.</returns>
        bool IIdentityProviderModel.Exists(LANSANIA.Adapter.Integration.Identity identity)
        {
            if (false == this.IsIdentityProvider)
            {
                throw new MethodAccessException(String.Format("The IdentityInfo '{0}' is no identiy provider.",
                           this.Name));
            }
            // The provider check comes before the null check, so a non-provider identity reports
            // MethodAccessException even when identity is null.
            if (null == identity)
            {
                throw new ArgumentNullException("identity");
            }

            try
            {
                return (this.IdentityInfo.Reference as LANSANIA.Adapter.Integration.IIdentityProvider).Exists(identity);
            }
            catch (LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException)
            {
                throw new OperationNotSupportedException("IIdentityProvider.Exists",
                    String.Format("The method IIdentityProvider.Exists is not implemented for the Identity '{0}'",
                    this.Name));
            }
        }

        /// <summary>Gets an array of all identity values.</summary>
        /// <exception cref="System.MethodAccessException">
        /// if IsIdentityProvider is not true.</exception>
        /// <exception cref="LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException">
        /// if IIdentityProvider is not implemented.</exception>
        /// <returns>An array of identity values from IIdentityProvider.IIdentityIterator.</returns>
        object[] IIdentityProviderModel.GetIdentityValues()
        {
            if (false == this.IsIdentityProvider)
            {
                throw new MethodAccessException(String.Format("The Identity '{0}' is no identiy provider.",
                    this.Name));
            }

            System.Collections.ArrayList retval = new System.Collections.ArrayList();
            LANSANIA.Adapter.Integration.IteratorBaseIdentity iterator = null;

            try
            {
                // A swallowed "not supported" exception leaves the iterator null, which is then
                // reported the same way as an iterator that was never returned.
                iterator = (this.IdentityInfo.Reference as LANSANIA.Adapter.Integration.IIdentityProvider).GetIdentityIterator();
            }
            catch (LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException) { }

            if (null == iterator)
            {
                throw new OperationNotSupportedException("IIdentityProvider.GetIdentityIterator",
                    String.Format("The method IIdentityProvider.GetIdentityIterator is not implemented for the Identity '{0}'",
                    this.Name));
            }

            // Each Read advances to the next identity, and only the inner Value of each identity's
            // value is collected. A provider with no identities yields an empty array.
            while (iterator.Read())
                retval.Add(iterator.Identity.Value.Value);

            return retval.ToArray();
        }

        /// <summary>Gets number of identity values.</summary>
        /// <exception cref="System.MethodAccessException">
        /// if IsIdentityProvider is not true.</exception>
        /// <exception cref="LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException">
        /// if IIdentityProvider is not implemented.</exception>
        /// <returns>value of IIdentityProvider.NumberOfIdentities</returns>
        int IIdentityProviderModel.NumberOfIdentities
        {
            get 
            {
                if (false == this.IsIdentityProvider)
                {
                    throw new MethodAccessException(String.Format("The Identity '{0}' is no identiy provider.",
                        this.Name));
                }

                try
                {
                    // Returns directly on success. The throw after the catch block is reached only
                    // when the provider reported the property as not supported.
                    return (this.IdentityInfo.Reference as LANSANIA.Adapter.Integration.IIdentityProvider).NumberOfIdentities;
                }
                catch (LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException)
                {
                }

                throw new OperationNotSupportedException("IIdentityProvider.NumberOfIdentities",
                    String.Format("The property IIdentityProvider.NumberOfIdentities is not implemented for the Identity '{0}'",
                    this.Name));
            }
        }

        /// <summary>Gets the value type of identities.</summary>
        /// <exception cref="System.MethodAccessException">
        /// if IsIdentityProvider is not true.</exception>
        /// <exception cref="LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException">
        /// if IIdentityProvider is not implemented.</exception>
        /// <returns>value of IIdentityProvider.IdentityValueType</returns>
        System.Type IIdentityProviderModel.IdentityValueType
        {
            get 
            {
                if (false == this.IsIdentityProvider)
                {
                    throw new MethodAccessException(String.Format("The Identity '{0}' is no identiy provider.",
                        this.Name));
                }

                try
                {
                    // As with NumberOfIdentities, the exception below is thrown only when the
                    // provider's property raised "not supported".
                    return (this.IdentityInfo.Reference as LANSANIA.Adapter.Integration.IIdentityProvider).IdentityValueType;
                }
                catch (LANSANIA.Adapter.Integration.Runtime.OperationNotSupportedException)
                {
                }

                throw new OperationNotSupportedException("IIdentityProvider.IdentityValueType",
                    String.Format("The property IIdentityProvider.IdentityValueType is not implemented for the Identity '{0}'",
                    this.Name));
            }
        }
        
        /// <summary>Gets the identity provider.</summary>
        /// <exception cref="System.MethodAccessException">
        /// if IsIdentityProvider is not true.</exception>
        /// <returns>Identity provider.</returns>
        LANSANIA.Adapter.Integration.IIdentityProvider IIdentityProviderModel.IdentityProvider
        {
            get 
            {
                if (false == this.IsIdentityProvider)
                {
                    throw new MethodAccessException(String.Format("The Identity '{0}' is no identiy provider.",
                        this.Name));
                }
                // Unlike the other members, this neither wraps nor translates exceptions. It
                // returns null when the reference does not implement IIdentityProvider.
                return this.IdentityInfo.Reference as LANSANIA.Adapter.Integration.IIdentityProvider;
            }
        }
        #endregion

        public override void Export(string exportZipFileName)
        {
            // Binds the service's ExportIdentity to this application's name and this identity's
            // Name, then hands it to the base Export with the target zip path.
            Export(new Providers.ExportOperationParameters(Service.ExportIdentity, ApplicationModel.ApplicationInfo.Name, Name, exportZipFileName));
        }
    }
}
