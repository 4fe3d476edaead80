/*
 * Contract for managing application definitions by name: add, update, rename, delete, reload,
 * unload and fetch them, get a live adapter instance, and move them through import and export
 * files. Single-item calls return one ApplicationInfo, while delete, reload-all and unload-all
 * return an ApplicationInfos collection.
 */
using System.Collections.Specialized;

using LANSANIA.Adapter.Integration;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;


namespace LANSANIA.Server.Definition.Services
{
	public interface IApplicationInfoServices : LANSANIA.Server.Definition.Services.Common.IInfoServices
	{
    ApplicationInfo AddApplicationInfo( ApplicationInfo newApplicationInfo );
    ApplicationInfo UpdateApplicationInfo( string name, ApplicationInfo updatedApplicationInfo );
    ApplicationInfo ReloadApplicationInfo( string name );
    ApplicationInfos ReloadApplicationInfos();
    ApplicationInfo RenameApplicationInfo( string name, string newName );
    ApplicationInfos DeleteApplicationInfo( string name );
    ApplicationInfo GetApplicationInfo( string name );
    ApplicationInfos GetApplicationInfos();
    ApplicationInfo UnloadApplicationInfo( string name );
    ApplicationInfos UnloadApplicationInfos();
    AdapterBase GetApplicationInstance( string name );
    void ImportApplications( string importFileName, NameValueCollection topLevelRenames );
    /// <summary>
    /// Any implementation must assign the out array before it returns, whatever the bool result.
    /// </summary>
    bool ValidateImportFile( string importFileName, out string[] topLevelNames );
    void ExportApplications( string exportFileName );
    void ExportApplication( string name, string exportFileName );
	}
}
