using System;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Models.Collections;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models
{
  /// <summary>
  /// Specifices all information about a Server
  /// </summary>
  [Serializable]
  public class ServerInfo : DocumentBase
  {
    /// <summary>
    /// Written into new documents; the default for VersionNumber.
    /// </summary>
    public static readonly Version CurrentVersion = new Version(1, 1);
    /// <summary>
    /// Returned by VersionNumber when the stored string cannot be parsed as a version.
    /// </summary>
    public static readonly Version UnknownVersion = new Version(0, 0);

    private string version;
    private int port;
    private string pipe;
    private string instanceName;
    private string email;
    private string notificationOriginator;
    private string smtpServer;
    private string serverURI;
    private string binaryRootPath;
    private string configurationRootPath;
    private CollaborationReferenceInfos collaborationReferenceInfos;
    private AssemblySourceReferenceInfos assemblySourceReferenceInfos;
    private BrandingInfo brandingInfo;
    private string maxCollaborations;
    private string license;
    private string serverConfigServicesUri;
    private int serverConfigServicesPort;

    /// <summary>
    /// Constructs instance
    /// </summary>
    public ServerInfo()
    {
      // Defaults for a new server; values loaded from configuration replace them through the
      // setters.
      Name = "Integration Services";
      ComponentName = "Integration Services";
      VersionNumber = CurrentVersion;

      port = 9312;
      pipe = Intern("AISServer");
      instanceName = Intern("AIS");
      email = Intern(string.Empty);
      notificationOriginator = Intern(string.Empty);
      smtpServer = Intern(string.Empty);
      serverURI = Intern("Server.Configuration");
      binaryRootPath = Intern(string.Empty);
      configurationRootPath = Intern(string.Empty);
      collaborationReferenceInfos = null;
      assemblySourceReferenceInfos = null;
      brandingInfo = null;
      // Zero is also what MaxCollaborationsCount returns when the stored text is not a number.
      maxCollaborations = Intern("0");
      // Stored as the numeric value of a LicenseType, kept as text so LicenseMode can parse it.
      license = Intern(2.ToString());
      serverConfigServicesPort = 9315;
      serverConfigServicesUri = Intern("Server.ConfigServices");
    }

    /// <summary>
    /// Gets or sets the version number.
    /// The number corresponds to the version number of the Server.Definition.Model. 
    /// If the version number within the loaded XML is higher than the current version 
    /// the Configuration Service based on the previous version aborts
    /// during schema validation of the loaded XML document.
    /// </summary>
    public string Version
    {
      get
      {
        return this.version;
      }
      set
      {
        this.version = Intern(value);
      }
    }

    /// <summary>
    /// Gets or sets the VersionNumber as a <see cref="System.Version" /> type.
    /// </summary>
    [ConfigExclude]
    public Version VersionNumber
    {
      get
      {
        // Null, empty or malformed text, e.g. "1.x", yields UnknownVersion instead of throwing.
        try
        {
          return new Version(Version);
        }
        catch
        {
          return UnknownVersion;
        }
      }
      set
      {
        // A null Version value throws NullReferenceException here.
        Version = value.ToString();
      }
    }

    /// <summary>
    /// Gets or sets the port where the Server listens for connections through sockets.
    /// </summary>
    public int Port
    {
      get
      {
        return this.port;
      }
      set
      {
        this.port = value;
      }
    }

    /// <summary>
    /// Gets or sets the pipe name where the Server listens for connections 
    /// through pipelines.
    /// </summary>
    public string Pipe
    {
      get
      {
        return this.pipe;
      }
      set
      {
        this.pipe = Intern(value);
      }
    }

    /// <summary>
    /// Gets or sets the name of the Server. If there is more than one Server on one 
    /// physical machine the instance name provides a mechanism to distinguish between
    /// these Servers.
    /// </summary>
    public string InstanceName
    {
      get
      {
        return this.instanceName;
      }
      set
      {
        this.instanceName = Intern(value);
      }
    }

    /// <summary>
    /// Gets or sets the e-mail address of the person responsible for the Server.
    /// </summary>
    public string Email
    {
      get
      {
        return this.email;
      }
      set
      {
        this.email = Intern(value);
      }
    }

    /// <summary>
    /// Gets or sets the email address of the entity responsible for sending the
    /// notification email.
    /// </summary>
    public string NotificationOriginator
    {
      get
      {
        return this.notificationOriginator;
      }
      set
      {
        this.notificationOriginator = Intern(value);
      }
    }

    /// <summary>
    /// Gets or sets the FQDN of the SMTP server used for sending notification emails.
    /// </summary>
    public string SmtpServer
    {
      get
      {
        return this.smtpServer;
      }
      set
      {
        this.smtpServer = Intern(value);
      }
    }

    /// <summary>
    /// Gets or sets the identifier of the Server Configuration component, i.e. the
    /// Server where the configuration data are maintained.
    /// </summary>
    public string ServerURI
    {
      get
      {
        return this.serverURI;
      }
      set
      {
        this.serverURI = Intern(value);
      }
    }

    /// <summary>
    /// Gets or sets the path to binary files for the Server. When the Server creates
    /// sub-directories the binary path is added to the beginning of the full path.
    /// </summary>
    [ConfigProperty(Permanent=false)]
    public string BinaryRootPath
    {
      get
      {
        return this.binaryRootPath;
      }
      set
      {
        this.binaryRootPath = Intern(value);
      }
    }

    /// <summary>
    /// Gets or sets the path to configuration files for the Server. When the Server creates
    /// sub-directories the configuration path is added to the beginning of the full path.
    /// </summary>
    [ConfigProperty(Permanent = false)]
    public string ConfigurationRootPath
    {
      get
      {
        return this.configurationRootPath;
      }
      set
      {
        this.configurationRootPath = Intern(value);
      }
    }

    /// <summary>
    /// Gets or sets the referenced <see cref="CollaborationReferenceInfos" />.
    /// </summary>
    [ConfigProperty(Permanent = false)]
    public CollaborationReferenceInfos CollaborationReferenceInfos
    {
      get
      {
        return this.collaborationReferenceInfos;
      }
      set
      {
        // The cast through object lets the result of Intern, typed as the base model, be converted
        // back to the concrete collection type.
        this.collaborationReferenceInfos = (CollaborationReferenceInfos)(object)Intern((ConfigurationModelBase)value);
      }
    }

    /// <summary>
    /// Gets or sets the reference <see cref="AssemblySourceReferenceInfos" />.
    /// </summary>
    [ConfigProperty(Permanent = false)]
    public AssemblySourceReferenceInfos AssemblySourceReferenceInfos
    {
      get
      {
        return this.assemblySourceReferenceInfos;
      }
      set
      {
        this.assemblySourceReferenceInfos = (AssemblySourceReferenceInfos)(object)Intern((ConfigurationModelBase)value);
      }
    }

    /// <summary>
    /// Gets or sets the reference <see cref="BrandingInfo" />.
    /// </summary>
    [ConfigProperty(Permanent = false)]
    public BrandingInfo BrandingInfo
    {
      get
      {
        return this.brandingInfo;
      }
      set
      {
        this.brandingInfo = (BrandingInfo)(object)Intern((ConfigurationModelBase)value);
      }
    }

    /// <summary>
    /// Gets or sets the maximum number of <see cref="CollaborationInfo">Collaborations</see> 
    /// that can be started within the Server.
    /// The value of <see cref="MaxCollaborationsCount" /> corresponds to this value
    /// represented as a <see cref="System.String" />.
    /// </summary>
    public string MaxCollaborations
    {
      get
      {
        return this.maxCollaborations;
      }
      set
      {
        this.maxCollaborations = Intern(value);
      }
    }

    /// <summary>
    /// Gets or sets the maximum number of <see cref="CollaborationInfo">Collaborations</see> 
    /// that can be started within the Server.
    /// The value corresponds to the value of <see cref="MaxCollaborations" /> 
    /// represented as an <see cref="System.Int32" />.
    /// </summary>
    [ConfigExclude]
    public int MaxCollaborationsCount
    {
      get
      {
        try
        {
          // Any unparsable or out-of-range text, including null, reads as 0; e.g. "abc" gives 0.
          return int.Parse(MaxCollaborations);
        }
        catch
        {
          return 0;
        }
      }
      set
      {
        // Writing the count stores its text form, so both properties always describe the same
        // value.
        MaxCollaborations = value.ToString();
      }
    }

    /// <summary>
    /// Gets or sets the license of the server. The value of <see cref="LicenseMode" />
    /// corresponds to this value represented as a <see cref="System.String" />.
    /// </summary>
    public string License
    {
      get
      {
        return this.license;
      }
      set
      {
        this.license = Intern(value);
      }
    }

    /// <summary>
    /// Gets or sets the license of the server. The value corresponds to the 
    /// value of <see cref="License" /> represented as an <see cref="System.Int32" />.
    /// </summary>
    [ConfigExclude]
    public LicenseType LicenseMode
    {
      get
      {
        try
        {
          // Any number that parses is cast even if no LicenseType member has that value;
          // unparsable text falls back to Runtime.
          return (LicenseType)int.Parse(License);
        }
        catch
        {
          return LicenseType.Runtime;
        }
      }
      set
      {
        // Stored as the enum's integer text, e.g. a member with value 2 is kept as "2".
        License = ((int)value).ToString();
      }
    }

    /// <summary>
    /// Gets or sets the port of the Server Configuration services.
    /// </summary>
    public int ServerConfigServicesPort
    {
      get
      {
        return this.serverConfigServicesPort;
      }
      set
      {
        // The int is boxed, passed through Intern and unboxed, so the result must still be an int
        // or the cast throws.
        this.serverConfigServicesPort = (int)Intern((object)value);
      }
    }

    /// <summary>
    /// Gets or sets the identifier of the Server Configuration services.
    /// </summary>
    public string ServerConfigServicesUri
    {
      get
      {
        return this.serverConfigServicesUri;
      }
      set
      {
        this.serverConfigServicesUri = Intern(value);
      }
    }

    /// <summary>
    /// Returns a clone of the <see cref="ServerInfo" />
    /// </summary>
    /// <returns></returns>
    public new ServerInfo Clone()
    {
      // Narrows the base clone to ServerInfo; valid only because base.Clone returns an object of
      // the runtime type.
      return (ServerInfo)base.Clone();
    }
  }
}
