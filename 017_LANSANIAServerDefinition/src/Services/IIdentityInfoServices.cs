/*
 * Contract for identity definitions held under an application, so every call takes applicationName
 * first. Besides add, update, rename, delete, reload, unload and fetch, it gives a runtime
 * IdentityBase and moves identities through import and export files. Delete, reload-all and
 * unload-all return an IdentityInfos collection.
 */
using System.Collections.Specialized;

using LANSANIA.Adapter.Integration;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;

namespace LANSANIA.Server.Definition.Services
{
  public interface IIdentityInfoServices : LANSANIA.Server.Definition.Services.Common.IInfoServices
  {
    IdentityInfo AddIdentityInfo( string applicationName, IdentityInfo newIdentityInfo );
    IdentityInfo UpdateIdentityInfo( string applicationName, string name, IdentityInfo updatedIdentityInfo );
    IdentityInfo ReloadIdentityInfo( string applicationName, string name );
    IdentityInfos ReloadIdentityInfos( string applicationName );
    IdentityInfo RenameIdentityInfo( string applicationName, string name, string newName );
    IdentityInfos DeleteIdentityInfo( string applicationName, string name );
    IdentityInfo GetIdentityInfo( string applicationName, string name );
    IdentityInfos GetIdentityInfos( string applicationName );
    IdentityInfo UnloadIdentityInfo( string applicationName, string name );
    IdentityInfos UnloadIdentityInfos( string applicationName );
    IdentityBase GetIdentityInstance( string applicationName, string name );
    /// <summary>
    /// Renames arrive as a NameValueCollection, which can hold several values under one key.
    /// </summary>
    void ImportIdentities( string applicationName, string importFileName, NameValueCollection topLevelRenames );
    /// <summary>
    /// Any implementation must assign the out array before it returns, whatever the bool result.
    /// </summary>
    bool ValidateImportFile( string applicationName, string importFileName, out string[] topLevelNames );
    void ExportIdentities( string applicationName, string exportFileName );
    void ExportIdentity( string applicationName, string name, string exportFileName );
  }
}
