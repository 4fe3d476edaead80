/*
 * Drives a property sheet holding one configuration page through validation, Apply and OK, then
 * checks that page creation rejects a control type like Label. NamePage ties a text box to the
 * "Name" entry of the page's Hashtable configuration through the page's initialize, validate and
 * apply events.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.Library.Forms;
using Xunit;

namespace AdapterIntegration.Tests
{
	/// <summary>A configuration page as the adapters write them: it subscribes in its PropertyPage setter.</summary>
	public class NamePage : UserControl, IPropertyPageContext
	{
		PropertyPage page;
		public readonly TextBox Box = new TextBox();
		/// <summary>
		/// Every edit of the box calls ActivateApply, which the test sees as the Apply button
		/// becoming enabled.
		/// </summary>
		public NamePage() { Controls.Add(Box); Box.TextChanged += (s, e) => page.ActivateApply(); }
		public PropertyPage PropertyPage
		{
			get { return page; }
			set
			{
				page = value;
				page.OnInitializeFormEvent += (s, e) => Box.Text = ((Hashtable)page.Configuration)["Name"] as string;
				// The page counts as valid only while the name is not empty.
				page.OnValidateEvent += (s, e) => ((ValidateEventArgs)e).Valid = Box.Text.Length > 0;
				page.OnApplyEvent += (s, e) => ((Hashtable)page.Configuration)["Name"] = Box.Text;
			}
		}
	}

	public class PropertySheetTests
	{
		[Fact]
		public void SheetValidatesAndAppliesThePage()
		{
			Hashtable config = new Hashtable { { "Name", "Shop" } };
			PropertyPage page = new PropertyPage("General", config) { ControlType = typeof(NamePage) };
			// The snap-in gives the library its log manager before it opens a sheet; a dummy one logs nowhere.
			LANSANIA.MMC.Library.Resources.Res.LogManager = new LANSANIA.Diagnostics.Logging.LogManager();
			PropertySheet sheet = new PropertySheet();
			sheet.Pages.Add(page);
			bool keptOpenWhenInvalid = false, appliedBeforeOk = false;
			// The steps run inside Shown because ShowDialog blocks until the sheet closes; the
			// finally cancels a sheet still open, so a failing step cannot leave the dialog
			// hanging.
			sheet.Shown += (s, e) =>
			{
				try
				{
					Button ok = (Button)sheet.Controls.Find("btnOk", false)[0], apply = (Button)sheet.Controls.Find("btnApply", false)[0];
					((NamePage)page.MainControl).Box.Text = "";
					ok.PerformClick();
					// OK with an empty name must leave the sheet open with Apply still enabled.
					keptOpenWhenInvalid = sheet.Visible && apply.Enabled;
					((NamePage)page.MainControl).Box.Text = "Store";
					apply.PerformClick();
					// Apply must write "Store" into the configuration and disable Apply again.
					appliedBeforeOk = "Store".Equals(config["Name"]) && !apply.Enabled;
					ok.PerformClick();
				}
				finally
				{
					if (sheet.Visible) sheet.CancelPropertySheet();
				}
			};
			sheet.ShowDialog(false);
			Assert.True(keptOpenWhenInvalid);
			Assert.True(appliedBeforeOk);
			Assert.Equal(DialogResult.OK, sheet.DialogResult);

			page.ControlType = typeof(Label);
			// Creating a page from Label fails with an ApplicationException whose message names
			// the type.
			Assert.Contains("System.Windows.Forms.Label", Assert.Throws<ApplicationException>(() => page.CreateControl()).Message);
		}
	}
}
