/*
 * Manages the identity infos of a collaboration on top of InfoServicesBase, addressing each one by
 * application name and identity name through paths of the form
 * ApplicationInfos/{app}/IdentityInfos/{name}. Each interface method resolves the stored info or
 * collection, calls the matching base operation, and usually returns a clone, so callers do not
 * hold the stored objects. The reload hook decides whether an identity acts as an identity
 * provider by asking its referenced instance for a provider name. When that name changes,
 * correlations naming the old one are rewritten, and then the correlations naming the provider are
 * reloaded. Deleting a provider first deletes its correlations, and the logging overloads forward
 * to the base, casting the entry type to LogLevel.
 */
using System;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Resources;
using LANSANIA.Server.Services.Common;

namespace LANSANIA.Server.Services
{
    /// <summary>
    /// Internal collaboration identity info service provides handling with
    /// identity infos (<see cref="IdentityInfo"/>).
    /// </summary>
    public class IdentityInfoServices : InfoServicesBase, IIdentityInfoServices, IInfoServices
    {
        #region Constructors

        /// <summary>
        /// Internal collaboration identity info service.
        /// </summary>
        public IdentityInfoServices(CoreCollaborationServer coreCollaborationServer)
            : base(coreCollaborationServer)
        {}

        #endregion

        #region Inherited Helper Functions

        internal override DocumentBase ReloadInfoWithoutSave(DocumentBase documentBase, bool firstCreation)
        {
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
            // The base reload runs first, so the reference and configuration flags checked below
            // are already current.
            IdentityInfo identityInfo = (IdentityInfo)base.ReloadInfoWithoutSave(documentBase, firstCreation);

            // store old provider name
            string identityProviderName = null;
            string oldIdentityProviderName = null;
            bool identityProviderOk = false;

            // Provider status is worked out only when the info references an instance and either
            // needs no configuration or is configured; in every other case it is cleared and the
            // method returns early.
            if (identityInfo.IsReferencing && (!identityInfo.HasConfiguration || identityInfo.IsConfigured))
            {
                if (identityInfo.Reference is IdentityBase)
                {
                    try
                    {
                        // get new name
                        identityProviderName = ((IIdentityProvider)(identityInfo.Reference as IdentityBase)).IdentityProviderName.ToString();

                        // backup old name
                        oldIdentityProviderName = identityInfo.IdentityProviderName;
                        // This is set only after both names have been read without an exception.
                        identityProviderOk = true;
                    }
                    catch (Exception exception)
                    {
                        AppendLogEntry(exception, string.Format(AisRes.GetString("IdentityProviderIsInvalid"),
                                                                identityInfo.GetTypeName(),
                                                                identityInfo.DisplayName),
                                       identityInfo.GetPath(".", "Name"));

                        // fix
                        identityInfo.IsIdentityProvider = false;
                        identityInfo.IdentityProviderName = string.Empty;
                        identityInfo.IsConfigured = false;
                    }

                    // if identityprovider info is ok
                    if (identityProviderOk)
                    {
                        // if identity provider name was changed
                        // just update it in the correlations before
                        if (identityInfo.IsIdentityProvider && oldIdentityProviderName != null && oldIdentityProviderName.Length > 0 && oldIdentityProviderName != identityProviderName)
                        {
                            // Rename propagation runs only when the info was already a provider
                            // with a non-empty old name that differs from the new one. Example:
                            // old name A and new name B; a correlation with source A and target C
                            // is cloned, its source is set to B, and the clone is passed to
                            // UpdateInfo.
                            foreach (CorrelationInfo loopCorrelationInfo in collaborationInfo.CorrelationInfos)
                            {
                                if (loopCorrelationInfo.SourceIdentityProviderName == oldIdentityProviderName || loopCorrelationInfo.TargetIdentityProviderName == oldIdentityProviderName)
                                {
                                    // The stored correlation is left untouched, and UpdateInfo
                                    // receives both the original and the modified clone.
                                    CorrelationInfo updatedCorrelationInfo = loopCorrelationInfo.Clone();
                                    if (loopCorrelationInfo.SourceIdentityProviderName == oldIdentityProviderName)
                                    {
                                        updatedCorrelationInfo.SourceIdentityProviderName = identityProviderName;
                                    }
                                    // Source and target are checked separately, so a correlation
                                    // that uses the old name on both ends gets both ends replaced.
                                    if (loopCorrelationInfo.TargetIdentityProviderName == oldIdentityProviderName)
                                    {
                                        updatedCorrelationInfo.TargetIdentityProviderName = identityProviderName;
                                    }
                                    coreCollaborationServer.CorrelationInfoServices.UpdateInfo(loopCorrelationInfo, updatedCorrelationInfo);
                                }
                            }
                        }

                        // The flags are set after propagation, so on a first reload the old name
                        // is empty and the provider name is only recorded, without touching any
                        // correlations.
                        identityInfo.IsIdentityProvider = true;
                        identityInfo.IdentityProviderName = identityProviderName;
                    }
                }
                else
                {
                    // A reference that is not an IdentityBase cannot be a provider.
                    identityInfo.IsIdentityProvider = false;
                    identityInfo.IdentityProviderName = string.Empty;
                }
            }
            else
            {
                identityInfo.IsIdentityProvider = false;
                identityInfo.IdentityProviderName = string.Empty;
                // Returning here skips the correlation reload below.
                return identityInfo;
            }

            // Correlations whose source or target matches the name now stored on the info are
            // reloaded so they pick up the current state of this identity.
            foreach (CorrelationInfo loopCorrelationInfo in collaborationInfo.CorrelationInfos)
            {
                if (loopCorrelationInfo.SourceIdentityProviderName == identityInfo.IdentityProviderName || loopCorrelationInfo.TargetIdentityProviderName == identityInfo.IdentityProviderName)
                {
                    coreCollaborationServer.CorrelationInfoServices.ReloadInfoWithoutSave(loopCorrelationInfo);
                }
            }

            return identityInfo;
        }

