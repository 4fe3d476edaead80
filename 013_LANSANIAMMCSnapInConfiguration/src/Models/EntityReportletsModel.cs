/*
 * Model for the reportlets of one entity, stored in EntityInfo.ReportletInfos and addressed on the
 * server by application Name and entity Name. Its collaboration model is taken from the entity,
 * and server calls go through entityModel.ApplicationModel.CollaborationModel rather than this
 * model's own CollaborationModel. Refresh and Update replace the collection from the reportlet
 * service. AddNewReportlet names, registers and sorts in a new record. Export, Import and
 * ValidateImportFile forward the service methods with both names under AdminUser protection.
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
using LANSANIA.MMC.SnapIn.Configuration.Misc;
#endregion

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	/// <summary>
	/// Entity Reportlets
	/// </summary>
	public class EntityReportletsModel : BaseCollaborationDocumentModelCollection
	{
		private EntityModel entityModel;
		/// <summary>
		/// entityModel is dereferenced in the base call, so a null entity throws before the field
		/// is set.
		/// </summary>
		public EntityReportletsModel(LogManager logManager, ReportletInfos reportletInfos, EntityModel entityModel)
			: base(logManager, reportletInfos, entityModel.CollaborationModel)
		{
			this.entityModel = entityModel;
			Initialize();
		}

		private void Initialize()
		{
			ImportProtectionLevel = ProtectionLevel.AdminUser;
			ExportProtectionLevel = ProtectionLevel.AdminUser;
		}

		public EntityModel EntityModel
		{
			get { return entityModel; }
		}

		public ReportletInfos EntityReportletInfos
		{
			get { return entityModel.EntityInfo.ReportletInfos; }
		}

		public string ParentPath
		{
			// Component names, not Names, are joined with a dot, so "Sales" and "Invoice" give
			// "Sales.Invoice".
			get { return entityModel.ApplicationModel.ApplicationInfo.ComponentName + "." + entityModel.EntityInfo.ComponentName; }
		}

		internal IReportletInfoServices Service
		{
			get { return base.Service as IReportletInfoServices; }
		}

		public void Update()
		{
			try
			{
				// Both Update and Refresh replace the collection object, so code holding the old
				// ReportletInfos keeps a stale list. Socket failures become a ConnectionException.
				entityModel.EntityInfo.ReportletInfos =
					entityModel.ApplicationModel.CollaborationModel.CollaborationService.ReportletInfoServices.ReloadReportletInfos(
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
				entityModel.EntityInfo.ReportletInfos = entityModel.ApplicationModel.CollaborationModel.CollaborationService.ReportletInfoServices.GetReportletInfos(
					entityModel.ApplicationModel.ApplicationInfo.Name, entityModel.EntityInfo.Name);
			}
			catch (SocketException)
			{
				throw new ConnectionException("AIS Server not available");
			}
		}

		public override DocumentCollectionBase Infos
		{
			get { return entityModel.EntityInfo.ReportletInfos; }
		}

		protected override DocumentCollectionBase CreateInfos()
		{
			return new ReportletInfos();
		}

		protected override DocumentBase CreateChildInfo()
		{
			return new ReportletInfo();
		}

		protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
		{
			// This is the base class's path for adding a child, while AddNewReportlet below makes
			// the same service call directly.
			DocumentBase childInfo = entityModel.ApplicationModel.CollaborationModel.CollaborationService.ReportletInfoServices.AddReportletInfo(entityModel.ApplicationModel.ApplicationInfo.Name,entityModel.EntityInfo.Name, (ReportletInfo)documentBase);
			return childInfo;
		}

		public EntityReportletModel AddNewReportlet(string displayName, string description, AssemblyComponentProxy reportAssemblyInfo)
		{
			ReportletInfo reportletInfo;

			// The name comes from the display name filtered to an identifier and then passed to
			// CreateCaption with the existing reportlets and "Reportlet"; DisplayName keeps the
			// text as typed.
			string reportletName = CommonHelpers.FilterIdentifier(displayName);
			reportletName = CommonHelpers.CreateCaption(this.EntityReportletInfos, "Reportlet", reportletName);
			reportletInfo = new ReportletInfo();
			reportletInfo.Name = reportletName;
			reportletInfo.DisplayName = displayName;
			reportletInfo.Description = description;
			reportletInfo.Configuration = "";
			reportletInfo.ComponentName = reportAssemblyInfo.Name;
			reportletInfo.ComponentParent = reportAssemblyInfo.ComponentParent;
			reportletInfo.AssemblyName = reportAssemblyInfo.AssemblyName;
			// The server's returned object replaces the local one before the model is built and
			// sorted in, and if the call throws, nothing is added.
			reportletInfo = entityModel.ApplicationModel.CollaborationModel.CollaborationService.ReportletInfoServices.AddReportletInfo(entityModel.ApplicationModel.ApplicationInfo.Name, entityModel.EntityInfo.Name, reportletInfo);
			// The new model's parent collection is this model.
			EntityReportletModel reportletModel = new EntityReportletModel(LogManager, entityModel.CollaborationModel, this, reportletInfo);
			entityModel.EntityInfo.ReportletInfos.AddSorted(reportletInfo, "DisplayName");
			return reportletModel;
		}

		public override void Export(string exportZipFileName)
		{
			Export(new Providers.MultiExportOperationParameters(Service.ExportReportlets, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, exportZipFileName));
		}

		public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
		{
			Import(new Providers.ImportOperationParameters(Service.ImportReportlets, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, importZipFileName, topLevelRenames));
		}

		public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
		{
			Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, importFileName);
			ValidateImportFile(parameters);
			// ReturnValue and TopLevelDisplayNames are read after the base call, and ReturnValue
			// is cast straight to bool.
			topLevelDisplayNames = parameters.TopLevelDisplayNames;
			return (bool) parameters.ReturnValue;
		}
	}
}
