using System.Collections.Specialized;

using LANSANIA.Server.Definition;
using LANSANIA.MMC.Library.Glue.Deployment;

namespace LANSANIA.MMC.SnapIn.Configuration.Models.Providers
{
	/// <summary>
	/// Interface for an import provider implementation.
	/// </summary>
	public interface IImportProvider : IProvider
	{
		/// <summary>
		/// Imports the file located at the specified path.
		/// </summary>
		/// <param name="importZipFileName">Full path to import file</param>
		/// <param name="topLevelRenames">Collection of the top level components that should be renamed</param>
		void Import(string importZipFileName, NameValueCollection topLevelRenames);

		/// <summary>
		/// Imports a package.
		/// </summary>
		/// <param name="importOperationParameters">Import parameters</param>
		void Import(BaseOperationParameters importOperationParameters);
		
		/// <summary>
		/// Validates an import file and retrieves the names of the components in it.
		/// </summary>
		/// <param name="importFileName">Full path to the import file</param>
		/// <param name="topLevelDisplayNames">An output parameter where array of components in the import file is returned</param>
		bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames);
		
		/// <summary>
		/// Validates a package.
		/// </summary>
		/// <param name="validateImportFileOperationParameters">Validation parameters</param>
		void ValidateImportFile(BaseOperationParameters validateImportFileOperationParameters);

		/// <summary>
		/// Whether the provider is enabled for use.
		/// </summary>
		bool Enabled { get; }
	}

	/// <summary>
	/// Interface for an export provider implementation.
	/// </summary>
	public interface IExportProvider : IProvider
	{
		/// <summary>
		/// Exports the file to the specified zip file path.
		/// </summary>
		/// <param name="exportZipFileName">Full filename where the output file should be saved.</param>
		void Export(string exportZipFileName);

		/// <summary>
		/// Whether the provider is enabled for use.
		/// </summary>
		bool Enabled { get; }
	}

	/// <summary>
	/// Interface that represents an export a single top level component.
	/// </summary>
	public interface ISingleExportProvider : IExportProvider, IProvider
	{
		/// <summary>
		/// Exports a single component.
		/// </summary>
		/// <param name="exportOperationParameters">Export parameters</param>
		void Export(ExportOperationParameters exportOperationParameters);
	}

	/// <summary>
	/// Interface that represents export of multiple top level components.
	/// </summary>
	public interface IMultiExportProvider : IExportProvider, IProvider
	{
		/// <summary>
		/// Exports multiple components.
		/// </summary>
		/// <param name="exportOperationParameters">Export parameters</param>
		void Export(MultiExportOperationParameters exportOperationParameters);
	}
}
