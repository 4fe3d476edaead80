/*
 * Manages correlation configuration documents stored under the "CorrelationInfos" path, adding
 * correlation-specific rules to the generic validate, merge, lookup and runtime-reference steps of
 * InfoServicesBase. Validation accepts only three names for the source and target types: the full
 * names of Identity, String and Int32. Each explicit interface method finds the document by name
 * through GetCorrelationInfo, or the whole collection through GetCorrelationInfos, passes it to a
 * base operation and usually returns a Clone of the result. GetReference declines to build a
 * runtime component when an Identity-typed side names an identity provider that cannot be parsed
 * or resolved. The IInfoServices logging members forward to the class's own AppendLogEntry
 * overloads.
 */
namespace LANSANIA.Server.Services
{
    using LANSANIA.Adapter.Integration;
    using LANSANIA.Server.Core;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Server.Definition.Services;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Services.Exceptions;
    using LANSANIA.Server.Services.Common;
    using System;
    using LANSANIA.Diagnostics.Logging;
    using System.Collections.Specialized;

    public class CorrelationInfoServices : InfoServicesBase, ICorrelationInfoServices, IInfoServices
    {
        /// <summary>
        /// Holds no correlation-specific state, so all setup is left to the base constructor.
        /// </summary>
        public CorrelationInfoServices(CoreCollaborationServer coreCollaborationServer) : 
                base(coreCollaborationServer)
        {
        }

        /// <summary>
        /// The cast comes before the base call, so a document that is not a CorrelationInfo fails
        /// with InvalidCastException before any base check runs.
        /// </summary>
        internal override void ValidateNewInfo(DocumentCollectionBase documentCollectionBase, DocumentBase newDocumentBase)
        {
            CorrelationInfo correlationInfo = (CorrelationInfo) newDocumentBase;
            base.ValidateNewInfo(documentCollectionBase, newDocumentBase);
            string sourceTypeValue = correlationInfo.SourceType;
            string targetTypeValue = correlationInfo.TargetType;
            // A type passes only when its string exactly matches one of the three FullName values,
            // using the ordinal, case-sensitive string.Equals. For example, "System.Int32" passes,
            // while "int" or "System.Int64" throws. A null SourceType also throws, because
            // Equals(null) is false.
            if (((!typeof(Identity).FullName.Equals(sourceTypeValue) && !typeof(System.String).FullName.Equals(sourceTypeValue)) && !typeof(System.Int32).FullName.Equals(sourceTypeValue)))
            {
                // The source is checked before the target, so a document with both types wrong
                // reports only SourceType. Here the error names the document by its own Name.
                throw new ConfigurationException(ComponentType.CorrelationInfo, correlationInfo.Name, "SourceType", "Type source type of the correlation could not be resolved.");
            }
            if (((!typeof(Identity).FullName.Equals(targetTypeValue) && !typeof(System.String).FullName.Equals(targetTypeValue)) && !typeof(System.Int32).FullName.Equals(targetTypeValue)))
            {
                throw new ConfigurationException(ComponentType.CorrelationInfo, correlationInfo.Name, "TargetType", "Type target type of the correlation could not be resolved.");
            }
        }

        /// <summary>
        /// Applies the same type list to the updated document. Errors name the location by the
        /// existing document's path, not by the name in the update.
        /// </summary>
        internal override void ValidateUpdateInfo(DocumentBase documentBase, DocumentBase updatedDocumentBase)
        {
            CorrelationInfo updatedCorrelationInfo = (CorrelationInfo) updatedDocumentBase;
            base.ValidateUpdateInfo(documentBase, updatedDocumentBase);
            string sourceTypeValue = updatedCorrelationInfo.SourceType;
            string targetTypeValue = updatedCorrelationInfo.TargetType;
            if (((!typeof(Identity).FullName.Equals(sourceTypeValue) && !typeof(System.String).FullName.Equals(sourceTypeValue)) && !typeof(System.Int32).FullName.Equals(sourceTypeValue)))
            {
                // GetPath(".", "Name") on the stored document gives the error its location,
                // because the updated document's name may differ.
                throw new ConfigurationException(ComponentType.CorrelationInfo, documentBase.GetPath(".", "Name"), "SourceType", "Type source type of the correlation could not be resolved.");
            }
            if (((!typeof(Identity).FullName.Equals(targetTypeValue) && !typeof(System.String).FullName.Equals(targetTypeValue)) && !typeof(System.Int32).FullName.Equals(targetTypeValue)))
            {
                throw new ConfigurationException(ComponentType.CorrelationInfo, documentBase.GetPath(".", "Name"), "TargetType", "Type target type of the correlation could not be resolved.");
            }
        }

