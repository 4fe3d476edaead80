using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Text;
using System.Windows.Forms;
using LANSANIA.Branding;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Remoting;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Systray.Resources;

namespace LANSANIA.Systray
{
  public class ServerHandler
  {
    /// <summary>
    /// contains the configuration of the systray, must not be private or protected
    /// </summary>
    public SystrayConfig systrayConfig;

    /// <summary>
    /// the actual state of the server, must not be private or protected
    /// </summary>
    public ServerState serverState;

    /// <summary>
    /// contains the server service
    /// </summary>
    private IServerService server;

    /// <summary>
    /// contains the server info
    /// </summary>
    private ServerInfo serverInfo;

    ///<summary>
    ///contains the LogManager for External Logging.
    ///</summary>
    private LogManager externalLogManager;

    /// <summary>
    /// constructor
    /// </summary>
    public ServerHandler()
    {
      ReadConfiguration();
      try
      {
        // GetObject only builds a proxy and does not contact the server, so an unreachable host
        // surfaces later in CheckServer, not here.
        server = Activator.GetObject(typeof(IServerService),
          String.Concat("tcp://", systrayConfig.HostName, ":", systrayConfig.Port, "/", systrayConfig.ServerURI)) as IServerService;
        CheckServer(true);
      }
      catch (Exception exc)
      {
        LogError(exc, EventLogEntryType.Error);
        MessageBox.Show(null, Res.GetString("RemoteObjectError", this), BrandingResource_Systray_ServerHandler_RemoteObjectError_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      //get the server info
      if (server != null)
      {
        try
        {
          serverInfo = server.ServerInfoServices.GetServerInfo();
        }
        catch (Exception exc)
        {
          LogError(exc, EventLogEntryType.Error);
        }
      }

      // External logging is optional; any failure while setting it up disables it and start-up
      // carries on.
      try
      {
        if (systrayConfig.UseExternalDispatcher && systrayConfig.ExternalDispatcher != null && systrayConfig.ExternalDispatcher.Length > 0)
        {
          this.externalLogManager = new LogManager(this.systrayConfig.ExternalDispatcher);
          // The hash code and process id tell apart several systray instances writing to one
          // shared log.
          this.externalLogManager.Source = string.Format("Systray ID {0} PID {1}", this.GetHashCode().ToString(), Process.GetCurrentProcess().Id.ToString());
          this.externalLogManager.AddPublisher(systrayConfig.ExternalPublisherName, systrayConfig.ExternalPublisherType,
            systrayConfig.ExternalPublisherAssembly, systrayConfig.ExternalPublisherConfig);
          this.externalLogManager.Append("Systray started");
        }
      }
      catch (Exception exc)
      {
        Console.WriteLine(exc.Message);
        this.externalLogManager = null;
        Console.WriteLine("External LogManager was configured to use, but no connection could be made or an other exception occured on trying to initialize. External Logging will be disabled.");
      }

      // Writing the configuration back fills in any settings missing from the file with their
      // defaults.
      this.SaveConfiguration();
    }

    /// <summary>
    /// provides access to the server service
    /// </summary>
    public IServerService ServerService
    {
      get
      {
        return server;
      }
    }

    /// <summary>
    /// check the server, to get the actual state, dont wait to update the GUI
    /// </summary>
    public bool CheckServerWithoutUpdate(bool showMessageBox, string errorMessage)
    {
      try
      {
        if (server != null)
        {
          // States not listed in the switch leave serverState at its previous value.
          switch (server.ExecutionState)
          {
            case ExecutionState.Running:
            case ExecutionState.Continuing:
              this.serverState = ServerState.Running;
              break;
            case ExecutionState.Pausing:
            case ExecutionState.Paused:
              this.serverState = ServerState.Paused;
              break;
            case ExecutionState.Stopping:
            case ExecutionState.Stopped:
              this.serverState = ServerState.Stopped;
              break;
            case ExecutionState.Connected:
              this.serverState = ServerState.Connected;
              break;
          }
        }
        else
          serverState = ServerState.Disconnected;
      }
      catch (RemotingException)
      {
        server = null;
        serverState = ServerState.Disconnected;
      }
      catch (SocketException)
      {
        server = null;
        serverState = ServerState.Disconnected;
      }
      catch (Exception ex)
      {
        server = null;
        serverState = ServerState.Disconnected;
        LogError(ex, EventLogEntryType.Error);
      }
      // The result reflects whether a proxy is still held: any exception drops the proxy, so every
      // later check reports Disconnected until a new handler is created.
      return (server != null);
    }

    /// <summary>
    /// logs an exception to the eventlog
    /// </summary>
    public void LogError(Exception exception, EventLogEntryType eventLogEntryType)
    {
      try
      {
        if (externalLogManager != null)
          switch (eventLogEntryType)
          {
            case EventLogEntryType.Error:
            case EventLogEntryType.FailureAudit:
              {
                externalLogManager.Append(LogLevel.Error, exception);
                break;
              }
            case EventLogEntryType.Warning:
              {
                externalLogManager.Append(LogLevel.Warning, exception);
                break;
              }
            case EventLogEntryType.Information:
            case EventLogEntryType.SuccessAudit:
              {
                externalLogManager.Append(LogLevel.Information, exception);
                break;
              }
          }

        // systrayConfig must already be loaded, otherwise this throws and the empty catch below
        // discards the entry silently.
        if (systrayConfig.LogToEventLog == true)
        {
          EventLog.WriteEntry("Systray", exception.Message + Environment.NewLine + exception.StackTrace, eventLogEntryType);
        }
      }
      catch { }
    }

    /// <summary>
    /// check the server, to get the actual state, dont wait to update the GUI
    /// </summary>
    public bool CheckServer(bool showMessageBox, string errorMessage)
    {
      if (CheckServerWithoutUpdate(showMessageBox, errorMessage))
      {
        //get the server info
        if (serverInfo == null)
        {
          serverInfo = server.ServerInfoServices.GetServerInfo();
        }

        // serverInfo must be non-null here; it comes from the constructor or from the fetch above,
        // and the remote call can throw out of this method.
        if (serverInfo.Service == null)
        {
          serverInfo.Service = server;
        }

        // Branding is initialised with the live proxy, so it is redone on every successful check.
        BrandingAccessorFactory.Initialize(serverInfo.Service as IServerService);
      }

      return (server != null);
    }

    /// <summary>
    /// check the server, to get the actual state, dont wait to update the GUI
    /// </summary>
    public bool CheckServer(bool showMessageBox)
    {
      // An empty message is passed on, since the checks do not read it.
      string errorMessage = "";

      return CheckServer(showMessageBox, errorMessage);
    }

    /// <summary>
    /// gets the server info
    /// </summary>
    public ServerInfo ServerInfo
    {
      get
      {
        return serverInfo;
      }
    }

    /// <summary>
    /// reads an saves the configuration, must be static
    /// </summary>
    public static void ReadAndSaveConfiguration(string mmcPath)
    {
      //check and save or just read the configuration
      try
      {
        // The file path is relative, so it resolves against the current working directory, not the
        // executable's folder.
        if (File.Exists(@"Systray.xml") == false)
        {
          // A missing file is created with default settings so that the read below always finds a
          // file; if creation fails the read below throws.
          SaveConfiguration(null);
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show(null, exc.Message, Res.GetString("ErrorAtSavingConfiguration.caption"),
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      //read the configuration
      StreamReader sr = null;
      string systrayConfigText;
      try
      {
        sr = new StreamReader(@"Systray.xml", Encoding.UTF8);
        systrayConfigText = sr.ReadToEnd();
      }
      finally
      {
        if (sr != null) sr.Close();
      }

      SystrayConfig systrayConfig =
        ObjectXmlSerialization.DeserializeXmlToObject
          (new SystrayConfig(), systrayConfigText) as SystrayConfig;
      // The path passed in overrides whatever the file holds and is persisted by the save that
      // follows.
      systrayConfig.MMCPath = mmcPath;

      //save configuration
      SaveConfiguration(systrayConfig);
    }

    /// <summary>
    /// saves the configuration, must be static
    /// </summary>
    public static void SaveConfiguration(SystrayConfig systrayConfig)
    {
      // A null configuration is written as the defaults, which is how a fresh file is created.
      if (systrayConfig == null)
      {
        systrayConfig = new SystrayConfig();
      }

      StreamWriter sr = null;
      try
      {
        //serialize the configuration
        string systrayConfigText =
          ObjectXmlSerialization.SerializeObjectToXml(systrayConfig);

        //write configuration
        sr = new StreamWriter(@"Systray.xml", false, Encoding.UTF8);
        sr.Write(systrayConfigText);
        sr.Flush();
      }
      finally
      {
        if (sr != null) sr.Close();
      }
    }

    /// <summary>
    /// reads the configuration
    /// </summary>
    public void ReadConfiguration()
    {
      //check and save or just read the configuration
      try
      {
        if (File.Exists(@"Systray.xml") == false)
        {
          SaveConfiguration();
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show(null, exc.Message, Res.GetString("ErrorAtSavingConfiguration.caption"),
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      //read the configuration
      StreamReader sr = null;
      string systrayConfigText;
      try
      {
        sr = new StreamReader(@"Systray.xml", Encoding.UTF8);
        systrayConfigText = sr.ReadToEnd();
      }
      finally
      {
        if (sr != null) sr.Close();
      }

      // The cast yields null if deserialization returns another type; later uses of systrayConfig
      // would then throw.
      systrayConfig =
        ObjectXmlSerialization.DeserializeXmlToObject
          (new SystrayConfig(), systrayConfigText) as SystrayConfig;
    }

    /// <summary>
    /// saves the configuration
    /// </summary>
    public void SaveConfiguration()
    {
      if (systrayConfig == null)
      {
        systrayConfig = new SystrayConfig();
      }

      StreamWriter sr = null;
      try
      {
        //serialize the configuration
        string systrayConfigText =
          ObjectXmlSerialization.SerializeObjectToXml(systrayConfig);

        //write configuration
        sr = new StreamWriter(@"Systray.xml", false, Encoding.UTF8);
        sr.Write(systrayConfigText);
        sr.Flush();
      }
      finally
      {
        if (sr != null) sr.Close();
      }
    }
  }
}
