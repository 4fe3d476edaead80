/*
 * Exercises logging from start to finish: a LogManager routes appended entries through a
 * dispatcher to publishers registered by type name, and readers then read the written files back.
 * The local test adds publishers with their serialized configs and appends entries. It then stops
 * the dispatcher through reflection so that queued entries are written before the files are read.
 * The TCP test starts the service process, waits for its port and logs there instead. The
 * remaining tests write entries straight through an EventFileBlockPublisher and check filters,
 * trimming of an oversized entry, shrinking the file, a file of zero bytes, and how level aliases
 * print.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using LANSANIA.Diagnostics.Base;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics.Logging.Publishing;
using LANSANIA.Diagnostics.Logging.Reader;
using Xunit;

public class DiagnosticsTests
{
	static string NewDir()
	{
		// A fresh, uniquely named folder under the temp path for each call keeps the tests from
		// sharing files.
		string dir = Path.Combine(Path.GetTempPath(), "diag-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	static void AddPublisher(LogManager lm, string id, Type type, object config)
	{
		// Publishers are registered by type name, assembly name and serialized configuration, not
		// as instances. The cast requires every config passed here to derive from
		// ConfigurationBase.
		lm.AddPublisher(id, type.FullName, type.Assembly.FullName, ((LANSANIA.Diagnostics.ConfigurationBase)config).GetConfiguration());
	}

	// The local dispatcher's thread runs until ShutDown, which also delivers what is queued.
	static void ShutDown(LogManager lm)
	{
		BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
		// Reads private fields by name. If either field is renamed, GetField returns null and the
		// following GetValue throws NullReferenceException.
		object wrapper = typeof(LogManager).GetField("dispatcherWrapper", f).GetValue(lm);
		((Dispatcher)wrapper.GetType().GetField("dispatcher", f).GetValue(wrapper)).ShutDown();
	}

	/// <summary>
	/// Appends each entry's message followed by ";". Entries "a" and "b" give "a;b;", and no
	/// entries give "".
	/// </summary>
	static string Messages(IEnumerator entries)
	{
		string s = "";
		while (entries.MoveNext())
			s += ((LoggingEntry)entries.Current).Message + ";";
		return s;
	}

	[Fact]
	public void LocalDispatcherWritesEventAndTextFilesThatReadBackFiltered()
	{
		string dir = NewDir(), bin = Path.Combine(dir, "App.bin"), txt = Path.Combine(dir, "Core.txt");
		LogManager lm = new LogManager("", "Job1");
		EventFilePublisherConfig events = new EventFilePublisherConfig { Url = bin, FlushAfterEntries = 1 };
		// The text log takes only Error, so of the three entries only "gave up" should reach
		// Core.txt, as the last asserts check.
		LogFilePublisherConfig text = new LogFilePublisherConfig { Url = txt, LevelFilter = LogLevel.Error };
		AddPublisher(lm, "events", typeof(EventFileBlockPublisher), events);
		AddPublisher(lm, "text", typeof(LogFilePublisher), text);
		lm.Append(LogLevel.Information, "hello-info", "Run");
		lm.Append(LogLevel.Warning, new InvalidOperationException("boom"), "retrying", "Run");
		lm.Append(LogLevel.Error, "gave up", "Other");
		// Reading the files before this call could miss entries that are still queued.
		ShutDown(lm);

		EventFileBlockReader reader = new EventFileBlockReader(bin);
		reader.Refresh();
		// The event file keeps all three entries whatever their level; index 1 is the warning that
		// carried the exception.
		Assert.Equal(3, reader.Count);
		Assert.Equal("boom", reader[1].ExceptionWrapper.Message);
		// Both conditions must hold: the level keeps "retrying" and "gave up", the category "Run"
		// keeps "hello-info" and "retrying", so only "retrying" remains.
		Assert.Equal("retrying;", Messages(new FilteredEventFileEnumerator(bin,
			new FilterCondition(ConditionType.LogEntryType, LogLevel.Warning | LogLevel.Error), new FilterCondition(ConditionType.Category, "Run"))));
		string written = File.ReadAllText(txt);
		Assert.Contains("gave up", written);
		Assert.DoesNotContain("hello-info", written);
	}

	[Fact]
	public void LogManagerLogsToTheRunningServiceOverTcp()
	{
		string dir = NewDir(), txt = Path.Combine(dir, "Remote.txt");
		string exe = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(DiagnosticsTests).Assembly.Location), "../../../../bin/LANSANIA.Diagnostics.Service.exe"));
		// Runs the service executable in the foreground, with its lock file and working folder
		// inside the test folder, so the process can later be stopped by its id.
		Process service = Process.Start(new ProcessStartInfo("mono-service", "--no-daemon -l:" + dir + "/svc.lock -d:" + dir + " " + exe) { UseShellExecute = false });
		try
		{
			// Tries to connect every 100 ms. The 151st refused attempt, after about 15 seconds of
			// waiting, rethrows its SocketException and fails the test.
			for (int i = 0; ; i++)
			{
				try { new TcpClient("127.0.0.1", 9313).Close(); break; }
				catch (SocketException) { if (i == 150) throw; Thread.Sleep(100); }
			}
			// The host name points this manager at the running service instead of a local
			// dispatcher thread.
			LogManager lm = new LogManager(new DispatcherConfiguration { HostName = "127.0.0.1" }.GetConfiguration(), "Job2");
			AddPublisher(lm, "remote", typeof(LogFilePublisher), new LogFilePublisherConfig { Url = txt });
			lm.Append(LogLevel.Warning, "over tcp", "Remote");
		}
		finally
		{
			// SIGTERM stops the service, which shuts its dispatchers and publishers down.
			Process.Start("kill", service.Id.ToString()).WaitForExit();
			// Waits up to 20 seconds so the remote text file is complete before it is read below
			// the finally block.
			service.WaitForExit(20000);
		}
		Assert.Contains("over tcp", File.ReadAllText(txt));
	}

	static string WriteEntries(params LoggingEntry[] entries)
	{
		string bin = Path.Combine(NewDir(), "f.bin");
		// Uses the publisher directly, without a LogManager or dispatcher, so the file is complete
		// once Stop returns.
		EventFileBlockPublisher publisher = new EventFileBlockPublisher(new EventFilePublisherConfig { Url = bin, FlushAfterEntries = 1 });
		publisher.Start();
		foreach (LoggingEntry e in entries)
			publisher.Publish(e);
		publisher.Stop();
		return bin;
	}

	[Fact]
	public void FilterRulesSelectByAttributeDateProcessAndError()
	{
		LoggingEntry a = new LoggingEntry("S", LogLevel.Error, "a", new StringDictionary { { "Key", "1" } });
		a.SetProcessId("P1");
		a.ExceptionWrapper = new ExceptionWrapper(new Exception("x"));
		LoggingEntry b = new LoggingEntry("S", LogLevel.Error, "b", null);
		b.DateTime = DateTime.UtcNow.AddDays(-2);
		string bin = WriteEntries(a, b);

		// Each query reads the same file again with a single condition, so every assert stands on
		// its own.
		Func<FilterCondition, string> only = c => Messages(new FilteredEventFileEnumerator(bin, c));
		// The filter key "key" matches the entry's "Key", so the test expects attribute keys to be
		// compared without regard to case.
		Assert.Equal("a;", only(new FilterCondition(ConditionType.Attributes, "key", "1")));
		// local times given as bounds are compared in UTC; MinValue stays open
		Assert.Equal("a;", only(new FilterCondition(ConditionType.DateBetween, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1))));
		// b is dated two days back and falls between MinValue and yesterday; a is dated now and
		// falls outside.
		Assert.Equal("b;", only(new FilterCondition(ConditionType.CreationDate, DateTime.MinValue, DateTime.Now.AddDays(-1))));
		Assert.Equal("a;", only(new FilterCondition(ConditionType.ProcessId, "P1")));
		Assert.Equal("a;", only(new FilterCondition(ConditionType.ErrorMessage, "x")));
	}

	[Fact]
	public void FilterConditionsRejectMissingOrMistypedValues()
	{
		// A null attribute value, an int for LevelIn and a string as a date bound are each
		// expected to be rejected when the condition is built.
		Assert.Throws<ArgumentNullException>(() => new FilterCondition(ConditionType.Attributes, "key", null));
		Assert.Throws<ArgumentException>(() => new FilterCondition(ConditionType.LevelIn, 4));
		Assert.Throws<ArgumentException>(() => new FilterCondition(ConditionType.CreationDate, "yesterday", DateTime.Now));
	}

	[Fact]
	public void OversizedEntryIsTrimmedToFitOneBlock()
	{
		// A 20000-character message does not fit one block. The test expects the exception to be
		// dropped and the message cut to nine characters.
		LoggingEntry big = new LoggingEntry("S", LogLevel.Error, new string('m', 20000), null);
		big.ExceptionWrapper = new ExceptionWrapper(new Exception("outer", new Exception("inner")));
		EventFileBlockReader reader = new EventFileBlockReader(WriteEntries(big));
		reader.Refresh();
		Assert.Equal(1, reader.Count);
		Assert.Null(reader[0].ExceptionWrapper);
		Assert.Equal("mmmmmmmmm", reader[0].Message);
	}

	[Fact]
	public void TrimmedEntryLeavesTheNextBlockIntact()
	{
		string bin = Path.Combine(NewDir(), "f.bin");
		// With BufferSize 2 the test expects two entries back, the first being "b", so writing the
		// trimmed entry must not corrupt the block before it.
		EventFileBlockPublisher publisher = new EventFileBlockPublisher(new EventFilePublisherConfig { Url = bin, FlushAfterEntries = 1, BufferSize = 2 });
		publisher.Start();
		publisher.Publish(new LoggingEntry("S", LogLevel.Error, "a", null));
		publisher.Publish(new LoggingEntry("S", LogLevel.Error, "b", null));
		publisher.Publish(new LoggingEntry("S", LogLevel.Error, new string('m', 20000), null));
		publisher.Stop();
		EventFileBlockReader reader = new EventFileBlockReader(bin);
		reader.Refresh();
		Assert.Equal(2, reader.Count);
		Assert.Equal("b", reader[0].Message);
	}

	[Fact]
	public void ShrinkingTheFileKeepsTheNewestEntries()
	{
		string bin = WriteEntries(new LoggingEntry("S", LogLevel.Error, "a", null), new LoggingEntry("S", LogLevel.Error, "b", null), new LoggingEntry("S", LogLevel.Error, "c", null));
		EventFileBlockReader reader = new EventFileBlockReader(bin);
		// Lowering the maximum to 2 before Refresh keeps the newest entries, b and c, and drops a.
		reader.ChangeMaxNoOfEntries(2);
		reader.Refresh();
		Assert.Equal(2, reader.Count);
		Assert.Equal("b", reader[0].Message);
		Assert.Equal("c", reader[1].Message);
	}

	[Fact]
	public void ReaderOfAFileWithABrokenHeaderYieldsNoEntries()
	{
		string bin = Path.Combine(NewDir(), "broken.bin");
		// 2048 zero bytes hold no valid header; the reader is expected to report no entries rather
		// than throw.
		File.WriteAllBytes(bin, new byte[2048]);
		EventFileBlockReader reader = new EventFileBlockReader(bin);
		reader.Refresh();
		Assert.Equal(0, reader.Count);
	}

	[Fact]
	public void LevelAliasesPrintUnderTheirOwnNames()
	{
		// Each alias is expected to print as its main name: Info as Information, ERR | Warn as
		// "Error, Warning", and XMLDefault as All.
		Assert.Equal("Information", LogLevel.Info.ToString());
		Assert.Equal("Error, Warning", (LogLevel.ERR | LogLevel.Warn).ToString());
		Assert.Equal("All", LogLevel.XMLDefault.ToString());
	}
}