        #endregion
        #region Inherited

        /// <summary>
        /// Deletes the submitted document <paramref name="documentBase"/> from
        /// collaboration document information.
        /// </summary>
        /// <param name="documentBase">The document that should be deleted.</param>
        /// <returns>The document collection including all adapters or identities.</returns>
        public override DocumentCollectionBase DeleteInfo(DocumentBase documentBase)
        {
            // get collaboration info
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;

            // The cast throws InvalidCastException for anything that is not an IdentityInfo.
            IdentityInfo identityInfo = (IdentityInfo)documentBase;
            if (identityInfo.IsIdentityProvider)
            {
                // destroy affected correlation infos before deleting
                foreach (CorrelationInfo loopCorrelationInfo in collaborationInfo.CorrelationInfos)
                {
                    // Correlations referencing this provider are deleted before the identity
                    // itself, so none are left naming a removed provider.
                    if (loopCorrelationInfo.SourceIdentityProviderName == identityInfo.IdentityProviderName || loopCorrelationInfo.TargetIdentityProviderName == identityInfo.IdentityProviderName)
                    {
                        coreCollaborationServer.CorrelationInfoServices.DeleteInfo(loopCorrelationInfo);
                    }
                }
            }

            // The base returns the remaining collection, which is cast back to IdentityInfos.
            IdentityInfos identityInfos = (IdentityInfos)base.DeleteInfo(documentBase);
            return identityInfos;
        }

        #endregion

        #region Contains

        internal override bool Contains(params string[] parameters)
        {
            string xPath = "ApplicationInfos/{0}/IdentityInfos/{1}";

            // Exactly two parameters, application and identity name, are required; any other count
            // returns false without a lookup. Example: ("App", "Id") checks
            // ApplicationInfos/App/IdentityInfos/Id.
            return (parameters.Length == 2 && Contains(string.Format(xPath, parameters)));
        }

        #endregion

        #region Get

        internal IdentityInfo GetIdentityInfo(params string[] parameters)
        {
            string xPath = "ApplicationInfos/{0}/IdentityInfos/{1}";

            // Any count other than two throws ArgumentException.
            if (parameters.Length == 2)
            {
                return (IdentityInfo)GetInfo(string.Format(xPath, parameters));
            }
            else
            {
                throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
            }
        }

        internal IdentityInfos GetIdentityInfos(params string[] parameters)
        {
            string xPath = "ApplicationInfos/{0}/IdentityInfos";

            // The collection path takes only the application name, so exactly one parameter is
            // accepted.
            if (parameters.Length == 1)
            {
                return (IdentityInfos)GetInfo(string.Format(xPath, parameters));
            }
            else
            {
                throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
            }
        }

        #endregion

        #region IIdentityInfoServices Member

        IdentityInfo IIdentityInfoServices.AddIdentityInfo(string applicationName, IdentityInfo newIdentityInfo)
        {
            // Stored state is changed only through the base operation, and the caller gets a clone
            // of the result.
            return (IdentityInfo)AddInfo(GetIdentityInfos(applicationName), newIdentityInfo).Clone();
        }

