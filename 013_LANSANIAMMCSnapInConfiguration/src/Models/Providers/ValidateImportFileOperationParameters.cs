/*
 * Holds the arguments and the results of one server check of an import file. Each constructor
 * stores exactly one of four validation delegates and sets ParameterCounter to the number of
 * leading names that delegate takes, from 0 to 3. Unused delegates and names stay null. Every
 * delegate returns a bool and puts the file's top-level display names in an out array. Those names
 * reach this object only through SetTopLevelNames, so TopLevelDisplayNames stays null until the
 * caller stores them after running the delegate.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Models.Providers
{
	public class ValidateImportFileOperationParameters : BaseOperationParameters
	{
        #region Fields

        /// <summary>
        /// Only the delegate matching the chosen constructor is set.
        /// </summary>
        ValidateImportFileServerMethodHandlerWithoutParameters validateImportFileServerMethodWithoutParameters;
        ValidateImportFileServerMethodHandlerWith1Parameter validateImportFileServerMethodWith1Parameter;
        ValidateImportFileServerMethodHandlerWith2Parameters validateImportFileServerMethodWith2Parameters;
        ValidateImportFileServerMethodHandlerWith3Parameters validateImportFileServerMethodWith3Parameters;
        string zipFileName;
        /// <summary>
        /// Holds the names returned by the validation call, stored through SetTopLevelNames.
        /// </summary>
        string[] topLevelDisplayNames = null;
        string applicationName = null;
        string entityName = null;
        string associationName = null;
        /// <summary>
        /// Every constructor changes this from -1 to its own count: 0 for the file-only form and 3
        /// for the application, entity and association form.
        /// </summary>
        int parameterCounter = -1;

        #endregion Fields

        #region Constructors

        public ValidateImportFileOperationParameters(ValidateImportFileServerMethodHandlerWithoutParameters validationMethod, string zipFileName)
        {
            this.validateImportFileServerMethodWithoutParameters = validationMethod;
            this.zipFileName = zipFileName;
            this.topLevelDisplayNames = topLevelDisplayNames;
            this.parameterCounter = 0;
        }

        public ValidateImportFileOperationParameters(ValidateImportFileServerMethodHandlerWith1Parameter validationMethod, string applicationName, string zipFileName)
        {
            this.validateImportFileServerMethodWith1Parameter = validationMethod;
            this.applicationName = applicationName;
            this.zipFileName = zipFileName;
            this.topLevelDisplayNames = topLevelDisplayNames;
            this.parameterCounter = 1;
        }

        public ValidateImportFileOperationParameters(ValidateImportFileServerMethodHandlerWith2Parameters validationMethod, string applicationName, string entityName, string zipFileName)
        {
            this.validateImportFileServerMethodWith2Parameters = validationMethod;
            this.applicationName = applicationName;
            this.entityName = entityName;
            this.zipFileName = zipFileName;
            this.topLevelDisplayNames = topLevelDisplayNames;
            this.parameterCounter = 2;
        }

        public ValidateImportFileOperationParameters(ValidateImportFileServerMethodHandlerWith3Parameters validationMethod, string applicationName, string entityName, string associationName, string zipFileName)
        {
            this.validateImportFileServerMethodWith3Parameters = validationMethod;
            this.applicationName = applicationName;
            this.entityName = entityName;
            this.associationName = associationName;
            this.zipFileName = zipFileName;
            this.topLevelDisplayNames = topLevelDisplayNames;
            this.parameterCounter = 3;
        }

        #endregion Constructors

        #region Properties

        public ValidateImportFileServerMethodHandlerWithoutParameters ValidateImportFileServerMethodWithoutParameters
        {
            get { return this.validateImportFileServerMethodWithoutParameters; }
        }
        public ValidateImportFileServerMethodHandlerWith1Parameter ValidateImportFileServerMethodWith1Parameter
        {
            get { return this.validateImportFileServerMethodWith1Parameter; }
        }
        public ValidateImportFileServerMethodHandlerWith2Parameters ValidateImportFileServerMethodWith2Parameters
        {
            get { return this.validateImportFileServerMethodWith2Parameters; }
        }
        public ValidateImportFileServerMethodHandlerWith3Parameters ValidateImportFileServerMethodWith3Parameters
        {
            get { return this.validateImportFileServerMethodWith3Parameters; }
        }

        /// <summary>
        /// The names are null unless the chosen form takes them.
        /// </summary>
        public string ZipFileName { get { return this.zipFileName; } }
        public string ApplicationName { get { return this.applicationName; } }
        public string EntityName { get { return this.entityName; } }
        public string AssociationName { get { return this.associationName; } }
        public int ParameterCounter { get { return this.parameterCounter; } }
        public string[] TopLevelDisplayNames
        {
            get { return topLevelDisplayNames; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Lets the helper that runs the delegate store its out array here.
        /// EntitiesModel.ValidateImportFile reads it back through TopLevelDisplayNames.
        /// </summary>
        internal void SetTopLevelNames(string[] topLevelDisplayNames)
        {
            this.topLevelDisplayNames = topLevelDisplayNames;
        }

        #endregion Methods

        #region Delegates

	    /// <summary>
	    /// The bool result and the out array are the two outputs, and TopLevelDisplayNames later
	    /// passes the array on to callers.
	    /// </summary>
	    public delegate bool ValidateImportFileServerMethodHandlerWithoutParameters
            (string importZipFileName,
            out string[] topLevelDisplayNames);

        public delegate bool ValidateImportFileServerMethodHandlerWith1Parameter
            (string applicationName,
            string importZipFileName,
            out string[] topLevelDisplayNames);

        public delegate bool ValidateImportFileServerMethodHandlerWith2Parameters
            (string applicationName,
            string entityName,
            string importZipFileName,
            out string[] topLevelDisplayNames);

        public delegate bool ValidateImportFileServerMethodHandlerWith3Parameters
            (string applicationName,
            string entityName,
            string associationName,
            string importZipFileName,
            out string[] topLevelDisplayNames);
        #endregion Delegates
    }
}
