using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;
using LANSANIA.Server.ConfigServices;
using LANSANIA.Server.Definition.Services.Common;

/// <summary>
/// The server console (016) in a temporary copy of bin/ (its files but the settings), linked into the
/// test projects that need a running server. A port other than 9312 is written into the copy's
/// settings, with the dispatcher on the port + 2 and the config services on the port + 3. The test
/// prepares the copy (Dir), then starts the server; Dispose stops it and deletes the copy.
/// </summary>
public class ConsoleServer : IDisposable
{
	/// <summary>The build's bin/.</summary>
	public static readonly string Bin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ConsoleServer).Assembly.Location), "../../../../bin"));
	/// <summary>The copy of bin/, the server's working folder.</summary>
	public readonly string Dir = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"), "bin");
	public Process Process;
	readonly int port;
	readonly StringBuilder progress = new StringBuilder(), output = new StringBuilder();

	public ConsoleServer(int port = 9312)
	{
		this.port = port;
		Directory.CreateDirectory(Dir);
		foreach (string file in Directory.GetFiles(Bin))
			if (!file.EndsWith(".xml"))
				File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)));
		if (port == 9312)
			return;
		File.WriteAllText(Path.Combine(Dir, "AIS.xml"), "<CoreExecutionInfo><DispatcherPort>" + (port + 2) + "</DispatcherPort></CoreExecutionInfo>");
		File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, "Configuration")).FullName, "Server.xml"),
			"<ServerInfo><Port>" + port + "</Port><ServerConfigServicesPort>" + (port + 3) + "</ServerConfigServicesPort><Version>1.1</Version></ServerInfo>");
	}

	/// <summary>What the server wrote to its standard error (with /M, its progress: "SERVER&lt;AIS&gt;:STARTED").</summary>
	public string Progress { get { lock (progress) return progress.ToString(); } }

	/// <summary>What the server wrote to its standard output.</summary>
	public string Output { get { lock (output) return output.ToString(); } }

	/// <summary>
	/// Starts the console with the arguments and waits until it has started, failed or ended; the input
	/// is typed in then. Returns the exit code, or -1 while it runs.
	/// </summary>
	public int Start(string args = "AIS /M /ES", string input = null)
	{
		// Another server on these ports would get this test's calls: refuse to start then.
		try { new TcpClient("127.0.0.1", port + 3).Close(); throw new InvalidOperationException("Port " + (port + 3) + " is in use."); }
		catch (SocketException) { }
		lock (progress) progress.Length = 0;
		Process = Process.Start(new ProcessStartInfo("mono", "LANSANIA.Server.Console.exe " + args) { WorkingDirectory = Dir, UseShellExecute = false,
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, EnvironmentVariables = { ["MONO_IOMAP"] = "all" } });
		Process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
		Process.ErrorDataReceived += (s, e) => { lock (progress) progress.AppendLine(e.Data); };
		Process.BeginOutputReadLine();
		Process.BeginErrorReadLine();
		for (int i = 0; i < 600 && !Process.HasExited && !Progress.Contains(":STARTED") && !Progress.Contains(":ERROR"); i++)
			Thread.Sleep(100);
		if (input != null)
			Process.StandardInput.Write(input);
		return Process.HasExited ? Process.ExitCode : -1;
	}

	/// <summary>Stops the server through its config services, as the tools do; returns its exit code.</summary>
	public int Stop()
	{
		ConfigServices().Shutdown();
		if (!Process.WaitForExit(60000))
			Process.Kill();
		return Process.ExitCode;
	}

	/// <summary>The config services (SOAP); the proxy keeps the channel it was made with.</summary>
	public IServerConfigServices ConfigServices()
	{
		TcpClientChannel soap = new TcpClientChannel(new Hashtable { { "name", "soap" }, { "priority", 100 } }, new SoapClientFormatterSinkProvider());
		ChannelServices.RegisterChannel(soap, false);
		try { return (IServerConfigServices)Activator.GetObject(typeof(IServerConfigServices), "tcp://127.0.0.1:" + (port + 3) + "/Server.ConfigServices"); }
		finally { ChannelServices.UnregisterChannel(soap); }
	}

	/// <summary>The server service (binary tcp).</summary>
	public IServerService Service
	{
		get { return (IServerService)Activator.GetObject(typeof(IServerService), "tcp://127.0.0.1:" + port + "/Server.Configuration"); }
	}

	public virtual void Dispose()
	{
		if (Process != null && !Process.HasExited)
		{
			try { Stop(); }
			catch { if (!Process.HasExited) Process.Kill(); }
		}
		try { Directory.Delete(Path.GetDirectoryName(Dir), true); } catch { }
	}
}
