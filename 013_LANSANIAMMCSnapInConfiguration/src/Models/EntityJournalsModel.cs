/*
 * Keeps the journal list of one entity for the configuration snap-in. It loads and reloads that
 * list from the collaboration service and adds new journals and predefined integration methods
 * through the same service. Export, import and import-file checks go to the base collection, using
 * the journal service's operations. The list lives on the parent's EntityInfo.JournalInfos: Update
 * and Refresh replace it there, and Infos and EntityJournalInfos read it back, so all members see
 * whichever collection was stored last. When loading, socket failures reach callers as
 * ConnectionException.
 */
using System;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;

using LANSANIA.Diagnostics.Logging;

using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.Adapter.Integration;
using ComponentType = LANSANIA.Server.Definition.Services.ComponentType;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    /// <summary>
    /// Collection of Journals under an Entity.
    /// </summary>
    public class EntityJournalsModel : BaseCollaborationDocumentModelCollection
    {
        // parent
        private EntityModel entityModel;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="logManager">The logger to use.</param>
        /// <param name="journalInfos">Collection of JournalInfo to display.</param>
        /// <param name="entityModel">The parent.</param>
        public EntityJournalsModel(
            LogManager logManager,
            JournalInfos journalInfos,
            EntityModel entityModel)
            : base(logManager, journalInfos, entityModel.CollaborationModel)
        {
            // The base constructor has already read entityModel.CollaborationModel, so a null
            // parent throws NullReferenceException before this line runs.
            this.entityModel = entityModel;
            Initialize();
        }

        private void Initialize()
        {
            // Both import and export of journal collections get the AdminUser level; the base
            // collection keeps these settings.
            ImportProtectionLevel = Helpers.ProtectionLevel.AdminUser;
            ExportProtectionLevel = Helpers.ProtectionLevel.AdminUser;
        }

        public EntityModel EntityModel
        {
            get { return this.entityModel; }
        }

        public JournalInfos EntityJournalInfos
        {
            // Reads through the parent each time rather than caching, so it returns the collection
            // most recently stored by Update, Refresh or elsewhere.
            get { return this.entityModel.EntityInfo.JournalInfos; }
        }

        public string ParentPath
        {
            get
            {
                // Joins component names, not the Names sent to the services; for example,
                // application component "App" and entity component "Customer" give "App.Customer".
                return entityModel.ApplicationModel.ApplicationInfo.ComponentName
                    + "." + entityModel.EntityInfo.ComponentName;
            }
        }

        internal IJournalInfoServices Service
        {
            // The "as" cast gives null when the base service is not an IJournalInfoServices, and
            // Export, Import and ValidateImportFile read members from it directly.
            get { return base.Service as IJournalInfoServices; }
        }


        /// <summary>
        /// Updates the collection of Journals from the server.
        /// </summary>
        public void Update()
        {
            try
            {
                // Replaces the parent's list with the collection the server returns for this
                // application and entity name. Only SocketException is translated; any other
                // exception from the call reaches the caller unchanged.
                this.entityModel.EntityInfo.JournalInfos =
                entityModel.ApplicationModel.CollaborationModel.CollaborationService.JournalInfoServices.ReloadJournalInfos(
                    this.entityModel.ApplicationModel.ApplicationInfo.Name,
                    this.entityModel.EntityInfo.Name);
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Built from a message only, so the original SocketException is not kept as an
                // inner exception.
                throw new ConnectionException("AIS Server not available");
            }
        }
        /// <summary>
        /// Refreshes a model.
        /// Is called together with the Node.Refresh.
        /// </summary>
        public override void Refresh()
        {
            try
            {
                // Same replacement as Update, but it asks the server through GetJournalInfos
                // instead of ReloadJournalInfos.
                this.entityModel.EntityInfo.JournalInfos =
                entityModel.ApplicationModel.CollaborationModel.CollaborationService.JournalInfoServices.GetJournalInfos(
                    this.entityModel.ApplicationModel.ApplicationInfo.Name,
                    this.entityModel.EntityInfo.Name);
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new ConnectionException("AIS Server not available");
            }
        }

        /// <summary>
        /// Infos for IDocumentCollection.
        /// </summary>
        public override DocumentCollectionBase Infos
        {
            // Returns the same collection as EntityJournalInfos, typed as the base so the generic
            // collection code can work on it.
            get { return this.entityModel.EntityInfo.JournalInfos; }
        }

        protected override DocumentCollectionBase CreateInfos()
        {
            // Factory used by the base collection, so that empty collections and new children it
            // creates are journal types.
            return new JournalInfos();
        }

        protected override DocumentBase CreateChildInfo()
        {
            return new JournalInfo();
        }

        protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
        {
            DocumentBase newJournalInfo;
            // Throws InvalidCastException if the base passes anything other than a JournalInfo.
            JournalInfo journalInfo = (JournalInfo)documentBase;

            // The server adds the journal first, and the name it returns is used below, so
            // predefined methods are attached to the journal as the server stored it.
            newJournalInfo = this.entityModel.ApplicationModel.CollaborationModel.CollaborationService.JournalInfoServices.AddJournalInfo(
                this.entityModel.ApplicationModel.ApplicationInfo.Name,
                this.entityModel.EntityInfo.Name,
                journalInfo);

            // add predefined methods
            foreach (IntegrationMethodInfo integrationMethodInfo in journalInfo.IntegrationMethodInfos)
            {
                // Predefined methods are read from the journal passed in, not from the server's
                // copy, and each one is sent separately; the server is not sent the other methods
                // from here.
                if (integrationMethodInfo.IsPredefined)
                {
                    this.entityModel.ApplicationModel.CollaborationModel.CollaborationService.IntegrationMethodInfoServices.AddPredefinedIntegrationMethod(
                        this.entityModel.ApplicationModel.ApplicationInfo.Name,
                        this.entityModel.EntityInfo.Name,
                        ((JournalInfo)newJournalInfo).Name,
                        ComponentType.Journal,
                        integrationMethodInfo);
                }
            }

            return newJournalInfo;
        }

        /// <summary>
        /// Adds a new Journal.
        /// </summary>
        /// <param name="displayName">Display Name of Journal.</param>
        /// <param name="description">Description of Journal.</param>
        public EntityJournalModel AddNewJournal(string displayName, string description, AssemblyComponentProxy journalAssemblyInfo)
        {
            JournalInfo newJournalInfo;
            EntityJournalModel journalModel = null;

            // The Name comes from FilterIdentifier and then CreateCaption, which gets the entity's
            // current journals and the word "Journal"; DisplayName keeps the text as given.
            string identifier = CommonHelpers.FilterIdentifier(displayName);
            identifier = CommonHelpers.CreateCaption(EntityJournalInfos, "Journal", identifier);

            newJournalInfo = new JournalInfo();
            newJournalInfo.Name = identifier;
            newJournalInfo.DisplayName = displayName;
            newJournalInfo.Description = description;
            // Configuration starts as an empty string, not null. The three component fields below
            // come from the assembly proxy, so a null proxy throws here before any server call.
            newJournalInfo.Configuration = "";
            newJournalInfo.ComponentName = journalAssemblyInfo.Name;
            newJournalInfo.ComponentParent = journalAssemblyInfo.ComponentParent;
            newJournalInfo.AssemblyName = journalAssemblyInfo.AssemblyName;

            // The local object is replaced by the server's copy, so the loop below and the sorted
            // insert use the server's integration methods and values.
            newJournalInfo = this.entityModel.ApplicationModel.CollaborationModel.CollaborationService.JournalInfoServices.AddJournalInfo(
                this.entityModel.ApplicationModel.ApplicationInfo.Name,
                this.entityModel.EntityInfo.Name,
                newJournalInfo);

            // Each pass overwrites journalModel. For example, with methods A and B, the model
            // built for B is the one returned.
            foreach(IntegrationMethodInfo iMethodInfo in newJournalInfo.IntegrationMethodInfos)
            {
                journalModel = new EntityJournalModel(
                    this.LogManager,
                    this.entityModel.CollaborationModel,
                    this, 
                    newJournalInfo, 
                    iMethodInfo);
            }

            // When the server returns no methods, a model with a null method is built instead, so
            // the result is not null in either case.
            if (newJournalInfo.IntegrationMethodInfos.Count == 0)
            {
                journalModel = new EntityJournalModel(
                    this.LogManager,
                    this.entityModel.CollaborationModel,
                    this, 
                    newJournalInfo, 
                    null);
            }

            // The server's copy is inserted into the parent's list, sorted by DisplayName. This
            // runs only after AddJournalInfo returns, so a failed server call leaves the local
            // list unchanged.
            entityModel.EntityInfo.JournalInfos.AddSorted(newJournalInfo, "DisplayName");

            return journalModel;
        }

        /// <summary>
        /// Adds a new predefined method based on a clone of an existing IntegrationMethodModel.
        /// </summary>
        /// <param name="displayName">Display Name of the predefined method.</param>
        /// <param name="description">Description of the predefined method.</param>
        public EntityJournalModel AddNewPredefinedMethod(string displayName, string description, OperationSemanticsFlag operationSemantics, JournalInfo journalInfo, IntegrationMethodInfo integrationMethodInfo, string integrationMethodParam)
        {
            EntityJournalModel journalModel = null;

            // clone backend info from the described in integrationMethodModel.
            string identifier = CommonHelpers.FilterIdentifier(displayName);
            // Like journal names, but made against the methods already on journalInfo, with the
            // word "PredefinedMethod".
            identifier = CommonHelpers.CreateCaption(journalInfo.IntegrationMethodInfos, "PredefinedMethod", identifier);

            IIntegrationMethodInfoServices integrationMethodInfoService = 
                this.entityModel.CollaborationModel.CollaborationService.IntegrationMethodInfoServices;

            IntegrationMethodInfo newIntegrationMethodInfo = integrationMethodInfo.Clone();
            // The clone records the source method's name as BaseDocumentName before its own Name
            // is replaced by the new identifier.
            newIntegrationMethodInfo.BaseDocumentName = integrationMethodInfo.Name;
            newIntegrationMethodInfo.Name = identifier;
            newIntegrationMethodInfo.DisplayName = displayName;
            newIntegrationMethodInfo.Description = description;
            newIntegrationMethodInfo.OperationSemantics = operationSemantics;
            newIntegrationMethodInfo.IsPredefined = true;

            InvocationInfo iInfo=null;
            // The clone's parameter list is rebuilt from scratch; only return values and
            // CustomData parameters are put back into it.
            IntegrationParameterInfos ipInfos = new IntegrationParameterInfos();
            foreach (IntegrationParameterInfo ipInfo in integrationMethodInfo.IntegrationParameterInfos)
            {
                if (ipInfo.IsRetval)
                {
                    // keep the return value, no InvocationInfo
                    ipInfos.Add(ipInfo);
                    // A return-value parameter is kept as it is and gets no InvocationInfo.
                    continue;
                }


                // create a new InvocationInfo
                iInfo = new InvocationInfo();
                iInfo.Name = ipInfo.Name;
                iInfo.DisplayName = ipInfo.DisplayName;
                iInfo.CustomPosition = ipInfo.Position;
                // Each other parameter gets an InvocationInfo that copies its name, display name
                // and position. ConstValueActive starts false and is set true only for journal
                // tokens.
                iInfo.ConstValueActive = false;

                // Type.GetType returns null for a name it cannot resolve; such a parameter counts
                // as no journal token.
                Type parameterType = System.Type.GetType(ipInfo.TypeAssemblyQualifiedName);
                // A journal token is a type whose short Name is IJournalToken, or one that
                // implements an interface with that name; namespaces are not compared.
                if (parameterType != null && parameterType.Name == "IJournalToken")
                {
                    iInfo.ConstValueActive = true;
                }
                else if (parameterType != null)
                {
                    foreach (Type t in parameterType.GetInterfaces())
                    {
                        if (t.Name == "IJournalToken")
                        {
                            iInfo.ConstValueActive = true;
                            break;
                        }
                    }
                }

                // check wheter it is the CustomData or not.
                if (integrationMethodParam != ipInfo.Name
                    && iInfo.ConstValueActive == false)
                {
                    // A parameter becomes EventData only if it is neither the one named by
                    // integrationMethodParam nor a journal token, and it is then left out of the
                    // parameter list. For example, with parameters (token, id, payload) and
                    // integrationMethodParam "id", token and id become CustomData and are kept,
                    // while payload becomes EventData. Each of the three still gets an
                    // InvocationInfo.
                    iInfo.InvocationType = InvocationType.EventData;
                }
                else
                {
                    iInfo.InvocationType = InvocationType.CustomData;
                    ipInfos.Add(ipInfo);
                }

                // add InvocationInfo
                newIntegrationMethodInfo.InvocationInfos.Add(iInfo);
            }

            // recreate the IntegrationParameterInfos
            newIntegrationMethodInfo.IntegrationParameterInfos = ipInfos;

            // add the new integration method.
            newIntegrationMethodInfo = integrationMethodInfoService.AddPredefinedIntegrationMethod(
                this.entityModel.ApplicationModel.ApplicationInfo.Name,
                this.entityModel.EntityInfo.Name,
                journalInfo.Name,
                ComponentType.Journal,
                newIntegrationMethodInfo);

            // Add the model.
            journalModel = new EntityJournalModel(
                this.LogManager,
                this.entityModel.CollaborationModel,
                this,
                journalInfo,
                newIntegrationMethodInfo);

            // The new method is sent to the server and put in the returned model, but this code
            // does not add it to journalInfo.IntegrationMethodInfos.
            return journalModel;
        }

        public override void Export(string exportZipFileName)
        {
            // Hands the service's ExportJournals operation, with the application and entity names
            // and the zip path, to the base Export.
            Export(new Providers.MultiExportOperationParameters(Service.ExportJournals, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, exportZipFileName));
        }

        public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
        {
            // Like Export, but it also passes topLevelRenames through to the service's
            // ImportJournals operation.
            Import(new Providers.ImportOperationParameters(Service.ImportJournals, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, importZipFileName, topLevelRenames));
        }

        public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
        {
            Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, importFileName);
            ValidateImportFile(parameters);
            topLevelDisplayNames = parameters.TopLevelDisplayNames;
            // The base ValidateImportFile fills the parameters object, so TopLevelDisplayNames and
            // ReturnValue are read only after it runs. ReturnValue is unboxed, so it must hold a
            // bool by then.
            return (bool) parameters.ReturnValue;
        }
    }
}
