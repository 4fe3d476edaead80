using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Text.RegularExpressions;

using LANSANIA.Diagnostics.Logging;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using Syncfusion.Windows.Forms.Tools;

namespace LANSANIA.MMC.SnapIn.Configuration.Misc
{
	/// <summary>
	/// A util class for handling zip archives using SharpZipLib
	/// </summary>
	public class ZipWrapper
	{
		public delegate void ExecuteAndZipDelegate(string fileName);
        public delegate void UnzipAndExecuteDelegate(string fileName);

		LogManager logManager;

		/// <summary>
		/// Initializes a new instance of the <see cref="ZipWrapper"/> class.
		/// </summary>
		public ZipWrapper( LogManager logManager )
		{
			this.logManager = logManager;
		}

		/// <summary>
		/// Creates a ZIP archive of specified collaboration root directory.
		/// </summary>
		/// <param name="collaborationRootDir">The collaboration root dir containing all COllaboration components.</param>
		/// <param name="targetPath">The target directory in which the archive is created.</param>
		public void Zip( string collaborationRootDir, string targetPath )
		{
			if( !System.IO.Directory.Exists( collaborationRootDir ) )
			{
				logManager.Append( LogLevel.Error, "The collaboration path was not found. Can't continue to export the collaboration.", "Collaboration Import/Export" );
				return;
			}

			DirectoryInfo dInfo = new DirectoryInfo( collaborationRootDir );

			// The archive is named after the root folder, so a root "C:\Data\Orders" gives
			// "Orders.zip" inside targetPath.
			string fileName = dInfo.Name + ".zip";
			fileName = System.IO.Path.Combine( targetPath, fileName );

			if( !System.IO.Directory.Exists( targetPath ) )
			{
				System.IO.Directory.CreateDirectory( targetPath );
			}

			FastZipEvents events = new FastZipEvents();
			// Files that cannot be read are logged as warnings and skipped instead of failing the
			// whole archive.
			events.FileFailure = new FileFailureHandler( zipper_SkippingFile );
			FastZip zipper = new FastZip( events );

			// Recursive with an empty filter, so the whole directory tree is included.
			zipper.CreateZip( fileName, collaborationRootDir, true, string.Empty );
		}

		/// <summary>
		/// Creates a ZIP archive of the files in the specified directory.
		/// </summary>
		/// <param name="sourceDir">The directory containing the files to compress.</param>
		/// <param name="targetFilePath">The path of the archive including file name.</param>
		/// <param name="recursive">Whether subdirectories are included.</param>
		/// <param name="fileFilter">The filter for the files to compress.</param>
		public void ZipFiles(string sourceDir, string targetFilePath, bool recursive, string fileFilter)
		{
			// targetFilePath must contain a directory part, which is created when missing.
			string folderName = System.IO.Path.GetDirectoryName(targetFilePath);

			if( !System.IO.Directory.Exists( folderName ) )
			{
				System.IO.Directory.CreateDirectory( folderName );
			}

			FastZipEvents events = new FastZipEvents();
			events.FileFailure = new FileFailureHandler( zipper_SkippingFile );
			FastZip zipper = new FastZip( events );

			zipper.CreateZip(targetFilePath, sourceDir, recursive, fileFilter);
		}

		/// <summary>
		/// Executes and/or compresses a resource to selected location
		/// </summary>
		/// <param name="executeAndZipDelegate">The execute and zip delegate.</param>
		/// <param name="zipFilePath">The zip file path.</param>
		public void ExecuteAndZip( ExecuteAndZipDelegate executeAndZipDelegate, string zipFilePath )
		{
			// Unique file name
			string folderName = Path.GetTempPath();
			// A fresh GUID folder under the temp path keeps concurrent exports from colliding.
			folderName = Path.Combine( folderName, Guid.NewGuid().ToString() );
			string zipFileName = Path.GetFileNameWithoutExtension( zipFilePath );
			// For zipFilePath "export.zip" the delegate writes "<temp>\<guid>\export.xml".
			string zipFileNameFull = Path.Combine( folderName, zipFileName + ".xml" );

			// Create directory
			Directory.CreateDirectory( Path.GetDirectoryName( zipFileNameFull ) );

			// Execute
			executeAndZipDelegate( zipFileNameFull );

			// Create the ZIP file from tempfilepath
			ZipFiles( folderName, zipFilePath, false, Regex.Escape( Path.GetFileName( zipFileNameFull ) ) );

			// Remove all generated xmlfile
			Directory.Delete( folderName, true );
		}
		/// <summary>
		/// Extracts a ZIP archive and executes the delegate on the extracted file
		/// </summary>
		/// <param name="unzipAndExecuteDelegate">The unzip and execute delegate.</param>
		/// <param name="zipFilePath">The zip file path.</param>
		public void UnzipAndExecute(UnzipAndExecuteDelegate unzipAndExecuteDelegate, string zipFilePath)
		{
			// Unique directory name
			string folderName = Path.GetTempPath();
			folderName = Path.Combine(folderName, Guid.NewGuid().ToString());
			
			// Create tempdirectory
			Directory.CreateDirectory(folderName);

			// Extract the ZIP file to the temp directory
			Unzip(zipFilePath, folderName);

			// GetFiles returns full paths, so the Combine below yields that path unchanged. Only
			// top-level files are seen, and an archive with no top-level file makes files[0]
			// throw.
			var files = Directory.GetFiles(folderName);

			// When several files are extracted, only the first one returned is passed to the
			// delegate.
			var zipFileNameFull = Path.Combine(folderName, files[0]);

			// Execute
			unzipAndExecuteDelegate(zipFileNameFull);

			// Remove all generated directories and files in temp
			Directory.Delete(folderName, true);
		}

