/*
 * Wraps one journal of an entity, held as the JournalInfo document of the base class, along with
 * one integration method bound to that journal. UpdateEntityJournalInfo and
 * DeleteEntityJournalInfo pass null parameters to the base Update and Delete. UpdateImp and
 * DeleteImp, which override the base hooks, send the change to the journal service and then repeat
 * it in the parent entity's JournalInfos collection. The integration-method operations follow the
 * same pattern on that journal's IntegrationMethodInfos list. The application and entity names
 * used in every service call are reached through the EntityJournalsModel given to the constructor.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
  using System.Collections.Generic;

  using LANSANIA.MMC.SnapIn.Configuration.Misc;
  using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
  using LANSANIA.Server.Definition.Models;
  using LANSANIA.Server.Definition.Models.Contexts;
  using LANSANIA.Server.Definition.Services;
  using LANSANIA.Server.Definition.Services.Common;
  using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
  using LANSANIA.Diagnostics.Logging;
  using ComponentType = LANSANIA.Server.Definition.Services.ComponentType;

  public class EntityJournalModel : BaseCollaborationDocumentModel, IIntegrationMethodProvider
  {
    /// <summary>
    /// Parent collection model and the only route to the EntityModel and ApplicationModel whose
    /// names key every service call here.
    /// </summary>
    private EntityJournalsModel entityJournalsModel;

    /// <summary>
    /// The integration method that the predefined-method update and delete work on; after an update
    /// it is replaced by the copy the server returns or reloads.
    /// </summary>
    private IntegrationMethodInfo integrationMethodInfo;

    /// <summary>
    /// Journal name taken from the JournalInfo at construction; UpdateImp and DeleteImp send this
    /// value as the journal key even after Document has been replaced.
    /// </summary>
    private string name;

    public EntityJournalModel(LogManager logManager, CollaborationModel collaborationModel, EntityJournalsModel entityJournalsModel, JournalInfo journalInfo, IntegrationMethodInfo integrationMethodInfo)
      : base(logManager, journalInfo, collaborationModel)
		{
      this.entityJournalsModel = entityJournalsModel;
      this.integrationMethodInfo = integrationMethodInfo;
      this.name = journalInfo.Name;

      this.Initialize();
    }

    /// <summary>
    /// Deleting and exporting a journal need an admin user, while updating needs only an
    /// application user.
    /// </summary>
    private void Initialize()
    {
      this.DeleteProtectionLevel = LANSANIA.MMC.SnapIn.Configuration.Models.Helpers.ProtectionLevel.AdminUser;
      this.UpdateProtectionLevel = LANSANIA.MMC.SnapIn.Configuration.Models.Helpers.ProtectionLevel.ApplicationUser;
      this.ExportProtectionLevel = LANSANIA.MMC.SnapIn.Configuration.Models.Helpers.ProtectionLevel.AdminUser;
    }

    internal void UpdateEntityJournalInfo()
    {
      // UpdateImp never reads its operation parameters, so null is enough here.
      this.Update(null);
    }

    protected override void UpdateImp(BaseOperationParameters operationParameters)
    {
      this.CanUpdate(true);

      JournalInfo entryJournalInfoOld;
			IJournalInfoServices journalInfoService = null;

      // The cached entry is removed first, keyed by the current document name. Once the service
      // call is reached, the finally block adds back whichever document then sits in
      // this.Document, so the entity keeps one entry for this journal.
      entryJournalInfoOld = this.entityJournalsModel.EntityModel.EntityInfo.JournalInfos[this.Document.Name];
			this.entityJournalsModel.EntityModel.EntityInfo.JournalInfos.Remove(entryJournalInfoOld);
			ContextBase context = this.Document.Context as ContextBase;
			// The context's modification date is copied onto the document before it is sent, so
			// the server receives the date the client last saw.
			this.Document.DateModified = context.DateModified;

      journalInfoService = this.JournalInfo.Service as IJournalInfoServices;
			try
			{
				// On success, the JournalInfo returned by the server replaces the local document.
				this.Document = journalInfoService.UpdateJournalInfo(this.entityJournalsModel.EntityModel.ApplicationModel.ApplicationInfo.Name, this.entityJournalsModel.EntityModel.EntityInfo.Name, name, this.Document);
			}
			catch (LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException)
			{
				// On a synchronization, naming or license conflict, the stored journal is fetched
				// so the model reflects the server's state. The exception is then rethrown to the
				// caller. The two catches below do the same.
				this.Document = journalInfoService.GetJournalInfo(this.entityJournalsModel.EntityModel.ApplicationModel.ApplicationInfo.Name, this.entityJournalsModel.EntityModel.EntityInfo.Name, name);
				throw;
			}
			catch (LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException)
			{
				this.Document = journalInfoService.GetJournalInfo(this.entityJournalsModel.EntityModel.ApplicationModel.ApplicationInfo.Name, this.entityJournalsModel.EntityModel.EntityInfo.Name, name);
				throw;
			}
			catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException)
			{
				this.Document = journalInfoService.GetJournalInfo(this.entityJournalsModel.EntityModel.ApplicationModel.ApplicationInfo.Name, this.entityJournalsModel.EntityModel.EntityInfo.Name, name);
				throw;
			}
			finally
			{
				this.entityJournalsModel.EntityModel.EntityInfo.JournalInfos.Add(this.Document);
			}
    }

    internal void UpdatePredefinedIntegrationMethodInfo()
    {
      IntegrationMethodInfo integrationMethodInfoOld;
			IIntegrationMethodInfoServices integrationMethodInfoService = null;

			try
			{
				// The same remove, call and re-add pattern as UpdateImp, applied to this method
				// inside the journal's IntegrationMethodInfos. The journal is looked up by Name,
				// not by the name field.
				integrationMethodInfoOld = this.entityJournalsModel.EntityModel.EntityInfo.JournalInfos[Name].IntegrationMethodInfos[this.integrationMethodInfo.Name];
				this.entityJournalsModel.EntityModel.EntityInfo.JournalInfos[Name].IntegrationMethodInfos.Remove(integrationMethodInfoOld);
				ContextBase context = this.integrationMethodInfo.Context as ContextBase;
				// The context's modification date travels with the method to the server.
				this.integrationMethodInfo.DateModified = context.DateModified;

        integrationMethodInfoService = this.IntegrationMethodInfo.Service as IIntegrationMethodInfoServices;
      }
      catch (System.Net.Sockets.SocketException exception)
      {
        // Socket failures are rethrown as ConnectionException. The message names this operation,
        // and the socket exception is kept as the inner exception.
        throw new ConnectionException(string.Format("Error while invoking operation method '{0}'.", "UpdatePredefinedIntegrationMethodInfo"), exception);
      }
			try
			{
				// The method is sent as an EntityTrigger component of this journal, and the copy
				// the server returns replaces the local one.
				this.integrationMethodInfo = integrationMethodInfoService.UpdatePredefinedIntegrationMethod(this.EntityModel.ApplicationModel.ApplicationInfo.Name,
						this.EntityModel.EntityInfo.Name, this.Name, ComponentType.EntityTrigger, this.integrationMethodInfo);
      }
      catch (System.Net.Sockets.SocketException exception)
      {
        throw new ConnectionException(string.Format("Error while invoking operation method '{0}'.", "UpdatePredefinedIntegrationMethodInfo"), exception);
      }
			catch (LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException exception)
			{
				// On a conflict, the stored copy is reloaded and the same exception object is
				// thrown again.
				this.integrationMethodInfo = integrationMethodInfoService.GetIntegrationMethod(this.EntityModel.ApplicationModel.ApplicationInfo.Name, this.EntityModel.EntityInfo.Name, this.Name, ComponentType.EntityTrigger, this.integrationMethodInfo.Name);
				throw exception;
			}
			catch (LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException exception)
			{
				this.integrationMethodInfo = integrationMethodInfoService.GetIntegrationMethod(this.EntityModel.ApplicationModel.ApplicationInfo.Name, this.EntityModel.EntityInfo.Name, this.Name, ComponentType.EntityTrigger, this.integrationMethodInfo.Name);
				throw exception;
			}
			catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException exception)
			{
				this.integrationMethodInfo = integrationMethodInfoService.GetIntegrationMethod(this.EntityModel.ApplicationModel.ApplicationInfo.Name, this.EntityModel.EntityInfo.Name, this.Name, ComponentType.EntityTrigger, this.integrationMethodInfo.Name);
				throw exception;
			}
			finally
			{
				// Re-adds the current method to the journal's list, whether it is the updated,
				// reloaded or unchanged copy; this also runs after a socket failure.
				this.entityJournalsModel.EntityModel.EntityInfo.JournalInfos[Name].IntegrationMethodInfos.Add(this.integrationMethodInfo);
			}
    }
    
    internal void DeleteEntityJournalInfo()
    {
      this.Delete(null);
    }
    
    protected override void DeleteImp(BaseOperationParameters operationParameters)
    {
      this.CanDelete(true);
      ICollaborationService collaborationService = this.EntityModel.ApplicationModel.CollaborationModel.CollaborationService;
      // Without a collaboration service nothing is deleted, neither on the server nor locally.
      if (collaborationService != null)
      {
				collaborationService.JournalInfoServices.DeleteJournalInfo(this.EntityModel.ApplicationModel.ApplicationInfo.Name,
						this.EntityModel.EntityInfo.Name, this.name);
				// The local entry is removed only after the server delete returns. If the server
				// call throws, the entity's list is left unchanged.
				JournalInfo journalInfoOld = this.EntityModel.EntityInfo.JournalInfos[this.Document.Name];
				this.EntityModel.EntityInfo.JournalInfos.Remove(journalInfoOld);
      }
    }

    internal void DeletePredefinedMethodInfo()
    {
      try
      {
        ICollaborationService collaborationService = this.EntityModel.ApplicationModel.CollaborationModel.CollaborationService;
				if (collaborationService != null)
				{
					collaborationService.IntegrationMethodInfoServices.DeletePredefinedIntegrationMethod(this.EntityModel.ApplicationModel.ApplicationInfo.Name,
							this.EntityModel.EntityInfo.Name, this.JournalInfo.Name, ComponentType.EntityTrigger, this.IntegrationMethodInfo.Name);
					// The method is removed from the Document's own IntegrationMethodInfos, and
					// only after the server delete succeeds.
					IntegrationMethodInfo integrationMethodInfoOld = this.JournalInfo.IntegrationMethodInfos[this.IntegrationMethodInfo.Name];
					this.JournalInfo.IntegrationMethodInfos.Remove(integrationMethodInfoOld);
				}
      }
      catch (System.Net.Sockets.SocketException exception)
      {
        throw new ConnectionException(string.Format("Error while invoking operation method '{0}'.", "DeletePredefinedMethodInfo"), exception);
      }
    }

    #region new Proxies

    /// <summary>
    /// Typed view of the base document; yields null when the base document is not a JournalInfo.
    /// </summary>
    internal JournalInfo Document
    {
      get
      {
        return base.Document as JournalInfo;
      }
      set
      {
        base.Document = value;
      }
		}

    /// <summary>
    /// Journals report the identity provider of their entity.
    /// </summary>
    public override string IdentityProviderName
    {
      get
      {
        return this.EntityModel.IdentityProviderName;
      }
    }

		/// <summary>
		/// Typed view of the base service; yields null when the base service does not implement
		/// IJournalInfoServices.
		/// </summary>
		internal IJournalInfoServices Service
    {
      get
      {
        return base.Service as IJournalInfoServices;
      }
    }
		
		public EntityModel EntityModel
		{
			get
			{
				return this.entityJournalsModel.EntityModel;
			}
		}

    public JournalInfo JournalInfo
    {
      get
      {
        return this.Document;
      }
    }

		public IntegrationMethodInfo IntegrationMethodInfo
		{
			get
			{
				return integrationMethodInfo;
			}
			set
			{
				integrationMethodInfo = value;
			}
		}
    #endregion

    /// <summary>
    /// Bundles the journal-export service method with the application, entity and journal names and
    /// the target zip file, and lets the base Export run it.
    /// </summary>
    public override void Export(string exportZipFileName)
    {
      Export(new Providers.ExportOperationParameters(Service.ExportJournal, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, Name, exportZipFileName));
    }
  }
}
