/*
 * Base for server proxies that hold one lazily opened connection to the server config services and
 * run each remote operation through it, leaving the transport work to a subclass's abstract Do…
 * methods. Every operation fetches the connection through ServerService. It opens the connection
 * on first use; on later uses it checks the server's execution state and throws
 * AisConnectException for an unstarted, paused or stopped server. Each internal operation calls a
 * private overload with retry set to true. If the Do… call throws AisConnectException, the
 * overload calls itself once with retry false, so a second failure propagates.
 * NamingConflictException from the server is rethrown as AisNamingConflictException carrying the
 * conflicting name.
 */
using System;

using LANSANIA.Clients.Spi.Exceptions;
using LANSANIA.Clients.Resources;
using LANSANIA.Server.ConfigServices;
using LANSANIA.Server.ConfigServices.Exceptions;

namespace LANSANIA.Clients.Proxies
{
  /// <summary>
  /// A proxy to an AIS server.
  /// </summary>
  internal abstract class AisServerProxy
  {
    /// <summary>
    /// The AIS Server this AisServerProxy is representing
    /// </summary>
    protected AisServer _aisServer;

    #region constructor
    internal AisServerProxy(AisServer aisServer)
    {
      // Stored for subclasses; this class never reads it itself.
      _aisServer = aisServer;
    }
    #endregion constructor

    #region Connection
    /// <summary>
    /// Cached connection, null until ServerService is first read. Nothing here clears it, so once
    /// opened the same object is reused and only its server state is rechecked.
    /// </summary>
    private IServerConfigServices _serverService;

    /// <summary>
    /// Opens a connection to the server config services
    /// </summary>
    /// <returns>a ServerConfigService object</returns>
    protected abstract IServerConfigServices DoCreateConnection();

    /// <summary>
    /// Opens a connection to the server config services
    /// </summary>
    /// <returns>a ServerConfigService object</returns>
    protected abstract IServerConfigServices DoCreateConnection(bool doCheck);

    /// <summary>
    /// Gets a connection to the server config services
    /// </summary>
    /// <value>the ServerConfigService object</value>
    /// <exception cref="LANSANIA.Server.ConfigServices.Exceptions.AisRemotingException">if the connection cannot be created</exception>
    private IServerConfigServices ServerService
    {
      get
      {
        // The first access only creates the connection and skips the state check, while every
        // later access costs one DoCheckServerState call.
        if (_serverService == null)
        {
          _serverService = DoCreateConnection();
        }
        else
        {
          CheckServerState(_serverService);
        }
        return _serverService;
      }
    }

    protected void CheckServerState(IServerConfigServices serverService)
    {
      // Entry point that allows one retry, usable by subclasses after they create a connection.
      CheckServerState(serverService, true);
    }
    private void CheckServerState(IServerConfigServices serverService, bool retry)
    {
      ExecutionState executionState = ExecutionState.Unready;
      try
      {
        executionState = DoCheckServerState(serverService);
      }
      catch (AisConnectException)
      {
        if (retry)
        {
          // The retried call does its own query and switch. Without the return below, the switch
          // here would see the untouched Unready value and throw ServerUnstarted even after a
          // successful retry. A second AisConnectException escapes through the throw further down.
          CheckServerState(serverService, false);
          return;
        }
        else
        {
          throw;
        }
      }
      // States not listed fall out of the switch without an exception, so the connection is
      // treated as usable.
      switch (executionState)
      {
        // If the server is not started
        case ExecutionState.Unready:
          throw new AisConnectException(Resource_AisConnectException_ServerUnstarted.GetString(), LANSANIA.Clients.Spi.Exceptions.ConnectionState.ServerUnstarted);
        // If the server is paused
        case ExecutionState.Pausing:
        case ExecutionState.PausingError:
        case ExecutionState.Paused:
          throw new AisConnectException(Resource_AisConnectException_ServerSuspended.GetString(), LANSANIA.Clients.Spi.Exceptions.ConnectionState.ServerSuspended);
        // If the server is stopped
        case ExecutionState.ShuttingDown:
        case ExecutionState.Shutdown:
          throw new AisConnectException(Resource_AisConnectException_ServerStopped.GetString(), LANSANIA.Clients.Spi.Exceptions.ConnectionState.ServerStopped);
      }
    }