		/// <summary>
		/// Extracts a ZIP archive to a into a directory.
		/// </summary>
		/// <param name="sourceZipFile">The source zip file.</param>
		/// <param name="targetPath">The target path.</param>
		public void Unzip( string sourceZipFile, string targetPath )
		{
			if( !System.IO.Directory.Exists( targetPath ) )
			{
				System.IO.Directory.CreateDirectory( targetPath );
			}

			FastZip unzipper = new FastZip();

			// The empty filter extracts every entry into targetPath.
			unzipper.ExtractZip( sourceZipFile, targetPath, string.Empty );
		}

		/// <summary>
		/// Retrieves the name of the collaboration from the zip file.
		/// </summary>
		/// <param name="sourceZipFile">The source zip file.</param>
		/// <returns>The name of the collaboration in the file. Is null if an error occured.</returns>
		public string GetCollaborationName( string sourceZipFile, string targetPath )
		{
			try
			{
				// unzip the file to the target path
				Unzip( sourceZipFile, targetPath );
			}
			catch( Exception ex )
			{
				// log error and delete the target path.
				logManager.Append( LogLevel.Warning, string.Format( "Failed to unzip the imported collaboration {0} with error {1}.", sourceZipFile, ex.Message ), "Collaboration Import/Export" );
				Directory.Delete( targetPath, true );

				return null;
			}

			// get all xml files in the target path
			string[] fileNames = Directory.GetFiles( targetPath, "*.xml" );

			// The first XML file's name without extension is taken as the collaboration name. With
			// no XML file the result is null.
			if( fileNames.Length > 0 )
			{
				// get the file name of the xml file (= collaboration name)
				return Path.GetFileNameWithoutExtension( fileNames[ 0 ] );
			}

			return null;
		}

		/// <summary>
		/// Handles the SkippingFile event of the zipper control.
		/// </summary>
		/// <param name="o">The source of the event.</param>
		/// <param name="e">The <see cref="ICSharpCode.SharpZipLib.Core.ScanFailureEventArgs"/> instance containing the event data.</param>
		private void zipper_SkippingFile( object o, ScanFailureEventArgs e )
		{
			// Logs the skipped file and its reason; the zip operation continues.
			logManager.Append( LogLevel.Warning, string.Format( "File {0} was skipped due to {1}.", e.Name, e.Exception.Message ), "Collaboration Import/Export" );
		}
	}

	/// <summary>
	/// Only static members and a private constructor, so it is never instantiated.
	/// </summary>
	public class ObjectXmlSerialization
	{
		private ObjectXmlSerialization()
		{

		}


		/// <summary>
		/// Serializes an object into an XML string
		/// </summary>
		/// <param name="param">object to serialize</param>
		/// <returns>serialized object as string</returns>
		public static string SerializeObjectToXml( object param )
		{
			// The serializer is built from the runtime type of param, so param must not be null.
			var serializer = new System.Xml.Serialization.XmlSerializer( param.GetType() );
			string result;
			using( StringWriter output = new StringWriter() )
			{
				serializer.Serialize( output, param );
				result = output.ToString();
			}
			return result;
		}



		/// <summary>
		/// Deserializes an XML string to an object
		/// </summary>
		/// <param name="param">object whose type is deserialized</param>
		/// <param name="xml">Serialized object</param>
		/// <returns>Deserialized object</returns>
		public static object DeserializeXmlToObject( object param, string xml )
		{
			// Only the type of param is used. The instance passed in is replaced by the
			// deserialized object.
			var serializer = new System.Xml.Serialization.XmlSerializer( param.GetType() );
			using( StringReader input = new StringReader( xml ) )
			{
				param = serializer.Deserialize( input );
			}
			return param;
		}
	}
}