        /// <summary>
        /// Unlike MergeUpdateInfo, this copies all seven correlation fields and sets no HasChanged
        /// flag or Changes entries.
        /// </summary>
        internal override void MergeNewInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
        {
            CorrelationInfo targetCorrelationInfo = (CorrelationInfo) targetDocument;
            CorrelationInfo sourceCorrelationInfo = (CorrelationInfo) sourceDocument;
            base.MergeNewInfo(targetDocument, sourceDocument);
            targetCorrelationInfo.SourceIdentityProviderName = sourceCorrelationInfo.SourceIdentityProviderName;
            targetCorrelationInfo.SourceType = sourceCorrelationInfo.SourceType;
            targetCorrelationInfo.TargetIdentityProviderName = sourceCorrelationInfo.TargetIdentityProviderName;
            targetCorrelationInfo.TargetType = sourceCorrelationInfo.TargetType;
            targetCorrelationInfo.Bidirectional = sourceCorrelationInfo.Bidirectional;
            targetCorrelationInfo.CorrelationType = sourceCorrelationInfo.CorrelationType;
            targetCorrelationInfo.CorrelationStoreName = sourceCorrelationInfo.CorrelationStoreName;
        }

        /// <summary>
        /// On update, only the two identity provider names are merged. The target keeps its
        /// SourceType, TargetType, Bidirectional, CorrelationType and CorrelationStoreName whatever
        /// the source holds.
        /// </summary>
        internal override void MergeUpdateInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
        {
            CollaborationInfo collaborationInfo = this.coreCollaborationServer.CollaborationInfo;
            CorrelationInfo targetCorrelationInfo = (CorrelationInfo) targetDocument;
            CorrelationInfo sourceCorrelationInfo = (CorrelationInfo) sourceDocument;
            base.MergeUpdateInfo(targetDocument, sourceDocument);
            // String != compares values. When they differ, the old value is stored under the
            // property name before it is overwritten, so changing a provider from "A" to "B"
            // records "A" in Changes.
            if ((targetCorrelationInfo.SourceIdentityProviderName != sourceCorrelationInfo.SourceIdentityProviderName))
            {
                targetCorrelationInfo.HasChanged = true;
                targetCorrelationInfo.Changes.Add("SourceIdentityProviderName", targetCorrelationInfo.SourceIdentityProviderName);
                targetCorrelationInfo.SourceIdentityProviderName = sourceCorrelationInfo.SourceIdentityProviderName;
            }
            if ((targetCorrelationInfo.TargetIdentityProviderName != sourceCorrelationInfo.TargetIdentityProviderName))
            {
                targetCorrelationInfo.HasChanged = true;
                targetCorrelationInfo.Changes.Add("TargetIdentityProviderName", targetCorrelationInfo.TargetIdentityProviderName);
                targetCorrelationInfo.TargetIdentityProviderName = sourceCorrelationInfo.TargetIdentityProviderName;
            }
        }

        /// <summary>
        /// Exactly one parameter is turned into a path, for example "X" becomes
        /// "CorrelationInfos/X". Any other count returns false instead of throwing.
        /// </summary>
        internal override bool Contains(params string[] parameters)
        {
            string format = @"CorrelationInfos/{0}";
            if ((parameters.Length == 1))
            {
                // The string array is passed as Format's argument array, so {0} takes
                // parameters[0].
                return this.Contains(string.Format(format, parameters));
            }
            return false;
        }

        /// <summary>
        /// Resolves one name to "CorrelationInfos/{name}" and casts whatever GetInfo returns to
        /// CorrelationInfo. Any other number of parameters throws ArgumentException with the
        /// parameter name "path".
        /// </summary>
        internal CorrelationInfo GetCorrelationInfo(params string[] parameters)
        {
            string format = @"CorrelationInfos/{0}";
            if ((parameters.Length == 1))
            {
                return ((CorrelationInfo) GetInfo(string.Format(format, parameters)));
            }
            throw new ArgumentException(("Component could not be found at \'" 
                            + (parameters + "\'.")), "path");
        }

