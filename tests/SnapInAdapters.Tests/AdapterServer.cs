using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using MMCConsole;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SnapInAdapters.Tests
{
	[Xunit.CollectionDefinition("Server")]
	public class ServerCollection : Xunit.ICollectionFixture<AdapterServer>
	{
	}

	/// <summary>
	/// The server console (016) in a temporary copy of bin/ (ports 9612, 9614, 9615) with the collaboration
	/// "Demo" and both sample adapters in its application assemblies folder; the snap-in in the stand-in console,
	/// connected and expanded to the collaboration's applications node.
	/// </summary>
	public class AdapterServer : ConsoleServer
	{
		public readonly ConsoleForm Form;
		public readonly ServerNode Root;

		public AdapterServer() : base(9612)
		{
			foreach (string adapter in new[] { "BackOffice", "FrontOffice" })
				File.Copy(Path.Combine(Bin, adapter + ".Adapter.dll"), Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, "Configuration/Assemblies/ApplicationAssemblies/" + adapter)).FullName, adapter + ".Adapter.dll"));
			foreach (string script in new[] { "029_BackOfficeAdapter", "030_FrontOfficeAdapter" })
				Process.Start(new ProcessStartInfo("bash", Bin + "/../" + script + "/db/create.sh " + Dir) { UseShellExecute = false }).WaitForExit();
			CollaborationInfo collaboration = new CollaborationInfo();
			collaboration.Name = collaboration.DisplayName = "Demo";
			collaboration.AssemblyName = "LANSANIA.Adapter.dll";
			collaboration.TypeFullName = "LANSANIA.Adapter.Integration.CollaborationBase";
			collaboration.WriteXml(Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, "Configuration/Collaborations/Demo")).FullName, "Demo.xml"));
			Start();

			SnapinBase snapin = Program.CreateSnapin(typeof(AISSnapIn).Assembly.Location);
			Form = new ConsoleForm(snapin);
			snapin.Initialize(Form);
			Root = (ServerNode) snapin.RootNode;
			RemoteServerConfig config = new RemoteServerConfig();
			config.ServerName = "127.0.0.1";
			config.Channel = "9612";
			Root.Connect(config);
			Form.Show();
			Form.Tree.Nodes[0].Expand();
			System.Windows.Forms.Application.DoEvents();
		}

		public CollaborationNode Collaboration
		{
			get { return (CollaborationNode) Root.Children[0]; }
		}

		/// <summary>
		/// The application node of the given name; the first call adds it from the adapter (BackOffice or
		/// FrontOffice) through the New Application wizard and sets its database on the adapter's own
		/// Configuration page. The message boxes shown on the way are returned in messages.
		/// </summary>
		public ApplicationNode Application(string name, string adapter = null, string email = "", List<string> messages = null)
		{
			ApplicationsNode applications = Child<ApplicationsNode>(Collaboration);
			if (!applications.Children.OfType<ApplicationNode>().Any(node => node.Model.ApplicationInfo.Name == name))
			{
				List<string> shown = Modal(() => Menu(applications, "New Application..."), form =>
				{
					WizardFormBase wizard = (WizardFormBase) form;
					wizard.PressNext();
					Pick(wizard, (adapter ?? name) + "Adapter");
					wizard.PressNext();
					Type(wizard, name, "The " + name);
					wizard.PressNext();
					Type(wizard, email);
					wizard.PressNext();
					wizard.PressFinish();
				}, sheet => { Set(sheet, "textBoxMdbPath", Dir + "/" + (adapter ?? name) + ".db"); Press(sheet, "btnOk"); });
				if (messages != null)
					messages.AddRange(shown);
			}
			return applications.Children.OfType<ApplicationNode>().First(node => node.Model.ApplicationInfo.Name == name);
		}

		/// <summary>The server's copy of the application.</summary>
		public ApplicationInfo Info(string application)
		{
			return Demo.ApplicationInfoServices.GetApplicationInfo(application);
		}

		/// <summary>Deletes the node as the Delete verb does, answering Yes to the question it asks.</summary>
		public static List<string> Delete(BaseNode node)
		{
			return Modal(() => node.Snapin.Delete(node.Cookie), box => Press(box, "Yes"));
		}

		/// <summary>
		/// Renames the node on the General page of its property sheet (the display name) and confirms with OK;
		/// returns the tab titles of the sheet.
		/// </summary>
		public List<string> Rename(BaseNode node, string displayName, params Action<Form>[] then)
		{
			List<string> tabs = new List<string>();
			Modal(() => node.Snapin.ShowProperties(node.Cookie), new Action<Form>[] { sheet =>
			{
				tabs.AddRange(Tabs(sheet));
				All(sheet).OfType<LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common.DefaultPage>().SelectMany(page => page.Controls.OfType<TextBox>()).ElementAt(1).Text = displayName;
				Press(sheet, "btnOk");
			} }.Concat(then).ToArray());
			return tabs;
		}

		/// <summary>
		/// Adds the component through the collection node's "new" wizard (start, component, name and
		/// description, completion); the further steps work the windows that follow (its property sheet).
		/// </summary>
		public List<string> New(BaseNode collection, string menu, string component, string name, params Action<Form>[] then)
		{
			return Modal(() => Menu(collection, menu), new Action<Form>[] { form =>
			{
				WizardFormBase wizard = (WizardFormBase) form;
				wizard.PressNext();
				Pick(wizard, component);
				wizard.PressNext();
				Type(wizard, name, "The " + name);
				wizard.PressNext();
				Shot(name + "-complete");
				wizard.PressFinish();
			} }.Concat(then).ToArray());
		}

		/// <summary>The tab titles of a property sheet.</summary>
		public static string[] Tabs(Form sheet)
		{
			return All(sheet).OfType<TabPage>().Select(tab => tab.Text).ToArray();
		}

		/// <summary>The collaboration as the server has it now, read through its own remoting service.</summary>
		public ICollaborationService Demo
		{
			get { return Service.GetCollaboration("Demo"); }
		}

		/// <summary>The node's child of the given type (and name), expanded as the console does.</summary>
		public static T Child<T>(BaseNode node, string name = null) where T : BaseNode
		{
			node.OnExpand();
			return node.Children.OfType<T>().First(child => name == null || child.DisplayName == name);
		}

		/// <summary>
		/// Opens a modal window by the given call and works it with the steps, each run on the next window
		/// that shows (a message box step returns its text); the texts of the message boxes are returned.
		/// </summary>
		public static List<string> Modal(Action open, params Action<Form>[] steps)
		{
			List<string> messages = new List<string>();
			List<Form> handled = new List<Form>();
			int next = 0;
			Form seen = null;
			int idle = 0;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				Form top = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && !(form is ConsoleForm) && !handled.Contains(form));
				// A window is worked once it has shown for a whole tick.
				// A window the steps left open (a form that refused its input) is closed after 10 s.
				if (next >= steps.Length && top == null && handled.Any(form => form.Visible) && ++idle > 50)
				{
					messages.Add("Left open");
					handled.First(form => form.Visible).Close();
				}
				if (top != seen || top == null)
				{
					seen = top;
					return;
				}
				handled.Add(top);
				FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				if (text != null)
					messages.Add((string) text.GetValue(top));
				Shot(top.GetType().Name + next);
				// A window no step expects is told and closed, so the test goes on.
				if (next >= steps.Length)
				{
					messages.Add("Unexpected " + top.Text);
					top.Close();
				}
				else
					// Run from the message loop, not inside the tick, so that windows the step opens are worked too.
					top.BeginInvoke(steps[next++], top);
			};
			timer.Start();
			try
			{
				open();
			}
			finally
			{
				timer.Dispose();
			}
			return messages;
		}

		/// <summary>Runs the node's context menu item with the given text, as the console's menu does.</summary>
		public void Menu(BaseNode node, string text)
		{
			Menu(Form.BuildMenu(node.Cookie).MenuItems, text).PerformClick();
		}

		static System.Windows.Forms.MenuItem Menu(System.Windows.Forms.Menu.MenuItemCollection items, string text)
		{
			foreach (System.Windows.Forms.MenuItem item in items)
			{
				System.Windows.Forms.MenuItem found = item.Text == text ? item : Menu(item.MenuItems, text);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Closes a message box or any other window.</summary>
		public static void Close(Form form)
		{
			form.Close();
		}

		/// <summary>Presses a button (by name or text) of the window.</summary>
		public static void Press(Control parent, string name)
		{
			parent.Controls.Find(name, true).OfType<Button>().Concat(All(parent).OfType<Button>().Where(b => b.Text.Replace("&", "") == name)).First().PerformClick();
		}

		/// <summary>Selects the list item with the given text on the wizard's current page.</summary>
		public static void Pick(WizardFormBase wizard, string text)
		{
			All(wizard.CurrentPage).OfType<ListView>().SelectMany(list => list.Items.Cast<ListViewItem>()).First(item => text == null || item.Text == text).Selected = true;
		}

		/// <summary>Types the texts into the text boxes of the wizard's current page, in their order.</summary>
		public static void Type(WizardFormBase wizard, params string[] texts)
		{
			TextBox[] boxes = All(wizard.CurrentPage).OfType<TextBox>().ToArray();
			for (int i = 0; i < texts.Length; i++)
				boxes[i].Text = texts[i];
		}

		/// <summary>Sets the text of the window's control with the given name.</summary>
		public static void Set(Control parent, string name, string text)
		{
			parent.Controls.Find(name, true)[0].Text = text;
		}

		public static IEnumerable<Control> All(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child))
					yield return grandChild;
			}
		}

		/// <summary>A screenshot of the Xvfb screen into $SHOTS, when set.</summary>
		public static void Shot(string name)
		{
			string dir = Environment.GetEnvironmentVariable("SHOTS");
			if (dir == null)
				return;
			System.Windows.Forms.Application.DoEvents();
			Process.Start(new ProcessStartInfo("import", "-window root " + Path.Combine(dir, name + ".png")) { UseShellExecute = false }).WaitForExit();
		}

		public override void Dispose()
		{
			Form.Dispose();
			base.Dispose();
		}
	}
}
