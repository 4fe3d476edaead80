/*
 * Keeps the list of queries that belong to one association of an entity in sync with the
 * collaboration server and builds models for new queries and predefined methods. Every server call
 * is addressed by the application, entity and association names taken from the shared
 * AssociationModel. Query lists fetched from the server replace AssociationInfo.QueryInfos, and
 * Infos reads that same property, so the base collection always sees the latest list. New queries
 * and predefined methods are saved on the server first, and the server's returned objects are what
 * get wrapped in AssociationQueryModel. Import, export and import-file validation hand service
 * delegates plus these names to base class operations.
 */
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class AssociationQueriesModel :  BaseCollaborationDocumentModelCollection
    {
        #region Fields

        /// <summary>
        /// Shared parent model whose AssociationInfo holds the query list this collection reads and
        /// replaces.
        /// </summary>
        private AssociationModel associationModel;
        #endregion

        #region Constructors

        /// <summary>
        /// The base receives the association's collaboration model, so its services belong to the
        /// same server connection.
        /// </summary>
        public AssociationQueriesModel(LogManager logManager, QueryInfos queryInfos, AssociationModel associationModel)
            : base(logManager, queryInfos, associationModel.CollaborationModel)
        {
            this.associationModel = associationModel;

            // Runs after the field is set so that setup can rely on the association model.
            Initialize();
        }
        #endregion

        #region intern functions
        private void Initialize()
        {
            // Asso Query Folder
            ImportProtectionLevel = Helpers.ProtectionLevel.AdminUser;
            // Import and export of this query folder need the AdminUser protection level.
            ExportProtectionLevel = Helpers.ProtectionLevel.AdminUser;
        }
        #endregion
        #region Properties

         /// <summary>
        /// Gets the asso model.
        /// </summary>
        /// <value>The association model.</value>
        public AssociationModel AssociationModel
        {
            get { return associationModel; }
        }

        /// <summary>
        /// Gets the AssociationInfo.
        /// </summary>
        /// <value>The AssociationInfo.</value>
        public QueryInfos AssociationQueryInfos
        {
            get { return associationModel.AssociationInfo.QueryInfos; }
        }

        /// <summary>
        /// Gets the parent path.
        /// </summary>
        /// <value>The parent path.</value>
        public string ParentPath
        {
            // Joins the application, entity and association component names with dots, for example
            // "App.Customer.Orders".
            get { return associationModel.EntityModel.ApplicationModel.ApplicationInfo.ComponentName + "." + associationModel.EntityModel.EntityInfo.ComponentName + "." + associationModel.AssociationInfo.ComponentName; }
        }

        #region Service
        /// <summary>
        /// Gets the services.
        /// </summary>
        /// <value>The services.</value>
        internal IQueryInfoServices Service
        {
            // Returns null if the base service does not implement IQueryInfoServices, and Export,
            // Import and ValidateImportFile all depend on it.
            get { return base.Service as IQueryInfoServices; }
        }
        #endregion
        #endregion
        #region Methods

        /// <summary>
        /// Asks the server to reload the association's queries and replaces the cached list with
        /// the result.
        /// </summary>
        public void Update()
        {
            try
            {
                associationModel.AssociationInfo.QueryInfos = associationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.QueryInfoServices.ReloadQueryInfos(associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, associationModel.EntityModel.EntityInfo.Name, associationModel.AssociationInfo.Name);
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Socket failures become a ConnectionException so callers handle a single
                // connection error type.
                throw new LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException("AIS Server not available");
            }
        }

        /// <summary>
        /// Unlike Update, this uses GetQueryInfos to fetch the current list without a reload
        /// request.
        /// </summary>
        public override void Refresh()
        {
            try
            {
                associationModel.AssociationInfo.QueryInfos = associationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.QueryInfoServices.GetQueryInfos(associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, associationModel.EntityModel.EntityInfo.Name, associationModel.AssociationInfo.Name);
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException("AIS Server not available");
            }
        }

        public override DocumentCollectionBase Infos
        {
            // Reads through to the association, so a list replaced by Update or Refresh is seen
            // here at once.
            get { return associationModel.AssociationInfo.QueryInfos; }
        }

        /// <summary>
        /// Empty collection and document factories that the base class uses when it needs new
        /// instances.
        /// </summary>
        protected override DocumentCollectionBase CreateInfos()
        {
            return new QueryInfos();
        }

        protected override DocumentBase CreateChildInfo()
        {
            return new QueryInfo();
        }
        /// <summary>
        /// Saves the query and then registers each predefined integration method of the submitted
        /// query under the name that the server returned.
        /// </summary>
        protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
        {
            DocumentBase queryInfo;
            QueryInfo qInfo = (QueryInfo)documentBase;

            queryInfo = associationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.QueryInfoServices.AddQueryInfo(associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, associationModel.EntityModel.EntityInfo.Name, associationModel.AssociationInfo.Name, qInfo);

            // Loops over the methods of the submitted qInfo rather than the returned document,
            // because predefined methods are stored through a separate service.
            foreach (IntegrationMethodInfo im in qInfo.IntegrationMethodInfos)
            {
                if (im.IsPredefined) 
				{
                    
					this.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.IntegrationMethodInfoServices.AddPredefinedIntegrationMethod(this.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, this.AssociationModel.EntityModel.EntityInfo.Name, this.AssociationModel.Name, queryInfo.Name, ComponentType.Query, im);
                }
			}

            return queryInfo;
        }


        /// <summary>
        /// Builds a QueryInfo for an assembly component, saves it on the server, wraps it in a
        /// model and inserts it into the local list.
        /// </summary>
        public AssociationQueryModel AddNewQuery(string displayName, string description, AssemblyComponentProxy queryAssemblyInfo)
        {
            AssociationQueryModel newAssociationQueryModel = null;
            ///AddUniqueQueryInfo
            string captionName = CommonHelpers.FilterIdentifier(displayName);

            // Makes the filtered name unique among the association's existing queries, using
            // "Query" as the prefix.
            captionName = CommonHelpers.CreateCaption(AssociationQueryInfos, "Query", captionName);


            QueryInfo queryInfo = new QueryInfo();
            
            queryInfo.Name = captionName;
            queryInfo.DisplayName  = displayName;
            queryInfo.Description  = description;
            // A new query starts with an empty configuration string.
            queryInfo.Configuration  = "";
            
            queryInfo.ComponentName = queryAssemblyInfo.Name;
            queryInfo.ComponentParent = queryAssemblyInfo.ComponentParent;
			queryInfo.AssemblyName = queryAssemblyInfo.AssemblyName;
						

            // The server's returned QueryInfo replaces the local one, so any values the server
            // fills in are kept.
            queryInfo = associationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.QueryInfoServices.AddQueryInfo(associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, associationModel.EntityModel.EntityInfo.Name, associationModel.AssociationInfo.Name, queryInfo);
            // Each pass overwrites the model, so the returned model holds the last integration
            // method in the list.
            foreach (IntegrationMethodInfo integrationMethodInfo in queryInfo.IntegrationMethodInfos)
            {
                newAssociationQueryModel = new AssociationQueryModel(LogManager, associationModel.EntityModel.CollaborationModel, this, queryInfo, integrationMethodInfo);
            }
            // A query without integration methods still gets a model, with a null method.
            if (queryInfo.IntegrationMethodInfos.Count == 0)
            {
                newAssociationQueryModel = new AssociationQueryModel(LogManager, associationModel.EntityModel.CollaborationModel, this, queryInfo, null);
            }
			// Keeps the local list ordered by DisplayName without another fetch from the server.
			associationModel.AssociationInfo.QueryInfos.AddSorted(queryInfo, "DisplayName");
            return newAssociationQueryModel;
        }

        /// <summary>
        /// Derives a predefined method from an existing integration method of a query, with one
        /// chosen parameter used as the key.
        /// </summary>
        public AssociationQueryModel AddNewPredefinedMethod(string displayName, string description, LANSANIA.Adapter.Integration.OperationSemanticsFlag operationSemantics, QueryInfo queryInfo, IntegrationMethodInfo integrationMethodInfo, string integrationMethodParam)
        {
            AssociationQueryModel relViewModel = null;
            IIntegrationMethodInfoServices iimis;

            string captionName = CommonHelpers.FilterIdentifier(displayName);

            // Makes the name unique among the query's integration methods, using
            // "PredefinedMethod" as the prefix.
            captionName = CommonHelpers.CreateCaption(queryInfo.IntegrationMethodInfos, "PredefinedMethod", captionName);

            iimis = associationModel.EntityModel.CollaborationModel.CollaborationService.IntegrationMethodInfoServices;

            // Works on a clone so the source method is not changed, and keeps the source name as
            // BaseDocumentName.
            IntegrationMethodInfo newIMInfo = integrationMethodInfo.Clone();
            newIMInfo.BaseDocumentName = integrationMethodInfo.Name;
            newIMInfo.Name = captionName;
            newIMInfo.DisplayName = displayName;
            newIMInfo.Description = description;
            newIMInfo.OperationSemantics = operationSemantics;
            newIMInfo.IsPredefined = true;

            InvocationInfo iiNew = null;
            // Collects the parameters the new method keeps: the return value and the key
            // parameter.
            IntegrationParameterInfos ipis = new IntegrationParameterInfos();

            // Example: with parameters id, filter and a return value, and integrationMethodParam
            // "id", id becomes ByKeyValue, filter becomes ByFilterFreeValue, and the kept
            // parameters are id and the return value.
            foreach (IntegrationParameterInfo ipi in newIMInfo.IntegrationParameterInfos)
            {
                if (!ipi.IsRetval)
                {
                    iiNew = new InvocationInfo();
                    iiNew.Name = ipi.Name;
                    iiNew.DisplayName = ipi.DisplayName;
                    iiNew.Name = ipi.Name;
                    // The invocation keeps the parameter's original position.
                    iiNew.CustomPosition = ipi.Position;
                    iiNew.ConstValueActive = false;

                    // Any non-return parameter other than the chosen one is filled from a free
                    // filter value and is left out of the kept parameters.
                    if (integrationMethodParam != ipi.Name)
                    {
                        iiNew.InvocationType = LANSANIA.Server.Definition.Models.InvocationType.ByFilterFreeValue;
                    }
                    else
                    {
                        iiNew.InvocationType = LANSANIA.Server.Definition.Models.InvocationType.ByKeyValue;
                        ipis.Add(ipi);
                    }
                    newIMInfo.InvocationInfos.Add(iiNew);
                }
                else
                {
                    ipis.Add(ipi);
                }
            }


            // Replaces the cloned parameter list, so only the key parameter and the return value
            // stay on the method.
            newIMInfo.IntegrationParameterInfos = ipis;

            
			/// Save in DB
            newIMInfo = iimis.AddPredefinedIntegrationMethod (associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, associationModel.EntityModel.EntityInfo.Name, associationModel.AssociationInfo.Name, queryInfo.Name, ComponentType.Query, newIMInfo);

            // Wraps the server's saved copy of the method, not the local clone.
            relViewModel = new AssociationQueryModel (LogManager, associationModel.EntityModel.CollaborationModel, this, queryInfo, newIMInfo);

            return relViewModel;
        }
        #endregion

        public override void Export(string exportZipFileName)
        {
            // Exports all queries of this association to the zip file through the service's
            // ExportQueries.
            Export(new Providers.MultiExportOperationParameters(Service.ExportQueries, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, exportZipFileName));
        }

        public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
        {
            // topLevelRenames is passed through so that imported top-level items can be renamed.
            Import(new Providers.ImportOperationParameters(Service.ImportQueries, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, importZipFileName, topLevelRenames));
        }

        public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
        {
            Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, importFileName);
            // The base operation fills TopLevelDisplayNames and ReturnValue in the parameters
            // object, so both are read back only after this call.
            ValidateImportFile(parameters);
            topLevelDisplayNames = parameters.TopLevelDisplayNames;
            return (bool) parameters.ReturnValue;
        }
    }
}
