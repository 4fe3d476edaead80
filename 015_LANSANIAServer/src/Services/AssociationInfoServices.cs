using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;

using LANSANIA.Server.Core;
using LANSANIA.Server.Services.Common;

using LANSANIA.Remoting;
using LANSANIA.Web.WebService.Data;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Generic;

using LANSANIA.Diagnostics;
using LANSANIA.Diagnostics.Base;
using LANSANIA.Diagnostics.Logging;

namespace LANSANIA.Server.Services
{
	/// <summary>
	/// Use to manage AssociationInfo documents.
	/// </summary>
    public class AssociationInfoServices : InfoServicesBase, IAssociationInfoServices
	{
		#region Constructors

        /// <summary>
        /// Initializes a new instance of the AssociationInfoServices class using the specified collaboration server.
        /// </summary>
        /// <param name="coreCollaborationServer">The collaboration server.</param>
        public AssociationInfoServices(CoreCollaborationServer coreCollaborationServer)
            : base(coreCollaborationServer)
        {
        }

		#endregion Constructors

		#region Override Methods

        /// <summary>
        /// Add the specified document into the document collection.
        /// </summary>
        /// <param name="documentCollectionBase">The document collection to add the document into.</param>
        /// <param name="newDocumentBase">The new document.</param>
        /// <returns>The AIS definition of the document added.</returns>
        public override DocumentBase AddInfo(DocumentCollectionBase documentCollectionBase, DocumentBase newDocumentBase)
        {
            AssociationInfo associationInfoPrv = (AssociationInfo)base.AddInfo(documentCollectionBase, newDocumentBase);
            ApplicationInfo applicationInfo = (ApplicationInfo)associationInfoPrv.GetParent(typeof(ApplicationInfo));

            // The proxy describes the association's assembly component; its child components
            // marked AutoInstall are installed as soon as the association is added.
            AssemblyComponentProxy acp = coreCollaborationServer.Assemblies.GetAssemblyComponentProxy(AssemblyType.Association, applicationInfo.AssemblyPath, newDocumentBase.AssemblyName, ComponentType.Association, newDocumentBase.ComponentName, newDocumentBase.ComponentParent);

            if (acp.AssemblyComponents != null)
            {
                foreach (AssemblyComponentProxy childAcp in acp.AssemblyComponents)
                {
                    if (childAcp.AutoInstall)
                    {
                        // The child's type comes as a string and is parsed ignoring case. An
                        // unknown name throws ArgumentException, and a type other than Journal,
                        // Query or Service is skipped.
                        ComponentType childComponentType = (ComponentType)Enum.Parse(typeof(ComponentType), childAcp.ComponentType, true);

                        switch (childComponentType)
                        {
                            case ComponentType.Journal:
                                coreCollaborationServer.JournalInfoServices.AddInfo(associationInfoPrv.JournalInfos, childAcp.Name, childAcp);
                                break;

                            case ComponentType.Query:
                                coreCollaborationServer.QueryInfoServices.AddInfo(associationInfoPrv.QueryInfos, childAcp.Name, childAcp);
                                break;

                            case ComponentType.Service:
                                coreCollaborationServer.ServiceInfoServices.AddInfo(associationInfoPrv.ServiceInfos, childAcp.Name, childAcp);
                                break;
                        }
                    }
                }
            }

            return associationInfoPrv;
        }