    protected abstract ExecutionState DoCheckServerState(IServerConfigServices serverService);
    #endregion Connection

    #region GetCollaboration
    internal ICollaborationConfigServices GetCollaboration(String name)
    {
      return GetCollaboration(name, true);
    }
    private ICollaborationConfigServices GetCollaboration(String name, bool retry)
    {
      // ServerService is read before the try, so an AisConnectException raised by its state check
      // leaves this method at once without a retry. Only failures inside DoGetCollaboration are
      // retried. Example: the first DoGetCollaboration throws; the retry reads ServerService
      // again, rechecking state, and calls DoGetCollaboration once more, and a failure there now
      // propagates.
      IServerConfigServices server = ServerService;
      try
      {
        return DoGetCollaboration(server, name);
      }
      catch (AisConnectException)
      {
        if (retry)
        {
          return GetCollaboration(name, false);
        }
        else
        {
          throw;
        }
      }
    }

    protected abstract ICollaborationConfigServices DoGetCollaboration(IServerConfigServices server, string name);
    #endregion GetCollaboration

    #region Shutdown
    internal void Shutdown()
    {
      Shutdown(true);
    }
    /// <summary>
    /// Follows the same single-retry shape as GetCollaboration, with no result and no
    /// naming-conflict translation.
    /// </summary>
    private void Shutdown(bool retry)
    {
      IServerConfigServices server = ServerService;
      try
      {
        DoShutdown(server);
      }
      catch (AisConnectException)
      {
        if (retry)
        {
          Shutdown(false);
        }
        else
        {
          throw;
        }
      }
    }

    protected abstract void DoShutdown(IServerConfigServices serverService);
    #endregion Shutdown
    
    #region Ping
    internal bool Ping()
    {
      // Bypasses both the cached connection and the state check. It asks the subclass for a fresh
      // connection with checking disabled, returns true when a non-null object comes back and does
      // not store that object.
      return (null != DoCreateConnection(false));
    }
    #endregion Ping

    #region ImportCollaborationFromDirectory
    internal void ImportCollaborationFromDirectory(String path, String collaborationName, String displayName)
    {
      ImportCollaborationFromDirectory(path, collaborationName, displayName, true);
    }
    /// <summary>
    /// In this variant the caller supplies the collaboration name, and a conflict message names
    /// that collaboration.
    /// </summary>
    private void ImportCollaborationFromDirectory(String path, String collaborationName, String displayName, bool retry)
    {
      IServerConfigServices server = ServerService;
      try
      {
        DoImportCollaborationFromDirectory(server, path, collaborationName, displayName);
      }
      catch (AisConnectException)
      {
        if (retry)
        {
          ImportCollaborationFromDirectory(path, collaborationName, displayName, false);
        }
        else
        {
          throw;
        }
      }
      catch (NamingConflictException ex)
      {
        throw new AisNamingConflictException(Resource_AisNamingConflictException_CollaborationAlreadyExisting.GetString(collaborationName), ex, ex.Name);
      }
    }

    internal String ImportCollaborationFromDirectory(String path, String displayName)
    {
      return ImportCollaborationFromDirectory(path, displayName, true);
    }
    /// <summary>
    /// Returns the name produced by the subclass call. On a naming conflict the message uses the
    /// display name, because this overload receives no collaboration name.
    /// </summary>
    private String ImportCollaborationFromDirectory(String path, String displayName, bool retry)
    {
      IServerConfigServices server = ServerService;
      try
      {
        return DoImportCollaborationFromDirectory(server, path, displayName);
      }
      catch (AisConnectException)
      {
        if (retry)
        {
          return ImportCollaborationFromDirectory(path, displayName, false);
        }
        else
        {
          throw;
        }
      }
      catch (NamingConflictException ex)
      {
        throw new AisNamingConflictException(Resource_AisNamingConflictException_CollaborationAlreadyExisting.GetString(displayName), ex, ex.Name);
      }
    }

