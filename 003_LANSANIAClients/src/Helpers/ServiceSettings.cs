using System;
using System.Reflection;
using System.Xml;
using System.IO;

using LANSANIA.Clients.Exceptions;
using LANSANIA.Clients.Resources;

namespace LANSANIA.Clients.Helpers
{
  internal class ServiceSettings
  {
    private readonly String DEFAULT_XMLFILENAME = "Server.xml";
    private readonly String XPATH_PORT = "/ServerInfo/ServerConfigServicesPort";
    private readonly String XPATH_SERVERURI = "/ServerInfo/ServerConfigServicesUri";
    private readonly String HOST_NAME = "localhost";
    private readonly String XPATH_CONFIGURATIONROOTPATH = "ConfigurationRootPath";
    private readonly string DEFAULT_SERVERINSTANCENAME = "AIS";

    private int port;

    private String serverURI;

    private String hostName;

    /// <summary>
    /// Get the port to contact the configuration services
    /// </summary>
    internal int Port
    {
      get { return port; }
    }

    /// <summary>
    /// Gets the URI of the remote server config services object
    /// </summary>
    internal String ServerURI
    {
      get { return serverURI; }
    }

    /// <summary>
    /// Gets the host name of the machine where the AIS Server is running
    /// </summary>
    internal String HostName
    {
      get { return hostName; }
    }

    /// <summary>
    /// Reads two files: the instance file beside this assembly gives the configuration folder, and
    /// that folder's Server.xml gives port and URI.
    /// </summary>
    internal void ReadSettingsFromXMLFile(String serverInstanceName)
    {
      // A null instance name means "AIS", so the instance file read is AIS.xml.
      if (serverInstanceName == null)
      {
        serverInstanceName = DEFAULT_SERVERINSTANCENAME;
      }
      
      String assemblyLocation = Assembly.GetAssembly(this.GetType()).Location;
      String assemblyDirectory = Path.GetDirectoryName(assemblyLocation);

      //Detect the instance of the server in the LANSANIA installation directory
      //Grab the path to the instance
      String serverxmlPath = "";

      String configurationPath = GetConfigurationPath(assemblyDirectory, serverInstanceName);
      // A rooted configurationPath replaces the assembly directory in Path.Combine; a relative
      // one, e.g. "Config", yields <assemblyDir>\Config\Server.xml.
      serverxmlPath = Path.Combine(Path.Combine(assemblyDirectory, configurationPath), DEFAULT_XMLFILENAME);

      // Check the existence of the server.xml file
      if (File.Exists(serverxmlPath))
      {
        try
        {
          // Read the server.xml file
          XmlDocument xmlDoc = new XmlDocument();
          // With no resolver, external DTDs and entities are not fetched while loading.
          xmlDoc.XmlResolver = null;
          xmlDoc.Load(serverxmlPath);
          XmlNode rootNode = xmlDoc.DocumentElement;

          // Search for the port
          // This port is used by configuration remoting
          XmlNode foundNode = rootNode.SelectSingleNode(XPATH_PORT);
          // A missing node gives a NullReferenceException and non-integer text a FormatException;
          // both are caught and reported as an invalid file.
          port = XmlConvert.ToInt32(foundNode.InnerText);

          // Search for the server URI
          // This URI is used by configuration remoting
          foundNode = rootNode.SelectSingleNode(XPATH_SERVERURI);
          serverURI = foundNode.InnerText;

          // The host is always localhost; only the local server is reached through these settings.
          hostName = HOST_NAME;
        }
        catch (Exception)
        {
          throw new InvalidServerSettingsException(Resource_InvalidServerSettingsException_XMLFileNotValid.GetString(serverxmlPath));
        }
      }
      else
      {
        throw new InvalidServerSettingsException(Resource_InvalidServerSettingsException_XMLFileNotExisting.GetString(serverxmlPath));
      }
    }

    private String GetConfigurationPath(String aisInstallationDirectory, String instanceName)
    {
      //Grab the path to the instance
      String serverxmlPath = Path.Combine(aisInstallationDirectory, instanceName + ".xml");

      XmlDocument xmlDoc;
      try
      {
        xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(serverxmlPath);
      }
      catch (Exception ex)
      {
        throw new InvalidServerSettingsException(Resource_InvalidServerSettingsException_XMLFileNotValid.GetString(serverxmlPath), ex);
      }

      XmlNode rootNode = xmlDoc.DocumentElement;

      // The XPath is relative to the document element, so it matches only a direct child named
      // ConfigurationRootPath.
      XmlNode foundNode = rootNode.SelectSingleNode(XPATH_CONFIGURATIONROOTPATH);
      // A missing node is an error, but an empty node yields "" and passes, leaving Server.xml
      // directly in the assembly directory.
      String configurationPath = foundNode != null ? foundNode.InnerText : null;
      if (configurationPath == null)
      {
        throw new InvalidServerSettingsException(Resource_InvalidServerSettingsException_XMLFileNotValid.GetString(serverxmlPath));
      }
      return configurationPath;
    }
  }
}
