using System;
using System.Collections.Specialized;
using System.IO;
using System.Net.Sockets;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Exceptions;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    /// <summary>
    /// Represents a base collection of document model. It implements common import/export functionality
    /// and is thus intended to be subclassed concrete collections of document models.
    /// </summary>
    public abstract class BaseDocumentModelCollection : BaseCollectionModel, IMultiExportProvider, IExportProvider, IImportProvider
    {
        /// <summary>
        /// Provides a common delegate for import, export and import file validation invokation.
        /// </summary>
        /// <param name="operationParameters">Operation parameters of chosen operation.</param>
        protected delegate void InvokeOperationDelegate(BaseOperationParameters operationParameters);
        
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDocumentModelCollection"/> class.
        /// </summary>
        /// <param name="logManager">Log manager</param>
        /// <param name="documentCollection">Document collection to be maintained by this collection.</param>
        public BaseDocumentModelCollection(LogManager logManager, DocumentCollectionBase documentCollection)
            : base(logManager)
        {
        }

        #endregion
        #region properties

        /// <summary>
        /// Gets service of the document collection.
        /// </summary>
        internal object Service
        {
            // Returns whatever the document collection holds, as the untyped object; subclasses
            // shadow this with a typed cast.
            get { return DocumentCollection.Service; }
        }

        /// <summary>
        /// Gets the document collection of this collection.
        /// </summary>
        public DocumentCollectionBase DocumentCollection
        {
            // Goes through the overridable Infos, so a subclass that rebinds Infos to live server
            // data changes what this collection reports and exports.
            get { return Infos; }
        }

        /// <summary>
        /// Gets the count of contained documents.
        /// </summary>
        public int Count
        {
            get
            {
                // Read fresh on every call, so after a Refresh that swaps the underlying
                // collection the count follows the new one.
                return DocumentCollection.Count;
            }
        }

        #endregion
        #region methods

        /// <summary>
        /// Refreshes information from server.
        /// </summary>
        public abstract void Refresh();

        /// <summary>
        /// Executes an export operation with provided export parameters.
        /// </summary>
        /// <param name="exportOperationParameters">Export operation parameters to be used for specific export run.</param>
        protected void Export(MultiExportOperationParameters exportOperationParameters)
        {
            this.InvokeVerb(new InvokeOperationDelegate(ExportImp), exportOperationParameters);
        }
        
        /// <summary>
        /// Executes an import operation with provided import parameters.
        /// </summary>
        /// <param name="importOperationParameters">Import operation parameters to be used for specific import run.</param>
        protected void Import(BaseOperationParameters importOperationParameters)
        {
            this.InvokeVerb(new InvokeOperationDelegate(ImportImp), importOperationParameters);
        }
        
        /// <summary>
        /// Executes an import file validation operation with provide import file validation parameters.
        /// </summary>
        /// <param name="validateImportFileOperationParameters">Import file validation parameters to be used for specific import file validation run.</param>
        protected void ValidateImportFile(BaseOperationParameters validateImportFileOperationParameters)
        {
            this.InvokeVerb(new InvokeOperationDelegate(ValidateImportFileImp), validateImportFileOperationParameters);
        }

        /// <summary>
        /// Invokes given delegate with upper-level exception handling mechanism.
        /// </summary>
        /// <param name="delegatedMethod">Delegate to be invoked.</param>
        /// <param name="operationParameters">Parameters for operation.</param>
        protected void InvokeVerb(InvokeOperationDelegate delegatedMethod,
                                  BaseOperationParameters operationParameters)
        {
            try
            {
                // Every import, export and validation runs through here so server-side exceptions
                // reach the user interface as model-layer exceptions; exceptions not listed below
                // pass through unchanged.
                delegatedMethod(operationParameters);
            }
            catch (Models.Exceptions.InsufficientServerRightsException)
            {
                // Already a model-layer exception raised by the permission checks, so it is
                // rethrown as is rather than wrapped.
                throw;
            }
            catch (Server.Definition.Services.Exceptions.NamingConflictException ex)
            {
                // The message carries the delegate's method name, such as ExportImp, so a log
                // shows which operation failed; the server exception stays as the inner exception.
                throw new Models.Exceptions.NamingConflictException(
                    string.Format("Error while invoking operation method '{0}'.", delegatedMethod.Method.Name), ex);
            }
            catch (Server.Definition.Services.Exceptions.LicenseException ex)
            {
                throw new Models.Exceptions.LicenseException(
                    string.Format("Error while invoking operation method '{0}'.", delegatedMethod.Method.Name), ex);
            }
            catch (Server.Definition.Services.Exceptions.SynchronizationConflictException ex)
            {
                throw new Exceptions.SynchronizationConflictException(
                    string.Format("Error while invoking operation method '{0}'.", delegatedMethod.Method.Name), ex);
            }
            catch (Server.Definition.Services.Exceptions.ConfigurationException ex)
            {
                throw new Models.Exceptions.ConfigurationException(
                    string.Format("Error while invoking operation method '{0}'.", delegatedMethod.Method.Name), ex);
            }
            catch (SocketException ex)
            {
                // A lost connection surfaces as a socket error; callers get a ConnectionException
                // instead.
                throw new ConnectionException(string.Format("Error while invoking operation method '{0}'.",
                                                            delegatedMethod.Method.Name), ex);

            }
        }

        #region not implemented methods

        #region methods for individual implementation, each subclass may implement proper methods - usually only the method which is required is implemented

        /// <summary>
        /// Not implemented method. Call this base method will throw NotImplementedException.
        /// </summary>
        /// <param name="exportZipFileName">Name of file to non-zipped contents to be put to.</param>
        public virtual void Export(string exportZipFileName)
        {
            // Subclasses that support a plain single-file export override this; the base only
            // supports the parameterised path through ExportImp.
            throw new NotImplementedException("The method 'Export' is not implemented.");
        }
        /// <summary>
        /// Checks if it is allowed to invoke import on instance of this class and throws exception
        /// if this is not allowed..
        /// </summary>
        /// <param name="throwException">True if should throw exception if operation is not allowed.</param>
        /// <returns>True if able to import data.</returns>
        public virtual bool CanImport(bool throwException)
        {
            // The base places no limit on import; subclasses add their rights checks on top of
            // this result.
            return true;
        }
        /// <summary>
        /// Checks if it is allowed to invoke export on instance of this class and throws exception
        /// if this is not allowed..
        /// </summary>
        /// <param name="throwException">True if should throw exception if operation is not allowed.</param>
        /// <returns>True if able to export data.</returns>
        public virtual bool CanExport(bool throwException)
        {
            // An empty collection has nothing to export, so export is refused for it; this also
            // makes the export provider report itself disabled.
            if (this.Count>0)
            {
                return true;
            }
            else if (throwException)
            {
                // With throwException false the same check only returns false, which is how the
                // Enabled properties use it.
                throw new ApplicationException(Resource_CanExport_Collection_Empty.GetString());
            }

            return false;
        }
        /// <summary>
        /// Not implemented method. Call this base method will throw NotImplementedException.
        /// </summary>
        /// <param name="importZipFileName">Name of file with contents to imported.</param>
        /// <param name="topLevelRenames">Unused!</param>
        public virtual void Import(string importZipFileName, NameValueCollection topLevelRenames)
        {
            // Subclasses that support a direct file import override this; the base only supports
            // the parameterised path through ImportImp.
            throw new NotImplementedException("The method 'Import' is not implemented.");
        }
        /// <summary>
        /// Checks if it is allowed to invoke validate import file on instance of this class and throws exception
        /// if this is not allowed..
        /// </summary>
        /// <param name="throwException">True if should throw exception if operation is not allowed.</param>
        /// <returns>True if able to validate import file.</returns>
        public virtual bool CanValidateImportFile(bool throwException)
        {
            // Validation is allowed exactly when import is, so an override of CanImport also
            // governs validation unless this is overridden too.
            return this.CanImport(throwException);
        }
        /// <summary>
        /// Not implemented method. Call this base method will throw NotImplementedException.
        /// </summary>
        /// <param name="importFileName">Name of file to validate against.</param>
        /// <param name="topLevelDisplayNames">Returns top level names which existed in import file.</param>
        /// <returns>True if import file is valid and contains top level nodes.</returns>
        public virtual bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
        {
            // Subclasses that validate a file directly override this; the base only validates
            // through ValidateImportFileImp.
            throw new NotImplementedException("The method 'ValidateImportFile' is not implemented.");
        }

        #endregion
        #region import/export  implementation methods
        
        /// <summary>
        /// Implemetation method exportimg operation parameters.
        /// </summary>
        /// <param name="operationParameters">Export operation parameters to be used for specific export run.</param>
        protected virtual void ExportImp(BaseOperationParameters operationParameters)
        {
            MultiExportOperationParameters exportOperationParameters = 
                (MultiExportOperationParameters) operationParameters;

            string tempPath = string.Empty;
            string fileName = string.Empty;

            // Called for its exception: if export is not allowed this throws before any temporary
            // directory is created.
            this.CanExport(true);

            tempPath = Path.GetTempPath();
            // A fresh GUID-named directory per run keeps concurrent exports from overwriting each
            // other's files and lets the whole directory be deleted afterwards.
            tempPath = Path.Combine(tempPath, Guid.NewGuid().ToString());
            fileName = Path.GetFileNameWithoutExtension(exportOperationParameters.ZipFileName);
            // The XML file takes the zip's base name, so exporting to "Orders.zip" writes
            // "Orders.xml" inside the archive.
            fileName = Path.Combine(tempPath, fileName + ".xml");

            Directory.CreateDirectory(tempPath);
            try
            {
                //invoke the actual server method - always with appropriate ref level
                switch (exportOperationParameters.ParameterCounter)
                {
                    case 0:
                        exportOperationParameters.ExportServerMethodWithoutParameters(fileName);
                        break;
                    case 1:
                        exportOperationParameters.ExportServerMethodWith1Parameter(
                            exportOperationParameters.ApplicationName, 
                            fileName);
                        break;
                    case 2:
                        exportOperationParameters.ExportServerMethodWith2Parameters(
                            exportOperationParameters.ApplicationName,
                            exportOperationParameters.EntityName,
                            fileName);
                        break;
                    case 3:
                        exportOperationParameters.ExportServerMethodWith3Parameters(
                            exportOperationParameters.ApplicationName,
                            exportOperationParameters.EntityName,
                            exportOperationParameters.AssociationName,
                            fileName);
                        break;
                }

                ZipWrapper zipWrapper = new ZipWrapper(LogManager);
                // Only the one exported file is zipped, from its own temporary directory, so the
                // archive holds a single entry with no folder path.
                zipWrapper.ZipFiles(Path.GetDirectoryName(fileName), exportOperationParameters.ZipFileName, false, System.Text.RegularExpressions.Regex.Escape(Path.GetFileName(fileName)));
            }
            finally
            {
                // Runs even when the server call or zipping fails, so no temporary export data is
                // left behind; the zip itself is written outside this directory.
                Directory.Delete(tempPath, true);
            }
        }
        
        /// <summary>
        /// Implemetation method importing with operation parameters.
        /// </summary>
        /// <param name="operationParameters">Import operation parameters to be used for specific import run.</param>
        protected virtual void ImportImp(BaseOperationParameters operationParameters)
        {
            ZipWrapper zipWrapper;
            ImportOperationParameters importOperationParameters = 
                (ImportOperationParameters) operationParameters;

            string tempPath = string.Empty;
            string fileName = string.Empty;

            // Called for its exception: a missing right stops the import before anything is
            // unpacked.
            this.CanImport(true);

            tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempPath);
            try
            {
                zipWrapper = new ZipWrapper(LogManager);
                zipWrapper.Unzip(importOperationParameters.ZipFileName, tempPath);
                // The first file found is taken as the document to import, so the archive is
                // expected to hold one file; an archive that unpacks no file makes the index
                // throw, and the finally block still cleans up.
                fileName = Path.Combine(tempPath, Directory.GetFiles(tempPath)[0]);

                //invoke the actual server method - always with appropriate ref level
                switch (importOperationParameters.ParameterCounter)
                {
                    case 0:
                        importOperationParameters.ImportServerMethodWithoutParameters(
                            fileName,
                            importOperationParameters.TopLevelRenames);
                        break;
                    case 1:
                        importOperationParameters.ImportServerMethodWith1Parameter(
                            importOperationParameters.ApplicationName,
                            fileName,
                            importOperationParameters.TopLevelRenames);
                        break;
                    case 2:
                        importOperationParameters.ImportServerMethodWith2Parameters(
                            importOperationParameters.ApplicationName,
                            importOperationParameters.EntityName,
                            fileName,
                            importOperationParameters.TopLevelRenames);
                        break;
                    case 3:
                        importOperationParameters.ImportServerMethodWith3Parameters(
                            importOperationParameters.ApplicationName,
                            importOperationParameters.EntityName,
                            importOperationParameters.AssociationName,
                            fileName,
                            importOperationParameters.TopLevelRenames);
                        break;
                }

                // Reloads from the server so the collection shows what the import added or
                // renamed.
                this.Refresh();
            }
            finally
            {
                // Always removes the unpacked files, whether or not the server accepted the
                // import.
                Directory.Delete(tempPath, true);
            }
        }
        
        /// <summary>
        /// Implemetation method validating import file with operation parameters.
        /// </summary>
        /// <param name="operationParameters">Import file validation parameters to be used for specific import file validation run.</param>
        protected virtual void ValidateImportFileImp(BaseOperationParameters operationParameters)
        {
            ValidateImportFileOperationParameters validateImportFileOperationParameters = 
                (ValidateImportFileOperationParameters) operationParameters;

            ZipWrapper zipWrapper;
            string tempPath = string.Empty;
            string fileName = string.Empty;
            string[] topLevelNames = null;

            // Called for its exception, so validation is refused under the same rights as import.
            this.CanValidateImportFile(true);

            tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempPath);
            try
            {
                zipWrapper = new ZipWrapper(LogManager);
                zipWrapper.Unzip(validateImportFileOperationParameters.ZipFileName, tempPath);
                // As with import, only the first unpacked file is validated.
                fileName = Path.Combine(tempPath, Directory.GetFiles(tempPath)[0]);

                //invoke the actual server method - always with appropriate ref level
                switch (validateImportFileOperationParameters.ParameterCounter)
                {
                    case 0:
                        validateImportFileOperationParameters.ReturnValue = validateImportFileOperationParameters.ValidateImportFileServerMethodWithoutParameters(
                            fileName, out topLevelNames);
                        break;
                    case 1:
                        validateImportFileOperationParameters.ReturnValue = validateImportFileOperationParameters.ValidateImportFileServerMethodWith1Parameter(
                            validateImportFileOperationParameters.ApplicationName,
                            fileName, out topLevelNames);
                        break;
                    case 2:
                        validateImportFileOperationParameters.ReturnValue = validateImportFileOperationParameters.ValidateImportFileServerMethodWith2Parameters(
                            validateImportFileOperationParameters.ApplicationName,
                            validateImportFileOperationParameters.EntityName,
                            fileName, out topLevelNames);
                        break;
                    case 3:
                        validateImportFileOperationParameters.ReturnValue = validateImportFileOperationParameters.ValidateImportFileServerMethodWith3Parameters(
                            validateImportFileOperationParameters.ApplicationName,
                            validateImportFileOperationParameters.EntityName,
                            validateImportFileOperationParameters.AssociationName,
                            fileName, out topLevelNames);
                        break;
                }

                // Stored even if the server method was not called; then it is the initial null.
                validateImportFileOperationParameters.SetTopLevelNames(topLevelNames);

                // Refreshes after validation as well as after import, so the view stays in step
                // with the server.
                this.Refresh();
            }
            finally
            {
                Directory.Delete(tempPath, true);
            }
        }

        #endregion

        #endregion

        #region IImportExportProvider Members

        void IMultiExportProvider.Export(MultiExportOperationParameters exportOperationParameters)
        {
            this.Export(exportOperationParameters);
        }

        bool IExportProvider.Enabled
        {
            get
            {
                // Asked without throwing so the menu or button can be greyed out instead of
                // raising an error.
                return this.CanExport(false);
            }
        }

        void IImportProvider.Import(BaseOperationParameters importOperationParameters)
        {
            this.Import(importOperationParameters);
        }

        void IImportProvider.ValidateImportFile(BaseOperationParameters validateImportFileOperationParameters)
        {
            this.ValidateImportFile(validateImportFileOperationParameters);
        }

        bool IImportProvider.Enabled
        {
            get
            {
                // Asked without throwing, so a missing right only disables the import command.
                return this.CanImport(false);
            }
        }

        #endregion

        #endregion
    }
}
