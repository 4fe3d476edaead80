/*
 * Manages the list of entities of one application for the configuration snap-in. The list always
 * lives on the application model's ApplicationInfo, and Update, Refresh and AddNewEntity all write
 * to it there. Server calls go through the collaboration service's entity services, and a socket
 * failure during reload becomes a ConnectionException. Import, export and file validation pass the
 * matching one-name service method and the application name to the base class helpers. Entity
 * models are created fresh on each request around the stored EntityInfo.
 */
using System.Windows.Forms;

using LANSANIA.Diagnostics.Base;
using LANSANIA.Diagnostics.Logging;


using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;

using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	public class EntitiesModel : BaseCollaborationDocumentModelCollection
	{
        #region Fields

        /// <summary>
        /// Owning application model. Its ApplicationInfo holds the live entity list and supplies
        /// the application name for every server call.
        /// </summary>
        ApplicationModel applicationModel;

        #endregion Fields

        #region Constructors

        public EntitiesModel(LogManager logManager, EntityInfos entityInfos, CollaborationModel collaborationModel, ApplicationModel applicationModel)
            : base(logManager, entityInfos, collaborationModel)
        {
            this.applicationModel = applicationModel;

            Initialize();
        }

        #endregion Constructors

        #region Methods

        void Initialize()
        {
            // Both import and export of the entity list need the admin-user protection level.
            this.ImportProtectionLevel = ProtectionLevel.AdminUser;
            this.ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

        #endregion Methods

        #region Properties

        public ApplicationModel ApplicationModel
        {
            get { return this.applicationModel; }
        }
        public EntityInfos EntityInfos
        {
            // Read through the application each time, so a list replaced by Update or Refresh is
            // seen at once.
            get { return this.applicationModel.ApplicationInfo.EntityInfos; }
        }

        public string ParentPath
        {
            get { return this.applicationModel.ApplicationInfo.ComponentName; }
        }

        #endregion Properties

        #region Override Properties

        internal new IEntityInfoServices Service
        {
            get { return base.Service as IEntityInfoServices; }
        }

        #endregion Override Properties

        #region Methods

        /// <summary>
        /// Collects the distinct non-empty categories, keyed and sorted by their text. For example,
        /// categories "B", "A", "B", "" and null give the two keys "A" and "B".
        /// </summary>
        public System.Collections.SortedList CategoryNames()
        {
            System.Collections.SortedList ret = new System.Collections.SortedList();
            foreach (EntityInfo entityInfo in this.EntityInfos)
            {
                // Null and empty categories are skipped. The ContainsKey check keeps duplicates
                // out, since SortedList.Add throws on a key that is already present.
                if (entityInfo.Category != null && entityInfo.Category.Length > 0 && !ret.ContainsKey(entityInfo.Category))
                {
                    ret.Add(entityInfo.Category, entityInfo.Category);
                }
            }
            return ret;
        }

        public void Update()
        {
            try
            {
                // Replaces the whole entity list with the server's ReloadEntityInfos result. Only
                // socket errors are mapped to ConnectionException; all other errors propagate.
                this.applicationModel.ApplicationInfo.EntityInfos = this.CollaborationModel.CollaborationService.EntityInfoServices.ReloadEntityInfos(this.applicationModel.ApplicationInfo.Name);
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new ConnectionException("AIS Server not available");
            }
        }
        public override void Refresh()
        {
            try
            {
                // Same as Update but calls GetEntityInfos on the server.
                this.applicationModel.ApplicationInfo.EntityInfos = this.CollaborationModel.CollaborationService.EntityInfoServices.GetEntityInfos(this.applicationModel.ApplicationInfo.Name);
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new ConnectionException("AIS Server not available");
            }
        }

        #endregion Methods

        #region Abstract Implementation

        public override DocumentCollectionBase Infos
        {
            // Reads the application's current list rather than keeping its own copy.
            get { return this.applicationModel.ApplicationInfo.EntityInfos; }
        }

        protected override DocumentCollectionBase CreateInfos()
        {
            return new EntityInfos();
        }
        protected override DocumentBase CreateChildInfo()
        {
            return new EntityInfo();
        }
        protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
        {
            // Adds the entity on the server and returns the server's copy; it does not touch the
            // local list.
            DocumentBase retDocument = this.CollaborationModel.CollaborationService.EntityInfoServices.AddEntityInfo(this.applicationModel.ApplicationInfo.Name, (EntityInfo)documentBase);

            return retDocument;
        }
        #endregion Abstract Implementation

        #region Model Factory Methods

        public EntityModel AddNewEntity(string displayName, string description, AssemblyComponentProxy entityAssemblyInfo)
        {
            // The display name is filtered into an identifier and then passed with the existing
            // entities and "Entity" to CreateCaption to produce the stored Name.
            string entityName = Misc.CommonHelpers.FilterIdentifier(displayName);
            entityName = Misc.CommonHelpers.CreateCaption(this.EntityInfos, "Entity", entityName);

            EntityInfo newEntityInfo = new EntityInfo();
            newEntityInfo.Name = entityName;
            newEntityInfo.DisplayName = displayName;
            newEntityInfo.Description = description;
            newEntityInfo.Configuration = "";
            newEntityInfo.ComponentName = entityAssemblyInfo.Name;
            newEntityInfo.ComponentParent = entityAssemblyInfo.ComponentParent;
            newEntityInfo.AssemblyName = entityAssemblyInfo.AssemblyName;

            // The server's returned copy replaces the local object, so the new model and the list
            // both hold what the server stored.
            newEntityInfo = this.CollaborationModel.CollaborationService.EntityInfoServices.AddEntityInfo(this.applicationModel.ApplicationInfo.Name, newEntityInfo);
            EntityModel newModel = new EntityModel(this.LogManager, this.CollaborationModel, this.applicationModel, this, newEntityInfo);

            // Inserted by DisplayName order instead of appended to the end.
            this.applicationModel.ApplicationInfo.EntityInfos.AddSorted(newEntityInfo, "DisplayName");

            return newModel;
        }

        public EntityModel GetModel(int index)
        {
            // Each call wraps the entry at that index in a new EntityModel.
            return new EntityModel(this.LogManager, this.CollaborationModel, this.ApplicationModel, this, this.EntityInfos[index]);
        }

        #endregion Model Factory Methods

        public override void Export(string exportZipFileName)
        {
            // Uses the one-name export form, keyed by the application name.
            Export(new Providers.MultiExportOperationParameters(Service.ExportEntities, ApplicationModel.ApplicationInfo.Name, exportZipFileName));
        }

        public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
        {
            Import(new Providers.ImportOperationParameters(Service.ImportEntities, ApplicationModel.ApplicationInfo.Name, importZipFileName, topLevelRenames));
        }

        public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
        {
            Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, ApplicationModel.ApplicationInfo.Name, importFileName);
            // The base helper fills in the parameters object, and the output names and result are
            // then read back from it.
            ValidateImportFile(parameters);
            topLevelDisplayNames = parameters.TopLevelDisplayNames;
            return (bool) parameters.ReturnValue;
        }
    }
}
