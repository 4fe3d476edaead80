/*
 * Manages the list of queries under one entity of an application in a collaboration, calling that
 * collaboration's query and integration-method services and keeping the entity's QueryInfos in
 * step with the server. Adding a query or a predefined method first registers it on the server and
 * then builds EntityQueryModel objects from what the server returns. Import, export and
 * import-file validation are delegated to the base collection through operation-parameter objects
 * carrying the application and entity names. Import and export both require AdminUser.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	#region Using


	using LANSANIA.Diagnostics;
	using LANSANIA.Diagnostics.Logging;
	using LANSANIA.Server.Definition;
	using LANSANIA.Server.Definition.Models;
	using LANSANIA.Server.Definition.Models.Contexts;
	using LANSANIA.Server.Definition.Services;

	using LANSANIA.MMC.SnapIn.Configuration.Misc;
	using LANSANIA.MMC.SnapIn.Configuration.Models;

	#endregion

	public class EntityQueriesModel : BaseCollaborationDocumentModelCollection
	{
		private EntityModel entityModel;

		public EntityQueriesModel(LogManager logManager, QueryInfos queryInfos, EntityModel entityModel)
			:
			base(logManager, queryInfos, entityModel.CollaborationModel)
		{
			this.entityModel = entityModel;
			Initialize();
		}

		private void Initialize()
		{
			ImportProtectionLevel = Helpers.ProtectionLevel.AdminUser;
			ExportProtectionLevel = Helpers.ProtectionLevel.AdminUser;
		}

		public EntityModel EntityModel
		{
			get { return entityModel; }
		}

		public QueryInfos EntityQueryInfos
		{
			get { return entityModel.EntityInfo.QueryInfos; }
		}

		/// <summary>
		/// Joins the application's and entity's component names with a dot, e.g. "Sales" and
		/// "Order" give "Sales.Order".
		/// </summary>
		public string ParentPath
		{
			get { return entityModel.ApplicationModel.ApplicationInfo.ComponentName+"."+entityModel.EntityInfo.ComponentName; }
		}

		internal IQueryInfoServices Service
		{
			get
			{
				// Returns null when the base service is not an IQueryInfoServices.
				return base.Service as IQueryInfoServices;
			}
		}

		/// <summary>
		/// Replaces the entity's query list with the result of ReloadQueryInfos; Refresh below does
		/// the same through GetQueryInfos.
		/// </summary>
		public void Update()
		{
			try
			{
				entityModel.EntityInfo.QueryInfos = entityModel.ApplicationModel.CollaborationModel.CollaborationService.QueryInfoServices.ReloadQueryInfos(
					entityModel.ApplicationModel.ApplicationInfo.Name,
					entityModel.EntityInfo.Name);
			}
			catch (System.Net.Sockets.SocketException)
			{
				throw new Exceptions.ConnectionException("AIS Server not available");
			}
		}

		public override void Refresh()
		{
			try
			{
				entityModel.EntityInfo.QueryInfos = entityModel.ApplicationModel.CollaborationModel.CollaborationService.QueryInfoServices.GetQueryInfos(
					entityModel.ApplicationModel.ApplicationInfo.Name,
					entityModel.EntityInfo.Name);
			}
			catch (System.Net.Sockets.SocketException)
			{
				throw new Exceptions.ConnectionException("AIS Server not available");
			}
		}

		/// <summary>
		/// Returns the entity's live query list rather than a copy, so assignments made by Update
		/// and Refresh are seen here.
		/// </summary>
		public override DocumentCollectionBase Infos
		{
			get { return entityModel.EntityInfo.QueryInfos; }
		}

		protected override DocumentCollectionBase CreateInfos()
		{
			return new QueryInfos();
		}

		protected override DocumentBase CreateChildInfo()
		{
			return new QueryInfo();
		}

		/// <summary>
		/// Predefined integration methods are registered under the query name the server returned,
		/// so they attach to the query as the server stored it.
		/// </summary>
		protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
		{
			DocumentBase documentBaseResult;
			QueryInfo queryInfo = (QueryInfo)documentBase;
			documentBaseResult = entityModel.ApplicationModel.CollaborationModel.CollaborationService.QueryInfoServices.AddQueryInfo(
				entityModel.ApplicationModel.ApplicationInfo.Name,
				entityModel.EntityInfo.Name,
				queryInfo);
			foreach (IntegrationMethodInfo integrationMethodInfo in queryInfo.IntegrationMethodInfos)
			{
				if (integrationMethodInfo.IsPredefined)
				{
					entityModel.ApplicationModel.CollaborationModel.CollaborationService.IntegrationMethodInfoServices.AddPredefinedIntegrationMethod(
						entityModel.ApplicationModel.ApplicationInfo.Name,
						entityModel.EntityInfo.Name,
						documentBaseResult.Name,
						ComponentType.Query,
						integrationMethodInfo);
				}
			}

			return documentBaseResult;
		}

		public EntityQueryModel AddNewQuery(string displayName, string description, Server.Definition.Models.AssemblySource.Proxies.AssemblyComponentProxy queryAssemblyInfo)
		{
			QueryInfo queryInfo;
			EntityQueryModel entityQueryModel = null;

			// The query name comes from the display name through FilterIdentifier and then
			// CreateCaption against the existing queries, while the display name is stored
			// unchanged.
			string captionString = CommonHelpers.FilterIdentifier(displayName);
			captionString = CommonHelpers.CreateCaption(EntityQueryInfos, "Query", captionString);
			queryInfo = new QueryInfo();
			queryInfo.Name = captionString;
			queryInfo.DisplayName = displayName;
			queryInfo.Description = description;
			queryInfo.Configuration = "";
			queryInfo.ComponentName = queryAssemblyInfo.Name;
			queryInfo.ComponentParent = queryAssemblyInfo.ComponentParent;
			queryInfo.AssemblyName = queryAssemblyInfo.AssemblyName;
			queryInfo = entityModel.ApplicationModel.CollaborationModel.CollaborationService.QueryInfoServices.AddQueryInfo(
				entityModel.ApplicationModel.ApplicationInfo.Name, entityModel.EntityInfo.Name, queryInfo);

			// When the server's query has several integration methods, the model for the last one
			// is returned; when it has none, a model with no method is built instead.
			foreach (IntegrationMethodInfo integrationMethodInfo in queryInfo.IntegrationMethodInfos)
			{
				entityQueryModel = new EntityQueryModel(LogManager, entityModel.CollaborationModel, this, queryInfo, integrationMethodInfo);
			}

			if (queryInfo.IntegrationMethodInfos.Count == 0)
			{
				entityQueryModel = new EntityQueryModel(LogManager, entityModel.CollaborationModel, this, queryInfo, null);
			}

			// The local list is updated only after the server accepts the query, and it is
			// inserted in DisplayName order.
			entityModel.EntityInfo.QueryInfos.AddSorted(queryInfo, "DisplayName");

			return entityQueryModel;
		}

		public EntityQueryModel AddNewPredefinedMethod(string displayName, string description, Adapter.Integration.OperationSemanticsFlag operationSemantics, QueryInfo queryInfo, IntegrationMethodInfo integrationMethodInfo, string integrationMethodParam)
		{
			EntityQueryModel entityQueryModel = null;
			IIntegrationMethodInfoServices integrationMethodInfoService = entityModel.CollaborationModel.CollaborationService.IntegrationMethodInfoServices;
			// Builds a new method from a clone of the template and records the template's name as
			// BaseDocumentName.
			IntegrationMethodInfo newIntegrationMethodInfo = integrationMethodInfo.Clone();
			newIntegrationMethodInfo.BaseDocumentName = integrationMethodInfo.Name;

			string captionString = CommonHelpers.FilterIdentifier(displayName);
			captionString = CommonHelpers.CreateCaption(queryInfo.IntegrationMethodInfos, "PredefinedMethod", captionString);

			newIntegrationMethodInfo.Name = captionString;
			newIntegrationMethodInfo.DisplayName = displayName;
			newIntegrationMethodInfo.Description = description;
			newIntegrationMethodInfo.OperationSemantics = operationSemantics;
			newIntegrationMethodInfo.IsPredefined = true;

			InvocationInfo invocationInfo = null;
			IntegrationParameterInfos integrationParameterInfos = new IntegrationParameterInfos();

			// Return values stay as parameters. Every other parameter becomes an invocation at its
			// own position: the one named by integrationMethodParam is ParameterAccess and kept as
			// a parameter, and the rest are Custom and dropped. Example: template parameters id,
			// filter and a return value with integrationMethodParam "filter" give parameters
			// filter and the return value, and invocations id (Custom) and filter
			// (ParameterAccess).
			foreach (IntegrationParameterInfo integrationParameterInfo in
				integrationMethodInfo.IntegrationParameterInfos)
			{
				if (integrationParameterInfo.IsRetval)
				{
					integrationParameterInfos.Add(integrationParameterInfo);
				}
				else
				{
					invocationInfo = new InvocationInfo();
					invocationInfo.Name = integrationParameterInfo.Name;
					invocationInfo.DisplayName = integrationParameterInfo.DisplayName;
					invocationInfo.CustomPosition = integrationParameterInfo.Position;
					invocationInfo.ConstValueActive = false;

					if (integrationMethodParam != integrationParameterInfo.Name)
					{
						invocationInfo.InvocationType = InvocationType.Custom;
					}
					else
					{
						invocationInfo.InvocationType = InvocationType.ParameterAccess;
						integrationParameterInfos.Add(integrationParameterInfo);
					}

					newIntegrationMethodInfo.InvocationInfos.Add(invocationInfo);
				}
			}

			newIntegrationMethodInfo.IntegrationParameterInfos = integrationParameterInfos;
			// The returned model uses the method as registered by the server, not the local draft.
			newIntegrationMethodInfo = integrationMethodInfoService.AddPredefinedIntegrationMethod(
				entityModel.ApplicationModel.ApplicationInfo.Name,
				entityModel.EntityInfo.Name,
				queryInfo.Name,
				ComponentType.Query,
				newIntegrationMethodInfo);

			entityQueryModel = new EntityQueryModel(LogManager, entityModel.CollaborationModel, this, queryInfo, newIntegrationMethodInfo);

			return entityQueryModel;
		}

		public override void Export(string exportZipFileName)
		{
			Export(new Providers.MultiExportOperationParameters(Service.ExportQueries, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, exportZipFileName));
		}

		public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
		{
			Import(new Providers.ImportOperationParameters(Service.ImportQueries, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, importZipFileName, topLevelRenames));
		}

		/// <summary>
		/// The base call fills the parameters object, and the display names and result are read
		/// back from it afterwards.
		/// </summary>
		public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
		{
			Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, importFileName);
			ValidateImportFile(parameters);
			topLevelDisplayNames = parameters.TopLevelDisplayNames;
			return (bool) parameters.ReturnValue;
		}
	}
}
