namespace LANSANIA.Server.ConfigServices
{
  /// <summary>
  /// Configuration services of a server instance, published over SOAP for the client library.
  /// </summary>
  public interface IServerConfigServices
  {
    ExecutionState ExecutionState { get; }

    /// <summary>Stops the server instance.</summary>
    void Shutdown();

    /// <summary>The config services of a collaboration, or null if there is none of that name.</summary>
    ICollaborationConfigServices GetCollaboration(string collaborationName);

    /// <summary>Imports the collaboration held in path (a folder or a zip) under the given name.</summary>
    void ImportCollaboration(string path, string collaborationName, string displayName);

    /// <summary>Imports the collaboration held in path (a folder or a zip); returns the name it got.</summary>
    string ImportCollaboration(string path, string displayName);

    void CopyCorrelationData(string sourceCollaborationName, string sourceCorrelationName, string destinationCollaborationName, string destinationCorrelationName);

    void CopyTransformationSyncLogData(string sourceCollaborationName, string sourceTransformationName, string destinationCollaborationName, string destinationTransformationName);
  }
}
