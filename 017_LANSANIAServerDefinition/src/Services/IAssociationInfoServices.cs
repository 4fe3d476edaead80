/*
 * Contract for association definitions, each addressed under an application and an entity, so
 * every call takes applicationName and entityName before any association name. It offers add,
 * update, rename, delete, reload, unload, fetch, runtime instance, import and export calls.
 * Delete, reload-all and unload-all return an AssociationInfos collection.
 */
using System.Collections.Specialized;

using LANSANIA.Adapter.Integration;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;

namespace LANSANIA.Server.Definition.Services
{
  public interface IAssociationInfoServices : LANSANIA.Server.Definition.Services.Common.IInfoServices
  {
    AssociationInfo AddAssociationInfo( string applicationName, string entityName, AssociationInfo newAssociationInfo );
    AssociationInfo UpdateAssociationInfo( string applicationName, string entityName, string name, AssociationInfo updatedAssociationInfo );
    AssociationInfo ReloadAssociationInfo( string applicationName, string entityName, string name );
    AssociationInfos ReloadAssociationInfos( string applicationName, string entityName );
    AssociationInfo RenameAssociationInfo( string applicationName, string entityName, string name, string newName );
    AssociationInfos DeleteAssociationInfo( string applicationName, string entityName, string name );
    AssociationInfo GetAssociationInfo( string applicationName, string entityName, string name );
    AssociationInfos GetAssociationInfos( string applicationName, string entityName );
    AssociationInfo UnloadAssociationInfo( string applicationName, string entityName, string name );
    AssociationInfos UnloadAssociationInfos( string applicationName, string entityName );
    /// <summary>
    /// Returns a runtime AssociationBase instance rather than the stored definition.
    /// </summary>
    AssociationBase GetAssociationInstance( string applicationName, string entityName, string name );
    /// <summary>
    /// Renames arrive as a NameValueCollection, which can hold several values under one key.
    /// </summary>
    void ImportAssociations( string applicationName, string entityName, string importFileName, NameValueCollection topLevelRenames );
    /// <summary>
    /// Scoped by application and entity; any implementation must assign the out names before
    /// returning.
    /// </summary>
    bool ValidateImportFile( string applicationName, string entityName, string importFileName, out string[] topLevelNames );
    void ExportAssociations( string applicationName, string entityName, string exportFileName );
    void ExportAssociation( string applicationName, string entityName, string name, string exportFileName );
  }
}
