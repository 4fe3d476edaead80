/*
 * Contract for functoid definitions addressed by name: add, update, rename, delete, reload,
 * unload, fetch and a runtime FunctoidBase, with no import or export. Delete, reload-all and
 * unload-all return a FunctoidInfos collection.
 */
using LANSANIA.Adapter.Integration;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;

namespace LANSANIA.Server.Definition.Services
{
  public interface IFunctoidInfoServices : LANSANIA.Server.Definition.Services.Common.IInfoServices
  {
    FunctoidInfo AddFunctoidInfo( FunctoidInfo newFunctoidInfo );
    FunctoidInfo UpdateFunctoidInfo( string name, FunctoidInfo updatedFunctoidInfo );
    FunctoidInfo ReloadFunctoidInfo( string name );
    FunctoidInfos ReloadFunctoidInfos();
    FunctoidInfo RenameFunctoidInfo( string name, string newName );
    FunctoidInfos DeleteFunctoidInfo( string name );
    FunctoidInfo GetFunctoidInfo( string name );
    FunctoidInfos GetFunctoidInfos();
    FunctoidInfo UnloadFunctoidInfo( string name );
    FunctoidInfos UnloadFunctoidInfos();
    /// <summary>
    /// Returns the runtime instance rather than the stored FunctoidInfo.
    /// </summary>
    FunctoidBase GetFunctoidInstance( string name );
  }
}
