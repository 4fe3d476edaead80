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
using LANSANIA.Reporting;
using LANSANIA.Server.ConfigServices;
using LANSANIA.Server.Definition.Models;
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
public class ServerTests : IDisposable
{
	readonly string bin = CopyBin();
	Process server;
	readonly StringBuilder progress = new StringBuilder(), output = new StringBuilder();

	static string CopyBin()
	{
		string source = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ServerTests).Assembly.Location), "../../../../bin"));
		string target = Path.Combine(Path.GetTempPath(), "srv" + Guid.NewGuid().ToString("N"), "bin");
		Directory.CreateDirectory(target);
		foreach (string file in Directory.GetFiles(source))
			File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
		return target;
	}

	int Console(string args, string input = null)
	{
		// Another server on these ports would get this test's calls: refuse to start then.
		try { new TcpClient("127.0.0.1", 9315).Close(); throw new InvalidOperationException("Port 9315 is in use."); }
		catch (SocketException) { }
		server = Process.Start(new ProcessStartInfo("mono", "LANSANIA.Server.Console.exe " + args)
			{ WorkingDirectory = bin, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true });
		server.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
		server.ErrorDataReceived += (s, e) => { lock (progress) progress.AppendLine(e.Data); };
		server.BeginOutputReadLine();
		server.BeginErrorReadLine();
		for (int i = 0; i < 600 && !server.HasExited && !Progress.Contains(":STARTED") && !Progress.Contains(":ERROR"); i++)
			Thread.Sleep(100);
		if (input != null)
			server.StandardInput.Write(input);
		return server.HasExited ? server.ExitCode : -1;
	}

	string Progress { get { lock (progress) return progress.ToString(); } }

	// The config services speak SOAP; the proxy keeps the channel it was made with.
	static IServerConfigServices ConfigServices()
	{
		TcpClientChannel soap = new TcpClientChannel(new Hashtable { { "name", "soap" }, { "priority", 100 } }, new SoapClientFormatterSinkProvider());
		ChannelServices.RegisterChannel(soap, false);
		try { return (IServerConfigServices)Activator.GetObject(typeof(IServerConfigServices), "tcp://127.0.0.1:9315/Server.ConfigServices"); }
		finally { ChannelServices.UnregisterChannel(soap); }
	}

	static IServerService Server()
	{
		return (IServerService)Activator.GetObject(typeof(IServerService), "tcp://127.0.0.1:9312/Server.Configuration");
	}

	int Shutdown()
	{
		ConfigServices().Shutdown();
		Assert.True(server.WaitForExit(60000));
		return server.ExitCode;
	}

	public void Dispose()
	{
		if (server != null && !server.HasExited)
		{
			try { ConfigServices().Shutdown(); } catch { }
			if (!server.WaitForExit(30000))
				server.Kill();
		}
		try { Directory.Delete(Path.GetDirectoryName(bin), true); } catch { }
	}

	// A collaboration package as the settings model writes it: <Name>.xml zipped.
	string Package(string name, params string[] applications)
	{
		string dir = Path.Combine(Path.GetDirectoryName(bin), "export");
		Directory.CreateDirectory(dir);
		CollaborationInfo collaboration = new CollaborationInfo { Name = name, DisplayName = name };
		foreach (string application in applications)
			collaboration.ApplicationInfos.Add(new ApplicationInfo { Name = application, DisplayName = application });
		collaboration.WriteXml(Path.Combine(dir, name + ".xml"));
		string zip = dir + ".zip";
		new FastZip().CreateZip(zip, dir, true, "");
		return zip;
	}

	static string[] Collaborations()
	{
		ArrayList names = new ArrayList();
		foreach (CollaborationReferenceInfo info in Server().ServerInfoServices.GetServerInfo().CollaborationReferenceInfos)
			names.Add(info.Name);
		return (string[])names.ToArray(typeof(string));
	}

	[Fact]
	public void ConsoleWithEsStartsWritesSettingsListensAndExitsAfterShutdown()
	{
		Assert.Equal(-1, Console("AIS /M /ES"));
		Assert.Contains("SERVER<AIS>:LOADING", Progress);
		Assert.Contains("SERVER<AIS>:STARTED", Progress);
		Assert.Contains("<InstanceName>AIS</InstanceName>", File.ReadAllText(Path.Combine(bin, "AIS.xml")));
		Assert.True(File.Exists(Path.Combine(bin, "Configuration", "Server.xml")));
		Assert.True(Directory.Exists(Path.Combine(bin, "Configuration", "Collaborations")));
		foreach (int port in new[] { 9312, 9314, 9315 })
			new TcpClient("127.0.0.1", port).Close();
		Assert.Equal(Cfg.Started, ConfigServices().ExecutionState);
		Assert.Equal(0, Shutdown());
		Assert.Contains("SERVER<AIS>:STOPPED", Progress);
		Assert.Contains("Core was shut down.", output.ToString());
	}

	[Fact]
	public void ConsoleWithoutEsStopsOnEnter()
	{
		Console("AIS /M", Environment.NewLine);
		Assert.True(server.WaitForExit(60000));
		Assert.Equal(0, server.ExitCode);
		Assert.Contains("SERVER<AIS>:STOPPED", Progress);
	}

	[Fact]
	public void HelpExitsZeroAndAnUnknownSwitch255()
	{
		Assert.Equal(0, Console("/H"));
		Assert.Contains("/ES", output.ToString());
		Assert.Equal(255, Console("AIS /m"));
		Assert.False(File.Exists(Path.Combine(bin, "AIS.xml")));
	}

	[Fact]
	public void ServiceStartsPausesContinuesAndStops()
	{
		Assert.Equal(0, Console("/H"));
		server = Process.Start(new ProcessStartInfo("mono-service", "--no-daemon -l:" + bin + "/svc.lock -d:" + bin + " LANSANIA.Server.Service.exe AIS") { UseShellExecute = false });
		for (int i = 0; ; i++)
		{
			try { new TcpClient("127.0.0.1", 9315).Close(); break; }
			catch (SocketException) { if (i == 600) throw; Thread.Sleep(100); }
		}
		// USR1 pauses the server, USR2 continues it.
		foreach (var step in new[] { Tuple.Create("USR1", Cfg.Suspended), Tuple.Create("USR2", Cfg.Started) })
		{
			Process.Start("kill", "-" + step.Item1 + " " + server.Id).WaitForExit();
			for (int i = 0; i < 50 && ConfigServices().ExecutionState != step.Item2; i++)
				Thread.Sleep(100);
			Assert.Equal(step.Item2, ConfigServices().ExecutionState);
		}
		Process.Start("kill", server.Id.ToString()).WaitForExit();
		Assert.True(server.WaitForExit(60000));
		Assert.Contains("<InstanceName>AIS</InstanceName>", File.ReadAllText(Path.Combine(bin, "AIS.xml")));
	}

	[Fact]
	public void ImportedCollaborationIsListedStartedAndDeletedWhileAddIsRefused()
	{
		Console("AIS /M /ES");
		Assert.Throws<ArgumentException>(() => ConfigServices().ImportCollaboration(Path.Combine(bin, "AIS.xml"), "Broken"));
		string name = ConfigServices().ImportCollaboration(Package("Orders", "Sales"), "Order Desk");
		Assert.Equal("OrderDesk", name);
		Assert.Equal(new[] { name }, Collaborations());
		ICollaborationService collaboration = Server().GetCollaboration(name);
		Assert.Equal(Def.Running, collaboration.ExecutionState);
		Assert.Equal("Order Desk", collaboration.CollaborationInfoServices.GetCollaborationContext().DisplayName);
		Assert.Equal("Sales", collaboration.ApplicationInfoServices.GetApplicationInfos()[0].Name);
		LicenseException refused = Assert.Throws<LicenseException>(() => Server().AddCollaboration("Other", "Other"));
		Assert.Equal("The licence does not allow this operation.", refused.Message);
		Server().DeleteCollaboration(name);
		Assert.Empty(Collaborations());
		Assert.False(Directory.Exists(Path.Combine(bin, "Configuration", "Collaborations", name)));
		Assert.Equal(0, Shutdown());
	}

	[Fact]
	public void StoppedCollaborationStartsAgainWhenRequested()
	{
		Console("AIS /M /ES");
		ConfigServices().ImportCollaboration(Package("Desk"), "Desk", "Desk");
		Server().GetCollaboration("Desk").Stop();
		Assert.Equal(Cfg.Running, ConfigServices().GetCollaboration("Desk").ExecutionState);
		Assert.Null(ConfigServices().GetCollaboration("Nothing"));
		Assert.Equal(0, Shutdown());
	}

	[Fact]
	public void SettingsSurviveARestart()
	{
		Console("AIS /M /ES");
		ConfigServices().ImportCollaboration(Package("Orders"), "Orders", "Orders");
		Assert.Equal(0, Shutdown());
		progress.Length = 0;
		Console("AIS /M /ES");
		Assert.Equal(new[] { "Orders" }, Collaborations());
		Assert.Equal(Def.Running, Server().GetCollaboration("Orders").ExecutionState);
		Assert.Equal(0, Shutdown());
	}

	[Fact]
	public void ReportingClientListsTheApplicationsOfARunningServer()
	{
		Console("AIS /M /ES");
		// A name of its own: this process's remoting keeps proxies of earlier servers by object URI.
		ConfigServices().ImportCollaboration(Package("Shop", "Sales", "Stock"), "Shop", "Shop");
		ReportingClient client = new ReportingClient("Shop", "tcp://127.0.0.1:9312/Server.Configuration");
		client.Open();
		Assert.Equal(new[] { "Sales", "Stock" }, Array.ConvertAll(client.GetApplications(), a => a.ApplicationName));
		client.Close();
		Assert.Equal(0, Shutdown());
	}
}