        /// <summary>
        /// Needs zero parameters. The format has no placeholder, so the path is always
        /// "CorrelationInfos", and passing any parameter throws ArgumentException.
        /// </summary>
        internal CorrelationInfos GetCorrelationInfos(params string[] parameters)
        {
            string parameterFormat = @"CorrelationInfos";
            if ((parameters.Length == 0))
            {
                return ((CorrelationInfos) GetInfo(string.Format(parameterFormat, parameters)));
            }
            throw new ArgumentException(("Component could not be found at \'" 
                            + (parameters + "\'.")), "path");
        }

        /// <summary>
        /// Returns null instead of throwing when a side typed as Identity has a provider name that
        /// IdentityProviderName.Parse rejects or that the collaboration context does not resolve.
        /// Sides typed as String or Int32 skip this check, and the base builds the reference only
        /// after both sides pass.
        /// </summary>
        internal override LANSANIA.Adapter.Integration.Runtime.ComponentBase GetReference(DocumentBase documentBase)
        {
            CorrelationInfo correlationInfo = (CorrelationInfo) documentBase;
            // Context must be a non-null ICorrelationContext, because it is cast and then
            // dereferenced on the next line.
            LANSANIA.Adapter.Integration.Runtime.Context.ICorrelationContext correlationContext = ((LANSANIA.Adapter.Integration.Runtime.Context.ICorrelationContext) (correlationInfo.Context));
            LANSANIA.Adapter.Integration.Runtime.Context.ICollaborationContext collaborationContext = correlationContext.CollaborationContext;
            if (typeof(Identity).FullName.Equals(correlationInfo.SourceType))
            {
                LANSANIA.Adapter.Integration.IdentityProviderName identityProviderName;
                // The bare catch swallows every exception from Parse, so a malformed or null
                // provider name becomes a null reference result.
                try
                {
                    identityProviderName = LANSANIA.Adapter.Integration.IdentityProviderName.Parse(correlationInfo.SourceIdentityProviderName);
                }
                catch
                {
                    return null;
                }
                LANSANIA.Adapter.Integration.IIdentityProvider identityProvider = collaborationContext.GetIdentityProvider(identityProviderName);
                if ((identityProvider == null))
                {
                    return null;
                }
            }
            // The target side is checked only after the source side passes, so a bad source
            // returns null before the target is examined.
            if (typeof(Identity).FullName.Equals(correlationInfo.TargetType))
            {
                LANSANIA.Adapter.Integration.IdentityProviderName identityProviderName;
                try
                {
                    identityProviderName = LANSANIA.Adapter.Integration.IdentityProviderName.Parse(correlationInfo.TargetIdentityProviderName);
                }
                catch
                {
                    return null;
                }
                LANSANIA.Adapter.Integration.IIdentityProvider identityProvider = collaborationContext.GetIdentityProvider(identityProviderName);
                if ((identityProvider == null))
                {
                    return null;
                }
            }
            return base.GetReference(documentBase);
        }

        /// <summary>
        /// Adds the new document under the collection from GetCorrelationInfos and returns a Clone
        /// of what AddInfo returns, not the stored object.
        /// </summary>
        CorrelationInfo ICorrelationInfoServices.AddCorrelationInfo(CorrelationInfo newCorrelationInfo)
        {
            return ((CorrelationInfo) (this.AddInfo(this.GetCorrelationInfos(), newCorrelationInfo).Clone()));
        }

        /// <summary>
        /// Looks up the existing document by its current name, then hands it and the update to
        /// UpdateInfo, which drives the ValidateUpdateInfo and MergeUpdateInfo overrides.
        /// </summary>
        CorrelationInfo ICorrelationInfoServices.UpdateCorrelationInfo(string name, CorrelationInfo updatedCorrelationInfo)
        {
            return ((CorrelationInfo) (this.UpdateInfo(this.GetCorrelationInfo(name), updatedCorrelationInfo).Clone()));
        }

        CorrelationInfo ICorrelationInfoServices.ReloadCorrelationInfo(string name)
        {
            return ((CorrelationInfo) (this.ReloadInfo(this.GetCorrelationInfo(name)).Clone()));
        }

        CorrelationInfos ICorrelationInfoServices.ReloadCorrelationInfos()
        {
            return ((CorrelationInfos) (this.ReloadInfos(this.GetCorrelationInfos()).Clone()));
        }

