/*
 * Model behind a collaboration's transformations node. It keeps no list of its own:
 * TransformationInfos and Infos read the collection from CollaborationModel.CollaborationInfo on
 * every access. Update and Refresh replace that collection with a fresh one from the
 * transformation service and then load each transformation's shadow assembly file.
 * AddNewTransformation builds a TransformationInfo from the wizard's inputs, stores it through the
 * service and inserts the returned object into the local collection. Import, export and
 * import-file validation wrap service methods in parameter objects that the base class runs, and
 * both import and export require the admin protection level.
 */
using System.Collections;
using Syncfusion.Windows.Forms.Tools;
using LANSANIA.Server.Definition.Models;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Data;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Clients.Spi.Helpers;

namespace LANSANIA.MMC.SnapIn.Configuration.Models {
    /// <summary>
    /// TransformationsModel is the model for the TransformationsNode. A node that is used to display and manipulate the transformations
    /// of the given collaboration.
    /// </summary>
    public class TransformationsModel : BaseCollaborationDocumentModelCollection {

        #region Constructors
        /// <summary>
        /// The constructor for the TransformationsModel class.
        /// </summary>
        /// <param name="logManager"></param>
        /// <param name="collaborationModel"></param>
        /// <param name="transformationInfos"></param>
        public TransformationsModel(LogManager logManager, CollaborationModel collaborationModel, TransformationInfos transformationInfos)  : 
            base(logManager, transformationInfos, collaborationModel) {
            // Runs after the base constructor has stored the log manager, collection and
            // collaboration model.
            Initialize();
        }
        #endregion
        #region Properies
        #endregion

        #region Methods
        /// <summary>
        /// Initialiation that is called by the constructor.
        /// </summary>
        private void Initialize() {
            // Both import and export are limited to the AdminUser protection level.
            this.ImportProtectionLevel  = ProtectionLevel.AdminUser;
            this.ExportProtectionLevel  = ProtectionLevel.AdminUser;
        }
        
        #endregion
        #region Properies
        public TransformationInfos TransformationInfos {
            get {
                // The collection is read through the collaboration on every access, so a
                // collection replaced by Update or Refresh is seen at once.
                return CollaborationModel.CollaborationInfo.TransformationInfos;
            }
        }
        internal ITransformationInfoServices Service {
            get {
                // The `as` cast gives null when the base service is not an
                // ITransformationInfoServices; Export, Import and ValidateImportFile would then
                // throw on the null.
                return base.Service as ITransformationInfoServices;
            }
        }

        #region Methods
        public void Update() {
            // Update calls ReloadTransformationInfos, whereas Refresh calls
            // GetTransformationInfos; both replace the whole collection object.
            CollaborationModel.CollaborationInfo.TransformationInfos = CollaborationModel.CollaborationService.TransformationInfoServices.ReloadTransformationInfos();
            foreach (TransformationInfo transformationInfo in CollaborationModel.CollaborationInfo.TransformationInfos) {
                try {
                    // A null or empty ShadowFile means there is no assembly to load for that
                    // transformation.
                    if (transformationInfo.ShadowFile != null  && transformationInfo.ShadowFile.Length > 0) {
                        // Any load failure is swallowed, so one bad assembly does not stop the
                        // rest from loading.
                        AssemblyLoader.Load(transformationInfo.ShadowFile);
                    }
                }
                catch 
                { // Development Helper
                }
            }
        }

        public override void Refresh() {
            try {
                // A socket failure while fetching becomes a ConnectionException, which is the
                // exception type the snap-in's nodes catch to report a lost server.
                CollaborationModel.CollaborationInfo.TransformationInfos = CollaborationModel.CollaborationService.TransformationInfoServices.GetTransformationInfos();
            }
            catch (System.Net.Sockets.SocketException) {
				throw new ConnectionException("AIS Server not available");
			}
            foreach (TransformationInfo transformationInfo in CollaborationModel.CollaborationInfo.TransformationInfos) {
                try {
                    if (transformationInfo.ShadowFile != null   &&   transformationInfo.ShadowFile.Length > 0) {
                        // Unlike Update, this loop rethrows a socket failure as
                        // ConnectionException and ignores every other error.
                        AssemblyLoader.Load(transformationInfo.ShadowFile);
                    }
                }
                catch (System.Net.Sockets.SocketException) {
                    throw new ConnectionException("AIS Server not available");
                }
                catch 
                { // Development Helper
                }
            }
        }

        /// <summary>
        /// The SortedList is keyed by category text, so the result is ordered by key and holds each
        /// category once, with the value equal to the key.
        /// </summary>
        public SortedList CategoryNames() {
            SortedList    categories = new SortedList();
            foreach(TransformationInfo transformationInfo in TransformationInfos) {
                // The ContainsKey check is required because SortedList.Add throws on a duplicate
                // key. Null and empty categories are skipped.
                if (transformationInfo.Category != null  && (transformationInfo.Category.Length > 0     )  &&  !categories.ContainsKey(transformationInfo.Category) ) {
                    categories.Add(transformationInfo.Category, transformationInfo.Category);
                }
            }
            return categories;
        }
        #endregion
        #endregion

