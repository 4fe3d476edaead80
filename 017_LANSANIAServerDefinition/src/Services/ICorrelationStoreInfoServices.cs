/*
 * Contract for correlation store definitions addressed by name: add, update, rename, delete,
 * reload, unload, fetch and runtime instance, with no import or export. Delete, reload-all and
 * unload-all return a CorrelationStoreInfos collection.
 */
using LANSANIA.Adapter.Integration;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Adapter.Integration.Runtime;

namespace LANSANIA.Server.Definition.Services
{
  public interface ICorrelationStoreInfoServices : LANSANIA.Server.Definition.Services.Common.IInfoServices
  {
    CorrelationStoreInfo AddCorrelationStoreInfo( CorrelationStoreInfo newCorrelationStoreInfo );
    CorrelationStoreInfo UpdateCorrelationStoreInfo( string name, CorrelationStoreInfo updatedCorrelationStoreInfo );
    CorrelationStoreInfo ReloadCorrelationStoreInfo( string name );
    CorrelationStoreInfos ReloadCorrelationStoreInfos();
    CorrelationStoreInfo RenameCorrelationStoreInfo( string name, string newName );
    CorrelationStoreInfos DeleteCorrelationStoreInfo( string name );
    CorrelationStoreInfo GetCorrelationStoreInfo( string name );
    CorrelationStoreInfos GetCorrelationStoreInfos();
    CorrelationStoreInfo UnloadCorrelationStoreInfo( string name );
    CorrelationStoreInfos UnloadCorrelationStoreInfos();
    /// <summary>
    /// Gives the runtime CorrelationStoreBase, not the stored definition.
    /// </summary>
    CorrelationStoreBase GetCorrelationStoreInstance( string name );
  }
}
