/*
 * Tests call one web service on a running server in three ways: SOAP envelopes, HTTP GET with a
 * query string, and HTTP POST with a form body. Every test uses one shared RunningServer fixture
 * and reads its Url, Root, Port and Web members. Soap returns the body of a failed call, so tests
 * can check the fault text. Most tests check that one method gives the same answer over each
 * transport.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

/// <summary>
/// This collection does not run in parallel with other collections. ICollectionFixture makes xUnit
/// create one RunningServer and share it among the collection's test classes.
/// </summary>
[CollectionDefinition("Server", DisableParallelization = true)]
public class ServerCollection : ICollectionFixture<RunningServer> { }

// The web service of the collaboration "Shop" of a running server, as the web server hosts it.
[Collection("Server")]
public class ServerWebServiceTests
{
	readonly RunningServer server;

	public ServerWebServiceTests(RunningServer server)
	{
		this.server = server;
	}

	// The answer, or the fault the service sent with its 500.
	string Soap(string method, string args = "", string url = null)
	{
		// A null url falls back to the fixture's. WebClient throws WebException on a 500, so the
		// body is read from its response instead.
		try { return Call(method, args, url ?? server.Url); }
		catch (WebException e) { return new StreamReader(e.Response.GetResponseStream()).ReadToEnd(); }
	}

	static string Call(string method, string args, string url)
	{
		WebClient client = new WebClient();
		client.Headers["Content-Type"] = "text/xml; charset=utf-8";
		// The SOAPAction is the quoted namespace, a slash and the method name. The body's
		// namespace below has no trailing slash.
		client.Headers["SOAPAction"] = "\"http://vendor.example/products/AIS/v2.0/" + method + "\"";
		// args is pasted in raw as child XML of the method element, so callers pass finished
		// markup.
		return client.UploadString(url, "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
			+ "<" + method + " xmlns=\"http://vendor.example/products/AIS/v2.0\">" + args + "</" + method + "></soap:Body></soap:Envelope>");
	}

	string Get(string method, string query = "")
	{
		return new WebClient().DownloadString(server.Url + "/" + method + "?" + query);
	}

	string Post(string method, string form = "")
	{
		WebClient client = new WebClient();
		client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
		return client.UploadString(server.Url + "/" + method, form);
	}

	[Fact]
	public void GetApplicationsOverSoapGetAndPost()
	{
		Assert.Contains("<ApplicationName>Sales</ApplicationName>", Soap("GetApplications"));
		Assert.Contains("<ApplicationName>Sales</ApplicationName>", Get("GetApplications"));
		Assert.Contains("<ApplicationName>Sales</ApplicationName>", Post("GetApplications"));
	}

	[Fact]
	public void GetAllProcessesOverSoapGetAndPost()
	{
		Assert.Contains("<ProcessName>Import</ProcessName>", Soap("GetAllProcesses"));
		Assert.Contains("<ProcessName>Import</ProcessName>", Get("GetAllProcesses"));
		Assert.Contains("<ProcessName>Import</ProcessName>", Post("GetAllProcesses"));
	}

	// The spooler runs the started process; its state answers through each protocol alike. (GetProcessState's
	// GlobalProcessState has no setters, so its SOAP answer is empty; the state stays Running, as the spooler
	// ends a run on Stopped while the process server reports TransitionCompleted.)
	[Fact]
	public void StartProcessAsynchRunsTheProcessAndGetProcessStateAnswers()
	{
		string mark = Path.Combine(server.Root, "bin", "IdleProcess.ran");
		string answer = Soap("StartProcessAsynch", "<processName><ProcessName>Import</ProcessName></processName>");
		string runId = Regex.Match(answer, "<IdHash>([^<]+)</IdHash>").Groups[1].Value;
		Assert.Contains("<IdHash>", answer);
		// Polls up to 100 times at 100 ms, about ten seconds, for the marker file written by the
		// started process.
		for (int i = 0; i < 100 && !File.Exists(mark); i++)
			Thread.Sleep(100);
		Assert.Equal("Import", File.ReadAllText(mark));
		// Keeps the brackets, for example ">Running<", so the later Contains checks match only
		// whole element text.
		string state = Regex.Match(Get("SimpleGetProcessState", "processRunId=" + runId), ">(Running|FinishedSuccessfully)<").Value;
		Assert.NotEqual("", state);
		Assert.Contains(state, Post("SimpleGetProcessState", "processRunId=" + runId));
		Assert.Contains(state, Soap("SimpleGetProcessState", "<processRunId>" + runId + "</processRunId>"));
		Assert.Contains("<GetProcessStateResponse", Soap("GetProcessState", "<processRunId><IdHash>" + runId + "</IdHash></processRunId>"));
	}

	[Fact]
	public void WrongCollaborationCaptionGivesTheServiceError()
	{
		string url = "http://127.0.0.1:" + server.Port + "/Nobody/AisWebService.asmx";
		// Registers a caption the server has no collaboration for. The finally block removes it so
		// the shared server stays unchanged for other tests.
		server.Web.AddCollaboration("Nobody", new Uri(url), Path.Combine(server.Root, "WebService"));
		try {
			Assert.Contains("No collaboration named 'Nobody' available.", Soap("GetApplications", "", url));
		}
		finally {
			server.Web.RemoveCollaboration("Nobody");
		}
	}
}
