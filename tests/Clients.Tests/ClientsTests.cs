/*
 * Tests the command-line tool and the client library against settings written to disk, with no
 * server running. Run writes AIS.xml beside the test assembly, pointing at a temporary folder
 * whose Server.xml holds a config services port and URI. It also copies the command tool into a
 * fresh folder and runs it under mono, capturing standard output.
 */
using System;
using System.Diagnostics;
using System.IO;
using LANSANIA.Clients.Spi;
using LANSANIA.Clients.Spi.Configuration;
using LANSANIA.Clients.Spi.Exceptions;
using Xunit;

// Both classes write AIS.xml beside the test assembly and use fixed ports.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Run
{
	/// <summary>
	/// The folder of the test assembly, which also holds the client library and the command tool.
	/// </summary>
	public static readonly string Bin = Path.GetDirectoryName(typeof(Run).Assembly.Location);

	// Points the client library (LANSANIA.Clients.dll beside this assembly) at a config services port.
	public static void Settings(int port, string uri)
	{
		// A new folder on each call, so a Server.xml left from an earlier call is never read.
		string conf = Path.Combine(Path.GetTempPath(), "clients-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(conf);
		File.WriteAllText(Path.Combine(conf, "Server.xml"), "<ServerInfo><ServerConfigServicesPort>" + port
			+ "</ServerConfigServicesPort><ServerConfigServicesUri>" + uri + "</ServerConfigServicesUri></ServerInfo>");
		File.WriteAllText(Path.Combine(Bin, "AIS.xml"), "<Instance><ConfigurationRootPath>" + conf + "</ConfigurationRootPath></Instance>");
	}

	// A copy of the command tool in its own folder, so its Command.xml stays there.
	public static string CommandDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "command-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		// Copies every DLL plus the executable and any file whose name begins with it.
		foreach (string f in Directory.GetFiles(Bin))
			if (f.EndsWith(".dll") || Path.GetFileName(f).StartsWith("LANSANIA.Command.exe"))
				File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
		return dir;
	}

	public static int Command(string dir, string args, out string output)
	{
		ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "LANSANIA.Command.exe") + "\" " + args);
		psi.UseShellExecute = false;
		psi.RedirectStandardOutput = true;
		using (Process p = Process.Start(psi))
		{
			// Output is read to its end before WaitForExit, so a full output pipe cannot stall the
			// tool.
			output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return p.ExitCode;
		}
	}
}

public class ClientsTests
{
	[Fact]
	public void CommandWithoutProcessPrintsUsageAndExitsZero()
	{
		string output;
		// Without -p the tool prints its usage and still exits with 0.
		Assert.Equal(0, Run.Command(Run.CommandDir(), "-c Demo", out output));
		Assert.Contains("Usage: LANSANIA.Command -c <collaboration> -p <process>", output);
	}

	[Fact]
	public void CommandXmlIsWrittenOnlyWhenMissing()
	{
		string dir = Run.CommandDir(), output, xml = Path.Combine(dir, "Command.xml");
		Run.Command(dir, "-c Demo -p P -hostname 127.0.0.1 -instancename AIS -port 1 -serveruri Server.Configuration", out output);
		Assert.Contains("<Port>1</Port>", File.ReadAllText(xml));
		// The second run uses other option styles and values, but Command.xml already exists, so
		// it keeps the first run's port 1 and instance AIS.
		Run.Command(dir, "/c:Demo /p=P --hostname 127.0.0.1 -instancename X -port 2 -serveruri U", out output);
		Assert.Contains("<Port>1</Port>", File.ReadAllText(xml));
		Assert.Contains("<InstanceName>AIS</InstanceName>", File.ReadAllText(xml));
	}

	[Fact]
	public void WrongPortGivesConnectException()
	{
		// Nothing listens on port 1, so the call fails with ServerNotInstalled, and the inner
		// exception is not the settings error.
		Run.Settings(1, "Server.ConfigServices");
		IConfigAisServer server = (IConfigAisServer)AisServerFactory.CreateInstanceFromBinPath(null);
		AisConnectException e = Assert.Throws<AisConnectException>(() => server.GetCollaboration("Demo"));
		Assert.Equal(ConnectionState.ServerNotInstalled, e.ConnectionState);
		Assert.IsNotType<LANSANIA.Clients.Exceptions.InvalidServerSettingsException>(e.InnerException);
	}

	[Fact]
	public void MissingSettingsFailAtOnceWithConnectException()
	{
		// With AIS.xml gone the settings cannot be found, and the failure comes as a connect
		// exception wrapping InvalidServerSettingsException.
		File.Delete(Path.Combine(Run.Bin, "AIS.xml"));
		IConfigAisServer server = (IConfigAisServer)AisServerFactory.CreateInstanceFromBinPath(null);
		AisConnectException e = Assert.Throws<AisConnectException>(() => server.GetCollaboration("Demo"));
		Assert.IsType<LANSANIA.Clients.Exceptions.InvalidServerSettingsException>(e.InnerException);
	}
}