        /// <summary>
        /// Reload the specified information.
        /// </summary>
        /// <param name="documentBase">The document.</param>
        /// <param name="firstCreation">True when this is the first time the component is loaded.</param>
        /// <returns>The reloaded document.</returns>
        internal override DocumentBase ReloadInfoWithoutSave(DocumentBase documentBase, bool firstCreation)
        {
            CollaborationInfo collaborationInfoPrv = coreCollaborationServer.CollaborationInfo;
            AssociationInfo associationInfoPrv = (AssociationInfo)base.ReloadInfoWithoutSave(documentBase, firstCreation);

            CorrelationInfo newSourceCorrelationInfo;
            string newName = null;
            string oldName = null;
            bool bNameChange = false;

            // Only a referencing association that is either unconfigurable or already configured
            // can act as an identity provider; otherwise the flags are cleared and the method
            // returns here, so child journals, queries, services and correlations are not reloaded
            // on this path.
            if (!associationInfoPrv.IsReferencing || (associationInfoPrv.HasConfiguration && !associationInfoPrv.IsConfigured))
            {
                associationInfoPrv.IsIdentityProvider = false;
                associationInfoPrv.IdentityProviderName = string.Empty;

                return associationInfoPrv;
            }
            else
            {
                // Both casts use "as", so a reference that is not an AssociationBase, or does not
                // implement IIdentityProvider, yields null and falls to the else branch that
                // clears the identity-provider flags.
                IIdentityProvider oIdProvider = associationInfoPrv.Reference as AssociationBase as IIdentityProvider;

                if (oIdProvider != null)
                {
                    try
                    {
                        // Reading the name may throw; NotImplementedException is taken to mean the
                        // reference does not act as an identity provider and is not logged, while
                        // any other exception is logged before the flags are cleared.
                        newName = oIdProvider.IdentityProviderName.ToString();
                        oldName = associationInfoPrv.IdentityProviderName;
                        // Set only after both names were read, so the block below runs only when
                        // the provider name was obtained without an exception.
                        bNameChange = true;
                    }
                    catch (NotImplementedException)
                    {
                        associationInfoPrv.IsIdentityProvider = false;

                        associationInfoPrv.IdentityProviderName = string.Empty;
                    }
                    catch (Exception e)
                    {
                        AppendLogEntry(e, string.Format(Resources.AisRes.GetString("IdentityProviderIsInvalid"), associationInfoPrv.GetTypeName(), associationInfoPrv.DisplayName),
                                       associationInfoPrv.GetPath(".", "Name"));

                        associationInfoPrv.IsIdentityProvider = false;
                        associationInfoPrv.IdentityProviderName = string.Empty;
                    }

                    if (bNameChange)
                    {
                        // Correlations are renamed only when this association was already an
                        // identity provider with a non-empty previous name that differs from the
                        // new one. On the first load the previous name is empty, so nothing is
                        // rewritten; a provider changing from "A" to "B" rewrites every
                        // correlation that names "A" on either side.
                        if(associationInfoPrv.IsIdentityProvider && oldName != null && oldName.Length > 0 && oldName != newName)
                        {
                            // a name change has occured: update CorrelationInfo

                            foreach(CorrelationInfo correlationInfo in collaborationInfoPrv.CorrelationInfos)
                            {
                                if (correlationInfo.SourceIdentityProviderName == oldName || correlationInfo.TargetIdentityProviderName == oldName)
                                {
                                    // Each change goes through a clone passed to UpdateInfo, not
                                    // by editing the stored correlation in place.
                                    newSourceCorrelationInfo = correlationInfo.Clone();

                                    // Source and target are checked separately, so a correlation
                                    // that names the old provider on both sides gets both sides
                                    // renamed.
                                    if (correlationInfo.SourceIdentityProviderName == oldName)
                                        newSourceCorrelationInfo.SourceIdentityProviderName = newName;

                                    if (correlationInfo.TargetIdentityProviderName == oldName)
                                        newSourceCorrelationInfo.TargetIdentityProviderName = newName;

                                    coreCollaborationServer.CorrelationInfoServices.UpdateInfo(correlationInfo, newSourceCorrelationInfo);
                                }
                            }
                        }

                        // The flag and the new name are stored only after the correlations are
                        // rewritten, because the condition above reads the previous flag and
                        // oldName holds the previous name.
                        associationInfoPrv.IsIdentityProvider = true;
                        associationInfoPrv.IdentityProviderName = newName;
                    }
                }
                else
                {
                    associationInfoPrv.IsIdentityProvider = false;

                    associationInfoPrv.IdentityProviderName = string.Empty;
                }
            }

            // Reload child journal infos if any
            if (associationInfoPrv.JournalInfos != null)
                coreCollaborationServer.JournalInfoServices.ReloadInfosWithoutSave(associationInfoPrv.JournalInfos);

            // Reload child query infos if any
            if (associationInfoPrv.QueryInfos != null)
                coreCollaborationServer.QueryInfoServices.ReloadInfosWithoutSave(associationInfoPrv.QueryInfos);

            // Reload child service infos if any
            if (associationInfoPrv.ServiceInfos != null)
                coreCollaborationServer.ServiceInfoServices.ReloadInfosWithoutSave(associationInfoPrv.ServiceInfos);

            // Runs after the name update above, so it matches correlations against the current
            // provider name, including those just renamed.
            if (associationInfoPrv.IsIdentityProvider) // reload correlation services
                foreach(CorrelationInfo correlationInfo in collaborationInfoPrv.CorrelationInfos)
                    if (correlationInfo.SourceIdentityProviderName == associationInfoPrv.IdentityProviderName || correlationInfo.TargetIdentityProviderName == associationInfoPrv.IdentityProviderName)
                        coreCollaborationServer.CorrelationInfoServices.ReloadInfoWithoutSave(correlationInfo);

            return associationInfoPrv;
        }

