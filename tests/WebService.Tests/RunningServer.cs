using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using LANSANIA.Server.ConfigServices;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Web.WebServer.Server.AisServer;

// The console program started from a copy of bin/ (beside it the shipped WebService/ folder), with the
// collaboration "Shop" imported, and the web server hosting what the server reports for it.
public class RunningServer : IDisposable
{
	public const string ServerUrl = "tcp://127.0.0.1:9312/Server.Configuration";
	public readonly string Root = Path.Combine(Path.GetTempPath(), "wss" + Guid.NewGuid().ToString("N"));
	public readonly int Port = WebServiceTests.FreePort();
	public readonly AisWebServerConfigurator Web = new AisWebServerConfigurator(ServerUrl);
	readonly Process server;
	readonly StringBuilder progress = new StringBuilder();

	public RunningServer()
	{
		try { new TcpClient("127.0.0.1", 9315).Close(); throw new InvalidOperationException("Port 9315 is in use."); }
		catch (SocketException) { }
		Copy(Path.Combine(WebServiceTests.Root, "bin"), Path.Combine(Root, "bin"));
		Copy(Path.Combine(WebServiceTests.Root, "WebService"), Path.Combine(Root, "WebService"));
		foreach (string file in Directory.GetFiles(Path.GetDirectoryName(typeof(IdleProcess).Assembly.Location), "*.dll"))
			if (!File.Exists(Path.Combine(Root, "bin", Path.GetFileName(file))))
				File.Copy(file, Path.Combine(Root, "bin", Path.GetFileName(file)));
		server = Process.Start(new ProcessStartInfo("mono", "LANSANIA.Server.Console.exe AIS /M /ES")
			{ WorkingDirectory = Path.Combine(Root, "bin"), UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
		server.ErrorDataReceived += (s, e) => { lock (progress) progress.AppendLine(e.Data); };
		server.BeginErrorReadLine();
		server.BeginOutputReadLine();
		for (int i = 0; i < 600 && !server.HasExited && !progress.ToString().Contains(":STARTED"); i++)
			Thread.Sleep(100);
		ConfigServices().ImportCollaboration(Package(), "Shop", "Shop");
		Web.Start();
		foreach (WebServerCollaborationInfo info in Server().WebServerServices.GetCollaborations())
			Web.AddCollaboration(info.CollaborationName, new Uri(info.CollaborationUrl), info.WebServiceDirectory);
	}

	public string Url { get { return "http://127.0.0.1:" + Port + "/Shop/AisWebService.asmx"; } }

	static void Copy(string source, string target)
	{
		Directory.CreateDirectory(target);
		foreach (string file in Directory.GetFiles(source))
			File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
		foreach (string dir in Directory.GetDirectories(source))
			Copy(dir, Path.Combine(target, Path.GetFileName(dir)));
	}

	// The collaboration as the settings model writes it, zipped: its base component, an application, a
	// process and a report (from this assembly), the web-service URL.
	string Package()
	{
		string dir = Path.Combine(Root, "export");
		Directory.CreateDirectory(dir);
		CollaborationInfo collaboration = new CollaborationInfo { Name = "Shop", DisplayName = "Shop", WebServiceRootUrl = Url, HasReference = true,
			AssemblyType = "Core", AssemblyName = "LANSANIA.Adapter.dll", TypeFullName = "LANSANIA.Adapter.Integration.CollaborationBase" };
		collaboration.ApplicationInfos.Add(new ApplicationInfo { Name = "Sales", DisplayName = "Sales" });
		ProcessInfo process = new ProcessInfo { Name = "Import", DisplayName = "Import", HasReference = true, AssemblyType = "System",
			AssemblyName = "WebService.Tests.dll", TypeFullName = "IdleProcess" };
		ProcessIntegrationMethodInfo start = process.IntegrationMethodInfos.CreateElementInstance();
		start.Name = "Start";
		process.IntegrationMethodInfos.Add(start);
		collaboration.ProcessInfos.Add(process);
		collaboration.ReportInfos.Add(new ReportInfo { Name = "Sales", DisplayName = "Sales", HasReference = true, AssemblyType = "System",
			AssemblyName = "WebService.Tests.dll", TypeFullName = "SalesReport", ComponentName = "SalesReport" });
		collaboration.WriteXml(Path.Combine(dir, "Shop.xml"));
		new FastZip().CreateZip(dir + ".zip", dir, true, "");
		return dir + ".zip";
	}

	public static IServerConfigServices ConfigServices()
	{
		TcpClientChannel soap = new TcpClientChannel(new Hashtable { { "name", "soap" }, { "priority", 100 } }, new SoapClientFormatterSinkProvider());
		ChannelServices.RegisterChannel(soap, false);
		try { return (IServerConfigServices)Activator.GetObject(typeof(IServerConfigServices), "tcp://127.0.0.1:9315/Server.ConfigServices"); }
		finally { ChannelServices.UnregisterChannel(soap); }
	}

	public static IServerService Server()
	{
		return (IServerService)Activator.GetObject(typeof(IServerService), ServerUrl);
	}

	public void Dispose()
	{
		try { Web.Stop(); } catch { }
		try { ConfigServices().Shutdown(); } catch { }
		if (!server.WaitForExit(30000))
			server.Kill();
		try { Directory.Delete(Root, true); } catch { }
	}
}
