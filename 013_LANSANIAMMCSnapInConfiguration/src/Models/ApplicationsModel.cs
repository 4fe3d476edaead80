/*
 * Model for the top-level applications, whose live collection sits in
 * CollaborationModel.CollaborationInfo.ApplicationInfos rather than in a field here. Refresh and
 * Update swap in a collection fetched from the application service. AddNewApplication builds a
 * record through the base CreateChildInfo, registers it on the server and sorts the server's copy
 * into that collection. Export, Import and ValidateImportFile hand service methods to the base
 * operations, guarded by the AdminUser protection level.
 */
#region using

using System.Net.Sockets;

using LANSANIA.Diagnostics.Logging;

using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;

#endregion

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	public class ApplicationsModel : BaseCollaborationDocumentModelCollection
	{
		public ApplicationsModel(LogManager logManager, CollaborationModel collaborationModel, ApplicationInfos applicationInfos)
			: base(logManager, applicationInfos, collaborationModel)
		{
			Initialize();
		}

		private void Initialize()
		{
			// Initialize runs from the constructor, so the AdminUser level is in place before any
			// Import or Export call.
			this.ImportProtectionLevel = ProtectionLevel.AdminUser;
			this.ExportProtectionLevel = ProtectionLevel.AdminUser;
		}

		/// <summary>
		/// This is read through CollaborationModel each time, so after Refresh or Update it returns
		/// the new collection, while a reference held from earlier keeps the old one.
		/// </summary>
		public ApplicationInfos ApplicationInfos
		{
			get { return this.CollaborationModel.CollaborationInfo.ApplicationInfos; }
		}

		internal IApplicationInfoServices Service
		{
			get { return base.Service as IApplicationInfoServices; }
		}

		public void Update()
		{
			try
			{
				// Update uses ReloadApplicationInfos and Refresh uses GetApplicationInfos. Both
				// replace the collection object and turn a SocketException into a
				// ConnectionException without passing the socket exception along.
				this.CollaborationModel.CollaborationInfo.ApplicationInfos =
					this.CollaborationModel.CollaborationService.ApplicationInfoServices.ReloadApplicationInfos();
			}
			catch (SocketException)
			{
				throw new ConnectionException("AIS Server not available");
			}
		}

		public override void Refresh()
		{
			try
			{
				this.CollaborationModel.CollaborationInfo.ApplicationInfos =
					this.CollaborationModel.CollaborationService.ApplicationInfoServices.GetApplicationInfos();
			}
			catch (SocketException)
			{
				throw new ConnectionException("AIS Server not available");
			}
		}

		public override DocumentCollectionBase Infos
		{
			get { return this.CollaborationModel.CollaborationInfo.ApplicationInfos; }
		}

		protected override DocumentCollectionBase CreateInfos()
		{
			return new ApplicationInfos();
		}

		protected override DocumentBase CreateChildInfo()
		{
			return new ApplicationInfo();
		}

		protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
		{
			DocumentBase childInfo =
				this.CollaborationModel.CollaborationService.ApplicationInfoServices.AddApplicationInfo((ApplicationInfo)documentBase);

			return childInfo;
		}

		#region control functions

		public ApplicationModel AddNewApplication(string displayName, string description, string email, AssemblyComponentProxy adapterInfo)
		{
			// The name is derived in the base CreateChildInfo overload. Configuration starts
			// empty, and the component name, parent, assembly name and relative assembly path are
			// copied from the chosen adapter proxy.
			ApplicationInfo applicationInfo = (ApplicationInfo)CreateChildInfo(displayName, "Application", description);
			applicationInfo.Configuration = "";
			applicationInfo.Email = email;
			applicationInfo.ComponentName = adapterInfo.Name;
			applicationInfo.ComponentParent = adapterInfo.ComponentParent;
			applicationInfo.AssemblyName = adapterInfo.AssemblyName;
			applicationInfo.AssemblyPath = adapterInfo.AssemblyProxy.RelativePath;

			// The server's returned object replaces the local one, so the collection and the new
			// ApplicationModel hold what the server stored.
			applicationInfo = (ApplicationInfo)AddChildInfoService(applicationInfo);

			this.Infos.AddSorted(applicationInfo, "DisplayName");

			ApplicationModel applicationModel = new ApplicationModel(LogManager, this.CollaborationModel, this, applicationInfo);
			return applicationModel;
		}

		public ApplicationModel GetModel(int index)
		{
			// This builds a fresh ApplicationModel on every call, so two calls with the same index
			// give separate wrappers over one ApplicationInfo.
			return new ApplicationModel(LogManager, this.CollaborationModel, this, this.ApplicationInfos[index]);
		}


		#endregion

		public override void Export(string exportZipFileName)
		{
			Export(new Providers.MultiExportOperationParameters(Service.ExportApplications, exportZipFileName));
		}

		public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
		{
			Import(new Providers.ImportOperationParameters(Service.ImportApplications, importZipFileName, topLevelRenames));
		}

		public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
		{
			Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, importFileName);
			ValidateImportFile(parameters);
			// These values are read only after the base ValidateImportFile call, and ReturnValue
			// is cast straight to bool.
			topLevelDisplayNames = parameters.TopLevelDisplayNames;
			return (bool) parameters.ReturnValue;
		}
	}
}
