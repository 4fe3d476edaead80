/*
 * Builds a test server fixture. It compiles two process components from embedded source into the
 * collaboration assemblies folder and writes the "Demo" collaboration definition. It then saves a
 * systray configuration that points at the local server, starts the server, and registers the
 * processes and a one-time schedule through the running collaboration service. The assembly and
 * collaboration XML are written before Start. The process and schedule infos are added afterwards,
 * since they need the running service.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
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
public class Server : ConsoleServer
{
	/// <summary>
	/// Pong inherits Ping's Start, which writes GetType().Name, so a Pong run appends "Pong" rather
	/// than "Ping".
	/// </summary>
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
	public Server() : base(9412)
	{
		string assemblies = Directory.CreateDirectory(Path.Combine(Dir, "Configuration/Assemblies/CollaborationAssemblies")).FullName;
		// The compiled Demo.dll references the adapter DLL in Dir; the ProcessInfos below name it
		// by file name only.
		CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(
			new[] { Path.Combine(Dir, "LANSANIA.Adapter.dll") }, Path.Combine(assemblies, "Demo.dll")), Source);
		// A compile error fails fixture construction here, so no test runs against a server
		// lacking the processes.
		Assert.Empty(compiled.Errors);
		CollaborationInfo collaboration = new CollaborationInfo();
		collaboration.Name = collaboration.DisplayName = "Demo";
		collaboration.AssemblyName = "LANSANIA.Adapter.dll";
		collaboration.TypeFullName = "LANSANIA.Adapter.Integration.CollaborationBase";
		collaboration.WriteXml(Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, "Configuration/Collaborations/Demo")).FullName, "Demo.xml"));

		// Set before SaveConfiguration, so Systray.xml is written into the copy of bin/.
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
			// Ping and Pong share the same assembly and are told apart only by ComponentName.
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

	public override void Dispose()
	{
		// Moves the working directory out of Dir before the base disposal runs.
		Environment.CurrentDirectory = Path.GetTempPath();
		base.Dispose();
	}
}

/// <summary>
/// Test classes join this fixture with the lowercase name "server", which must match exactly.
/// </summary>
[CollectionDefinition("server")]
public class ServerCollection : ICollectionFixture<Server> {}
