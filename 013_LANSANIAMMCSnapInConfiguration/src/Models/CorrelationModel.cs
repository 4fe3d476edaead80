/*
 * Keeps one correlation of a collaboration in step between the server and the collaboration's
 * local CorrelationInfos collection when it is updated, deleted or exported. UpdateCorrelationInfo
 * and DeleteCorrelationInfo pass null parameters to the inherited Update and Delete, and the
 * overridden UpdateImp and DeleteImp hold the actual work. Each of these first calls the rights
 * check with throwException set, so a user below the required level gets
 * InsufficientServerRightsException before any server call is made.
 */
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	/// <summary>
	/// Defines a model for the definition of a correlation.
	/// </summary>
	public class CorrelationModel : BaseCollaborationDocumentModel
	{
		private CorrelationsModel correlationsModel;
		/// <summary>
		/// Set once from the CorrelationInfo at construction and never reassigned here. Server
		/// calls are keyed by it, while the local collection is indexed by Document.Name.
		/// </summary>
		private string name;

		/// <summary>
		/// Create a new instance of CorrelationModel
		/// </summary>
		public CorrelationModel(LogManager logManager, CollaborationModel collaborationModel, CorrelationsModel correlationsModel, CorrelationInfo correlationInfo)
			: base(logManager, correlationInfo, collaborationModel)
		{
			this.correlationsModel = correlationsModel;
			this.name = correlationInfo.Name;

			Initialize();
		}

		#region Methods

		private void Initialize()
		{
			this.DeleteProtectionLevel = ProtectionLevel.AdminUser;
			// The base class defaults all three levels to AdminUser. Only updating is relaxed to
			// ApplicationUser, so deleting and exporting still need an admin.
			this.UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
			this.ExportProtectionLevel = ProtectionLevel.AdminUser;
		}

		internal void UpdateCorrelationInfo()
		{
			this.Update( null );
		}

		protected override void UpdateImp(BaseOperationParameters operationParameters)
		{
			this.CanUpdate(true);

			// Get the current server side configuration
			{
				CorrelationInfo oldCorrelationInfo;
				ICorrelationInfoServices correlationInfoService = null;

				// The stale entry is taken out of the local collection before the server call. The
				// finally block puts back whatever Document holds afterwards, whether the call
				// succeeded or threw.
				oldCorrelationInfo = this.CollaborationModel.CollaborationInfo.CorrelationInfos[this.Document.Name];
				this.CollaborationModel.CollaborationInfo.CorrelationInfos.Remove(oldCorrelationInfo);

				ContextBase context = this.Document.Context as ContextBase;
				this.Document.DateModified = context.DateModified;
				correlationInfoService = this.Document.Service as ICorrelationInfoServices;

				try
				{
					// On success Document becomes the copy returned by the server, and that copy
					// is what goes back into the collection.
					Document = correlationInfoService.UpdateCorrelationInfo(this.name, this.Document);
				}
				catch (SynchronizationConflictException)
				{
					// For this exception and the two below, the rejected local edit is replaced
					// with the server's current copy before rethrowing, so the collection ends up
					// holding the server version. Any other exception leaves Document unchanged.
					Document = correlationInfoService.GetCorrelationInfo(this.name);
					throw;
				}
				catch (NamingConflictException)
				{
					Document = correlationInfoService.GetCorrelationInfo(this.name);
					throw;
				}
				catch (LicenseException)
				{
					Document = correlationInfoService.GetCorrelationInfo(this.name);
					throw;
				}
				finally
				{
					this.CollaborationModel.CollaborationInfo.CorrelationInfos.Add(this.Document);
				}
			}
		}

		internal void DeleteCorrelationInfo()
		{
			this.Delete( null );
		}

		protected override void DeleteImp(BaseOperationParameters operationParameters)
		{
			this.CanDelete(true);

			// The service is reached through the parent CorrelationsModel's collaboration. When no
			// service is available, nothing is deleted and no error is raised.
			ICollaborationService masterService = this.CorrelationsModel.CollaborationModel.CollaborationService;
			if (masterService != null)
			{
				// The server delete runs first, so if it throws, the local entry stays in the
				// collection.
				masterService.CorrelationInfoServices.DeleteCorrelationInfo(this.name);
				CorrelationInfo localDocumentContent = this.CorrelationsModel.CollaborationModel.CollaborationInfo.CorrelationInfos[this.Document.Name];
				this.CorrelationsModel.CollaborationModel.CollaborationInfo.CorrelationInfos.Remove(localDocumentContent);
			}
		}

		#endregion

		#region Properties

		internal CorrelationInfo Document
		{
			get { return base.Document as CorrelationInfo; }
			set { base.Document = value; }
		}

		internal ICorrelationInfoServices Service
		{
			get { return base.Service as ICorrelationInfoServices; }
		}

		/// <summary>
		/// Gets the <see cref="CorrelationInfo"/>.
		/// </summary>
		public CorrelationInfo CorrelationInfo
		{
			get { return this.Document; }
		}

		/// <summary>
		/// Gets the parent <see cref="CorrelationsModel"/>
		/// </summary>
		public CorrelationsModel CorrelationsModel
		{
			get { return this.correlationsModel; }
		}

		#endregion

		/// <summary>
		/// Hands the service's ExportCorrelation method, the inherited Name and the target zip path
		/// to the base Export.
		/// </summary>
		public override void Export(string exportZipFileName)
		{
			Export(new Providers.ExportOperationParameters(Service.ExportCorrelation, Name, exportZipFileName));
		}
	}
}
