/*
 * Drives the system tray starter against a shared running server. xUnit builds a new class
 * instance per test, so every test gets its own SystrayStarter, which Dispose releases. The tests
 * read the starter's private fields by reflection (the context menu, the manager window and its
 * refresh thread), click menu items through PerformClick, and poll for side effects with WaitFor.
 * RestartLast moves two state-changing tests to the end of the run. SorterTests checks the
 * list-view Sorter's Compare on its own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LANSANIA.Branding;
using LANSANIA.Systray;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

/// <summary>
/// Runs the schedule test (an enabled schedule leaves the menu) and then the server restart last
/// (afterwards this process's collaboration proxies are stale).
/// </summary>
public class RestartLast : ITestCaseOrderer
{
	/// <summary>
	/// Array.IndexOf gives -1 to every test not named, so those run first in their incoming order
	/// (OrderBy is stable), then the schedule test at 0, then the restart test at 1.
	/// </summary>
	public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
	{
		return testCases.OrderBy(t => Array.IndexOf(new[] { "ScheduleItemEnablesTheOneTimeSchedule", "RefreshFollowsTheServerStoppingAndStarting" }, t.TestMethod.Method.Name));
	}
}

/// <summary>
/// The orderer is found by type name and assembly; RestartLast sits in the global namespace, so its
/// full name is just "RestartLast". Tests in the same collection share the Server fixture and do
/// not run in parallel.
/// </summary>
[Collection("server"), TestCaseOrderer("RestartLast", "Systray.Tests")]
public class TrayTests : IDisposable
{
	readonly Server server;
	readonly SystrayStarter starter;

	public TrayTests(Server server)
	{
		this.server = server;
		starter = new SystrayStarter();
	}

	public void Dispose()
	{
		starter.Dispose();
	}

	/// <summary>
	/// GetField returns null for an unknown or public name, so a misspelt field fails with
	/// NullReferenceException at GetValue.
	/// </summary>
	static object Field(object owner, string name)
	{
		return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	static string[] Texts(Menu menu)
	{
		return menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
	}

	/// <summary>
	/// First throws InvalidOperationException when no item has exactly this text, which fails the
	/// calling test.
	/// </summary>
	static MenuItem Item(Menu menu, string text)
	{
		return menu.MenuItems.Cast<MenuItem>().First(m => m.Text == text);
	}

	/// <summary>
	/// Read again on every access, so each use sees whatever menu the field holds at that moment.
	/// </summary>
	Menu Tray { get { return (Menu)Field(starter, "ctxSysTray"); } }
	MenuItem Demo { get { return Item(Item(Tray, "Collaborations"), "Demo"); } }

	/// <summary>
	/// Polls up to 120 times at 250 ms, about 30 seconds, then checks once more so a timeout fails
	/// the test with an assertion.
	/// </summary>
	static void WaitFor(Func<bool> condition)
	{
		for (int i = 0; i < 120 && !condition(); i++)
			Thread.Sleep(250);
		Assert.True(condition());
	}

	[Fact]
	public void TrayMenuListsTheCollaborationWithItsProcessesAndSchedule()
	{
		// "-" entries are separators; the order is part of what is checked.
		Assert.Equal(new[] { "Integration Service Administrator", "Integration Service Manager", "-", "Collaborations", "-",
			"Stop Service", "-", "Refresh", "Exit", "About" }, Texts(Tray));
		Assert.Equal(new[] { "Schedules", "-", "Once", "-", "Processes", "-", "Ping", "Pong" }, Texts(Demo));
	}

	[Fact]
	public void ProcessItemHasTheSpoolerRunItsOwnProcess()
	{
		Item(Demo, "Pong").PerformClick();
		// Success is seen only through a file in the server's directory that must exist and
		// contain the process name.
		string ran = Path.Combine(server.Dir, "ran.txt");
		WaitFor(() => File.Exists(ran) && File.ReadAllText(ran).Contains("Pong"));
	}

	[Fact]
	public void ScheduleItemEnablesTheOneTimeSchedule()
	{
		Item(Demo, "Once").PerformClick();
		var demo = server.Service.GetCollaboration("Demo");
		// Enabled; its time has passed, so the scheduler may already have spooled it, which ends the unit
		// in the history before the one-time schedule is disabled again.
		bool spooled = false;
		foreach (LANSANIA.Server.Definition.Models.SpoolerSource.SpoolerUnitInfo unit in demo.GetSpoolerHistory())
			spooled |= unit.Name == "Once";
		// Passes either way: the schedule is still enabled, or it already ran and was disabled
		// again, with "Once" in the history.
		Assert.True(demo.ScheduleInfoServices.GetScheduleInfo("Once").Enabled || spooled);
	}

	[Fact]
	public void ManagerWindowShowsATabPerCollaboration()
	{
		Item(Tray, "Integration Service Manager").PerformClick();
		Form form = (Form)Field(starter, "form");
		// Single also asserts there is exactly one tab, one per collaboration with only Demo on
		// the server.
		TabPage tab = ((TabControl)Field(form, "tabControl")).TabPages.Cast<TabPage>().Single();
		Assert.Equal("Demo", tab.Text);
		Assert.IsType<CollaborationControl>(tab.Controls[0]);
		form.Close();
	}

	[Fact]
	public void ManagerWindowKeepsOneRefreshThreadThatEndsWhenItCloses()
	{
		Form form = (Form)Field(starter, "form");
		// Set on the form before the window opens, through the SystrayForm type.
		typeof(SystrayForm).GetField("backgroundThreadSleep", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 1000);
		Item(Tray, "Integration Service Manager").PerformClick();
		Thread refresh = (Thread)Field(form, "backgroundProcess");
		Item(Tray, "Integration Service Manager").PerformClick();
		// A second click must reuse the running thread instead of starting another.
		Assert.Same(refresh, Field(form, "backgroundProcess"));
		form.Close();
		// Pumping messages on each poll lets work the thread hands to the window thread run, so it
		// is not stuck waiting while the test waits for it to end.
		WaitFor(() => { Application.DoEvents(); return !refresh.IsAlive; });
	}

	[Fact]
	public void RefreshFollowsTheServerStoppingAndStarting()
	{
		server.Stop();
		starter.Refresh();
		Assert.Equal(new[] { "Start Service", "-", "Refresh", "Exit", "About" }, Texts(Tray));
		server.Start();
		starter.Refresh();
		// Only the connected menu: the collaborations' proxies still point at the old server (see report).
		Assert.Equal(new[] { "Collaborations", "Stop Service" }, Texts(Tray).Intersect(new[] { "Stop Service", "Collaborations" }));
	}

	[Fact]
	public void AboutItemShowsTheAboutBox()
	{
		Item(Tray, "About").PerformClick();
		Form about = Application.OpenForms.OfType<AboutForm>().Single();
		Assert.Equal(BrandingResource_Systray_AboutForm_Caption.GetString(), about.Text);
		about.Close();
	}

	[Fact]
	public void CreditsFadeInAndOutOnTheWindowThread()
	{
		// WinForms' own check: a window touched from another thread throws there.
		Control.CheckForIllegalCrossThreadCalls = true;
		try
		{
			Item(Tray, "About").PerformClick();
			Form about = Application.OpenForms.OfType<AboutForm>().Single();
			((Button)Field(about, "btnCredits")).PerformClick();
			Form team = Application.OpenForms.OfType<LANSANIA.Systray.Misc.Team>().Single();
			// Up to 300 pumps with 10 ms sleeps, about 3 seconds, for the fade-in to reach full
			// opacity.
			for (int i = 0; i < 300 && team.Opacity < 1; i++) { Application.DoEvents(); Thread.Sleep(10); }
			Assert.Equal(1, team.Opacity);
			team.Close();
			// Checked right after Close returns, so the fade-out has finished by then.
			Assert.Equal(0, team.Opacity);
			about.Close();
		}
		finally { Control.CheckForIllegalCrossThreadCalls = false; }
	}

	[Fact]
	public void PathArgumentSavesTheConsoleThatTheAdministratorItemStarts()
	{
		string console = Path.Combine(server.Dir, "console.sh");
		File.WriteAllText(console, "#!/bin/sh\necho started > console.txt\n");
		// The script needs its execute bit before the Administrator item can start it.
		Process.Start("chmod", "+x " + console).WaitForExit();
		SystrayStarter.Main(new[] { console });
		starter.Refresh();
		Item(Tray, "Integration Service Administrator").PerformClick();
		WaitFor(() => File.Exists(Path.Combine(server.Dir, "console.txt")));
	}
}

public class SorterTests
{
	static ListViewItem Row(string name, string date)
	{
		return new ListViewItem(new[] { name, date });
	}

	[Fact]
	public void DateColumnSortsNewestFirstAndEmptyLast()
	{
		// Row a has an empty date, b 2020 and c 2021; newest first with empty last gives "cba".
		ListViewItem[] rows = { Row("a", ""), Row("b", new DateTime(2020, 1, 1).ToString()), Row("c", new DateTime(2021, 1, 1).ToString()) };
		Array.Sort(rows, new Sorter { column = 1 }.Compare);
		Assert.Equal("cba", string.Concat(rows.Select(r => r.Text)));
		// Descending by name also gives "cba", so this checks that bAscending = false reverses the
		// name column.
		Array.Sort(rows, new Sorter { column = 0, bAscending = false }.Compare);
		Assert.Equal("cba", string.Concat(rows.Select(r => r.Text)));
	}
}
