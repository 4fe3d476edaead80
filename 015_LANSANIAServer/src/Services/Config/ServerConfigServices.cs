/*
 * Publishes the server's configuration interface over a local TCP remoting channel and routes each
 * call to the core server. Construction registers the channel and marshals the instance at once,
 * using the port and URI read from the current server info, and UnregisterChannel undoes both.
 * Calls arriving through IServerConfigServices go to private methods. These signal the core
 * execution to stop, translate the server state, fetch a collaboration's config object from its
 * AppDomain, copy data between collaborations, or import a zipped collaboration through a
 * temporary folder. Naming conflicts raised by the definition layer are rethrown as the
 * config-services exception type.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using LANSANIA.Library.Naming;
using LANSANIA.Server.ConfigServices;
using LANSANIA.Server.ConfigServices.Exceptions;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Resources;
using LANSANIA.Server.Services.Common;
using ICSharpCode.SharpZipLib.Zip;

namespace LANSANIA.Server.Services.Config
{
  public class ServerConfigServices : ServicesBase, IServerConfigServices
  {
    #region Fields

    /// <summary>
    /// The core execution whose stop event Shutdown sets.
    /// </summary>
    private Core.CoreExecution coreExecution;
    /// <summary>
    /// The core server; every lookup in this class goes through it, via the ServerService property.
    /// </summary>
    private Core.CoreServer coreServer;
    /// <summary>
    /// The TcpChannel on which the config services are published.
    /// </summary>
    private TcpChannel configChannel = null;

    /// <summary>
    /// The Url of the config services.
    /// </summary>
    private string configServicesUrl;

    #endregion

    #region Constructor

    /// <summary>
    /// The fields must be assigned before RegisterChannel runs, because it reads the port and URI
    /// through coreServer; once the constructor returns, the object is already reachable remotely.
    /// </summary>
    internal ServerConfigServices(Core.CoreExecution coreExecution, Core.CoreServer coreServer)
    {
      this.coreExecution = coreExecution;
      this.coreServer = coreServer;
      RegisterChannel();
    }

    #endregion

    #region IServerConfigServices

    /// <summary>
    /// The explicit IServerConfigServices members only forward to private members of the same name,
    /// so remote callers reach nothing beyond this interface.
    /// </summary>
    ExecutionState IServerConfigServices.ExecutionState
    {
      get { return ExecutionState; }
    }

    void IServerConfigServices.Shutdown()
    {
      Shutdown();
    }

    ICollaborationConfigServices IServerConfigServices.GetCollaboration(string collaborationName)
    {
      return GetCollaboration(collaborationName);
    }

    void IServerConfigServices.ImportCollaboration(string path, string collaborationName, string displayName)
    {
      ImportCollaboration(path, collaborationName, displayName);
    }

    string IServerConfigServices.ImportCollaboration(string path, string displayName)
    {
      return ImportCollaboration(path, displayName);
    }

    void IServerConfigServices.CopyCorrelationData(string sourceCollaborationName, string sourceCorrelationName, string destinationCollaborationName, string destinationCorrelationName)
    {
      CopyCorrelationData(sourceCollaborationName, sourceCorrelationName, destinationCollaborationName, destinationCorrelationName);
    }

    void IServerConfigServices.CopyTransformationSyncLogData(string sourceCollaborationName, string sourceTransformationName, string destinationCollaborationName, string destinationTransformationName)
    {
       CopyTransformationSyncLogData(sourceCollaborationName, sourceTransformationName, destinationCollaborationName, destinationTransformationName);
    }

    #endregion

    #region Methods (private)

    /// <summary>
    /// Maps the core's Definition.ExecutionState onto the config-services value of the same name,
    /// e.g. Definition.ExecutionState.Suspended becomes ExecutionState.Suspended; any value outside
    /// the seven listed cases throws.
    /// </summary>
    private ExecutionState ExecutionState
    {
      get
      {
        switch (ServerService.ExecutionState)
        {
          case Definition.ExecutionState.Initializing: return ExecutionState.Initializing;
          case Definition.ExecutionState.Loaded: return ExecutionState.Loaded;
          case Definition.ExecutionState.Terminated: return ExecutionState.Terminated;
          case Definition.ExecutionState.Started: return ExecutionState.Started;
          case Definition.ExecutionState.Suspended: return ExecutionState.Suspended;
          case Definition.ExecutionState.Stopped: return ExecutionState.Stopped;
          case Definition.ExecutionState.Undefined: return ExecutionState.Undefined;
          default: throw new Exception("Internal Error");
        }
      }
    }

    private void Shutdown()
    {
      // Signals the stop request and returns at once, without waiting for the server to stop.
      coreExecution.StopRequestedEvent.Set();
    }


    private ICollaborationConfigServices GetCollaboration(string collaborationName)
    {
      // An unknown collaboration name yields null rather than an exception.
      ICollaborationService collaborationService = ServerService.GetCollaboration(collaborationName);
      if (collaborationService == null) return null;
      string collaborationConfigServicesUrl = collaborationService.CollaborationConfigServicesUrl;
      // The object as its AppDomain hands it out (a proxy made from its ObjRef): Mono's SOAP
      // formatter cannot pass on a proxy made from the URL (Activator.GetObject).
      ICollaborationConfigServices collaborationConfigServices = (ICollaborationConfigServices)((ServerInfoServices)ServerService.ServerInfoServices).GetServerInfo().CollaborationReferenceInfos[collaborationName].AppDomain.GetData("ConfigServices");
      return collaborationConfigServices;
    }


    /// <summary>
    /// The caller does not pick the name here. Identifier.CreateIdentifier is given the current
    /// collaboration references, displayName and "Collaboration", and its result is used for the
    /// import and returned.
    /// </summary>
    private string ImportCollaboration(string path, string displayName)
    {
      if (path == null) throw new ArgumentNullException("path");
      if (displayName == null) throw new ArgumentNullException("displayName");

      string collaborationName;
      // Starts empty so the finally block skips deletion when no folder was assigned, because
      // Directory.Exists returns false for an empty string.
      string tempFolder = String.Empty;

      try
      {
        collaborationName = Identifier.CreateIdentifier(CollaborationReferenceInfos, displayName, "Collaboration");
        tempFolder = UnzipToTempFolder(path);

        // The files are imported from the unpacked folder first, then the server is told about the
        // new collaboration; both finish before the finally block deletes the folder.
        ComponentServices.ImportCollaborationFromDirectory(tempFolder, collaborationName, displayName);
        ServerService.ImportCollaboration(collaborationName);

        return collaborationName;
      }
      catch (LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException ex)
      {
        // Callers see the config-services exception type; any other exception propagates
        // unchanged.
        throw NewNamingConflictException(ex);
      }
      finally
      {
        try
        {
          if (Directory.Exists(tempFolder))
          {
            Directory.Delete(tempFolder, true);
          }
        }
        catch // we ignore this error as it has no impact to the import
        {
        }
      }
    }

    /// <summary>
    /// Unlike the two-argument overload, the caller supplies the name. A name that fails
    /// ComponentServices.ValidateComponentName throws ArgumentOutOfRangeException with a localized
    /// message before anything is unzipped.
    /// </summary>
    private void ImportCollaboration(string path, string collaborationName, string displayName)
    {
      if (path == null) throw new ArgumentNullException("path");
      if (collaborationName == null) throw new ArgumentNullException("collaborationName");
      if (displayName == null) throw new ArgumentNullException("displayName");
      if (!ValidateComponentName(collaborationName)) throw new ArgumentOutOfRangeException("collaborationName", collaborationName, AisRes.GetString("ArgumentOutOfRangeException.InvalidCollaborationName"));

      string tempFolder = String.Empty;

      try
      {
        tempFolder = UnzipToTempFolder(path);
        ComponentServices.ImportCollaborationFromDirectory(tempFolder, collaborationName, displayName);
        ServerService.ImportCollaboration(collaborationName);
      }
      catch (LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException ex)
      {
        throw NewNamingConflictException(ex);
      }
      finally
      {
        try
        {
          if (Directory.Exists(tempFolder))
          {
            Directory.Delete(tempFolder, true);
          }
        }
        catch // we ignore this error as it has no impact to the import
        {
        }
      }
    }

    /// <summary>
    /// Both copy operations pass their four names straight to the core server, with no checks in
    /// this class.
    /// </summary>
    private void CopyCorrelationData(string sourceCollaborationName, string sourceCorrelationName, string destinationCollaborationName, string destinationCorrelationName)
    {
      ServerService.CopyCorrelationData(sourceCollaborationName, sourceCorrelationName, destinationCollaborationName, destinationCorrelationName);
    }

    private void CopyTransformationSyncLogData(string sourceCollaborationName, string sourceTransformationName, string destinationCollaborationName, string destinationTransformationName)
    {
      ServerService.CopyTransformationSyncLogData(sourceCollaborationName, sourceTransformationName, destinationCollaborationName, destinationTransformationName);
    }

    #endregion

    #region Properties (private)

    /// <summary>
    /// The core server, seen through its IServerService interface.
    /// </summary>
    private IServerService ServerService
    {
      get { return coreServer; }
    }

    /// <summary>
    /// This property and the two port/URI properties call GetServerInfo() on every access instead
    /// of caching, so they return whatever the server info holds at that moment.
    /// </summary>
    private CollaborationReferenceInfos CollaborationReferenceInfos
    {
      get { return ServerService.ServerInfoServices.GetServerInfo().CollaborationReferenceInfos; }
    }

    private IComponentServices ComponentServices
    {
      get { return ServerService.ComponentServices; }
    }

    private int ConfigServiceChannelPort
    {
      get { return ServerService.ServerInfoServices.GetServerInfo().ServerConfigServicesPort; }
    }

    private string ConfigServiceChannelUri
    {
      get { return ServerService.ServerInfoServices.GetServerInfo().ServerConfigServicesUri; }
    }

    #endregion

    #region ValidateComponentName

    private bool ValidateComponentName(string name)
    {
      return ComponentServices.ValidateComponentName(name);
    }

    #endregion

    #region UnzipToTempFolder

    private string UnzipToTempFolder(string sourcePath)
    {
      // Each call gets a new GUID-named folder under the system temp path, so two imports never
      // unpack into the same folder.
      string tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

      ZipWrapper zipWrapper = new ZipWrapper();
      // When UnzipAndValidate reports failure, the localized "NotFoundOrValid" message is
      // formatted with the source path and thrown as an ArgumentException.
      if (!zipWrapper.UnzipAndValidate(sourcePath, tempFolder))
      {
        string message = AisRes.GetString("AisException.NotFoundOrValid");
        throw new ArgumentException(string.Format(message, sourcePath), sourcePath);
      }

      return tempFolder;
    }

    #endregion

    #region RegisterChannel

    private void RegisterChannel()
    {
      // With "localhost" as machine name, the published URLs use that host; rejectRemoteRequests
      // makes the TcpChannel accept connections only from the local machine.
      Hashtable channelProperties = new Hashtable();
      channelProperties.Add("machineName", "localhost");
      channelProperties.Add("name", "ServerConfigServices");
      channelProperties.Add("port", ConfigServiceChannelPort);
      channelProperties.Add("rejectRemoteRequests", true);

      System.Runtime.Remoting.Channels.SoapClientFormatterSinkProvider soapClientFormatterSinkProvider = new SoapClientFormatterSinkProvider();
      System.Runtime.Remoting.Channels.SoapServerFormatterSinkProvider soapServerFormatterSinkProvider = new SoapServerFormatterSinkProvider();
      // The Low filter level limits the server-side SOAP formatter to deserializing basic remoting
      // types.
      soapServerFormatterSinkProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low; 

      configChannel = new TcpChannel(channelProperties, soapClientFormatterSinkProvider, soapServerFormatterSinkProvider);
      // Registration fails if a channel named "ServerConfigServices" is already registered, so a
      // second instance can only be built after UnregisterChannel has run on the first.
      ChannelServices.RegisterChannel(configChannel, false);
      // Publishes this instance at the configured URI as an IServerConfigServices.
      RemotingServices.Marshal(this, ConfigServiceChannelUri, typeof(IServerConfigServices));

      string[] urlsArray = configChannel.GetUrlsForUri(ConfigServiceChannelUri);
      configServicesUrl = urlsArray[0];
    }

    #endregion

    #region UnregisterChannel

    internal void UnregisterChannel()
    {
      // The published object is disconnected before the channel is removed; configChannel is then
      // set to null, so a repeated call skips unregistering.
      RemotingServices.Disconnect(this);

      if (configChannel != null)
      {
        ChannelServices.UnregisterChannel(configChannel);
        configChannel = null;
      }
    }

    #endregion

    #region Helper methods

    /// <summary>
    /// Builds the config-services NamingConflictException from the definition-layer one, keeping
    /// its Name and Message and the original as inner exception.
    /// </summary>
    private static LANSANIA.Server.ConfigServices.Exceptions.NamingConflictException NewNamingConflictException(LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException ex)
    {
      return new LANSANIA.Server.ConfigServices.Exceptions.NamingConflictException(ex.Name, ex.Message, ex);
    }

    #endregion
  }
}