        /// <summary>
        /// The lookup uses the old name; the clone returned reflects what RenameInfo returns after
        /// applying newName.
        /// </summary>
        CorrelationInfo ICorrelationInfoServices.RenameCorrelationInfo(string name, string newName)
        {
            return ((CorrelationInfo) (this.RenameInfo(this.GetCorrelationInfo(name), newName).Clone()));
        }

        /// <summary>
        /// Returns a clone of the collection that DeleteInfo returns, not the deleted item.
        /// </summary>
        CorrelationInfos ICorrelationInfoServices.DeleteCorrelationInfo(string name)
        {
            return ((CorrelationInfos) (this.DeleteInfo(this.GetCorrelationInfo(name)).Clone()));
        }

        /// <summary>
        /// The name becomes the single element of the internal method's params array. Clone is
        /// returned without a cast here, unlike the other members.
        /// </summary>
        CorrelationInfo ICorrelationInfoServices.GetCorrelationInfo(string name)
        {
            return this.GetCorrelationInfo(name).Clone();
        }

        CorrelationInfos ICorrelationInfoServices.GetCorrelationInfos()
        {
            return this.GetCorrelationInfos().Clone();
        }

        CorrelationInfo ICorrelationInfoServices.UnloadCorrelationInfo(string name)
        {
            return ((CorrelationInfo) (this.UnloadInfo(this.GetCorrelationInfo(name)).Clone()));
        }

        CorrelationInfos ICorrelationInfoServices.UnloadCorrelationInfos()
        {
            return ((CorrelationInfos) (this.UnloadInfos(this.GetCorrelationInfos()).Clone()));
        }

        /// <summary>
        /// The instance from GetInstance is cast to CorrelationBase and, unlike the documents, is
        /// returned without cloning.
        /// </summary>
        LANSANIA.Adapter.Integration.CorrelationBase ICorrelationInfoServices.GetCorrelationInstance(string name)
        {
            return ((LANSANIA.Adapter.Integration.CorrelationBase) (this.GetInstance(this.GetCorrelationInfo(name))));
        }

        /// <summary>
        /// topLevelRenames is passed unchanged to ImportInfos together with the collection the
        /// imported documents belong to.
        /// </summary>
        void ICorrelationInfoServices.ImportCorrelations(string importFileName, NameValueCollection topLevelRenames)
        {
            this.ImportInfos(this.GetCorrelationInfos(), importFileName, topLevelRenames);
        }

        /// <summary>
        /// Checks the file against the correlation collection and returns the top-level display
        /// names through the out parameter for the caller to use, for example to build the renames
        /// passed to ImportCorrelations.
        /// </summary>
        bool ICorrelationInfoServices.ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
        {
            return this.ValidateImportFile(this.GetCorrelationInfos(), importFileName, out topLevelDisplayNames);
        }

        void ICorrelationInfoServices.ExportCorrelations(string exportFileName)
        {
            this.ExportInfos(this.GetCorrelationInfos(), exportFileName);
        }

        void ICorrelationInfoServices.ExportCorrelation(string name, string exportFileName)
        {
            this.ExportInfo(this.GetCorrelationInfo(name), exportFileName);
        }

        /// <summary>
        /// LogEntryType is cast to LogLevel by its underlying number, so each entry type maps to
        /// the LogLevel with the same numeric value.
        /// </summary>
        void IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, string path)
        {
            this.AppendLogEntry((LogLevel)logEntryType, message, path);
        }

        void IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, string path, StringDictionary attributes)
        {
            this.AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
        }

        void IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, System.Exception exception, string path)
        {
            this.AppendLogEntry((LogLevel)logEntryType, message, exception, path);
        }

        void IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, System.Exception exception, string path, StringDictionary attributes)
        {
            this.AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
        }

        /// <summary>
        /// The exception-first overloads need no conversion and forward their arguments in the same
        /// order.
        /// </summary>
        void IInfoServices.AppendLogEntry(System.Exception exception, string message, string path)
        {
            this.AppendLogEntry(exception, message, path);
        }

        void IInfoServices.AppendLogEntry(System.Exception exception, string message, string path, StringDictionary attributes)
        {
            this.AppendLogEntry(exception, message, path, attributes);
        }
    }
}