        /// <summary>
        /// Merge dynamic sub components
        /// </summary>
        /// <param name="parentDocument">The parent document of the sub component.</param>
        /// <param name="subComponents">The list of sub components.</param>
        protected override void MergeDynamicSubComponents(DocumentBase parentDocument, SubComponentInfo[] subComponents)
        {
            // The cast through object has the same effect as a direct cast; a parent document that
            // is not an AssociationInfo throws InvalidCastException.
            AssociationInfo associationInfoPrv = (AssociationInfo)(object)parentDocument;

            // The result maps each ComponentType to a Hashtable of info documents keyed by name,
            // as the lookups below by name show.
            Hashtable componentsByName = ConvertSubComponentsToInfoDocuments(parentDocument, subComponents);

            // Get collection of dynamic sub components

            Hashtable dynamicJournalInfos = (Hashtable)componentsByName[ComponentType.Journal];

            // Each supported type is taken out of the map after it is read, so whatever remains
            // afterwards is a sub-component type an association does not support.
            componentsByName.Remove(ComponentType.Journal);

            Hashtable dynamicQueryInfos = (Hashtable)componentsByName[ComponentType.Query];

            componentsByName.Remove(ComponentType.Query);

            Hashtable dynamicServiceInfos = (Hashtable)componentsByName[ComponentType.Service];

            componentsByName.Remove(ComponentType.Service);

            // Check for unsupported components

            if (componentsByName.Count > 0)
            {
                StringBuilder names = new StringBuilder();

                foreach (ComponentType ct in componentsByName.Keys)
                {
                    names.Append(ct);
                    names.Append(", ");
                }

                // Removes the trailing ", " left after the last name. The map is known to be
                // non-empty here, so at least two characters are always present.
                names.Remove(names.Length - 2, 2);

                string msg = string.Format(Resources.AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoUnsupportedSubComponents"), ComponentType.Association.ToString(), componentsByName.Count, names.ToString());

                // Raised before any child collection is touched, so an unsupported type leaves the
                // existing sub-components unchanged.
                throw new ArgumentException("subComponents", msg);
            }

            try
            {
                // Delete non-existent JournalInfos, Update existing ones and Add non-existent ones

                if (associationInfoPrv.JournalInfos != null)
                {
                    // A missing set of reported journals is treated as empty, so every existing
                    // dynamic journal is deleted below.
                    if (dynamicJournalInfos == null)
                        dynamicJournalInfos = new Hashtable();

                    // The loop runs backwards because DeleteInfo can remove the current item from
                    // the same collection; counting down keeps the remaining indexes valid.
                    for (int index = associationInfoPrv.JournalInfos.Count - 1; index >= 0; index--)
                    {
                        JournalInfo journalInfo = associationInfoPrv.JournalInfos[index];

                        // Only dynamic journals take part in the merge; static ones are never
                        // updated or deleted here.
                        if (journalInfo.IsDynamic)
                        {
                            JournalInfo info = (JournalInfo)dynamicJournalInfos[journalInfo.Name];

                            if (info == null)
                                coreCollaborationServer.JournalInfoServices.DeleteInfo(journalInfo);
                            else
                            {
                                // The reported info overwrites the stored one, but a null display
                                // name or configuration in the report keeps the stored value.
                                // Category and modified date always come from the stored journal.
                                if (info.DisplayName == null)
                                    info.DisplayName = journalInfo.DisplayName;

                                if (info.Configuration == null)
                                    info.Configuration = journalInfo.Configuration;

                                info.Category = journalInfo.Category;

                                info.DateModified = journalInfo.DateModified;

                                coreCollaborationServer.JournalInfoServices.UpdateInfo(journalInfo, info);

                                // A journal that was matched is removed from the reported set, so
                                // the loop below adds only names that were not present before.
                                dynamicJournalInfos.Remove(journalInfo.Name);
                            }
                        }
                    }

                    foreach (JournalInfo info in dynamicJournalInfos.Values)
                        coreCollaborationServer.JournalInfoServices.AddInfo(associationInfoPrv.JournalInfos, info);
                }

                // Delete non-existent QueryInfos, Update existing ones and Add non-existent ones

                if (associationInfoPrv.QueryInfos != null)
                {
                    if (dynamicQueryInfos == null)
                        dynamicQueryInfos = new Hashtable();

                    // Same merge as for journals, counting down for the same reason; queries also
                    // keep their stored description when the report gives none.
                    for (int index = associationInfoPrv.QueryInfos.Count - 1; index >= 0; index--)
                    {
                        QueryInfo queryInfo = associationInfoPrv.QueryInfos[index];

                        if (queryInfo.IsDynamic)
                        {
                            QueryInfo info = (QueryInfo)dynamicQueryInfos[queryInfo.Name];

                            if (info == null)
                                coreCollaborationServer.QueryInfoServices.DeleteInfo(queryInfo);
                            else
                            {
                                if (info.DisplayName == null)
                                    info.DisplayName = queryInfo.DisplayName;

                                if (info.Description == null)
                                    info.Description = queryInfo.Description;

                                if (info.Configuration == null)
                                    info.Configuration = queryInfo.Configuration;

                                info.Category = queryInfo.Category;

                                info.DateModified = queryInfo.DateModified;

                                coreCollaborationServer.QueryInfoServices.UpdateInfo(queryInfo, info);

                                dynamicQueryInfos.Remove(queryInfo.Name);
                            }
                        }
                    }

                    foreach (QueryInfo info in dynamicQueryInfos.Values)
                        coreCollaborationServer.QueryInfoServices.AddInfo(associationInfoPrv.QueryInfos, info);
                }

                // Delete non-existent ServiceInfos, Update existing ones and Add non-existent ones

                if (associationInfoPrv.ServiceInfos != null)
                {
                    if (dynamicServiceInfos == null)
                        dynamicServiceInfos = new Hashtable();

                    // Same merge as for queries, applied to services.
                    for (int index = associationInfoPrv.ServiceInfos.Count - 1; index >= 0; index--)
                    {
                        ServiceInfo serviceInfo = associationInfoPrv.ServiceInfos[index];

                        if (serviceInfo.IsDynamic)
                        {
                            ServiceInfo info = (ServiceInfo)dynamicServiceInfos[serviceInfo.Name];

                            if (info == null)
                                coreCollaborationServer.ServiceInfoServices.DeleteInfo(serviceInfo);
                            else
                            {
                                if (info.DisplayName == null)
                                    info.DisplayName = serviceInfo.DisplayName;

                                if (info.Description == null)
                                    info.Description = serviceInfo.Description;

                                if (info.Configuration == null)
                                    info.Configuration = serviceInfo.Configuration;

                                info.Category = serviceInfo.Category;

                                info.DateModified = serviceInfo.DateModified;

                                coreCollaborationServer.ServiceInfoServices.UpdateInfo(serviceInfo, info);

                                dynamicServiceInfos.Remove(serviceInfo.Name);
                            }
                        }
                    }

                    foreach (ServiceInfo info in dynamicServiceInfos.Values)
                        coreCollaborationServer.ServiceInfoServices.AddInfo(associationInfoPrv.ServiceInfos, info);
                }
            }
            catch
            {
                // On any failure during the merge, every dynamic child of all three kinds is
                // deleted, including ones that were there before the call, and the exception is
                // then rethrown. These loops do not check the collections for null, unlike the
                // merge above.
                for (int index = associationInfoPrv.JournalInfos.Count - 1; index >= 0; index--)
                {
                    JournalInfo journalInfo = associationInfoPrv.JournalInfos[index];

                    if (journalInfo.IsDynamic)
                    {
                        try
                        {
                            coreCollaborationServer.JournalInfoServices.DeleteInfo(journalInfo);
                        }
                        catch
                        {
                            // A failed cleanup delete is logged as a warning and the loop
                            // continues, so one failure does not stop the rest of the cleanup or
                            // hide the original exception.
                            AppendLogEntry(LogLevel.Warn, "Exception when cleaning up after error", "");
                        }
                    }
                }

                for (int index = associationInfoPrv.QueryInfos.Count - 1; index >= 0; index--)
                {
                    QueryInfo queryInfo = associationInfoPrv.QueryInfos[index];

                    if (queryInfo.IsDynamic)
                    {
                        try
                        {
                            coreCollaborationServer.QueryInfoServices.DeleteInfo(queryInfo);
                        }
                        catch
                        {
                            AppendLogEntry(LogLevel.Warn, "Exception when cleaning up after error", "");
                        }
                    }
                }
                
                for (int index = associationInfoPrv.ServiceInfos.Count - 1; index >= 0; index--)
                {
                    ServiceInfo serviceInfo = associationInfoPrv.ServiceInfos[index];

                    if (serviceInfo.IsDynamic)
                    {
                        try
                        {
                            coreCollaborationServer.ServiceInfoServices.DeleteInfo(serviceInfo);
                        }
                        catch
                        {
                            AppendLogEntry(LogLevel.Warn, "Exception when cleaning up after error", "");
                        }
                    }
                }

                // A bare throw rethrows the original exception with its stack trace.
                throw;
            }
        }

        /// <summary>
        /// Delete the specified information.
        /// </summary>
        /// <param name="documentBase">The document.</param>
        /// <returns>The updated document collection.</returns>
        public override DocumentCollectionBase DeleteInfo(DocumentBase documentBase)
        {
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;

            AssociationInfo associationInfoPrv = (AssociationInfo)(object)documentBase;

            // Correlations that refer to this provider by either side are deleted before the
            // association itself is removed, while the association still holds its
            // IdentityProviderName.
            if (associationInfoPrv.IsIdentityProvider)
                foreach (CorrelationInfo correlationInfo in collaborationInfo.CorrelationInfos)
                    if(correlationInfo.SourceIdentityProviderName == associationInfoPrv.IdentityProviderName || correlationInfo.TargetIdentityProviderName == associationInfoPrv.IdentityProviderName)
                        coreCollaborationServer.CorrelationInfoServices.DeleteInfo(correlationInfo);

            AssociationInfos associationInfos = (AssociationInfos)base.DeleteInfo(documentBase);

            return associationInfos;
        }

        /// <summary>
        /// Unload the specified information.
        /// </summary>
        /// <param name="documentBase">The document.</param>
        /// <returns>The unloaded instance.</returns>
        public override DocumentBase UnloadInfo(DocumentBase documentBase)
        {
            // The "as" cast returns null for a document that is not an AssociationInfo, and the
            // next line then throws NullReferenceException.
            AssociationInfo associationInfoPrv = documentBase as AssociationInfo;

            // Children are unloaded before their parent association.
            if (associationInfoPrv.JournalInfos != null)
                coreCollaborationServer.JournalInfoServices.UnloadInfos(associationInfoPrv.JournalInfos);
            
            if (associationInfoPrv.QueryInfos != null)
                coreCollaborationServer.QueryInfoServices.UnloadInfos(associationInfoPrv.QueryInfos);
            
            if (associationInfoPrv.ServiceInfos != null)
                coreCollaborationServer.ServiceInfoServices.UnloadInfos(associationInfoPrv.ServiceInfos);

            associationInfoPrv = (AssociationInfo)base.UnloadInfo(documentBase);

            return associationInfoPrv;
        }

        /// <summary>
        /// Indicate if the underlying store contains an association given its unique path parameters.
        /// </summary>
        /// <param name="parameters">The parameters containing applicationName, entityName and name.</param>
        /// <returns>True if the underlying store contains the association.</returns>
        internal override bool Contains(params string[] parameters)
        {
            // The three parameters fill the format in order: application, entity, association
            // name. Any other count returns false without looking anything up.
            const string associationInfoPathFormat = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}";

            return parameters.Length == 3 && Contains(string.Format(associationInfoPathFormat, parameters));
        }

