/*
 * Builds a general page of six caption and value label rows, then fills the values when the
 * property page it is attached to raises its initialize-form event: the first two come from the
 * reportlet item in page.Tag, the other four from the DocumentBase in page.Component. PropertyPage
 * must therefore be set before that event fires. The composite variant reuses all of this.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Extension.Report.Resources;

namespace LANSANIA.Server.Extension.Report.UI
{
	/// <summary>
	/// General page of a reportlet in a report: shows the reportlet item's display name and method
	/// and the reportlet component's name, type and description (page.Component, page.Tag).
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class DefaultPage : System.Windows.Forms.UserControl, IPropertyPageContext
	{
		protected LANSANIA.Adapter.Integration.UI.PropertyPage page;
		private Label[] values;
		/// <summary>
		/// The order of keys is the index order onInitForm writes into values, and each key also
		/// forms the resource name of its caption, e.g. "DefaultPage.Type".
		/// </summary>
		private static readonly string[] keys = { "DisplayName", "IntegrationMethod", "Component", "Type", "Assembly", "Description" };

		public DefaultPage()
		{
			values = new Label[keys.Length];
			Size = new Size(420, 300);
			for (int i = 0; i < keys.Length; i++)
			{
				Label caption = new Label();
				caption.Text = Res.GetString("DefaultPage." + keys[i]);
				// Rows are 28 pixels apart, so row 2 (Component) sits at y = 12 + 2 * 28 = 68.
				caption.Location = new Point(8, 12 + i * 28);
				caption.Size = new Size(120, 20);
				values[i] = new Label();
				values[i].Location = new Point(132, 12 + i * 28);
				// The last row, Description, is 60 pixels high for longer text; the others are 20.
				values[i].Size = new Size(280, i == keys.Length - 1 ? 60 : 20);
				values[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				Controls.Add(caption);
				Controls.Add(values[i]);
			}
		}

		public LANSANIA.Adapter.Integration.UI.PropertyPage PropertyPage
		{
			get { return page; }
			set
			{
				page = value;
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
			}
		}

		private void onInitForm(object sender, EventArgs e)
		{
			DocumentBase info = page.Component as DocumentBase;
			ReportConfig.ReportletItem reportletItem = page.Tag as ReportConfig.ReportletItem;
			// Either source may be absent or of another type; its labels then keep the text they
			// had.
			if (reportletItem != null)
			{
				values[0].Text = reportletItem.ReportletDisplayName;
				values[1].Text = reportletItem.IntegrationMethodName;
			}
			if (info != null)
			{
				values[2].Text = info.DisplayName;
				values[3].Text = info.TypeFullName;
				values[4].Text = info.AssemblyName;
				values[5].Text = info.Description;
			}
		}
	}

	/// <summary>
	/// General page of a composite reportlet in a report (page.Component is its CompositeReportletInfo).
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CompositeReportletDefaultPage : DefaultPage
	{
	}
}