    protected abstract void DoImportCollaborationFromDirectory(IServerConfigServices serverService, String path, String collaborationName, String displayName);

    protected abstract String DoImportCollaborationFromDirectory(IServerConfigServices serverService, String path, String displayName);
    #endregion ImportCollaborationFromDirectory

    #region CopyCorrelationData
    internal void CopyCorrelationData(string sourceCollaborationName, string sourceCorrelationName, string destinationCollaborationName, string destinationCorrelationDisplayName)
    {
      CopyCorrelationData(sourceCollaborationName, sourceCorrelationName, destinationCollaborationName, destinationCorrelationDisplayName, true);
    }
    private void CopyCorrelationData(string sourceCollaborationName, string sourceCorrelationName, string destinationCollaborationName, string destinationCorrelationDisplayName, bool retry)
    {
      IServerConfigServices server = ServerService;
      try
      {
        DoCopyCorrelationData(server, sourceCollaborationName, sourceCorrelationName, destinationCollaborationName, destinationCorrelationDisplayName);
      }
      catch (AisConnectException)
      {
        if (retry)
        {
          CopyCorrelationData(sourceCollaborationName, sourceCorrelationName, destinationCollaborationName, destinationCorrelationDisplayName, false);
        }
        else
        {
          throw;
        }
      }
      catch (NamingConflictException ex)
      {
        // The message is built from the destination correlation display name, while the exception
        // also carries the name reported by the server.
        throw new AisNamingConflictException(Resource_AisNamingConflictException_CollaborationAlreadyExisting.GetString(destinationCorrelationDisplayName), ex, ex.Name);
      }
    }
    protected abstract void DoCopyCorrelationData(IServerConfigServices serverService, string sourceCollaborationName, string sourceCorrelationName, string destinationCollaborationName, string destinationCorrelationDisplayName);
    #endregion CopyCorrelationData

    #region CopyTransformationSyncLogData
    internal void CopyTransformationSyncLogData(string sourceCollaborationName, string sourceTransformationName, string destinationCollaborationName, string destinationTransformationName)
    {
      CopyTransformationSyncLogData(sourceCollaborationName, sourceTransformationName, destinationCollaborationName, destinationTransformationName, true);
    }
    private void CopyTransformationSyncLogData(string sourceCollaborationName, string sourceTransformationName, string destinationCollaborationName, string destinationTransformationName, bool retry)
    {
      IServerConfigServices server = ServerService;
      try
      {
        DoCopyTransformationSyncLogData(server, sourceCollaborationName, sourceTransformationName, destinationCollaborationName, destinationTransformationName);
      }
      catch (AisConnectException)
      {
        if (retry)
        {
          CopyTransformationSyncLogData(sourceCollaborationName, sourceTransformationName, destinationCollaborationName, destinationTransformationName, false);
        }
        else
        {
          throw;
        }
      }
      catch (NamingConflictException ex)
      {
        // Unlike the other wrappers, this message is a fixed literal rather than a resource
        // string.
        throw new AisNamingConflictException("CopyTransformationSyncLogsData failed", ex, ex.Name);
      }
    }
    protected abstract void DoCopyTransformationSyncLogData(IServerConfigServices serverService, string sourceCollaborationName, string sourceTransformationName, string destinationCollaborationName, string destinationTransformationName);
    #endregion CopyTransformationSyncLogData

    /// <summary>
    /// Subclasses supply the per-collaboration proxy that Collaboration uses for all of its calls.
    /// </summary>
    internal abstract CollaborationProxy GetCollaborationProxy(String collaborationName);
  }
}