		#endregion Override Methods

		#region Internal Methods

        /// <summary>
        /// Get an association info given its unique path parameters.
        /// </summary>
        /// <param name="parameters">The parameters containing applicationName, entityName and name.</param>
        /// <returns>An AssociationInfo.</returns>
        internal AssociationInfo GetAssociationInfo(params string[] parameters)
        {
            const string associationInfoPathFormat = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}";

            // Only exactly three parameters are accepted; any other count throws
            // ArgumentException. The message joins the array itself, so it shows the array's type
            // name, not the values.
            if (parameters.Length == 3)
                return (AssociationInfo)GetInfo(string.Format(associationInfoPathFormat, parameters));
            
            throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
        }

        /// <summary>
        /// Get an association info collection given its unique path parameters.
        /// </summary>
        /// <param name="parameters">The parameters containing applicationName and entityName.</param>
        /// <returns>An AssociationInfos.</returns>
        internal AssociationInfos GetAssociationInfos(params string[] parameters)
        {
            const string associationInfoPathFormat = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos";

            // Takes exactly two parameters, application and entity, which select the whole
            // collection.
            if (parameters.Length == 2)
                return (AssociationInfos)GetInfo(string.Format(associationInfoPathFormat, parameters));

            throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
        }

		#endregion Internal Methods

