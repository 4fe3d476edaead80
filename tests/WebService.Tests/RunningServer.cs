using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Web.WebServer.Server.AisServer;

// The console program started from a copy of bin/ (beside it the shipped WebService/ folder), with the
// collaboration "Shop" imported, and the web server hosting what the server reports for it.
public class RunningServer : ConsoleServer
{
	public const string ServerUrl = "tcp://127.0.0.1:9312/Server.Configuration";
	public readonly int Port = WebServiceTests.FreePort();
	public readonly AisWebServerConfigurator Web = new AisWebServerConfigurator(ServerUrl);

	public RunningServer()
	{
		Copy(Path.Combine(WebServiceTests.Root, "WebService"), Path.Combine(Root, "WebService"));
		foreach (string file in Directory.GetFiles(Path.GetDirectoryName(typeof(IdleProcess).Assembly.Location), "*.dll"))
			if (!File.Exists(Path.Combine(Dir, Path.GetFileName(file))))
				File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)));
		Start();
		ConfigServices().ImportCollaboration(Package(), "Shop", "Shop");
		Web.Start();
		foreach (WebServerCollaborationInfo info in Service.WebServerServices.GetCollaborations())
			Web.AddCollaboration(info.CollaborationName, new Uri(info.CollaborationUrl), info.WebServiceDirectory);
	}

	/// <summary>The folder of the copy of bin/ and of the WebService/ folder beside it.</summary>
	public string Root { get { return Path.GetDirectoryName(Dir); } }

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
	// process (from this assembly), the web-service URL.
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
		collaboration.WriteXml(Path.Combine(dir, "Shop.xml"));
		new FastZip().CreateZip(dir + ".zip", dir, true, "");
		return dir + ".zip";
	}

	public override void Dispose()
	{
		try { Web.Stop(); } catch { }
		base.Dispose();
	}
}