        IdentityInfo IIdentityInfoServices.UpdateIdentityInfo(string applicationName, string name, IdentityInfo updatedIdentityInfo)
        {
            return (IdentityInfo)UpdateInfo(GetIdentityInfo(applicationName, name), updatedIdentityInfo).Clone();
        }

        IdentityInfo IIdentityInfoServices.ReloadIdentityInfo(string applicationName, string name)
        {
            return (IdentityInfo)ReloadInfo(GetIdentityInfo(applicationName, name)).Clone();
        }

        IdentityInfos IIdentityInfoServices.ReloadIdentityInfos(string applicationName)
        {
            return (IdentityInfos)ReloadInfos(GetIdentityInfos(applicationName)).Clone();
        }

        IdentityInfo IIdentityInfoServices.RenameIdentityInfo(string applicationName, string name, string newName)
        {
            return (IdentityInfo)RenameInfo(GetIdentityInfo(applicationName, name), newName).Clone();
        }

        IdentityInfos IIdentityInfoServices.DeleteIdentityInfo(string applicationName, string name)
        {
            return (IdentityInfos)DeleteInfo(GetIdentityInfo(applicationName, name)).Clone();
        }

        IdentityInfo IIdentityInfoServices.GetIdentityInfo(string applicationName, string name)
        {
            return GetIdentityInfo(applicationName, name).Clone();
        }

        IdentityInfos IIdentityInfoServices.GetIdentityInfos(string applicationName)
        {
            return GetIdentityInfos(applicationName).Clone();
        }

        IdentityInfo IIdentityInfoServices.UnloadIdentityInfo(string applicationName, string name)
        {
            return (IdentityInfo)UnloadInfo(GetIdentityInfo(applicationName, name)).Clone();
        }

        IdentityInfos IIdentityInfoServices.UnloadIdentityInfos(string applicationName)
        {
            return (IdentityInfos)UnloadInfos(GetIdentityInfos(applicationName)).Clone();
        }

        IdentityBase IIdentityInfoServices.GetIdentityInstance(string applicationName, string name)
        {
            // Unlike the other members, the instance from GetInstance is returned as is, without a
            // clone.
            return (IdentityBase)GetInstance(GetIdentityInfo(applicationName, name));
        }

        void IIdentityInfoServices.ImportIdentities(string applicationName, string importFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
        {
            // Import, validation and export work on the application's whole identity collection,
            // resolved first by GetIdentityInfos.
            ImportInfos(GetIdentityInfos(applicationName), importFileName, topLevelRenames);
        }

        bool IIdentityInfoServices.ValidateImportFile(string applicationName, string importFileName, out string[] topLevelDisplayNames)
        {
            return ValidateImportFile(GetIdentityInfos(applicationName), importFileName, out topLevelDisplayNames);
        }

        void IIdentityInfoServices.ExportIdentities(string applicationName, string exportFileName)
        {
            ExportInfos(GetIdentityInfos(applicationName), exportFileName);
        }

        void IIdentityInfoServices.ExportIdentity(string applicationName, string name, string exportFileName)
        {
            ExportInfo(GetIdentityInfo(applicationName, name), exportFileName);
        }


        void LANSANIA.Server.Definition.Services.Common.IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, string path)
        {
            // The enum cast keeps the numeric value, so each LogEntryType member becomes the
            // LogLevel member with the same underlying value.
            AppendLogEntry((LogLevel)logEntryType, message, path);
        }

        void LANSANIA.Server.Definition.Services.Common.IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, string path, System.Collections.Specialized.StringDictionary attributes)
        {
            AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
        }

        void LANSANIA.Server.Definition.Services.Common.IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, System.Exception exception, string path)
        {
            AppendLogEntry((LogLevel)logEntryType, message, exception, path);
        }

        void LANSANIA.Server.Definition.Services.Common.IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, System.Exception exception, string path, System.Collections.Specialized.StringDictionary attributes)
        {
            AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
        }

        void LANSANIA.Server.Definition.Services.Common.IInfoServices.AppendLogEntry(System.Exception exception, string message, string path)
        {
            // The overloads that take an exception forward their arguments unchanged to the base.
            AppendLogEntry(exception, message, path);
        }

        void LANSANIA.Server.Definition.Services.Common.IInfoServices.AppendLogEntry(System.Exception exception, string message, string path, System.Collections.Specialized.StringDictionary attributes)
        {
            AppendLogEntry(exception, message, path, attributes);
        }


        #endregion
    }
}
