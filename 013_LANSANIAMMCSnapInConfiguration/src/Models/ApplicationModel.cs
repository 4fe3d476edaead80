/*
 * Wraps one application's configuration document for the snap-in and keeps it in step with the
 * collaboration's list of application infos. Updates and deletes go through the inherited Update
 * and Delete, which reach UpdateImp and DeleteImp here. An update pulls the entry from that list,
 * sends it to the service, reloads the server copy on a known conflict and always puts the current
 * document back. Entity and identity child models are built fresh on each property read, and
 * GetIdentityProviders searches across them.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	using System.Collections;
	using LANSANIA.Diagnostics.Logging;
	using LANSANIA.Server.Definition.Services;
	using LANSANIA.Server.Definition.Models;
	using LANSANIA.Server.Definition.Models.Base;
	using LANSANIA.Server.Definition.Models.Contexts;
	using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
	using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
	using LANSANIA.Server.Definition.Services.Common;
	using LANSANIA.Server.Definition.Services.Exceptions;
	
	public class ApplicationModel : BaseCollaborationDocumentModel
	{
		private ApplicationsModel applicationsModel = null;
		private string name = null;
		public ApplicationModel(LogManager logManager, CollaborationModel collaborationModel, ApplicationsModel applicationsModel, ApplicationInfo applicationInfo) : base(logManager, applicationInfo, collaborationModel)
		{
			this.applicationsModel = applicationsModel;
			// The name is taken once here and used as the key for every service call, even if the
			// document's own Name changes later.
			this.name = (applicationInfo as NamedConfigurationModelBase).Name;
			this.Initialize();
		}
		private void Initialize()
		{
			// Deleting and exporting need an admin user, while updating is allowed for an
			// application user.
			this.DeleteProtectionLevel = ProtectionLevel.AdminUser;
			this.UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
			this.ExportProtectionLevel = ProtectionLevel.AdminUser;
		}
		internal void UpdateApplicationInfo()
		{
			this.Update(null);
		}
		protected override void UpdateImp(BaseOperationParameters operationParameters)
		{
			this.CanUpdate(true);
			// The entry is removed before the service call so that the finally block can add back
			// whichever document ends up current, replacing the entry rather than adding a second
			// one.
			ApplicationInfo o = this.CollaborationModel.CollaborationInfo.ApplicationInfos[this.Document.Name];
			this.CollaborationModel.CollaborationInfo.ApplicationInfos.Remove(o);
			ContextBase context = this.Document.Context as ContextBase;
			// The document is stamped with the modification date held by its context before it is
			// sent.
			this.Document.DateModified = context.DateModified;
			IApplicationInfoServices service = this.Document.Service as IApplicationInfoServices;
			try
			{
				this.Document = service.UpdateApplicationInfo(this.name, this.Document);
			}
			catch (SynchronizationConflictException)
			{
				// On a conflict, the server's copy is loaded under the stored name so the model
				// shows the server state, and the exception is then rethrown to the caller.
				this.Document = service.GetApplicationInfo(this.name);
				throw;
			}
			catch (NamingConflictException)
			{
				this.Document = service.GetApplicationInfo(this.name);
				throw;
			}
			catch (LicenseException)
			{
				this.Document = service.GetApplicationInfo(this.name);
				throw;
			}
			finally
			{
				// This runs on success and on any failure, so for other exception types the
				// unchanged document goes back into the list.
				this.CollaborationModel.CollaborationInfo.ApplicationInfos.Add(this.Document);
			}
		}
		internal void DeleteApplicationInfo()
		{
			this.Delete(null);
		}
		protected override void DeleteImp(BaseOperationParameters operationParameters)
		{
			this.CanDelete(true);
			ICollaborationService collaborationService = this.CollaborationModel.CollaborationService;
			if (collaborationService != null)
			{
				// The entry is removed locally only after the server delete returns without
				// throwing, and nothing happens when there is no collaboration service.
				collaborationService.ApplicationInfoServices.DeleteApplicationInfo(this.name);
				ApplicationInfo o = this.CollaborationModel.CollaborationInfo.ApplicationInfos[this.Document.Name];
				this.CollaborationModel.CollaborationInfo.ApplicationInfos.Remove(o);
			}
		}
		internal ApplicationInfo Document
		{
			get { return base.Document as ApplicationInfo; }
			set { base.Document = value; }
		}
		internal IApplicationInfoServices Service
		{
			get { return base.Service as IApplicationInfoServices; }
		}
		public ApplicationInfo ApplicationInfo
		{
			get	{ return this.Document; }
		}
		public EntitiesModel EntitiesModel
		{
			// Each read builds a new wrapper over the current EntityInfos, so callers should keep
			// the result rather than reading this again.
			get { return new EntitiesModel(this.LogManager, this.ApplicationInfo.EntityInfos, this.CollaborationModel, this); }
		}
		public IdentitiesModel IdentitiesModel
		{
			get { return new IdentitiesModel(this.LogManager, this.ApplicationInfo.IdentityInfos, this.CollaborationModel, this); }
		}
		/// <summary>
		/// The result lists each matching entity, followed by its matching associations, and
		/// identities come after all entities: an entity A with one provider association and an
		/// identity X gives A, A's association, X.
		/// </summary>
		public IIdentityProviderModel[] GetIdentityProviders()
		{
			ArrayList list = new ArrayList();
			EntitiesModel entitiesModel = this.EntitiesModel;
			for (int i = 0; i < this.EntitiesModel.Count; i++)
			{
				EntityModel entityModel = entitiesModel.GetModel(i);
				if (entityModel.IsIdentityProvider)
				{
					list.Add(entityModel);
				}
				AssociationsModel associationsModel = entityModel.AssociationsModel;
				for (int j = 0; j < associationsModel.Count; j++)
				{
					AssociationModel associationModel = associationsModel.GetModel(j);
					if (associationModel.IsIdentityProvider)
					{
						list.Add(associationModel);
					}
				}
			}
			IdentitiesModel identitiesModel = this.IdentitiesModel;
			for (int k = 0; k < identitiesModel.Count; k++)
			{
				IdentityModel identityModel = identitiesModel.GetModel(k);
				if (identityModel.IsIdentityProvider)
				{
					list.Add(identityModel);
				}
			}
			// A typed array is built, so any element that does not implement
			// IIdentityProviderModel would throw InvalidCastException here.
			return (IIdentityProviderModel[])list.ToArray(typeof(IIdentityProviderModel));
		}

		public override void Export(string exportZipFileName)
		{
			// The service's ExportApplication is passed along with the name and target zip path,
			// and the inherited Export runs it.
			Export(new Providers.ExportOperationParameters(Service.ExportApplication, Name, exportZipFileName));
		}
	}
}
