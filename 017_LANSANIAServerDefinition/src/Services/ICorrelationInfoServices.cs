/*
 * Contract for correlation definitions addressed by name: add, update, rename, delete, reload,
 * unload, fetch, runtime instance, and file import and export. Delete, reload-all and unload-all
 * return a CorrelationInfos collection.
 */
using System.Collections.Specialized;

using LANSANIA.Adapter.Integration;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;

namespace LANSANIA.Server.Definition.Services
{
  public interface ICorrelationInfoServices : LANSANIA.Server.Definition.Services.Common.IInfoServices
  {
    CorrelationInfo AddCorrelationInfo( CorrelationInfo newCorrelationInfo );
    CorrelationInfo UpdateCorrelationInfo( string name, CorrelationInfo updatedCorrelationInfo );
    CorrelationInfo ReloadCorrelationInfo( string name );
    CorrelationInfos ReloadCorrelationInfos();
    CorrelationInfo RenameCorrelationInfo( string name, string newName );
    CorrelationInfos DeleteCorrelationInfo( string name );
    CorrelationInfo GetCorrelationInfo( string name );
    CorrelationInfos GetCorrelationInfos();
    CorrelationInfo UnloadCorrelationInfo( string name );
    CorrelationInfos UnloadCorrelationInfos();
    CorrelationBase GetCorrelationInstance( string name );
    /// <summary>
    /// Renames arrive as a NameValueCollection, which can hold several values under one key.
    /// </summary>
    void ImportCorrelations( string importFileName, NameValueCollection topLevelRenames );
    /// <summary>
    /// Besides the bool, returns a string array through out, which any implementation must assign
    /// before returning.
    /// </summary>
    bool ValidateImportFile( string importFileName, out string[] topLevelNames );
    void ExportCorrelations( string exportFileName );
    void ExportCorrelation( string name, string exportFileName );
  }
}
