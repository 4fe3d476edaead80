/*
 * Contract for entity definitions held under an application, so every call starts with
 * applicationName and, where a single entity is meant, its name. It adds, updates, renames,
 * deletes, reloads, unloads and fetches them, gives a runtime EntityBase, and imports or exports
 * them through files. Delete, reload-all and unload-all return an EntityInfos collection.
 */
using System.Collections.Specialized;

using LANSANIA.Adapter.Integration;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;

namespace LANSANIA.Server.Definition.Services
{
  public interface IEntityInfoServices : LANSANIA.Server.Definition.Services.Common.IInfoServices
  {
    EntityInfo AddEntityInfo( string applicationName, EntityInfo newEntityInfo );
    EntityInfo UpdateEntityInfo( string applicationName, string name, EntityInfo updatedEntityInfo );
    EntityInfo ReloadEntityInfo( string applicationName, string name );
    EntityInfos ReloadEntityInfos( string applicationName );
    EntityInfo RenameEntityInfo( string applicationName, string name, string newName );
    EntityInfos DeleteEntityInfo( string applicationName, string name );
    EntityInfo GetEntityInfo( string applicationName, string name );
    EntityInfos GetEntityInfos( string applicationName );
    EntityInfo UnloadEntityInfo( string applicationName, string name );
    EntityInfos UnloadEntityInfos( string applicationName );
    EntityBase GetEntityInstance( string applicationName, string name );
    void ImportEntities( string applicationName, string importFileName, NameValueCollection topLevelRenames );
    /// <summary>
    /// Any implementation must assign the out names before it returns, whatever the bool result.
    /// </summary>
    bool ValidateImportFile( string applicationName, string importFileName, out string[] topLevelNames );
    void ExportEntities( string applicationName, string exportFileName );
    void ExportEntity( string applicationName, string name, string exportFileName );
  }
}
