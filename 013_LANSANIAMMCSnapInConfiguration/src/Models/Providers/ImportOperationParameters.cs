/*
 * Holds the arguments for one server import call in a form the base import helper can run. Each of
 * the four constructors stores exactly one of the four import delegates, sets the names that
 * delegate needs and sets ParameterCounter to that name count from 0 to 3. The delegate and name
 * fields not used by that form stay null. A caller reads ParameterCounter to know which delegate
 * property to invoke and which names to pass.
 */
using System.Collections.Specialized;

namespace LANSANIA.MMC.SnapIn.Configuration.Models.Providers
{
	public class ImportOperationParameters : BaseOperationParameters
	{
        #region Fields

        /// <summary>
        /// Only the delegate matching the chosen constructor is set; the other three stay null.
        /// </summary>
        ImportServerMethodHandlerWithoutParameters importServerMethodWithoutParameters;
        ImportServerMethodHandlerWith1Parameter importServerMethodWith1Parameter;
        ImportServerMethodHandlerWith2Parameters importServerMethodWith2Parameters;
        ImportServerMethodHandlerWith3Parameters importServerMethodWith3Parameters;
        string zipFileName;
        NameValueCollection topLevelRenames;
        /// <summary>
        /// The names stay null unless the chosen form needs them. For example, the application-only
        /// form used by EntitiesModel sets applicationName but leaves entityName and
        /// associationName null.
        /// </summary>
        string applicationName = null;
        string entityName = null;
        string associationName = null;
        /// <summary>
        /// Starts at -1, but every constructor replaces it with 0, 1, 2 or 3.
        /// </summary>
        int parameterCounter = -1;

        #endregion Fields

        #region Constructors

        public ImportOperationParameters(ImportServerMethodHandlerWithoutParameters importMethod, string zipFileName, NameValueCollection topLevelRenames)
        {
            this.importServerMethodWithoutParameters = importMethod;
            this.zipFileName = zipFileName;
            // Optional renames for the imported top-level items, passed through to the server
            // method unchanged.
            this.topLevelRenames = topLevelRenames;
            this.parameterCounter = 0;
        }

        public ImportOperationParameters(ImportServerMethodHandlerWith1Parameter importMethod, string applicationName, string zipFileName, NameValueCollection topLevelRenames)
        {
            this.importServerMethodWith1Parameter = importMethod;
            this.applicationName = applicationName;
            this.zipFileName = zipFileName;
            this.topLevelRenames = topLevelRenames;
            this.parameterCounter = 1;
        }

        public ImportOperationParameters(ImportServerMethodHandlerWith2Parameters importMethod, string applicationName, string entityName, string zipFileName, NameValueCollection topLevelRenames)
        {
            this.importServerMethodWith2Parameters = importMethod;
            this.applicationName = applicationName;
            this.entityName = entityName;
            this.zipFileName = zipFileName;
            this.topLevelRenames = topLevelRenames;
            this.parameterCounter = 2;
        }

        public ImportOperationParameters(ImportServerMethodHandlerWith3Parameters importMethod, string applicationName, string entityName, string associationName, string zipFileName, NameValueCollection topLevelRenames)
        {
            this.importServerMethodWith3Parameters = importMethod;
            this.applicationName = applicationName;
            this.entityName = entityName;
            this.associationName = associationName;
            this.zipFileName = zipFileName;
            this.topLevelRenames = topLevelRenames;
            this.parameterCounter = 3;
        }

        #endregion Constructors

        #region Properties

        public ImportServerMethodHandlerWithoutParameters ImportServerMethodWithoutParameters
        {
            get { return this.importServerMethodWithoutParameters; }
        }
        public ImportServerMethodHandlerWith1Parameter ImportServerMethodWith1Parameter
        {
            get { return this.importServerMethodWith1Parameter; }
        }
        public ImportServerMethodHandlerWith2Parameters ImportServerMethodWith2Parameters
        {
            get { return this.importServerMethodWith2Parameters; }
        }
        public ImportServerMethodHandlerWith3Parameters ImportServerMethodWith3Parameters
        {
            get { return this.importServerMethodWith3Parameters; }
        }

        
        public string ZipFileName { get { return this.zipFileName; } }
        public string ApplicationName { get { return this.applicationName; } }
        public string EntityName { get { return this.entityName; } }
        public string AssociationName { get { return this.associationName; } }
        public int ParameterCounter { get { return this.parameterCounter; } }
        public NameValueCollection TopLevelRenames
        {
            get { return topLevelRenames; }
        }

        #endregion Properties

        #region Delegates

        /// <summary>
        /// The four delegate types differ only in how many leading names they take, in the order
        /// application, entity and association, followed by the zip path and the renames.
        /// </summary>
        public delegate void ImportServerMethodHandlerWithoutParameters
            (string importZipFileName,
            NameValueCollection topLevelRenames);

        public delegate void ImportServerMethodHandlerWith1Parameter
            (string applicationName,
            string importZipFileName,
            NameValueCollection topLevelRenames);

        public delegate void ImportServerMethodHandlerWith2Parameters
            (string applicationName,
            string entityName,
            string importZipFileName,
            NameValueCollection topLevelRenames);

        public delegate void ImportServerMethodHandlerWith3Parameters
            (string applicationName,
            string entityName,
            string associationName,
            string importZipFileName,
            NameValueCollection topLevelRenames);

        #endregion Delegates
    }
}
