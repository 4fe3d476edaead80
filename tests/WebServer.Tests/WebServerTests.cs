using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LANSANIA.Web.WebServer.Server.AisServer;
using LANSANIA.Web.WebServer.Server.AspNetSupport;
using Xunit;

public class WebServerTests
{
	static readonly string BinDir = Path.GetDirectoryName(typeof(WebServerTests).Assembly.Location);

	// A temp folder holding a tiny ASP.NET application: web.config, an .ashx echoing the request,
	// and bin/ with the assemblies the ASP.NET domain loads.
	static string MakeApp()
	{
		string dir = Path.Combine(Path.GetTempPath(), "wsapp" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "bin"));
		File.WriteAllText(Path.Combine(dir, "web.config"), "<configuration><system.web/></configuration>");
		File.WriteAllText(Path.Combine(dir, "Echo.ashx"), "<%@ WebHandler Language=\"C#\" Class=\"Echo\" %>\n"
			+ "public class Echo : System.Web.IHttpHandler { public bool IsReusable { get { return true; } }\n"
			+ "public void ProcessRequest(System.Web.HttpContext c) { c.Response.Write(c.Request.HttpMethod + \" \" + c.Request[\"x\"] + \" \""
			+ " + System.AppDomain.CurrentDomain.GetData(\"CollaborationCaption\") + \" \" + System.AppDomain.CurrentDomain.GetData(\"ServerUrl\")); } }");
		File.WriteAllText(Path.Combine(dir, "End.ashx"), "<%@ WebHandler Language=\"C#\" Class=\"End\" %>\n"
			+ "public class End : System.Web.IHttpHandler { public bool IsReusable { get { return true; } }\n"
			+ "public void ProcessRequest(System.Web.HttpContext c) { c.Response.Clear(); c.Response.Write(\"<a>1</a>\"); c.Response.Flush(); c.Response.End(); } }");
		File.WriteAllText(Path.Combine(dir, "Empty.ashx"), "<%@ WebHandler Language=\"C#\" Class=\"Empty\" %>\n"
			+ "public class Empty : System.Web.IHttpHandler { public bool IsReusable { get { return true; } }\n"
			+ "public void ProcessRequest(System.Web.HttpContext c) { } }");
		foreach (Type t in new[] { typeof(AspNetHost), typeof(AisWebServerConfigurator) })
			File.Copy(t.Assembly.Location, Path.Combine(dir, "bin", Path.GetFileName(t.Assembly.Location)));
		return dir;
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint) l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// Serves MakeApp's application as collaboration "C" under /c/ on a free port while the test runs.
	static void ServeApp(Action<int> test)
	{
		int port = FreePort();
		AisWebServerConfigurator configurator = new AisWebServerConfigurator();
		configurator.Start();
		try {
			configurator.AddCollaboration("C", new Uri("http://127.0.0.1:" + port + "/c/svc"), MakeApp());
			test(port);
		}
		finally {
			configurator.Stop();
		}
	}

	// Writes the raw requests on one connection and reads everything up to its close.
	static string Exchange(int port, string requests)
	{
		using (TcpClient client = new TcpClient("127.0.0.1", port)) {
			NetworkStream stream = client.GetStream();
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(requests);
			stream.Write(bytes, 0, bytes.Length);
			return new StreamReader(stream).ReadToEnd();
		}
	}

	[Fact]
	public void HostsAspNetApplicationForGetAndPost()
	{
		int port = FreePort();
		AisWebServerConfigurator configurator = new AisWebServerConfigurator("tcp://127.0.0.1:1/Server.Configuration");
		configurator.Start();
		try {
			configurator.AddCollaboration("Coll", new Uri("http://127.0.0.1:" + port + "/coll/svc"), MakeApp());
			WebClient client = new WebClient();
			string url = "http://127.0.0.1:" + port + "/coll/Echo.ashx";
			Assert.Equal("GET a Coll tcp://127.0.0.1:1/Server.Configuration", client.DownloadString(url + "?x=a"));
			client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
			Assert.Equal("POST b Coll tcp://127.0.0.1:1/Server.Configuration", client.UploadString(url, "x=b"));
		}
		finally {
			configurator.Stop();
		}
	}

	// A page that flushes and then ends (the report's ShowXml) sends its whole body, chunked.
	[Fact]
	public void FlushThenEndSendsWholeBody()
	{
		ServeApp(port => Assert.Equal("<a>1</a>", new WebClient().DownloadString("http://127.0.0.1:" + port + "/c/End.ashx")));
	}

	// A chunked request body reaches the page, also one of many small chunks that together are
	// longer than the header buffer.
	[Fact]
	public void ChunkedPostReachesThePage()
	{
		ServeApp(port => {
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create("http://127.0.0.1:" + port + "/c/Echo.ashx");
			request.Method = "POST";
			request.SendChunked = true;
			request.ContentType = "application/x-www-form-urlencoded";
			using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
				writer.Write("x=b");
			using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream()))
				Assert.StartsWith("POST b C", reader.ReadToEnd());

			string chunks = "2\r\nx=\r\n";
			for (int i = 0; i < 200; i++)
				chunks += "40\r\n" + new string('a', 64) + "\r\n";
			string answer = Exchange(port, "POST /c/Echo.ashx HTTP/1.1\r\nHost: 127.0.0.1:" + port + "\r\n"
				+ "Content-Type: application/x-www-form-urlencoded\r\nTransfer-Encoding: chunked\r\nConnection: close\r\n\r\n"
				+ chunks + "0\r\n\r\n");
			Assert.Contains("POST " + new string('a', 200 * 64) + " C", answer);
		});
	}

	// Requests sent one after the other on one connection are all answered; an empty body says
	// its length.
	[Fact]
	public void KeepAliveAnswersEachRequestOnOneConnection()
	{
		ServeApp(port => {
			string host = "Host: 127.0.0.1:" + port + "\r\n";
			string answer = Exchange(port, "GET /c/Empty.ashx HTTP/1.1\r\n" + host + "\r\n"
				+ "GET /c/Echo.ashx?x=2 HTTP/1.1\r\n" + host + "Connection: close\r\n\r\n");
			int second = answer.IndexOf("HTTP/1.1", 1);
			Assert.True(second > 0, answer);
			Assert.Contains("Content-Length:0", answer.Substring(0, second));
			Assert.Contains("GET 2 C", answer.Substring(second));
		});
	}

	// An HTTP/1.0 request, whose client may read the body up to the end of the connection, closes it.
	[Fact]
	public void Http10RequestClosesConnection()
	{
		ServeApp(port => {
			string answer = Exchange(port, "GET /c/End.ashx HTTP/1.0\r\nHost: 127.0.0.1:" + port + "\r\n\r\n");
			Assert.Contains("Connection:close", answer);
			Assert.EndsWith("<a>1</a>", answer);
		});
	}

	// Two collaborations on one port share its service; removing one leaves the other served.
	[Fact]
	public void SecondCollaborationOnSamePort()
	{
		int port = FreePort();
		AisWebServerConfigurator configurator = new AisWebServerConfigurator();
		configurator.Start();
		try {
			configurator.AddCollaboration("A", new Uri("http://127.0.0.1:" + port + "/a/svc"), MakeApp());
			configurator.AddCollaboration("B", new Uri("http://127.0.0.1:" + port + "/b/svc"), MakeApp());
			WebClient client = new WebClient();
			Assert.StartsWith("GET 1 B", client.DownloadString("http://127.0.0.1:" + port + "/b/Echo.ashx?x=1"));
			configurator.RemoveCollaboration("B");
			Assert.StartsWith("GET 2 A", client.DownloadString("http://127.0.0.1:" + port + "/a/Echo.ashx?x=2"));
			Assert.Equal(new[] { "A" }, configurator.GetAllCollaborations());
		}
		finally {
			configurator.Stop();
		}
	}

	// A stopped and started web server forgets its collaborations and serves one added again.
	[Fact]
	public void StopThenStartServesCollaborationAddedAgain()
	{
		int port = FreePort();
		AisWebServerConfigurator configurator = new AisWebServerConfigurator();
		configurator.Start();
		try {
			configurator.AddCollaboration("A", new Uri("http://127.0.0.1:" + port + "/a/svc"), MakeApp());
			configurator.Stop();
			configurator.Start();
			Assert.Empty(configurator.GetAllCollaborations());
			configurator.AddCollaboration("A", new Uri("http://127.0.0.1:" + port + "/a/svc"), MakeApp());
			Assert.StartsWith("GET 1 A", new WebClient().DownloadString("http://127.0.0.1:" + port + "/a/Echo.ashx?x=1"));
		}
		finally {
			configurator.Stop();
		}
	}

	// An integration server that isn't there (Mono reports it as a RemotingException) ends in the
	// proxy's own error after its retry, which the poll thread catches.
	[Fact]
	public void PollProxyFailsWithItsOwnErrorWhenServerIsDown()
	{
		WebServerServicesProxy proxy = new WebServerServicesProxy("tcp://127.0.0.1:" + FreePort() + "/Server.Configuration");
		Assert.Throws<ApplicationException>(() => proxy.GetCollaborations());
	}

	// A poll that can't reach the integration server keeps the collaborations already configured.
	[Fact]
	public void FailedPollKeepsCollaborations()
	{
		int port = FreePort();
		AisWebServerConfigurator configurator = new AisWebServerConfigurator();
		configurator.Start();
		AisServerPollThread poll = new AisServerPollThread(configurator,
			new WebServerServicesProxy("tcp://127.0.0.1:" + FreePort() + "/Server.Configuration"));
		try {
			configurator.AddCollaboration("C", new Uri("http://127.0.0.1:" + port + "/c/svc"), MakeApp());
			poll.Start();
			Thread.Sleep(3000);
			Assert.Equal(new[] { "C" }, configurator.GetAllCollaborations());
		}
		finally {
			poll.Stop();
			configurator.Stop();
		}
	}

	// The service runs under mono-service, outlives polls of an integration server that isn't there,
	// and stops on SIGTERM (which removes its lock file).
	[Fact]
	public void ServiceStartsAndStopsOnSigterm()
	{
		string lockFile = Path.Combine(Path.GetTempPath(), "wssvc" + Guid.NewGuid().ToString("N") + ".lock");
		Process.Start(new ProcessStartInfo("mono-service", "-l:" + lockFile + " LANSANIA.Web.WebServer.Service.exe")
			{ WorkingDirectory = BinDir, UseShellExecute = false }).WaitForExit();
		for (int i = 0; i < 50 && !File.Exists(lockFile); i++) Thread.Sleep(100);
		string proc = "/proc/" + File.ReadAllText(lockFile).Trim();
		Thread.Sleep(3000);
		Assert.True(Directory.Exists(proc));
		Process.Start("kill", "-TERM " + proc.Substring(6)).WaitForExit();
		for (int i = 0; i < 100 && Directory.Exists(proc); i++) Thread.Sleep(100);
		Assert.False(Directory.Exists(proc));
		Assert.False(File.Exists(lockFile));
	}
}
