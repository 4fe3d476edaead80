/*
 * Declares the contract for controlling a server's lifecycle through start, suspend, resume and
 * stop, reading its execution state, and reaching its component, web-server and server-info
 * service groups. It also covers managing collaborations by name and adding or getting an assembly
 * source.
 */
namespace LANSANIA.Server.Definition.Services.Common
{
  public interface IServerService
  {
     void Start();

     void Suspend();

     void Resume();

     void Stop();
  
     ExecutionState ExecutionState { get; }

     IComponentServices ComponentServices { get; }

     IWebServerServices WebServerServices { get; }

     IServerInfoServices ServerInfoServices { get; }

     #region Collaboration
     ICollaborationService AddCollaboration( string name, string displayName );

     ICollaborationService GetCollaboration( string name );

     ICollaborationService ImportCollaboration( string name );

     void DeleteCollaboration( string name );

     void CollaborationUpdated( string name );

     /// <summary>
     /// Each copy names a source collaboration and item and a destination collaboration and item,
     /// so data can move between collaborations or be duplicated within one.
     /// </summary>
     void CopyCorrelationData(string sourceCollaborationName, string sourceCorrelationName, string destinationCollaborationName, string destinationCorrelationName);

     void CopyTransformationSyncLogData(string sourceCollaborationName, string sourceTransformationName, string destinationCollaborationName, string destinationTransformationName);
     #endregion

     #region AssemblySource
     IAssemblySourceService AddAssemblySource();

     IAssemblySourceService GetAssemblySource();
     #endregion
  }
}
