/*
 * Wraps one ProcessInfo document and keeps the collaboration's cached process list in step with
 * server-side updates and deletes. It also updates the process's first integration method and
 * starts the process through the spooler service. UpdateProcessInfo and DeleteProcessInfo call the
 * base Update and Delete, and UpdateImp and DeleteImp are the overrides holding that logic. Each
 * checks rights before touching the cache. The update takes the cached entry out before the server
 * call and re-inserts whatever Document is current afterwards, so after a conflict the list holds
 * the freshly fetched server copy. The ProcessIntegrationMethodInfoChanged flag starts false and
 * is cleared again when UpdateIntegrationMethod gets a method back from the server.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Toolkit;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.MMC.Library;

using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using System.Windows.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class ProcessModel : BaseCollaborationDocumentModel
    {
        #region Fields

        private ProcessesModel processesModel;
        /// <summary>
        /// Public flag that other code can set. It is reset in Initialize and after
        /// UpdateIntegrationMethod receives a method from the service or, on a conflict, from the
        /// server's current copy.
        /// </summary>
        private bool processIntegrationMethodInfoChanged;
        #endregion

        #region Constructors

        public ProcessModel(LogManager logManager, CollaborationModel collaborationModel, ProcessesModel processesModel, 
            ProcessInfo processInfo) : base(logManager, processInfo, collaborationModel)
        {
            this.processesModel = processesModel;
            Initialize();
        }

        #endregion

        #region Initialization

        private void Initialize()
        {
            // Deleting and exporting require the admin level, while updating is allowed at the
            // application user level.
            this.DeleteProtectionLevel = Helpers.ProtectionLevel.AdminUser;
            this.UpdateProtectionLevel = Helpers.ProtectionLevel.ApplicationUser;
            this.ExportProtectionLevel = Helpers.ProtectionLevel.AdminUser;

            this.ProcessIntegrationMethodInfoChanged = false;
        }

        #endregion

        #region Methods

        internal void UpdateProcessInfo()
        {
            Update(null);
        }

        protected override void UpdateImp(BaseOperationParameters operationParameters)
        {
            // The rights check runs before anything is removed from the cached process list.
            CanUpdate(true);

            // The cached entry is removed here and added back in the finally block, so the list
            // holds the current Document even when the service call throws.
            ProcessInfo oldProcessInfo = CollaborationModel.CollaborationInfo.ProcessInfos[Document.Name];
            CollaborationModel.CollaborationInfo.ProcessInfos.Remove(oldProcessInfo);

            ContextBase context = Document.Context as ContextBase;
            base.Document.DateModified = context.DateModified;
            
            IProcessInfoServices service = Document.Service as IProcessInfoServices;

            try
            {
                // The server returns the stored document, and it replaces the local one, including
                // any changes the server made.
                base.Document = service.UpdateProcessInfo(Document.Name, Document);
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException)
            {
                // On a conflict, the local copy is replaced by the server's current version before
                // the rethrow, so the re-added cache entry reflects the server's state rather than
                // the rejected edit.
                base.Document = service.GetProcessInfo(Document.Name);
                // throw, damit Fehlermeldung
                throw;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException)
            {
                base.Document = service.GetProcessInfo(Document.Name);
                // throw, damit Fehlermeldung
                throw; 
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException)
            {
                base.Document = service.GetProcessInfo(Document.Name);
                // throw, damit Fehlermeldung
                throw; 
            }
            finally
            {
                // This runs on success and on every exception path out of the try. It inserts the
                // Document in DisplayName order, so the list stays sorted.
                CollaborationModel.CollaborationInfo.ProcessInfos.AddSorted(Document,"DisplayName");
            }
        }

        internal void DeleteProcessInfo()
        {
            Delete(null);
        }

        protected override void DeleteImp(BaseOperationParameters operationParameters)
        {
            // Same rights check as the update, done before the server is contacted.
            CanDelete(true);

            ICollaborationService collaborationService = CollaborationModel.CollaborationService;
            // Without a service, nothing is deleted, neither on the server nor in the cached list.
            if (collaborationService != null)
            {
                // The server delete comes first; if it throws, the cached entry stays in place.
                collaborationService.ProcessInfoServices.DeleteProcessInfo(Document.Name);
                ProcessInfo processInfo = CollaborationModel.CollaborationInfo.ProcessInfos[Document.Name];
                CollaborationModel.CollaborationInfo.ProcessInfos.Remove(processInfo);
            }
        }

        /// <summary>
        /// Sends the first integration method to the server and replaces it with the returned
        /// version. The entry is taken out of the list before the call and put back with Add in the
        /// finally block, so afterwards it sits at the end of the list.
        /// </summary>
        internal void UpdateIntegrationMethod()
        {
            IProcessIntegrationMethodInfoServices service = null;
            ProcessIntegrationMethodInfo tempIntegrationMethodInfo = null;
            ProcessIntegrationMethodInfo newIntegrationMethodInfo = null;
            
            try
            {
                // Index 0 requires the process to have at least one integration method. The
                // method's modification date is copied from its context before it is sent.
                ContextBase context = ProcessInfo.IntegrationMethodInfos[0].Context as ContextBase;
                ProcessInfo.IntegrationMethodInfos[0].DateModified = context.DateModified;
                tempIntegrationMethodInfo = this.ProcessInfo.IntegrationMethodInfos[0];
                this.ProcessInfo.IntegrationMethodInfos.Remove(tempIntegrationMethodInfo);
                service = (IProcessIntegrationMethodInfoServices)tempIntegrationMethodInfo.Service;
            }
            catch (SocketException exc)
            {
                throw new ConnectionException(
                 string.Format("Error while invoking operation method '{0}'.", "UpdateIntegrationMethod"), exc);
            }
            
            try
            {
                // This call, like the block above, wraps a SocketException into a
                // ConnectionException that names the operation.
                newIntegrationMethodInfo = service.UpdateIntegrationMethod(this.Name, tempIntegrationMethodInfo);
            }
            catch (SocketException exc)
            {
                throw new ConnectionException(
                 string.Format("Error while invoking operation method '{0}'.", "UpdateIntegrationMethod"), exc);
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException exc)
            {
                // On a conflict, the server's current first method is fetched, so the finally
                // block puts it back in place of the rejected local edit and clears the flag
                // before the exception reaches the caller.
                newIntegrationMethodInfo = Service.GetProcessInfo(this.Name).IntegrationMethodInfos[0];
                throw exc;
            }
            finally
            {
                // When the update throws something other than a conflict, newIntegrationMethodInfo
                // is still null and the original entry is added back with the changed flag kept.
                if (newIntegrationMethodInfo != null)
                {
                    this.ProcessIntegrationMethodInfoChanged = false;
                    this.ProcessInfo.IntegrationMethodInfos.Add(newIntegrationMethodInfo);
                }
                else
                {
                    this.ProcessInfo.IntegrationMethodInfos.Add(tempIntegrationMethodInfo);
                }
            }
        }

        public void StartProcess(SnapinBase snapin)
        {
            // Asks the spooler service to run the process asynchronously under the operation name
            // "Start" with an empty argument array.
            CollaborationModel.CollaborationService.SpoolerServices.ExecuteProcessAsynch(Name, "Start", new string[0]);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Typed view over the base Document; the getter yields null if the base document is not a
        /// ProcessInfo.
        /// </summary>
        internal new ProcessInfo Document
        {
            get { return base.Document as ProcessInfo; }
            set { base.Document = value; }
        }

        internal new IProcessInfoServices Service
        {
            get { return base.Service as IProcessInfoServices; }
        }


        public ProcessesModel ProcessesModel
        {
            get { return this.processesModel; }
        }

        public ProcessInfo ProcessInfo
        {
            get { return Document; }
        }

        public bool ExecutableViaWebService
        {
            // Both executable flags are computed on each read from the current ProcessInfo by
            // ProcessInfoHelper, so they follow any document swap made by an update.
            get { return ProcessInfoHelper.IsExecutableViaWebService(this.ProcessInfo); }
        }

        public bool ExecutableViaSchedule
        {
            get { return ProcessInfoHelper.IsExecutableViaSchedule(this.ProcessInfo); }
        }

        public bool ProcessIntegrationMethodInfoChanged
        {
            get { return this.processIntegrationMethodInfoChanged; }
            set {this.processIntegrationMethodInfoChanged = value; }
        }
        #endregion

        public override void Export(string exportZipFileName)
        {
            // Passes the service's ExportProcess method as a delegate, together with the process
            // name and the target zip path, to the base export.
            Export(new Providers.ExportOperationParameters(Service.ExportProcess, Name, exportZipFileName));
        }
    }
}
