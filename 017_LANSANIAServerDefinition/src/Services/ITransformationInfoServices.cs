/*
 * Declares management of top-level transformations, each addressed by name alone, and inherits the
 * logging overloads of IInfoServices. Info calls return TransformationInfo or TransformationInfos,
 * GetTransformationInstance returns a TransformationBase, and transformations are imported and
 * exported through files.
 */
namespace LANSANIA.Server.Definition.Services
{
    using System.Collections.Specialized;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Adapter.Integration;

    public interface ITransformationInfoServices
        : IInfoServices
    {
        TransformationInfo AddTransformationInfo(TransformationInfo newTransformationInfo);
        TransformationInfo UpdateTransformationInfo(string name, TransformationInfo updatedTransformationInfo);
        TransformationInfo ReloadTransformationInfo(string name);
        TransformationInfos ReloadTransformationInfos();
        TransformationInfo RenameTransformationInfo(string name, string newName);
        /// <summary>
        /// Delete returns TransformationInfos, not a single TransformationInfo.
        /// </summary>
        TransformationInfos DeleteTransformationInfo(string name);
        TransformationInfo GetTransformationInfo(string name);
        TransformationInfos GetTransformationInfos();
        TransformationInfo UnloadTransformationInfo(string name);
        TransformationInfos UnloadTransformationInfos();

        TransformationBase GetTransformationInstance(string name);

        void ImportTransformations(string importFileName, NameValueCollection topLevelRenames);
        /// <summary>
        /// As with any out parameter, the implementation must assign topLevelNames before every
        /// normal return, whatever the bool result is.
        /// </summary>
        bool ValidateImportFile(string importFileName, out string[] topLevelNames);

        /// <summary>
        /// ExportTransformations writes all transformations to one file; ExportTransformation
        /// writes one named transformation.
        /// </summary>
        void ExportTransformations(string exportFileName);
        void ExportTransformation(string name, string exportFileName);
    }
}
