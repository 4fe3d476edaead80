/*
 * Model for the associations of one entity, kept in the entity's EntityInfo.AssociationInfos and
 * addressed on the server by the application's Name and the entity's Name. Refresh and Update
 * replace that collection with one fetched from the association service. AddNewAssociation derives
 * a name through CommonHelpers, registers the record on the server and inserts the server's copy
 * sorted by DisplayName. Export, Import and ValidateImportFile pass the service methods plus both
 * names to the base operations, which run under AdminUser protection.
 */
#region using

using System.Net.Sockets;

using LANSANIA.Diagnostics.Logging;

using LANSANIA.Transformation.UI;

using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Misc;

#endregion

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	/// <summary>
	/// Entity Associations
	/// </summary>
	public class AssociationsModel : BaseCollaborationDocumentModelCollection
	{
		/// <summary>
		/// Every property and server call reads through this entity, so it is set before
		/// Initialize, and a null entity makes them throw.
		/// </summary>
		private EntityModel entityModel;
		public AssociationsModel(LogManager logManager, AssociationInfos associationInfos, CollaborationModel collaborationModel, EntityModel entityModel)
			: base(logManager, associationInfos, collaborationModel)
		{
			this.entityModel = entityModel;
			Initialize();
		}

		private void Initialize()
		{
			ImportProtectionLevel = ProtectionLevel.AdminUser;
			ExportProtectionLevel = ProtectionLevel.AdminUser;
		}

		public ApplicationModel ApplicationModel
		{
			get { return entityModel.ApplicationModel; }
		}

		public EntityModel EntityModel
		{
			get { return entityModel; }
		}

		public AssociationInfos AssociationInfos
		{
			get { return entityModel.EntityInfo.AssociationInfos; }
		}

		/// <summary>
		/// This uses ComponentName, not Name: application component "Sales" and entity component
		/// "Customer" give "Sales.Customer".
		/// </summary>
		public string ParentPath
		{
			get { return entityModel.ApplicationModel.ApplicationInfo.ComponentName + "." + entityModel.EntityInfo.ComponentName; }
		}

		internal IAssociationInfoServices Service
		{
			get { return base.Service as IAssociationInfoServices; }
		}

		public void Update()
		{
			try
			{
				// The result replaces the entity's collection object rather than filling it, and a
				// SocketException surfaces as a ConnectionException.
				entityModel.EntityInfo.AssociationInfos =
					this.CollaborationModel.CollaborationService.AssociationInfoServices.ReloadAssociationInfos(
					entityModel.ApplicationModel.ApplicationInfo.Name, entityModel.EntityInfo.Name);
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
				entityModel.EntityInfo.AssociationInfos =
					this.CollaborationModel.CollaborationService.AssociationInfoServices.GetAssociationInfos(
					entityModel.ApplicationModel.ApplicationInfo.Name, entityModel.EntityInfo.Name);
			}
			catch (SocketException)
			{
				throw new ConnectionException("AIS Server not available");
			}
		}

		public override DocumentCollectionBase Infos
		{
			get { return entityModel.EntityInfo.AssociationInfos; }
		}

		protected override DocumentCollectionBase CreateInfos()
		{
			return new AssociationInfos();
		}

		protected override DocumentBase CreateChildInfo()
		{
			return new AssociationInfo();
		}

		protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
		{
			DocumentBase childInfo =
				this.CollaborationModel.CollaborationService.AssociationInfoServices.AddAssociationInfo(
				entityModel.ApplicationModel.ApplicationInfo.Name, entityModel.EntityInfo.Name, (AssociationInfo)documentBase);

			return childInfo;
		}

		#region control functions

		public AssociationModel AddNewAssociation(string displayName, string description, AssemblyComponentProxy associationAssemblyInfo)
		{
			// The display name is first filtered into an identifier, then passed to CreateCaption
			// together with the existing AssociationInfos and "Association"; DisplayName keeps the
			// text as typed.
			string name = CommonHelpers.FilterIdentifier(displayName);
			name = CommonHelpers.CreateCaption(this.AssociationInfos, "Association", name);

			// The record is built directly instead of through CreateChildInfo and
			// AddChildInfoService, though it ends in the same AddAssociationInfo server call.
			AssociationInfo associationInfo = new AssociationInfo();
			associationInfo.Name = name;
			associationInfo.DisplayName = displayName;
			associationInfo.Description = description;
			associationInfo.Configuration = "";

			associationInfo.ComponentName = associationAssemblyInfo.Name;
			associationInfo.ComponentParent = associationAssemblyInfo.ComponentParent;
			associationInfo.AssemblyName = associationAssemblyInfo.AssemblyName;

			

			associationInfo = this.CollaborationModel.CollaborationService.AssociationInfoServices.AddAssociationInfo(entityModel.ApplicationModel.ApplicationInfo.Name,
				entityModel.EntityInfo.Name,
				associationInfo);

			// The model's parent is entityModel.AssociationsModel, whereas GetModel passes this.
			// The record is sorted into the collection only after the server call returns, so a
			// throwing call leaves the list unchanged.
			AssociationModel associationModel = new AssociationModel(LogManager, entityModel.CollaborationModel, entityModel.AssociationsModel, associationInfo);

			entityModel.EntityInfo.AssociationInfos.AddSorted(associationInfo, "DisplayName");

			return associationModel;
		}

		public AssociationModel GetModel(int index)
		{
			// This wraps the association at index in the entity's current collection, and each
			// call creates a new AssociationModel.
			return new AssociationModel(LogManager, this.CollaborationModel, this, this.AssociationInfos[index]);
		}


		#endregion


		public override void Export(string exportZipFileName)
		{
			// The application and entity Names scope the operation to this entity's associations.
			Export(new Providers.MultiExportOperationParameters(Service.ExportAssociations, ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, exportZipFileName));
		}

		public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
		{
			Import(new Providers.ImportOperationParameters(Service.ImportAssociations, ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, importZipFileName, topLevelRenames));
		}

		public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
		{
			Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, importFileName);
			ValidateImportFile(parameters);
			topLevelDisplayNames = parameters.TopLevelDisplayNames;
			return (bool) parameters.ReturnValue;
		}
	}
}
