using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using LANSANIA.Server.ConfigServices;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Systray;
using Microsoft.CSharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A server (016 console) in a temporary copy of bin/ on ports 9412/9414/9415, with a collaboration
/// "Demo" holding the processes Ping and Pong (they append their names to ran.txt) and a disabled
/// one-time schedule "Once". The working directory (where Systray.xml lives) is that copy.
/// </summary>
public class Server : IDisposable
{
	const string Source = @"[assembly: LANSANIA.Adapter.Integration.AisAssembly]
namespace Demo {
  [LANSANIA.Adapter.Integration.Component(""Ping"")]
  public class Ping : LANSANIA.Adapter.Integration.ProcessBase {
    public Ping(LANSANIA.Adapter.Integration.CollaborationBase c) : base(c) {}
    public override void Start() { System.IO.File.AppendAllText(""ran.txt"", GetType().Name + ""\n""); }
    public override void Dispose() {}
  }
  [LANSANIA.Adapter.Integration.Component(""Pong"")]
  public class Pong : Ping { public Pong(LANSANIA.Adapter.Integration.CollaborationBase c) : base(c) {} }
}";
	public readonly string Dir = Path.Combine(Path.GetTempPath(), "systray-" + Guid.NewGuid().ToString("N"));
	public IServerService Service;
	Process process;

	public Server()
	{
		string bin = Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "../../../../bin");
		foreach (string file in Directory.GetFiles(bin))
			// The extension's default Jet stores leave OleDbConnections whose finalizer throws under Mono.
			if (!Path.GetFileName(file).StartsWith("LANSANIA.Server.Extension"))
				File.Copy(file, Path.Combine(Directory.CreateDirectory(Dir).FullName, Path.GetFileName(file)));
		string assemblies = Directory.CreateDirectory(Path.Combine(Dir, "Configuration/Assemblies/CollaborationAssemblies")).FullName;
		CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(
			new[] { Path.Combine(Dir, "LANSANIA.Adapter.dll") }, Path.Combine(assemblies, "Demo.dll")), Source);
		Assert.Empty(compiled.Errors);
		File.WriteAllText(Path.Combine(Dir, "AIS.xml"), "<CoreExecutionInfo><DispatcherPort>9414</DispatcherPort></CoreExecutionInfo>");
		File.WriteAllText(Path.Combine(Dir, "Configuration/Server.xml"),
			"<ServerInfo><Port>9412</Port><ServerConfigServicesPort>9415</ServerConfigServicesPort><Version>1.1</Version></ServerInfo>");
		CollaborationInfo collaboration = new CollaborationInfo();
		collaboration.Name = collaboration.DisplayName = "Demo";
		collaboration.AssemblyName = "LANSANIA.Adapter.dll";
		collaboration.TypeFullName = "LANSANIA.Adapter.Integration.CollaborationBase";
		collaboration.WriteXml(Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, "Configuration/Collaborations/Demo")).FullName, "Demo.xml"));

		Environment.CurrentDirectory = Dir;
		SystrayConfig config = new SystrayConfig();
		config.HostName = "127.0.0.1";
		config.Port = "9412";
		ServerHandler.SaveConfiguration(config);
		// The server calls back into objects passed to it (infos), so this side listens too.
		ChannelServices.RegisterChannel(new TcpChannel(0), false);
		Start();

		ICollaborationService demo = Service.GetCollaboration("Demo");
		foreach (string name in new[] { "Ping", "Pong" })
		{
			ProcessInfo info = new ProcessInfo();
			info.Name = info.DisplayName = info.ComponentName = name;
			info.AssemblyName = "Demo.dll";
			info.AssemblyType = "Static";
			demo.ProcessInfoServices.AddProcessInfo(info);
		}
		ScheduleInfo schedule = new ScheduleInfo();
		schedule.Name = schedule.DisplayName = "Once";
		schedule.ComponentName = "Schedule";
		schedule.AssemblyName = "LANSANIA.Server.Extension.dll";
		schedule.AssemblyType = "Dotnet";
		schedule.Recurrence = ScheduleInfo.RecurrenceType.Once;
		schedule.StartTime = 0;
		schedule.Processes = new[] { "Ping" };
		demo.ScheduleInfoServices.AddScheduleInfo(schedule);
	}

	public void Start()
	{
		string output = Path.Combine(Dir, "out.txt");
		File.Delete(output);
		ProcessStartInfo start = new ProcessStartInfo("/bin/sh", "-c 'exec mono LANSANIA.Server.Console.exe AIS /ES > out.txt 2>&1'");
		start.WorkingDirectory = Dir;
		start.UseShellExecute = false;
		start.EnvironmentVariables["MONO_IOMAP"] = "all";
		process = Process.Start(start);
		for (int i = 0; i < 120 && !(File.Exists(output) && File.ReadAllText(output).Contains("started successfully")); i++)
		{
			Assert.False(process.HasExited, File.Exists(output) ? File.ReadAllText(output) : "server ended");
			Thread.Sleep(250);
		}
		Service = (IServerService)Activator.GetObject(typeof(IServerService), "tcp://127.0.0.1:9412/Server.Configuration");
	}

	/// <summary>Stops the server through IServerConfigServices.Shutdown (SOAP on 9415).</summary>
	public void Stop()
	{
		Hashtable properties = new Hashtable();
		properties["name"] = "soap";
		properties["priority"] = 100;
		TcpClientChannel soap = new TcpClientChannel(properties, new SoapClientFormatterSinkProvider());
		ChannelServices.RegisterChannel(soap, false);
		try
		{
			((IServerConfigServices)Activator.GetObject(typeof(IServerConfigServices), "tcp://127.0.0.1:9415/Server.ConfigServices")).Shutdown();
		}
		finally
		{
			ChannelServices.UnregisterChannel(soap);
		}
		if (!process.WaitForExit(30000))
			process.Kill();
	}

	public void Dispose()
	{
		Stop();
		Environment.CurrentDirectory = Path.GetTempPath();
		Directory.Delete(Dir, true);
	}
}

[CollectionDefinition("server")]
public class ServerCollection : ICollectionFixture<Server> {}
