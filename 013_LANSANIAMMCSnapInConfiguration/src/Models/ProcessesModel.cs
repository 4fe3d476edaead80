/*
 * Models the collaboration's list of processes, reading and writing the collection held at
 * CollaborationModel.CollaborationInfo.ProcessInfos rather than a copy of its own. Update and
 * Refresh each replace that collection with a fresh list from the process service and turn a
 * socket error into a ConnectionException. AddNewProcess builds a ProcessInfo from the chosen
 * assembly component, creates it on the server first, and only then inserts the returned copy into
 * the local list sorted by DisplayName. Import, export and import validation wrap the service's
 * delegates in parameter objects handed to the matching base methods.
 */
using System.Collections;
using System.Collections.Generic;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Misc;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    /// <summary>
    /// Models the list of processInfos
    /// </summary>
    public class ProcessesModel : BaseCollaborationDocumentModelCollection
    {
        #region Constructors

        /// <summary>
        /// processInfos goes to the base, but the ProcessInfos and Infos properties read the
        /// collaboration info directly.
        /// </summary>
        public ProcessesModel(LogManager logManager, CollaborationModel collaborationModel, ProcessInfos processInfos)
            : base (logManager, processInfos, collaborationModel)
        {
            this.Initialize();
        }

        private void Initialize()
        {
            // Import and export are limited to admin users; no other levels are set here.
            this.ImportProtectionLevel = ProtectionLevel.AdminUser;
            this.ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

        #endregion

        public ProcessInfos ProcessInfos
        {
            get
            {
                return this.CollaborationModel.CollaborationInfo.ProcessInfos;
            }
        }
        /// <summary>
        /// Returns null if the base service is not an IProcessInfoServices, and the export, import
        /// and validate calls below rely on this cast.
        /// </summary>
        internal IProcessInfoServices Service
        {
            get
            {
                return base.Service as IProcessInfoServices;
            }
        }

        public void Update()
        {
            try
            {
                // Uses ReloadProcessInfos, while Refresh uses GetProcessInfos; both assign the
                // result over the shared collection.
                this.CollaborationModel.CollaborationInfo.ProcessInfos = this.CollaborationModel.CollaborationService.ProcessInfoServices.ReloadProcessInfos();
            }
            catch (System.Net.Sockets.SocketException)
            {
                // The socket error is replaced by a ConnectionException carrying a fixed message,
                // which callers can catch to report a lost server.
                throw new LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException("AIS Server not available");
            }
        }
        public override void Refresh()
        {
            try
            {
                this.CollaborationModel.CollaborationInfo.ProcessInfos = this.CollaborationModel.CollaborationService.ProcessInfoServices.GetProcessInfos();
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException("AIS Server not available");
            }
        }

        /// <summary>
        /// Returns a sorted list of the different categories.
        /// </summary>
        /// <returns>The list.</returns>
        public SortedList CategoryNames()
        {
            // Keys and values are the same category string, so the list is a sorted set of names.
            SortedList categories = new SortedList();

            foreach (ProcessInfo processInfo in ProcessInfos)
            {
                // Null and empty categories are skipped, and the ContainsKey check is needed
                // because SortedList.Add throws on a repeated key. Categories "B", "A", "B", ""
                // give the keys A and B.
                if (processInfo.Category != null && processInfo.Category.Length > 0 && !categories.ContainsKey(processInfo.Category))
                {
                    categories.Add(processInfo.Category, processInfo.Category);
                }
            }

            return categories;
        }

        #region ConfigurationModelCollectionBase Members

        public override DocumentCollectionBase Infos
        {
            get
            {
                return this.CollaborationModel.CollaborationInfo.ProcessInfos;
            }
        }

        /// <summary>
        /// Returns a new, empty collection for the base class to fill.
        /// </summary>
        protected override DocumentCollectionBase CreateInfos()
        {
            ProcessInfos processInfos = new ProcessInfos();

            return processInfos;
        }

        protected override DocumentBase CreateChildInfo()
        {
            DocumentBase childInfo = new ProcessInfo();

            return childInfo;
        }

        protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
        {
            // The cast to ProcessInfo throws if the base passes any other DocumentBase.
            DocumentBase returnBase = (DocumentBase)this.CollaborationModel.CollaborationService.ProcessInfoServices.AddProcessInfo((ProcessInfo)documentBase);

            return returnBase;
        }
        #endregion

        public ProcessModel AddNewProcess(string displayName, string description, AssemblyComponentProxy processAssemblyInfo, string categoryName)
        {
            string name;

            // The display name is filtered into an identifier and then passed with the collection
            // and "Process" to CreateCaption to get the internal name.
            name = CommonHelpers.FilterIdentifier(displayName);
            name = CommonHelpers.CreateCaption(ProcessInfos, "Process", name);

            ProcessInfo processInfo = new ProcessInfo();

            processInfo.Name = name;
            processInfo.DisplayName = displayName;
            processInfo.Description = description;
            processInfo.Category = categoryName;
            // The process starts with an empty configuration and the assembly type of the chosen assembly.
            processInfo.Configuration = "";
            // Component name, assembly name and assembly type all come from the selected proxy; a
            // null proxy or AssemblyProxy throws here before anything reaches the server.
            processInfo.ComponentName = processAssemblyInfo.Name;
            processInfo.AssemblyName = processAssemblyInfo.AssemblyName;
            processInfo.AssemblyType = processAssemblyInfo.AssemblyProxy.AssemblyType;

            // create server-side content
            processInfo = CollaborationModel.CollaborationService.ProcessInfoServices.AddProcessInfo(processInfo);

            // create model
            ProcessModel processModel = new ProcessModel(
                LogManager,
                CollaborationModel,
                this,
                processInfo);
            // insert into model of process tree node
            CollaborationModel.CollaborationInfo.ProcessInfos.AddSorted(processInfo, "DisplayName");

            // everything done
            return processModel;
        }

        public override void Export(string exportZipFileName)
        {
            // Passes the service's ExportProcesses function and the zip path to the base Export.
            Export(new Providers.MultiExportOperationParameters(Service.ExportProcesses, exportZipFileName));
        }

        public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
        {
            Import(new Providers.ImportOperationParameters(Service.ImportProcesses, importZipFileName, topLevelRenames));
        }

        public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
        {
            // The base ValidateImportFile fills the parameter object, and the out names and
            // boolean result are read from it afterwards.
            Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, importFileName);
            ValidateImportFile(parameters);
            topLevelDisplayNames = parameters.TopLevelDisplayNames;
            // The cast throws if ReturnValue is null or not a bool.
            return (bool) parameters.ReturnValue;
        }
    }
}