		#region IAssociationInfoServices Members

        /// <summary>
        /// Add a new association with the given parameters.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="newAssociationInfo">An AssociationInfo.</param>
        /// <returns>An AssociationInfo.</returns>
        AssociationInfo IAssociationInfoServices.AddAssociationInfo(string applicationName, string entityName, AssociationInfo newAssociationInfo)
        {
            // Like the other interface members below, this returns a clone, so remoting callers
            // get a copy and not the stored document.
            return (AssociationInfo)AddInfo(GetAssociationInfos(applicationName, entityName), newAssociationInfo).Clone();
        }

        /// <summary>
        /// Update an existing association with the given parameters.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="name">The association name.</param>
        /// <param name="updatedAssociationInfo">An AssociationInfo.</param>
        /// <returns>An AssociationInfo.</returns>
        AssociationInfo IAssociationInfoServices.UpdateAssociationInfo(string applicationName, string entityName, string name, AssociationInfo updatedAssociationInfo)
        {
            return (AssociationInfo)UpdateInfo(GetAssociationInfo(applicationName, entityName, name), updatedAssociationInfo).Clone();
        }

        /// <summary>
        /// Reload existing association with the given parameters.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="name">The association name.</param>
        /// <returns>An AssociationInfo.</returns>
        AssociationInfo IAssociationInfoServices.ReloadAssociationInfo(string applicationName, string entityName, string name)
        {
            return (AssociationInfo)ReloadInfo(GetAssociationInfo(applicationName, entityName, name)).Clone();
        }

