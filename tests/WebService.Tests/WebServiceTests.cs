using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using LANSANIA.Web.WebServer.Server.AisServer;
using Xunit;

public class WebServiceTests
{
	// The repository root: the web service's files are shipped by the build into its WebService/ folder.
	internal static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(WebServiceTests).Assembly.Location), "../../../.."));

	internal static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint) l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// Hosts the shipped web-service folder in the project's own web server for one collaboration.
	static AisWebServerConfigurator Host(string serverUrl, string caption, out string url)
	{
		int port = FreePort();
		AisWebServerConfigurator configurator = new AisWebServerConfigurator(serverUrl);
		configurator.Start();
		configurator.AddCollaboration(caption, new Uri("http://127.0.0.1:" + port + "/" + caption + "/AisWebService.asmx"), Path.Combine(Root, "WebService"));
		url = "http://127.0.0.1:" + port + "/" + caption + "/AisWebService.asmx";
		return configurator;
	}

	static string Fault(Func<string> call)
	{
		WebException e = Assert.Throws<WebException>(() => call());
		return new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
	}

	[Fact]
	public void WsdlListsTheWebMethods()
	{
		string url;
		AisWebServerConfigurator configurator = Host("tcp://127.0.0.1:1/Server.Configuration", "Wsdl", out url);
		try {
			string wsdl = new WebClient().DownloadString(url + "?wsdl");
			string portType = wsdl.Substring(wsdl.IndexOf("AisWebServiceSoap\""));
			portType = portType.Substring(0, portType.IndexOf("portType>"));
			Assert.Equal(34, Regex.Matches(portType, "<wsdl:operation name=").Count);
			Assert.Contains("name=\"GetProcessState\"", portType);
			Assert.Contains("AisWebServiceHttpGet", wsdl);
		}
		finally {
			configurator.Stop();
		}
	}

	// A server that isn't there ends in the service's own error (Mono reports it as a RemotingException).
	[Fact]
	public void StoppedServerGivesTheServiceError()
	{
		string url;
		AisWebServerConfigurator configurator = Host("tcp://127.0.0.1:" + FreePort() + "/Server.Configuration", "Down", out url);
		try {
			Assert.Contains("AIS Server not available", Fault(() => new WebClient().DownloadString(url + "/GetApplications")));
		}
		finally {
			configurator.Stop();
		}
	}
}
