/*
 * Contract for composite reportlet definitions addressed by name alone: add, update, rename,
 * delete, reload, unload, fetch and get a runtime instance, with no import or export. Delete,
 * reload-all and unload-all return a CompositeReportletInfos collection.
 */
using LANSANIA.Adapter.Integration;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;


namespace LANSANIA.Server.Definition.Services
{
  public interface ICompositeReportletInfoServices : LANSANIA.Server.Definition.Services.Common.IInfoServices
  {
    CompositeReportletInfo AddCompositeReportletInfo( CompositeReportletInfo newCompositeReportletInfo );
    CompositeReportletInfo UpdateCompositeReportletInfo( string name, CompositeReportletInfo updatedCompositeReportletInfo );
    CompositeReportletInfo ReloadCompositeReportletInfo( string name );
    CompositeReportletInfos ReloadCompositeReportletInfos();
    CompositeReportletInfo RenameCompositeReportletInfo( string name, string newName );
    CompositeReportletInfos DeleteCompositeReportletInfo( string name );
    CompositeReportletInfo GetCompositeReportletInfo( string name );
    CompositeReportletInfos GetCompositeReportletInfos();
    CompositeReportletInfo UnloadCompositeReportletInfo( string name );
    CompositeReportletInfos UnloadCompositeReportletInfos();
    /// <summary>
    /// Yields a live CompositeReportletBase rather than the stored definition.
    /// </summary>
    CompositeReportletBase GetCompositeReportletInstance( string name );
  }
}
