/*
 * Manages the collaboration's list of correlation definitions held on the server. It reloads or
 * refreshes that list into the shared collaboration info, creates new correlations, gathers their
 * categories, and routes export, import and import-file validation through the correlation
 * service. All reads go through CollaborationModel.CollaborationInfo.CorrelationInfos, so when
 * Update or Refresh replaces that collection, CategoryNames, Infos and AddNewCorrelation see the
 * new one at once. A new item is sent to the server first, and only the server's returned copy is
 * inserted locally.
 */
using System;
using System.Collections;

using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    /// <summary>
    /// Summary description for CorrelationsModel.
    /// </summary>
    public class CorrelationsModel : BaseCollaborationDocumentModelCollection
    {
        // Methods and properties

        public CorrelationsModel(LogManager logManager, CollaborationModel collaborationModel, CorrelationInfos correlationInfos)
            : base(logManager, correlationInfos, collaborationModel)
        {
            Initialize();
        }

        void Initialize()
        {
            // Import and export of correlations require the admin protection level. Only those two
            // levels are set here.
            ImportProtectionLevel = ProtectionLevel.AdminUser;
            ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

        public CorrelationInfos CorrelationInfos
        {
            get { return CollaborationModel.CollaborationInfo.CorrelationInfos; }
        }

        /// <summary>
        /// Hides the base Service with a typed view. The as-cast yields null when the base service
        /// does not implement ICorrelationInfoServices, and Export, Import and ValidateImportFile
        /// would then throw when reading the delegate from it.
        /// </summary>
        internal new ICorrelationInfoServices Service
        {
            get { return base.Service as ICorrelationInfoServices; }
        }

        public void Update()
        {
            try
            {
                // Uses the service's reload call, while Refresh uses the plain get. Both replace
                // the whole collection rather than merging into it. Only SocketException is
                // translated into ConnectionException; other service errors reach the caller
                // unchanged.
                CollaborationModel.CollaborationInfo.CorrelationInfos = CollaborationModel.CollaborationService.CorrelationInfoServices.ReloadCorrelationInfos();
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new ConnectionException("AIS Server not available");
            }
        }

        /*
         * Loads all correlationInfos from server.
         */

        public override void Refresh()
        {
            try
            {
                CollaborationModel.CollaborationInfo.CorrelationInfos = CollaborationModel.CollaborationService.CorrelationInfoServices.GetCorrelationInfos();
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new ConnectionException("AIS Server not available");
            }
        }

        /// <summary>
        /// Get a list with all category names for all the correlations.
        /// </summary>
        /// <returns></returns>
        public SortedList CategoryNames()
        {
            SortedList list = new SortedList();
            foreach (CorrelationInfo temp in CorrelationInfos)
            {
                // SortedList.Add throws on a duplicate key, which is why ContainsKey is checked
                // first. Null and empty categories are skipped. For categories B, A, B and empty,
                // the result holds A and B in key order, each mapped to itself.
                if (temp.Category != null && temp.Category.Length > 0 && !list.ContainsKey(temp.Category))
                {
                    list.Add(temp.Category, temp.Category);
                }
            }
            return list;
        }

        public override DocumentCollectionBase Infos
        {
            get { return CollaborationModel.CollaborationInfo.CorrelationInfos; }
        }

        protected override DocumentCollectionBase CreateInfos()
        {
            return new CorrelationInfos();
        }

        protected override DocumentBase CreateChildInfo()
        {
            return new CorrelationInfo();
        }

        protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
        {
            DocumentBase newChildInfo = CollaborationModel.CollaborationService.CorrelationInfoServices.AddCorrelationInfo((CorrelationInfo)documentBase);
            return newChildInfo;
        }

        public CorrelationModel AddNewCorrelation(string displayName, string description,
            string sourceApplicationName, string sourceIdentityProviderName,
            string targetApplicationName, string targetIdentityProviderName,
            CorrelationDirection correlationDirection,
            LANSANIA.Adapter.Integration.CorrelationType correlationType,
            CorrelationInputType correlationInputTypeSource,
            CorrelationInputType correlationInputTypeTarget,
            string sourceType, string targetType,
            string categoryName
            )
        {
            // The stored Name comes from the display name through the two helpers, and the second
            // helper also receives the existing collection. DisplayName keeps the text exactly as
            // given.
            string normId = Misc.CommonHelpers.FilterIdentifier(displayName);
            normId = Misc.CommonHelpers.CreateCaption(CorrelationInfos, "Correlation", normId);

            CorrelationInfo addedCorrelationInfo = new CorrelationInfo();
            addedCorrelationInfo.Name = normId;
            addedCorrelationInfo.DisplayName = displayName;
            addedCorrelationInfo.Description = description;
            addedCorrelationInfo.Category = categoryName;
            addedCorrelationInfo.Configuration = "";
            addedCorrelationInfo.ComponentName = "Correlation";
            addedCorrelationInfo.AssemblyName = "LANSANIA.Server.Extension.dll";
            addedCorrelationInfo.AssemblyType = AssemblyType.FullyQualified.ToString();
            addedCorrelationInfo.SourceIdentityProviderName = sourceIdentityProviderName;
            addedCorrelationInfo.SourceType = sourceType;
            addedCorrelationInfo.TargetIdentityProviderName = targetIdentityProviderName;
            addedCorrelationInfo.TargetType = targetType;
            // Bidirectional is true only for CorrelationDirection.Bidrectional. The correlation
            // type is stored as its integer value.
            addedCorrelationInfo.Bidirectional = (correlationDirection).Equals(CorrelationDirection.Bidrectional);
            addedCorrelationInfo.CorrelationType = (int)correlationType;
            addedCorrelationInfo.CorrelationStoreName = "Default";

            // The server add runs before any local change, so if it throws the local collection is
            // untouched. Its return value replaces the local instance, so both the new model and
            // the list hold the server's copy.
            addedCorrelationInfo = CollaborationModel.CollaborationService.CorrelationInfoServices.AddCorrelationInfo(addedCorrelationInfo);

            CorrelationModel addedCorrelation = new CorrelationModel(LogManager, CollaborationModel, this, addedCorrelationInfo);

            // The new item is inserted at its DisplayName position rather than appended at the
            // end.
            CollaborationModel.CollaborationInfo.CorrelationInfos.AddSorted(addedCorrelationInfo, "DisplayName");

            return addedCorrelation;
        }

        public override void Export(string exportZipFileName)
        {
            Export(new Providers.MultiExportOperationParameters(Service.ExportCorrelations, exportZipFileName));
        }

        public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
        {
            Import(new Providers.ImportOperationParameters(Service.ImportCorrelations, importZipFileName, topLevelRenames));
        }

        public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
        {
            Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, importFileName);
            ValidateImportFile(parameters);
            topLevelDisplayNames = parameters.TopLevelDisplayNames;
            // The base ValidateImportFile call must leave a boxed bool in ReturnValue. Unboxing a
            // null or non-bool value here throws.
            return (bool) parameters.ReturnValue;
        }
    }
}
