/*
 * Runs the server in process as a shared xUnit collection fixture and tests the client library and
 * command tool against it. Server puts the Demo collaboration and its process assembly under its
 * folder before Start, then points the client settings at port 9315. ServerService reads the
 * server's state over binary TCP from a separate AppDomain. The tests import a collaboration, edit
 * and reload a configuration, and start a process through the command tool.
 */
using System;
using System.IO;
using System.IO.Compression;
using LANSANIA.Clients.Spi;
using LANSANIA.Clients.Spi.Configuration;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using LANSANIA.Server.Definition.Services.Common;
using Xunit;

// The server (ConsoleServer) with a collaboration Demo whose process Import is FrontOffice.Processes' ProductImport; it listens on the fixed ports 9312-9315.
public class Server : ConsoleServer
{
	/// <summary>
	/// Demo holds one process, Import, built from the ProductImport class in
	/// FrontOffice.Processes.dll; the import test zips this same XML.
	/// </summary>
	public const string Demo = "<CollaborationInfo><Name>Demo</Name><DisplayName>Demo</DisplayName><ComponentName>Collaboration</ComponentName><AssemblyName>LANSANIA.Adapter.dll</AssemblyName><TypeFullName>LANSANIA.Adapter.Integration.CollaborationBase</TypeFullName><ProcessInfos><ProcessInfo>"
		+ "<Name>Import</Name><DisplayName>Import</DisplayName><AssemblyType>Static</AssemblyType><AssemblyName>FrontOffice.Processes.dll</AssemblyName>"
		+ "<TypeFullName>FrontOffice.Processes.ProductImport</TypeFullName><ComponentName>ProductImport</ComponentName></ProcessInfo></ProcessInfos></CollaborationInfo>";

	public Server()
	{
		// The collaboration XML and the process assembly are both in place before Start is called.
		string collaboration = Path.Combine(Dir, "Configuration/Collaborations/Demo"), assemblies = Path.Combine(Dir, "Configuration/Assemblies/CollaborationAssemblies");
		Directory.CreateDirectory(collaboration);
		Directory.CreateDirectory(assemblies);
		File.Copy(Path.Combine(Bin, "FrontOffice.Processes.dll"), Path.Combine(assemblies, "FrontOffice.Processes.dll"));
		File.WriteAllText(Path.Combine(collaboration, "Demo.xml"), Demo);
		// If Start returns anything other than -1, the fixture throws and every test in the
		// collection fails.
		Assert.Equal(-1, Start());
		// Written after Start so the client library connects to the config services port 9315.
		Run.Settings(9315, "Server.ConfigServices");
	}

	public static IConfigAisServer Client()
	{
		return (IConfigAisServer)AisServerFactory.CreateInstanceFromBinPath(null);
	}
}

// Calls the server service (binary tcp, 9312) from its own AppDomain: the client library's SOAP channel
// would otherwise carry these calls too.
public class ServerService : MarshalByRefObject
{
	/// <summary>
	/// The new domain's ApplicationBase is the test folder so it can load this assembly; since the
	/// class is a MarshalByRefObject, the caller gets a proxy to the instance living in that
	/// domain.
	/// </summary>
	public static ServerService Create()
	{
		AppDomainSetup setup = new AppDomainSetup();
		setup.ApplicationBase = Run.Bin;
		return (ServerService)AppDomain.CreateDomain("ServerService", null, setup).CreateInstanceAndUnwrap(typeof(ServerService).Assembly.FullName, typeof(ServerService).FullName);
	}

	IServerService Service
	{
		// Each access creates a new proxy to the server service.
		get { return (IServerService)Activator.GetObject(typeof(IServerService), "tcp://127.0.0.1:9312/Server.Configuration"); }
	}

	public string Collaborations()
	{
		string names = "";
		// Each name is followed by a semicolon, giving for example "Copy;Demo;".
		foreach (CollaborationReferenceInfo info in Service.ServerInfoServices.GetServerInfo().CollaborationReferenceInfos)
			names += info.Name + ";";
		return names;
	}

	// The spooler units queued or running, then those finished.
	public string SpoolerUnits(string collaboration)
	{
		ICollaborationService service = Service.GetCollaboration(collaboration);
		SpoolerInfo spooler = service.SpoolerServices.GetSpoolerInfo();
		string units = "";
		// Queued and running units are listed first, then those in the history.
		for (int i = 0; i < spooler.GetNumberOfSpoolerUnits(); i++)
			units += spooler.GetSpoolerUnit(i).DisplayName + ";";
		foreach (SpoolerUnitInfo unit in service.GetSpoolerHistory())
			units += unit.DisplayName + ";";
		return units;
	}
}

/// <summary>
/// xUnit creates one Server for all tests in the "Server" collection and shares it between them.
/// </summary>
[CollectionDefinition("Server")]
public class ServerCollection : ICollectionFixture<Server> { }

[Collection("Server")]
public class ServerTests
{
	[Fact]
	public void ClientImportsCollaborationThatTheServerLists()
	{
		string dir = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N")), zip = dir + ".zip";
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "Demo.xml"), Server.Demo);
		ZipFile.CreateFromDirectory(dir, zip);
		// ImportCollaboration returns the new name, and afterwards the server lists both
		// collaborations.
		Assert.Equal("Copy", Server.Client().ImportCollaboration(zip, "Copy"));
		Assert.Equal("Copy;Demo;", ServerService.Create().Collaborations());
	}

	[Fact]
	public void ClientGetsCollaborationAndReadsIt()
	{
		IConfigCollaboration demo = Server.Client().GetCollaboration("Demo");
		Assert.True(demo.HasConfiguration("ProcessInfos/Import"));
		// The entity name is swapped so the reload can be shown to keep the edited configuration.
		string configuration = demo.GetConfiguration("ProcessInfos/Import").Replace("<BackOfficeEntityName>Products<", "<BackOfficeEntityName>Items<");
		demo.SetConfiguration("ProcessInfos/Import", configuration);
		demo.ReloadCollaboration();
		Assert.Contains("<BackOfficeEntityName>Items<", demo.GetConfiguration("ProcessInfos/Import"));
		// An unknown collaboration name throws AisComponentNotExistingException.
		Assert.Throws<LANSANIA.Clients.Spi.Exceptions.AisComponentNotExistingException>(() => Server.Client().GetCollaboration("Nothing"));
	}

	[Fact]
	public void CommandStartsProcessOnServerWithCommandXmlWhenOptionsIncomplete()
	{
		string dir = Run.CommandDir(), output;
		File.WriteAllText(Path.Combine(dir, "Command.xml"), "<Configuration><Port>9312</Port><ServerURI>Server.Configuration</ServerURI>"
			+ "<HostName>127.0.0.1</HostName><InstanceName>AIS</InstanceName></Configuration>");
		// The tool still reaches the server through Command.xml's port 9312, even though the
		// command line gives -port 1.
		Assert.Equal(0, Run.Command(dir, "-c Demo -p Import -port 1", out output));
		Assert.Contains("The process was started.", output);
		Assert.Contains("Import;", ServerService.Create().SpoolerUnits("Demo"));
		// For an unknown collaboration the tool prints a message; the exit code is not checked.
		Run.Command(dir, "-c Nothing -p Import", out output);
		Assert.Contains("The collaboration does not exist.", output);
	}
}
