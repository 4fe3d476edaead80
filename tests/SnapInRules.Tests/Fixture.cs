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
using MMCConsole;
using Xunit;
using MenuItem = LANSANIA.MMC.Library.MenuItem;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SnapInRules.Tests
{
	/// <summary>
	/// The server console (016) in a temporary copy of bin/ (default ports; run the tests in their own
	/// network namespace) with a collaboration "Demo" over the two sample adapters' databases, and the
	/// snap-in in the stand-in console, connected and expanded to the collaboration.
	/// </summary>
	public class Server : ConsoleServer
	{
		public ConsoleForm Form;
		public SnapinBase Snapin;
		public ServerNode Root;

		public Server()
		{
			string root = Path.GetDirectoryName(Bin);
			Directory.CreateDirectory(Path.Combine(Dir, "Configuration/Collaborations/Demo"));
			// Deployed as the server expects: processes among the collaboration assemblies, adapters each in its application folder.
			string processes = Directory.CreateDirectory(Path.Combine(Dir, "Configuration/Assemblies/CollaborationAssemblies")).FullName;
			File.Move(Path.Combine(Dir, "FrontOffice.Processes.dll"), Path.Combine(processes, "FrontOffice.Processes.dll"));
			// This assembly too, for its IdleProcess (with the xunit assemblies it refers to beside the server).
			File.Copy(typeof(Server).Assembly.Location, Path.Combine(processes, "SnapInRules.Tests.dll"));
			foreach (string file in Directory.GetFiles(Path.GetDirectoryName(typeof(Server).Assembly.Location), "xunit*.dll"))
				File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)));
			foreach (string script in new[] { "029_BackOfficeAdapter/db/create.sh", "030_FrontOfficeAdapter/db/create.sh" })
				Process.Start(new ProcessStartInfo("bash", script + " " + Dir) { WorkingDirectory = root, UseShellExecute = false }).WaitForExit();
			CollaborationInfo demo = Info(new CollaborationInfo(), "Demo", "LANSANIA.Adapter", "LANSANIA.Adapter.Integration.CollaborationBase");
			demo.AssemblyType = "System";
			foreach (string name in new[] { "BackOffice", "FrontOffice" })
			{
				ApplicationInfo app = Info(new ApplicationInfo(), name + "Adapter", name + ".Adapter", name + ".Adapter." + name + "Adapter");
				app.AssemblyPath = name;
				File.Copy(Path.Combine(Dir, name + ".Adapter.dll"), Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, "Configuration/Assemblies/ApplicationAssemblies/" + name)).FullName, name + ".Adapter.dll"));
				app.Configuration = "<AdapterConfig><MdbPath>" + Path.Combine(Dir, name + ".db") + "</MdbPath></AdapterConfig>";
				EntityInfo products = Info(new EntityInfo(), "Products", name + ".Adapter", name + ".Adapter.Entities.Product.Products", app.Name);
				products.IsIdentityProvider = true;
				products.IdentityProviderName = app.Name + ".ProductID";
				app.EntityInfos.Add(products);
				if (name == "BackOffice")
				{
					EntityInfo customers = Info(new EntityInfo(), "Customers", name + ".Adapter", name + ".Adapter.Entities.Customer.Customers", app.Name);
					ReportletInfo reportlets = Info(new ReportletInfo(), "CustomerReportlets", name + ".Adapter", name + ".Adapter.Entities.Customer.CustomerReportlets", app.Name + ".Customers");
					IntegrationMethodInfo method = new IntegrationMethodInfo { Name = "ViewFinancialSummary", DisplayName = "ViewFinancialSummary" };
					method.IntegrationParameterInfos.Add(new IntegrationParameterInfo { Name = "ViewFinancialSummary", IsRetval = true, Position = -1 });
					method.IntegrationParameterInfos.Add(new IntegrationParameterInfo { Name = "customerIdentity", IsIn = true, Position = 0 });
					reportlets.IntegrationMethodInfos.Add(method);
					// With its parameters' types, as the server lists the methods of an application added to it.
					method = new IntegrationMethodInfo { Name = "ViewSalesOrderHistory", DisplayName = "ViewSalesOrderHistory" };
					method.IntegrationParameterInfos.Add(new IntegrationParameterInfo { Name = "ViewSalesOrderHistory", IsRetval = true, Position = -1 });
					method.IntegrationParameterInfos.Add(new IntegrationParameterInfo { Name = "customerIdentity", IsIn = true, Position = 0, TypeFullName = "LANSANIA.Adapter.Integration.Identity" });
					method.IntegrationParameterInfos.Add(new IntegrationParameterInfo { Name = "since", IsIn = true, Position = 1, TypeFullName = "System.DateTime" });
					reportlets.IntegrationMethodInfos.Add(method);
					customers.ReportletInfos.Add(reportlets);
					app.EntityInfos.Add(customers);
					app.EntityInfos.Add(Info(new EntityInfo(), "SalesOrders", name + ".Adapter", name + ".Adapter.Entities.SalesOrder.SalesOrders", app.Name));
				}
				demo.ApplicationInfos.Add(app);
			}
			demo.WriteXml(Path.Combine(Dir, "Configuration/Collaborations/Demo/Demo.xml"));
			Start();

			Snapin = Program.CreateSnapin(typeof(AISSnapIn).Assembly.Location);
			Form = new ConsoleForm(Snapin);
			Snapin.Initialize(Form);
			Root = (ServerNode) Snapin.RootNode;
			Root.Connect(new RemoteServerConfig { ServerName = "127.0.0.1", Channel = "9312" });
			Form.Show();
			Application.DoEvents();
		}

		static T Info<T>(T info, string name, string assembly, string type, string parent = "") where T : DocumentBase
		{
			info.ComponentParent = parent;
			info.Name = info.DisplayName = info.ComponentName = name;
			info.AssemblyType = "Application";
			info.AssemblyName = assembly + ".dll";
			info.TypeFullName = type;
			return info;
		}

		public override void Dispose()
		{
			Form.Dispose();
			base.Dispose();
		}

		/// <summary>The node of type T under the collaboration, found by expanding the tree (as a click on + does) down to it.</summary>
		public T Node<T>(params string[] path) where T : BaseNode
		{
			TreeNode item = Form.Tree.Nodes[0];
			foreach (string text in new[] { "Demo" }.Concat(path))
			{
				item.Expand();
				Application.DoEvents();
				item = item.Nodes.Cast<TreeNode>().First(child => child.Text == text);
			}
			Form.Tree.SelectedNode = item;
			Application.DoEvents();
			return (T) Snapin.FindNode((int) item.Tag);
		}

		static Exception failure;

		/// <summary>Runs act on the first visible form of type T once it shows up (a dialog opened by the command).</summary>
		public static void WhenOpen<T>(Action<T> act, Form except = null) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
					if (form is T && form.Visible && form != except)
					{
						timer.Stop();
						Shot(typeof(T).Name);
						try { act((T) form); }
						catch (Exception ex) { failure = failure ?? ex; form.Close(); }
						return;
					}
			};
			timer.Start();
		}

		/// <summary>The texts of the message boxes shown so far; each is answered Yes or OK once read.</summary>
		public static readonly List<string> Messages = new List<string>();

		static Server()
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm" && form.Visible).ToList())
				{
					Shot("message" + Messages.Count);
					Messages.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
					Button yes = All(box).OfType<Button>().FirstOrDefault(button => button.Text.Replace("&", "") == "Yes" || button.Text.Replace("&", "") == "OK");
					if (yes != null)
						yes.PerformClick();
					else
						box.Close();
				}
			};
			timer.Start();
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T) parent.Controls.Find(name, true)[0];
		}

		/// <summary>The n-th control of type T (depth first) on the wizard's current page.</summary>
		public static T On<T>(WizardFormBase wizard, int n = 0) where T : Control
		{
			return All(wizard.CurrentPage).OfType<T>().ElementAt(n);
		}

		public static IEnumerable<Control> All(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandchild in All(child))
					yield return grandchild;
			}
		}

		/// <summary>Runs the node's menu item with the given text, as a click in its context menu does.</summary>
		public void Command(BaseNode node, string text)
		{
			Snapin.Command(node.Cookie, node.TopMenuItems.Cast<MenuItem>().Concat(node.NewMenuItems.Cast<MenuItem>()).Concat(node.TaskMenuItems.Cast<MenuItem>()).First(item => item.Text == text));
			Application.DoEvents();
			Exception failed = failure;
			failure = null;
			if (failed != null)
				throw new Exception("In a window the command opened: " + failed.Message, failed);
		}

		/// <summary>A screenshot of the display, when SHOTS names a folder.</summary>
		public static void Shot(string name)
		{
			Application.DoEvents();
			if (Environment.GetEnvironmentVariable("SHOTS") != null)
				Process.Start("import", "-window root " + Environment.GetEnvironmentVariable("SHOTS") + "/" + name + ".png").WaitForExit();
		}
	}

	[CollectionDefinition("server")]
	public class ServerCollection : ICollectionFixture<Server> {}
}