        /// <summary>
        /// Reload existing association with the given parameters.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <returns>An AssociationInfos collection.</returns>
        AssociationInfos IAssociationInfoServices.ReloadAssociationInfos(string applicationName, string entityName)
        {
            return (AssociationInfos)ReloadInfos(GetAssociationInfos(applicationName, entityName)).Clone();
        }

        /// <summary>
        /// Rename an existing association with the given parameters.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="name">The existing name.</param>
        /// <param name="newName">The new name.</param>
        /// <returns>An AssociationInfo.</returns>
        AssociationInfo IAssociationInfoServices.RenameAssociationInfo(string applicationName, string entityName, string name, string newName)
        {
            return (AssociationInfo)RenameInfo(GetAssociationInfo(applicationName, entityName, name), newName).Clone();
        }

        /// <summary>
        /// Delete an existing association with the given parameters.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="name">The association name.</param>
        /// <returns>An AssociationInfos collection.</returns>
        AssociationInfos IAssociationInfoServices.DeleteAssociationInfo(string applicationName, string entityName, string name)
        {
            return (AssociationInfos)DeleteInfo(GetAssociationInfo(applicationName, entityName, name)).Clone();
        }

        /// <summary>
        /// Get an existing association with the given parameters.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="name">The association name.</param>
        /// <returns>An AssociationInfo.</returns>
        AssociationInfo IAssociationInfoServices.GetAssociationInfo(string applicationName, string entityName, string name)
        {
            return GetAssociationInfo(applicationName, entityName, name).Clone();
        }

        /// <summary>
        /// Get all existing associations with the given parameters.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <returns>An AssociationInfos collection.</returns>
        AssociationInfos IAssociationInfoServices.GetAssociationInfos(string applicationName, string entityName)
        {
            return GetAssociationInfos(applicationName, entityName).Clone();
        }

        /// <summary>
        /// Unload an existing association loaded in memory.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="name">The association name.</param>
        /// <returns>An AssociationInfo.</returns>
        AssociationInfo IAssociationInfoServices.UnloadAssociationInfo(string applicationName, string entityName, string name)
        {
            return (AssociationInfo)UnloadInfo(GetAssociationInfo(applicationName, entityName, name)).Clone();
        }

        /// <summary>
        /// Unload all existing associations loaded in memory.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <returns>An AssociationInfos collection.</returns>
        AssociationInfos IAssociationInfoServices.UnloadAssociationInfos(string applicationName, string entityName)
        {
            return (AssociationInfos)UnloadInfos(GetAssociationInfos(applicationName, entityName)).Clone();
        }

