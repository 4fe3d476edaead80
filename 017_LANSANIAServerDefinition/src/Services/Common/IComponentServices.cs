/*
 * Declares helpers at component level: a bool check of a name, import and export of a whole
 * collaboration to a directory, and storing transformation code by name inside a collaboration.
 */
namespace LANSANIA.Server.Definition.Services.Common
{
    public interface IComponentServices
    {
        bool ValidateComponentName(string name);
        void ImportCollaborationFromDirectory(string path, string collaborationName, string displayName);
        /// <summary>
        /// Export takes two passwords and an expiration date in addition to the directory and the
        /// collaboration name.
        /// </summary>
        void ExportCollaborationToDirectory(string path, string collaborationName, string adminPassword, string userPassword, System.DateTime expirationDate);
        void StoreTransformationCode(string name, string collaborationName, string transformationCode);
    }
}
