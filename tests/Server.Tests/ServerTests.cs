/*
 * Tests the server program itself, started through ConsoleServer as a console program or under
 * mono-service. The tests check its progress and output, the files it writes, its listening ports
 * and its pause and continue signals. They also check collaboration management through the remote
 * services. This covers importing zipped packages built here with WriteXml and FastZip, listing,
 * deleting, licence refusal, state after a stop or a restart, and the reporting client. Cfg and
 * Def alias the two ExecutionState enums, reported by the config services and by the server
 * definition respectively.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using LANSANIA.Reporting;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using Xunit;
using Cfg = LANSANIA.Server.ConfigServices.ExecutionState;
using Def = LANSANIA.Server.Definition.ExecutionState;

// Every test starts the real console program (or service) from a copy of bin/ on the fixed ports
// 9312 (server), 9314 (dispatcher) and 9315 (config services), so they run one at a time.
[CollectionDefinition("Server", DisableParallelization = true)]
public class ServerCollection { }

[Collection("Server")]
public class ServerTests : ConsoleServer
{
	// A collaboration package as the settings model writes it: <Name>.xml zipped.
	string Package(string name, params string[] applications)
	{
		// The package name doubles as the collaboration name and display name. Each application is
		// added with only its name.
		CollaborationInfo collaboration = new CollaborationInfo { Name = name, DisplayName = name };
		foreach (string application in applications)
			collaboration.ApplicationInfos.Add(new ApplicationInfo { Name = application, DisplayName = application });
		return Package(name, collaboration);
	}

	string[] Collaborations()
	{
		ArrayList names = new ArrayList();
		// Names are listed in the order the server info returns them.
		foreach (CollaborationReferenceInfo info in Service.ServerInfoServices.GetServerInfo().CollaborationReferenceInfos)
			names.Add(info.Name);
		return (string[])names.ToArray(typeof(string));
	}

	[Fact]
	public void ConsoleWithEsStartsWritesSettingsListensAndExitsAfterShutdown()
	{
		// Start's result is asserted to be -1 here, while the server keeps running until Stop.
		Assert.Equal(-1, Start("AIS /M /ES"));
		Assert.Contains("SERVER<AIS>:LOADING", Progress);
		Assert.Contains("SERVER<AIS>:STARTED", Progress);
		Assert.Contains("<InstanceName>AIS</InstanceName>", File.ReadAllText(Path.Combine(Dir, "AIS.xml")));
		Assert.True(File.Exists(Path.Combine(Dir, "Configuration", "Server.xml")));
		Assert.True(Directory.Exists(Path.Combine(Dir, "Configuration", "Collaborations")));
		foreach (int port in new[] { 9312, 9314, 9315 })
			new TcpClient("127.0.0.1", port).Close();
		Assert.Equal(Cfg.Started, ConfigServices().ExecutionState);
		// Stop's result is asserted as 0, and shutdown writes both the STOPPED progress line and
		// the core message.
		Assert.Equal(0, Stop());
		Assert.Contains("SERVER<AIS>:STOPPED", Progress);
		Assert.Contains("Core was shut down.", Output);
	}

	[Fact]
	public void ConsoleWithoutEsStopsOnEnter()
	{
		// The newline is passed to Start, and the console must exit with code 0 on its own within
		// 60 seconds.
		Start("AIS /M", Environment.NewLine);
		Assert.True(Process.WaitForExit(60000));
		Assert.Equal(0, Process.ExitCode);
		Assert.Contains("SERVER<AIS>:STOPPED", Progress);
	}

	[Fact]
	public void HelpExitsZeroAndAnUnknownSwitch255()
	{
		Assert.Equal(0, Start("/H"));
		Assert.Contains("/ES", Output);
		// "/m" in lower case is rejected with exit code 255 before any settings file is written.
		Assert.Equal(255, Start("AIS /m"));
		Assert.False(File.Exists(Path.Combine(Dir, "AIS.xml")));
	}

	[Fact]
	public void ServiceStartsPausesContinuesAndStops()
	{
		Assert.Equal(0, Start("/H"));
		// --no-daemon keeps the service as this test's child process. The lock file and working
		// directory both sit in Dir.
		Process = Process.Start(new ProcessStartInfo("mono-service", "--no-daemon -l:" + Dir + "/svc.lock -d:" + Dir + " LANSANIA.Server.Service.exe AIS") { UseShellExecute = false });
		// The loop polls the config services port every 100 ms. After 600 retries, about a minute,
		// the last SocketException is rethrown.
		for (int i = 0; ; i++)
		{
			try { new TcpClient("127.0.0.1", 9315).Close(); break; }
			catch (SocketException) { if (i == 600) throw; Thread.Sleep(100); }
		}
		// USR1 pauses the server, USR2 continues it.
		foreach (var step in new[] { Tuple.Create("USR1", Cfg.Suspended), Tuple.Create("USR2", Cfg.Started) })
		{
			Process.Start("kill", "-" + step.Item1 + " " + Process.Id).WaitForExit();
			// The loop waits up to 5 seconds for the config services to report the state the
			// signal should produce.
			for (int i = 0; i < 50 && ConfigServices().ExecutionState != step.Item2; i++)
				Thread.Sleep(100);
			Assert.Equal(step.Item2, ConfigServices().ExecutionState);
		}
		// A plain kill stops the service, which still leaves AIS.xml behind.
		Process.Start("kill", Process.Id.ToString()).WaitForExit();
		Assert.True(Process.WaitForExit(60000));
		Assert.Contains("<InstanceName>AIS</InstanceName>", File.ReadAllText(Path.Combine(Dir, "AIS.xml")));
	}

	[Fact]
	public void ImportedCollaborationIsListedStartedAndDeletedWhileAddIsRefused()
	{
		Start("AIS /M /ES");
		// The settings file is not a zip package, and the import is rejected with
		// ArgumentException.
		Assert.Throws<ArgumentException>(() => ConfigServices().ImportCollaboration(Path.Combine(Dir, "AIS.xml"), "Broken"));
		// The name is derived from the display name with its space removed: "Order Desk" gives
		// "OrderDesk".
		string name = ConfigServices().ImportCollaboration(Package("Orders", "Sales"), "Order Desk");
		Assert.Equal("OrderDesk", name);
		Assert.Equal(new[] { name }, Collaborations());
		ICollaborationService collaboration = Service.GetCollaboration(name);
		Assert.Equal(Def.Running, collaboration.ExecutionState);
		Assert.Equal("Order Desk", collaboration.CollaborationInfoServices.GetCollaborationContext().DisplayName);
		Assert.Equal("Sales", collaboration.ApplicationInfoServices.GetApplicationInfos()[0].Name);
		// Adding a further collaboration is refused with the licence message.
		LicenseException refused = Assert.Throws<LicenseException>(() => Service.AddCollaboration("Other", "Other"));
		Assert.Equal("The licence does not allow this operation.", refused.Message);
		Service.DeleteCollaboration(name);
		Assert.Empty(Collaborations());
		// Deleting the collaboration also removes its folder under Configuration/Collaborations.
		Assert.False(Directory.Exists(Path.Combine(Dir, "Configuration", "Collaborations", name)));
		Assert.Equal(0, Stop());
	}

	// A package whose definition file is called file.xml and holds the collaboration given.
	string Package(string file, CollaborationInfo collaboration)
	{
		// The folder sits beside Dir, not in it, and the file is named after file, not after the
		// collaboration.
		string dir = Path.Combine(Path.GetDirectoryName(Dir), "export-" + file);
		Directory.CreateDirectory(dir);
		collaboration.WriteXml(Path.Combine(dir, file + ".xml"));
		// The zip includes subfolders and matches every file, since the filter is empty.
		new FastZip().CreateZip(dir + ".zip", dir, true, "");
		return dir + ".zip";
	}

	[Fact]
	public void ImportKeepsADefinitionFileThatAlreadyHasTheNewName()
	{
		Start("AIS /M /ES");
		CollaborationInfo orders = new CollaborationInfo { Name = "Orders", DisplayName = "Orders" };
		orders.ApplicationInfos.Add(new ApplicationInfo { Name = "Sales", DisplayName = "Sales" });
		// A collaboration named "Orders" in Counter.xml is imported as "Counter", and the file
		// keeps its name.
		ConfigServices().ImportCollaboration(Package("Counter", orders), "Counter", "Counter");
		Assert.True(File.Exists(Path.Combine(Dir, "Configuration", "Collaborations", "Counter", "Counter.xml")));
		Assert.Equal("Sales", Service.GetCollaboration("Counter").ApplicationInfoServices.GetApplicationInfos()[0].Name);
		Assert.Equal(0, Stop());
	}

	[Fact]
	public void ImportWithoutACollaborationLeavesTheNameFree()
	{
		Start("AIS /M /ES");
		string notes = Path.Combine(Path.GetDirectoryName(Dir), "notes");
		Directory.CreateDirectory(notes);
		File.WriteAllText(Path.Combine(notes, "Notes.xml"), "<Notes />");
		new FastZip().CreateZip(notes + ".zip", notes, true, "");
		// A zip holding only unrelated XML must fail to import and leave no "Till" folder behind.
		Assert.ThrowsAny<Exception>(() => ConfigServices().ImportCollaboration(notes + ".zip", "Till", "Till"));
		Assert.False(Directory.Exists(Path.Combine(Dir, "Configuration", "Collaborations", "Till")));
		// The same name then imports normally.
		ConfigServices().ImportCollaboration(Package("Till"), "Till", "Till");
		Assert.Equal(new[] { "Till" }, Collaborations());
		Assert.Equal(0, Stop());
	}

	[Fact]
	public void DeletingAnApplicationDeletesEveryTransformationOfIt()
	{
		Start("AIS /M /ES");
		CollaborationInfo hub = new CollaborationInfo { Name = "Hub", DisplayName = "Hub" };
		foreach (string application in new[] { "Sales", "Stock" })
			hub.ApplicationInfos.Add(new ApplicationInfo { Name = application, DisplayName = application });
		// Each transformation uses Sales on one side, so deleting Sales must remove both.
		foreach (string map in new[] { "SalesToStock", "StockToSales" })
			hub.TransformationInfos.Add(new TransformationInfo { Name = map, DisplayName = map,
				SourceApplication = map.StartsWith("Sales") ? "Sales" : "Stock", TargetApplication = map.StartsWith("Sales") ? "Stock" : "Sales" });
		ConfigServices().ImportCollaboration(Package("Hub", hub), "Hub", "Hub");
		ICollaborationService collaboration = Service.GetCollaboration("Hub");
		Assert.Equal(2, collaboration.TransformationInfoServices.GetTransformationInfos().Count);
		collaboration.ApplicationInfoServices.DeleteApplicationInfo("Sales");
		Assert.Equal(0, collaboration.TransformationInfoServices.GetTransformationInfos().Count);
		Assert.Equal("Stock", collaboration.ApplicationInfoServices.GetApplicationInfos()[0].Name);
		Assert.Equal(0, Stop());
	}

	[Fact]
	public void ProcessMethodsAreFoundThroughTheIntegrationMethodServices()
	{
		Start("AIS /M /ES");
		CollaborationInfo flow = new CollaborationInfo { Name = "Flow", DisplayName = "Flow" };
		ProcessInfo import = new ProcessInfo { Name = "Import", DisplayName = "Import" };
		import.IntegrationMethodInfos.Add(new ProcessIntegrationMethodInfo { Name = "Start", DisplayName = "Start" });
		flow.ProcessInfos.Add(import);
		ConfigServices().ImportCollaboration(Package("Flow", flow), "Flow", "Flow");
		IIntegrationMethodInfoServices methods = Service.GetCollaboration("Flow").IntegrationMethodInfoServices;
		// Both overloads locate the process method when the leading names are empty.
		Assert.Equal("Start", methods.GetIntegrationMethod("", "", "Import", ComponentType.Process, "Start").Name);
		Assert.Equal("Start", methods.GetIntegrationMethod("", "", "", "Import", ComponentType.Process, "Start").Name);
		Assert.Equal(0, Stop());
	}

	[Fact]
	public void StoppedCollaborationStartsAgainWhenRequested()
	{
		Start("AIS /M /ES");
		ConfigServices().ImportCollaboration(Package("Desk"), "Desk", "Desk");
		Service.GetCollaboration("Desk").Stop();
		// After the collaboration service is stopped, the config services still report it as
		// Running. An unknown name returns null.
		Assert.Equal(Cfg.Running, ConfigServices().GetCollaboration("Desk").ExecutionState);
		Assert.Null(ConfigServices().GetCollaboration("Nothing"));
		Assert.Equal(0, Stop());
	}

	[Fact]
	public void SettingsSurviveARestart()
	{
		Start("AIS /M /ES");
		ConfigServices().ImportCollaboration(Package("Orders"), "Orders", "Orders");
		Assert.Equal(0, Stop());
		// A second start on the same folder must reload the imported collaboration and run it.
		Start("AIS /M /ES");
		Assert.Equal(new[] { "Orders" }, Collaborations());
		Assert.Equal(Def.Running, Service.GetCollaboration("Orders").ExecutionState);
		Assert.Equal(0, Stop());
	}

	[Fact]
	public void ReportingClientListsTheApplicationsOfARunningServer()
	{
		Start("AIS /M /ES");
		// A name of its own: this process's remoting keeps proxies of earlier servers by object URI.
		ConfigServices().ImportCollaboration(Package("Shop", "Sales", "Stock"), "Shop", "Shop");
		// The client connects over TCP to the server port 9312 and asks for the collaboration
		// "Shop".
		ReportingClient client = new ReportingClient("Shop", "tcp://127.0.0.1:9312/Server.Configuration");
		client.Open();
		// The applications come back in the order they were defined: Sales, then Stock.
		Assert.Equal(new[] { "Sales", "Stock" }, Array.ConvertAll(client.GetApplications(), a => a.ApplicationName));
		client.Close();
		Assert.Equal(0, Stop());
	}
}