        /// <summary>
        /// Get the association instance created from an AssociationInfo definition.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="name">The association name.</param>
        /// <returns>An AssociationInstance.</returns>
        AssociationBase IAssociationInfoServices.GetAssociationInstance(string applicationName, string entityName, string name)
        {
            // Unlike the other getters, this returns the instance without cloning it.
            return (AssociationBase)GetInstance(GetAssociationInfo(applicationName, entityName, name));
        }
        
        /// <summary>
        /// Import association information from an XML encoded file.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="importFileName">The name of the file to import.</param>
        /// <param name="topLevelRenames">A collection of top-level associations and the new names to use when importing them.</param>
        void IAssociationInfoServices.ImportAssociations(string applicationName, string entityName, string importFileName, NameValueCollection topLevelRenames)
        {
            ImportInfos(GetAssociationInfos(applicationName, entityName), importFileName, topLevelRenames);
        }
        
        /// <summary>
        /// Determines whether the given file is valid for importing and returns the list of top-level
        /// association displaynames contained in the file.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="importFileName">The name of the file to validate.</param>
        /// <param name="topLevelDisplayNames">The list of top-level association displaynames.</param>
        /// <returns>True if the file is valid for importing.</returns>
        bool IAssociationInfoServices.ValidateImportFile(string applicationName, string entityName, string importFileName, out string[] topLevelDisplayNames)
        {
            return ValidateImportFile(GetAssociationInfos(applicationName, entityName), importFileName, out topLevelDisplayNames);
        }
        
        /// <summary>
        /// Export all association information to an XML encoded file.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="exportFileName">The name of the file to export.</param>
        void IAssociationInfoServices.ExportAssociations(string applicationName, string entityName, string exportFileName)
        {
            ExportInfos(GetAssociationInfos(applicationName, entityName), exportFileName);
        }

        /// <summary>
        /// Export an association information to an XML encoded file.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="name">The name of the information to export.</param>
        /// <param name="exportFileName">The name of the file to export.</param>
        void IAssociationInfoServices.ExportAssociation(string applicationName, string entityName, string name, string exportFileName)
        {
            ExportInfo(GetAssociationInfo(applicationName, entityName, name), exportFileName);
        }

        /// <summary>
        /// Add log entry.
        /// </summary>
        /// <param name="logEntryType">The log entry type.</param>
        /// <param name="message">The message.</param>
        /// <param name="path">The path where the error was raised</param>
        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
        {
            AppendLogEntry((LogLevel)logEntryType, message, path);
        }

        /// <summary>
        /// Add log entry.
        /// </summary>
        /// <param name="logEntryType">The log entry type.</param>
        /// <param name="message">The message.</param>
        /// <param name="path">The path where the error was raised</param>
        /// <param name="attributes">The log entry attributes.</param>
        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path, StringDictionary attributes)
        {
            AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
        }

        /// <summary>
        /// Add log entry.
        /// </summary>
        /// <param name="logEntryType">The log entry type.</param>
        /// <param name="message">The message.</param>
        /// <param name="exception">An exception.</param>
        /// <param name="path">The path where the error was raised</param>
        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path)
        {
            AppendLogEntry((LogLevel)logEntryType, message, exception, path);
        }

        /// <summary>
        /// Add log entry.
        /// </summary>
        /// <param name="logEntryType">The log entry type.</param>
        /// <param name="message">The message.</param>
        /// <param name="exception">An exception.</param>
        /// <param name="path">The path where the error was raised</param>
        /// <param name="attributes">The log entry attributes.</param>
        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path, StringDictionary attributes)
        {
            AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
        }

        /// <summary>
        /// Add log entry.
        /// </summary>
        /// <param name="exception">An exception.</param>
        /// <param name="message">The message.</param>
        /// <param name="path">The path where the error was raised</param>
        void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
        {
            AppendLogEntry(exception, message, path);
        }

        /// <summary>
        /// Add log entry.
        /// </summary>
        /// <param name="exception">An exception.</param>
        /// <param name="message">The message.</param>
        /// <param name="path">The path where the error was raised</param>
        /// <param name="attributes">The log entry attributes.</param>
        void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
        {
            AppendLogEntry(exception, message, path, attributes);
        }

		#endregion IAssociationInfoServices Members
    }
}