        #region Interface Implementation
        #region DocumentCollectionBase Members

        /// <summary>
        /// Same collection as TransformationInfos, exposed through the base class's collection
        /// type.
        /// </summary>
        public override DocumentCollectionBase Infos {
            get {
                return CollaborationModel.CollaborationInfo.TransformationInfos;
            }
        }

        protected override DocumentCollectionBase CreateInfos() {
            return new TransformationInfos();
        }
        protected override DocumentBase CreateChildInfo() {
            return new TransformationInfo();
        }
        /// <summary>
        /// Returns the document the service stored, which the caller then uses in place of the one
        /// it passed in.
        /// </summary>
        protected override DocumentBase AddChildInfoService(DocumentBase documentBase) {
            DocumentBase addedDocumentBase = CollaborationModel.CollaborationService.TransformationInfoServices.AddTransformationInfo((TransformationInfo)documentBase);
            return addedDocumentBase;
        }

        public TransformationModel AddNewTransformation(string displayName, string description,
                                                        string sourceApplicationCaption, EntityInfo sourceEntity, 
                                                        string targetApplicationCaption, EntityInfo targetEntity, 
                                                        int    codeLanguage,             string categoryName) {

            // Example: the display name "Order Sync" becomes the caption "OrderSync", or
            // "OrderSync1" if that name is taken. Text with no usable character becomes
            // "Transformation". DisplayName keeps the text exactly as entered.
            string caption  = CommonHelpers.FilterIdentifier(displayName);
            caption         = CommonHelpers.CreateCaption(TransformationInfos, "Transformation", caption);

            // Both entity references must be EntityBase instances, or the cast throws. The
            // templates are used only to derive the XML schemas below.
            AisDocument sourceDocumentTemplate = ((EntityBase)sourceEntity.Reference).GetDocumentTemplate();
            AisDocument targetDocumentTemplate = ((EntityBase)targetEntity.Reference).GetDocumentTemplate();

            // Add to the Data-Model
            TransformationInfo transformationInfo  = new TransformationInfo();

            //##
            //## General
            //##
            // Reference
            transformationInfo.Name                  = caption;
            transformationInfo.DisplayName           = displayName;
            transformationInfo.Description           = description;
            transformationInfo.Category              = categoryName;
            transformationInfo.Configuration         = "";

            //##----------------------------------------------------------------------------
            transformationInfo.ComponentName         = "CustomTransformation";
            // The assembly type is stored as the enum member's name, not its numeric value.
            transformationInfo.AssemblyType          = AssemblyType.CompiledFromCode.ToString();
            
            transformationInfo.SourceApplication     = sourceApplicationCaption;
            transformationInfo.SourceEntity          = sourceEntity.Name;
            transformationInfo.SourceDocumentSchema  = AisXmlSchemaHelper.DeriveSchema(sourceDocumentTemplate);
            
            transformationInfo.TargetApplication     = targetApplicationCaption;
            transformationInfo.TargetEntity          = targetEntity.Name;
            transformationInfo.TargetDocumentSchema  = AisXmlSchemaHelper.DeriveSchema(targetDocumentTemplate);
            transformationInfo.CodeLanguage          = codeLanguage;
            //##----------------------------------------------------------------------------
            
            transformationInfo = CollaborationModel.CollaborationService.TransformationInfoServices.AddTransformationInfo(transformationInfo);
            // Wraps the object the service returned, which has replaced the locally built info.
            TransformationModel transformationModel = new TransformationModel(LogManager, this.CollaborationModel, this, transformationInfo);

            // AddSorted by DisplayName keeps the local list in display order; the service already
            // holds the new entry by this point.
            CollaborationModel.CollaborationInfo.TransformationInfos.AddSorted(transformationInfo, "DisplayName"); // to refresh the tables in the dialog.
            return transformationModel;
        }

        #endregion
        #endregion


        public override void Export(string exportZipFileName) {
            // The base Export runs the service's ExportTransformations with the target zip file
            // name.
            Export(new Providers.MultiExportOperationParameters(Service.ExportTransformations, exportZipFileName));
        }

        public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames) {
            // topLevelRenames is passed unchanged to the import operation that the base class
            // runs.
            Import(new Providers.ImportOperationParameters(Service.ImportTransformations, importZipFileName, topLevelRenames));
        }

        public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames) {
            Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, importFileName);
            // The base class runs the validation and fills in the parameters object, and its
            // results are read afterwards.
            ValidateImportFile(parameters);
            topLevelDisplayNames = parameters.TopLevelDisplayNames;
            // ReturnValue is an object; unboxing throws if it holds null or anything other than a
            // bool.
            return (bool) parameters.ReturnValue;
        }
    }
}
