using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using LANSANIA.Remoting;

namespace LANSANIA.Server.Services.Config
{
    #region zip wrapper
    /// <summary>
    /// Class to zip and unzip.
    /// </summary>
    internal class ZipWrapper
    {
        /// <summary>
        /// ctor.
        /// </summary>
        internal ZipWrapper() { }
        /// <summary>
        ///  ZIPs the source folder to the target ZIP file.
        /// </summary>
        /// <param name="sourcePath">The source folder to zip.</param>
        /// <param name="targetPath">The target ZIP file.</param>
        internal void Zip(string sourcePath, string targetPath)
        {
            // A missing source folder is not an error; no archive is written and the caller is not
            // told.
            if(!Directory.Exists(sourcePath))
                return;

            // The archive is named after the last segment of the source folder, so zipping
            // "C:\cfg\Prod" into "C:\out" writes "C:\out\Prod.zip".
            DirectoryInfo di = new DirectoryInfo(sourcePath);
            string zipFile = di.Name + ".zip";
            zipFile = System.IO.Path.Combine(targetPath, zipFile);
            
            if(!Directory.Exists(targetPath))
                Directory.CreateDirectory(targetPath);

            FastZipEvents fzEvents = new FastZipEvents();
            // Files that cannot be read raise FileFailure; the empty handler lets the scan carry
            // on without them.
            fzEvents.FileFailure = new FileFailureHandler(zipper_SkippingFile);
            FastZip fz = new FastZip(fzEvents);
            // The true argument recurses into subfolders; the empty filter selects every file.
            fz.CreateZip(zipFile, sourcePath, true, string.Empty);
        }
        /// <summary>
        /// Unzips the source ZIP file to the target folder.
        /// </summary>
        /// <param name="sourceZipFile">The source ZIP file.</param>
        /// <param name="targetPath">The target folder.</param>
        internal void Unzip(string sourceZipFile, string targetPath)
        {
            // Extraction writes into the target folder, so it is created first when absent.
            if(!Directory.Exists(targetPath))
                Directory.CreateDirectory(targetPath);

            FastZip fz = new FastZip();
            fz.ExtractZip(sourceZipFile, targetPath, string.Empty);
        }
        /// <summary>
        /// Extracts the zip configuration bundle into a directory.
        /// </summary>
        /// <param name="sourceZipFile">Source path of zip configuration bundle.</param>
        /// <param name="targetPath">Target path to extract configuration bundle to.</param>
        /// <returns>True if it is extracted and validated, or false if the zip source was not valid or there was an error.</returns>
        internal bool UnzipAndValidate(string sourceZipFile, string targetPath)
        {
            try
            {
                Unzip(sourceZipFile, targetPath);
            }
            catch (Exception)
            {
                // Directory.Delete with the recursive flag also removes any files extraction
                // already left behind.
                Directory.Delete(targetPath, true);
                return false;
            }

            // Check if folder is a single configuration but manifest.xml check is not needed
            // because only valid configurations can be zipped.
            string[] unzippedManifest = Directory.GetFiles(targetPath, "*.xml");
            // Only the top level of the target folder is searched, so a bundle whose XML files sit
            // in a subfolder returns false.
            if (unzippedManifest.Length > 0)
                return true;

            return false;
        }

        /// <summary>
        /// A method used to respond to a Skipping File event for zipping.
        /// </summary>
        /// <param name="o">The sender.</param>
        /// <param name="e">The event args.</param>
        private void zipper_SkippingFile(object o, ScanFailureEventArgs e) { }
    }
    #endregion zip wrapper
}
