/*
 * Checks the front-office adapter's settings page. The test hosts its first property page control
 * in a form, points the config at a real database and then at a missing one, and clicks Test
 * Connection each time. Click collects the text of each message box the button opens by reading a
 * private msgbox_text field from the open forms, and closes each box from a timer tick.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FrontOffice.Adapter;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using Xunit;

namespace SampleAdapters.Tests
{
	public class SettingsPageTests
	{
		/// <summary>Clicks the button and returns the texts of the message boxes it shows, closing each.</summary>
		static List<string> Click(Control root, string text)
		{
			List<string> boxes = new List<string>();
			Timer timer = new Timer { Interval = 100 };
			// Each tick closes at most one box and returns at once, since closing a form changes
			// OpenForms while it is being enumerated.
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
				{
					// Forms without this private field are not treated as message boxes and are
					// skipped.
					FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (message == null) continue;
					boxes.Add((string)message.GetValue(form));
					form.Close();
					return;
				}
			};
			timer.Start();
			Find(root, text).PerformClick();
			// PerformClick returns only after the modal boxes have closed, so the timer is stopped
			// afterwards.
			timer.Stop();
			return boxes;
		}

		static Button Find(Control parent, string text)
		{
			foreach (Control c in parent.Controls)
			{
				// Depth first: a control that is not a button is searched recursively, and the
				// first button whose text matches is returned; otherwise null.
				Button b = c as Button ?? Find(c, text);
				if (b != null && b.Text == text) return b;
			}
			return null;
		}

		[Fact]
		public void TestConnectionReportsWhetherTheDatabaseOpens()
		{
			AdapterConfig config = new AdapterConfig();
			PropertyPageDescription description = ((IConfiguration)new FrontOfficeAdapter(new CollaborationBase())).GetPropertyPageDescriptions()[0];
			PropertyPage page = new PropertyPage(description.Title, config) { ControlType = description.Type };
			page.CreateControl();
			using (Form form = new Form { ClientSize = page.MainControl.Size })
			{
				form.Controls.Add(page.MainControl);
				form.Show();
				config.MdbPath = Path.Combine(Sample.Databases(), "FrontOffice.db");
				// Reloads the page from the config so the next click uses the new path.
				page.OnInitializeContent();
				Assert.Equal(new[] { "Test Connection Succeeded." }, Click(form, "Test Connection"));

				config.MdbPath = "/nonexistent/FrontOffice.db";
				page.OnInitializeContent();
				Assert.Equal(new[] { "Connection test failed. Please validate connection settings." }, Click(form, "Test Connection"));
			}
		}
	}
}
