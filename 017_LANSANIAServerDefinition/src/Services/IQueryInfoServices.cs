/*
 * Declares query management under an application and an entity, and inherits the logging overloads
 * of IInfoServices. Each operation has a second overload with an associationName between the
 * entity and the query name. Info calls return QueryInfo or QueryInfos, GetQueryInstance returns a
 * QueryBase, and import and export work through files.
 */
namespace LANSANIA.Server.Definition.Services
{
    using System.Collections.Specialized;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Adapter.Integration;

    public interface IQueryInfoServices
        : IInfoServices
    {
        /// <summary>
        /// Add takes the whole new QueryInfo; the other single-item calls name the query they act
        /// on.
        /// </summary>
        QueryInfo AddQueryInfo(string applicationName, string entityName, QueryInfo newQueryInfo);
        QueryInfo UpdateQueryInfo(string applicationName, string entityName, string name, QueryInfo updatedQueryInfo);
        QueryInfo ReloadQueryInfo(string applicationName, string entityName, string name);
        QueryInfos ReloadQueryInfos(string applicationName, string entityName);
        QueryInfo RenameQueryInfo(string applicationName, string entityName, string name, string newName);
        /// <summary>
        /// Delete returns a QueryInfos collection, not the single item.
        /// </summary>
        QueryInfos DeleteQueryInfo(string applicationName, string entityName, string name);
        QueryInfo GetQueryInfo(string applicationName, string entityName, string name);
        QueryInfos GetQueryInfos(string applicationName, string entityName);
        QueryInfo UnloadQueryInfo(string applicationName, string entityName, string name);
        QueryInfos UnloadQueryInfos(string applicationName, string entityName);

        /// <summary>
        /// Returns the QueryBase instance type, not the info type.
        /// </summary>
        QueryBase GetQueryInstance(string applicationName, string entityName, string name);

        void ImportQueries(string applicationName, string entityName, string importFileName, NameValueCollection topLevelRenames);
        /// <summary>
        /// As with any out parameter, the implementation must assign topLevelNames before every
        /// normal return, including when it returns false.
        /// </summary>
        bool ValidateImportFile(string applicationName, string entityName, string importFileName, out string[] topLevelNames);

        /// <summary>
        /// ExportQueries writes every query of the entity to one file; ExportQuery writes one named
        /// query.
        /// </summary>
        void ExportQueries(string applicationName, string entityName, string exportFileName);
        void ExportQuery(string applicationName, string entityName, string name, string exportFileName);

        /// <summary>
        /// These association overloads match the set above by name and differ only by the extra
        /// string. A wrong argument count can therefore silently bind to the other set when every
        /// argument is a string.
        /// </summary>
        QueryInfo AddQueryInfo(string applicationName, string entityName, string associationName, QueryInfo newQueryInfo);
        QueryInfo UpdateQueryInfo(string applicationName, string entityName, string associationName, string name, QueryInfo updatedQueryInfo);
        QueryInfo ReloadQueryInfo(string applicationName, string entityName, string associationName, string name);
        QueryInfos ReloadQueryInfos(string applicationName, string entityName, string associationName);
        QueryInfo RenameQueryInfo(string applicationName, string entityName, string associationName, string name, string newName);
        QueryInfos DeleteQueryInfo(string applicationName, string entityName, string associationName, string name);
        QueryInfo GetQueryInfo(string applicationName, string entityName, string associationName, string name);
        QueryInfos GetQueryInfos(string applicationName, string entityName, string associationName);
        QueryInfo UnloadQueryInfo(string applicationName, string entityName, string associationName, string name);
        QueryInfos UnloadQueryInfos(string applicationName, string entityName, string associationName);

        QueryBase GetQueryInstance(string applicationName, string entityName, string associationName, string name);

        void ImportQueries(string applicationName, string entityName, string associationName, string importFileName, NameValueCollection topLevelRenames);
        /// <summary>
        /// As in the set without an association, topLevelNames is assigned whatever the bool result
        /// is.
        /// </summary>
        bool ValidateImportFile(string applicationName, string entityName, string associationName, string importFileName, out string[] topLevelNames);
        
        void ExportQueries(string applicationName, string entityName, string associationName, string exportFileName);
        void ExportQuery(string applicationName, string entityName, string associationName, string name, string exportFileName);
    }
}
