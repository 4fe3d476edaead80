/*
 * Keeps one service definition of an association in step with the server. The model wraps a
 * ServiceInfo document, and the base document model's Update and Delete run the UpdateImp and
 * DeleteImp overrides here. The owning AssociationServicesModel supplies the application, entity
 * and association names that address the service on the server. It also holds the local
 * collections that these methods edit. An update replaces the cached ServiceInfo with the server's
 * answer, while a delete removes the service on the server and then from the local list.
 */
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Definition.Models.Contexts;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	public class AssociationServiceModel : BaseCollaborationDocumentModel
	{
		private AssociationServicesModel associationServicesModel;
		/// <summary>
		/// Captured once from the constructor's ServiceInfo; the server calls keep using this name
		/// even if the document's Name changes later.
		/// </summary>
		private string name;

		public AssociationServiceModel(
				LogManager logManager, 
				CollaborationModel collaborationModel, 
				AssociationServicesModel associationServicesModel, 
				ServiceInfo serviceInfo)
				: base(logManager, serviceInfo, collaborationModel)
		{
			this.associationServicesModel = associationServicesModel;
			this.name = serviceInfo.Name;
			this.Initialize();
		}

		private void Initialize()
		{
			// Deleting and exporting need the admin level, while updating needs only the
			// application-user level.
			this.DeleteProtectionLevel = ProtectionLevel.AdminUser;
			this.UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
			this.ExportProtectionLevel = ProtectionLevel.AdminUser;
		}

		internal void UpdateAssociationServiceInfo()
		{
			// No operation parameters are passed; UpdateImp does not read its argument.
			this.Update(null);
		}

		protected override void UpdateImp(BaseOperationParameters operationParameters)
		{
			// Permission check, run before any local collection is changed.
			this.CanUpdate(true);
			
			ServiceInfo serviceInfoPreviousVersion;

			IServiceInfoServices serviceInfoService = null;

			// The old entry is looked up by the document's current name and taken out of the
			// association's list. The finally block then adds the refreshed copy instead of a
			// second one.
			serviceInfoPreviousVersion = this.associationServicesModel.AssociationModel.AssociationInfo.ServiceInfos[this.Document.Name];
			this.associationServicesModel.AssociationModel.AssociationInfo.ServiceInfos.Remove(serviceInfoPreviousVersion);

			ContextBase context = this.Document.Context as ContextBase;
			// Copies the modification time held by the document's context into DateModified before
			// the document is sent to the server.
			this.Document.DateModified = context.DateModified;

			// Reached through the ServiceInfo property, which returns the current Document.
			serviceInfoService = this.ServiceInfo.Service as IServiceInfoServices;
			try
			{
				// On success, the copy returned by the server replaces the local document.
				this.Document = serviceInfoService.UpdateServiceInfo(
					this.associationServicesModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
					this.associationServicesModel.AssociationModel.EntityModel.EntityInfo.Name,
					this.associationServicesModel.AssociationModel.AssociationInfo.Name,
					this.name,
					this.Document);
			}
			catch (SynchronizationConflictException)
			{
				// For each of the three known conflicts, the stored server copy is reloaded so the
				// model shows the server's state, and then the exception goes on to the caller.
				this.Document = serviceInfoService.GetServiceInfo(
					this.associationServicesModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
					this.associationServicesModel.AssociationModel.EntityModel.EntityInfo.Name,
					this.associationServicesModel.AssociationModel.AssociationInfo.Name,
					this.name);

				throw;
			}
			catch (NamingConflictException)
			{
				this.Document = serviceInfoService.GetServiceInfo(
					this.associationServicesModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
					this.associationServicesModel.AssociationModel.EntityModel.EntityInfo.Name,
					this.associationServicesModel.AssociationModel.AssociationInfo.Name,
					this.name);

				throw;
			}
			catch (LicenseException)
			{
				this.Document = serviceInfoService.GetServiceInfo(
					this.associationServicesModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
					this.associationServicesModel.AssociationModel.EntityModel.EntityInfo.Name,
					this.associationServicesModel.AssociationModel.AssociationInfo.Name,
					this.name);

				throw;
			}
			finally
			{
				// Runs on success and on failure, so the collection gets back an entry for this
				// service: the server's result, the reloaded copy, or the unchanged local document
				// for any other exception.
				this.associationServicesModel.AssociationServiceInfos.Add(this.Document);
			}

		}

		internal void DeleteAssociationServiceInfo()
		{
			this.Delete(null);
		}

		protected override void DeleteImp(BaseOperationParameters operationParameters)
		{

			this.CanDelete(true);

			ICollaborationService collaborationService = this.associationServicesModel.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService;
			// Without a collaboration service, neither the server nor the local list is touched.
			if (collaborationService != null)
			{
				collaborationService.ServiceInfoServices.DeleteServiceInfo(
					this.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
					this.associationServicesModel.AssociationModel.EntityModel.EntityInfo.Name,
					this.AssociationModel.AssociationInfo.Name,
					this.name);

				// The local entry is removed only after the server delete returns, so an exception
				// from DeleteServiceInfo leaves the list as it was.
				ServiceInfo serviceInfo = this.AssociationModel.AssociationServicesModel.AssociationServiceInfos[Document.Name];
				this.AssociationModel.AssociationServicesModel.AssociationServiceInfos.Remove(serviceInfo);
			}
		}

		/// <summary>
		/// Hides the base Document with a ServiceInfo-typed view; the getter yields null if the
		/// base document is not a ServiceInfo.
		/// </summary>
		internal new ServiceInfo Document
		{
			get
			{
				return base.Document as ServiceInfo;
			}
			set
			{
				base.Document = value;
			}
		}

		internal new IServiceInfoServices Service
		{
			get
			{
				return base.Service as IServiceInfoServices;
			}
		}

		public AssociationModel AssociationModel
		{
			get
			{
				return this.associationServicesModel.AssociationModel;
			}
		}

		public ServiceInfo ServiceInfo
		{
			get
			{
				return this.Document;
			}
		}

		public override void Export(string exportZipFileName)
		{
			// Exports through the service's export service, addressed by the same application,
			// entity and association path as the update and delete calls, plus Name, into the
			// given zip file.
			Export(new Providers.ExportOperationParameters(Service.ExportService, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, Name, exportZipFileName));
		}
	}
}
