/*
 * Declares journal management under an application and an entity, and inherits the logging
 * overloads of IInfoServices. Every operation appears twice: once addressed by application and
 * entity, and once with an associationName between the entity and the journal name. Within each
 * set, info calls return JournalInfo or JournalInfos, GetJournalInstance returns a JournalBase,
 * and import and export work through files.
 */
namespace LANSANIA.Server.Definition.Services
{
    using System.Collections.Specialized;
    using LANSANIA.Adapter.Integration;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Models;

    public interface IJournalInfoServices
        : IInfoServices
    {
        /// <summary>
        /// Add takes the new info whole and has no separate name argument; Update, Reload, Rename,
        /// Get, Unload and Delete identify the journal by name.
        /// </summary>
        JournalInfo AddJournalInfo(string applicationName, string entityName, JournalInfo newJournalInfo);
        JournalInfo UpdateJournalInfo(string applicationName, string entityName, string name, JournalInfo updatedJournalInfo);
        JournalInfo ReloadJournalInfo(string applicationName, string entityName, string name);
        JournalInfos ReloadJournalInfos(string applicationName, string entityName);
        JournalInfo RenameJournalInfo(string applicationName, string entityName, string name, string newName);
        /// <summary>
        /// Delete returns a JournalInfos collection, not a single JournalInfo.
        /// </summary>
        JournalInfos DeleteJournalInfo(string applicationName, string entityName, string name);
        JournalInfo GetJournalInfo(string applicationName, string entityName, string name);
        JournalInfos GetJournalInfos(string applicationName, string entityName);
        JournalInfo UnloadJournalInfo(string applicationName, string entityName, string name);
        JournalInfos UnloadJournalInfos(string applicationName, string entityName);

        /// <summary>
        /// Returns the JournalBase instance type, which is distinct from the info types the other
        /// calls return.
        /// </summary>
        JournalBase GetJournalInstance(string applicationName, string entityName, string name);

        void ImportJournals(string applicationName, string entityName, string importFileName, NameValueCollection topLevelRenames);
        /// <summary>
        /// Returns a bool; as with any out parameter, the implementation must assign topLevelNames
        /// before every normal return, whatever the bool is.
        /// </summary>
        bool ValidateImportFile(string applicationName, string entityName, string importFileName, out string[] topLevelNames);

        /// <summary>
        /// There are two exports: all journals of the entity to one file, or one named journal.
        /// </summary>
        void ExportJournals(string applicationName, string entityName, string exportFileName);
        void ExportJournal(string applicationName, string entityName, string name, string exportFileName);

        /// <summary>
        /// These overloads mirror the set above one for one, and the number of arguments picks the
        /// set. A call with one string too many or too few still compiles and reaches the other
        /// set, with the association name read as a journal name or the other way round.
        /// </summary>
        JournalInfo AddJournalInfo(string applicationName, string entityName, string associationName, JournalInfo newJournalInfo);
        JournalInfo UpdateJournalInfo(string applicationName, string entityName, string associationName, string name, JournalInfo updatedJournalInfo);
        JournalInfo ReloadJournalInfo(string applicationName, string entityName, string associationName, string name);
        JournalInfos ReloadJournalInfos(string applicationName, string entityName, string associationName);
        JournalInfo RenameJournalInfo(string applicationName, string entityName, string associationName, string name, string newName);
        JournalInfos DeleteJournalInfo(string applicationName, string entityName, string associationName, string name);
        JournalInfo GetJournalInfo(string applicationName, string entityName, string associationName, string name);
        JournalInfos GetJournalInfos(string applicationName, string entityName, string associationName);
        JournalInfo UnloadJournalInfo(string applicationName, string entityName, string associationName, string name);
        JournalInfos UnloadJournalInfos(string applicationName, string entityName, string associationName);

        JournalBase GetJournalInstance(string applicationName, string entityName, string associationName, string name);

        void ImportJournals(string applicationName, string entityName, string associationName, string importFileName, NameValueCollection topLevelRenames);
        bool ValidateImportFile(string applicationName, string entityName, string associationName, string importFileName, out string[] topLevelNames);

        void ExportJournals(string applicationName, string entityName, string associationName, string exportFileName);
        void ExportJournal(string applicationName, string entityName, string associationName, string name, string exportFileName);
    }
}
