using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Definition.Models;
using MMCConsole;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SnapInServer.Tests
{
	/// <summary>All test classes share the one server.</summary>
	[CollectionDefinition("Server")]
	public class ServerCollection : ICollectionFixture<ServerFixture>
	{
	}
}

namespace SnapInServer.Tests
{
	/// <summary>
	/// The server console (016) in a temporary copy of bin/ on port 9812 (dispatcher 9814, config
	/// services 9815) with three collaborations.
	/// </summary>
	public class ServerFixture : ConsoleServer
	{
		public ServerFixture() : base(9812)
		{
			// Demo; Locked, protected by an administrator password; Spare, for the delete.
			foreach (string name in new[] { "Demo", "Locked", "Spare" })
			{
				CollaborationInfo collaboration = new CollaborationInfo();
				collaboration.Name = collaboration.DisplayName = name;
				collaboration.AssemblyName = "LANSANIA.Adapter.dll";
				collaboration.TypeFullName = "LANSANIA.Adapter.Integration.CollaborationBase";
				if (name == "Locked")
					collaboration.AdminPassword = "secret";
				collaboration.WriteXml(Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, "Configuration/Collaborations/" + name)).FullName, name + ".xml"));
			}
			Start();
		}

		/// <summary>The snap-in in the stand-in console, as MMCConsole.exe starts it (not shown yet).</summary>
		public static ConsoleForm Open(out ServerNode root)
		{
			SnapinBase snapin = Program.CreateSnapin(typeof(AISSnapIn).Assembly.Location);
			ConsoleForm form = new ConsoleForm(snapin);
			snapin.Initialize(form);
			root = (ServerNode) snapin.RootNode;
			return form;
		}

		/// <summary>A console whose root node is connected to the test server and expanded.</summary>
		public static ConsoleForm Connected(out ServerNode root)
		{
			ConsoleForm form = Open(out root);
			RemoteServerConfig config = new RemoteServerConfig();
			config.ServerName = "127.0.0.1";
			config.Channel = "9812";
			root.Connect(config);
			form.Show();
			form.Tree.Nodes[0].Expand();
			Application.DoEvents();
			return form;
		}

		public static CollaborationNode Collaboration(ServerNode root, string name)
		{
			return root.Children.OfType<CollaborationNode>().Single(node => node.Name == name);
		}
	}

	/// <summary>
	/// Plays the user at the modal windows a command opens: each window that appears is handed
	/// to the next step (a window a step leaves open is cancelled); a message box is answered
	/// with OK, or the answer given to Run, and its caption and text are kept.
	/// </summary>
	public class Driver
	{
		public readonly List<string> Messages = new List<string>();

		public static Driver Run(Action command, params Action<Form>[] steps)
		{
			return Run(DialogResult.OK, command, steps);
		}

		public static Driver Run(DialogResult answer, Action command, params Action<Form>[] steps)
		{
			Driver driver = new Driver();
			Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
			Exception error = null;
			HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 150;
			timer.Tick += delegate
			{
				Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
				if (form == null || seen.Contains(form))
					return;
				seen.Add(form);
				Shot(form.Text);
				FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (text != null)
				{
					driver.Messages.Add(form.Text + ": " + text.GetValue(form));
					form.DialogResult = answer;
				}
				else if (queue.Count > 0)
				{
					Action<Form> step = queue.Dequeue();
					// Posted, so the step runs outside the tick and message boxes it opens are seen.
					form.BeginInvoke((MethodInvoker) delegate
					{
						try { step(form); }
						catch (Exception e) { error = e; }
						if (form.Visible && form.DialogResult == DialogResult.None)
						{
							driver.Messages.Add("left open: " + form.Text);
							form.DialogResult = DialogResult.Cancel;
						}
					});
				}
				else
				{
					driver.Messages.Add("unexpected window: " + form.Text);
					form.DialogResult = DialogResult.Cancel;
				}
			};
			timer.Start();
			try
			{
				command();
			}
			finally
			{
				timer.Stop();
			}
			if (error != null)
				throw new Exception("A step failed", error);
			return driver;
		}

		/// <summary>With SNAPIN_SHOTS set, the screen is saved there as each window opens.</summary>
		public static void Shot(string name)
		{
			string dir = Environment.GetEnvironmentVariable("SNAPIN_SHOTS");
			if (dir == null)
				return;
			Application.DoEvents();
			Process.Start("import", "-window root \"" + Path.Combine(dir, DateTime.Now.Ticks + "-" + name.Replace('/', '_') + ".png") + "\"").WaitForExit();
		}

		public static IEnumerable<T> All<T>(Control root) where T : Control
		{
			foreach (Control child in root.Controls)
			{
				if (child is T)
					yield return (T) child;
				foreach (T inner in All<T>(child))
					yield return inner;
			}
		}

		public static T Named<T>(Control root, string name) where T : Control
		{
			return All<T>(root).First(control => control.Name == name);
		}

		/// <summary>The n-th text box on the wizard's current page.</summary>
		public static TextBox Box(Form wizard, int n)
		{
			return All<TextBox>(((LANSANIA.MMC.Library.Forms.Wizard.WizardFormBase) wizard).CurrentPage).ElementAt(n);
		}

		/// <summary>Clicks the wizard's Next button, which must be enabled.</summary>
		public static void Next(Form wizard)
		{
			Press(wizard, "Next");
		}

		public static void Finish(Form wizard)
		{
			Press(wizard, "Finish");
		}

		private static void Press(Form wizard, string text)
		{
			Button button = All<Button>(wizard).First(b => b.Visible && b.Text.Contains(text));
			Assert.True(button.Enabled, text + " is disabled");
			button.PerformClick();
		}

		/// <summary>Selects the property sheet's tab with the given index.</summary>
		public static TabPage Tab(Form sheet, int index)
		{
			TabControl tabs = All<TabControl>(sheet).First();
			tabs.SelectedIndex = index;
			return tabs.TabPages[index];
		}

		public static void Click(Form form, string buttonName)
		{
			All<Button>(form).Single(button => button.Name == buttonName).PerformClick();
		}
	}
}
