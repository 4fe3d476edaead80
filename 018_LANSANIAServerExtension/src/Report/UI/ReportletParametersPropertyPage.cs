/*
 * Shows, inside a property page, the parameter assignments of one reportlet. The host first sets
 * PropertyPage; that takes the reportlet from the page's Tag and waits for the page's initialize
 * event to fill the list. Selecting a row and pressing Assign (or double-clicking it) opens the
 * assignment dialog for that parameter. After OK, the list is rebuilt from the reportlet and Apply
 * is enabled.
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
	/// Lists the parameters of one reportlet of the report (page.Tag) with their assignments; Assign opens
	/// the ReportletParameterAssignment dialog for the selected parameter.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ReportletParametersPropertyPage : System.Windows.Forms.UserControl, IPropertyPageContext
	{
		private LANSANIA.Adapter.Integration.UI.PropertyPage page;
		private ReportConfig.ReportletItem reportletItem;
		private ListView lvParameters;
		private Button btnAssign;

		public ReportletParametersPropertyPage()
		{
			Size = new Size(420, 300);
			Label description = new Label();
			description.Text = Res.GetString("ReportletParametersPropertyPage.Description");
			description.Location = new Point(8, 8);
			description.Size = new Size(404, 32);
			lvParameters = new ListView();
			lvParameters.View = View.Details;
			lvParameters.FullRowSelect = true;
			lvParameters.MultiSelect = false;
			lvParameters.HideSelection = false;
			lvParameters.Location = new Point(8, 44);
			lvParameters.Size = new Size(404, 212);
			lvParameters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lvParameters.Columns.Add(Res.GetString("ReportletParametersPropertyPage.Parameter"), 130, HorizontalAlignment.Left);
			lvParameters.Columns.Add(Res.GetString("ReportletParametersPropertyPage.AssignmentType"), 100, HorizontalAlignment.Left);
			lvParameters.Columns.Add(Res.GetString("ReportletParametersPropertyPage.Value"), 170, HorizontalAlignment.Left);
			lvParameters.DoubleClick += new EventHandler(OnAssignClicked);
			btnAssign = new Button();
			btnAssign.Text = Res.GetString("ReportletParametersPropertyPage.Assign");
			btnAssign.Location = new Point(332, 264);
			btnAssign.Size = new Size(80, 24);
			btnAssign.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnAssign.Click += new EventHandler(OnAssignClicked);
			Controls.AddRange(new Control[] { description, lvParameters, btnAssign });
		}

		public LANSANIA.Adapter.Integration.UI.PropertyPage PropertyPage
		{
			get { return page; }
			set
			{
				page = value;
				// Tag must hold the ReportletItem being edited, because FillParameters reads it
				// directly.
				reportletItem = page.Tag as ReportConfig.ReportletItem;
				page.OnInitializeFormEvent += new EventHandler(OnInitForm);
			}
		}

		private void OnInitForm(object sender, EventArgs e)
		{
			FillParameters();
		}

		private void FillParameters()
		{
			lvParameters.Items.Clear();
			foreach (ReportConfig.ParameterAssignment assignment in reportletItem.ParameterAssignments)
			{
				// The Value column depends on the type. It shows the linked parameter's name, the
				// constant text or the functoid name. Any other type, or a Parameter assignment
				// with no linked parameter, leaves it empty.
				string value = "";
				switch (assignment.AssignmentType)
				{
					case ReportConfig.AssignmentType.Parameter:
						value = assignment.Parameter != null ? assignment.Parameter.Name : "";
						break;
					case ReportConfig.AssignmentType.Constant:
						value = assignment.ConstantAssignment;
						break;
					case ReportConfig.AssignmentType.Functoid:
						value = assignment.FunctoidName;
						break;
				}
				ListViewItem item = new ListViewItem(new string[] { assignment.ReportParameterName, assignment.AssignmentType.ToString(), value });
				// The assignment is kept on the row so OnAssignClicked can get it back from the
				// selection.
				item.Tag = assignment;
				lvParameters.Items.Add(item);
			}
		}

		private void OnAssignClicked(object sender, EventArgs e)
		{
			// Both the button and a double click arrive here. With MultiSelect off the count is 0
			// or 1, so having nothing selected simply does nothing.
			if (lvParameters.SelectedItems.Count != 1)
			{
				return;
			}
			ReportConfig.ParameterAssignment assignment = (ReportConfig.ParameterAssignment)lvParameters.SelectedItems[0].Tag;
			// The dialog gets the reportlet, the parameter name, the collaboration reference from
			// the page settings, the whole report configuration and the report's Context.
			ReportletParameterAssignment dialog = new ReportletParameterAssignment(ref reportletItem, assignment.ReportParameterName,
				(CollaborationReferenceInfo)page.Settings["CollaborationReferenceInfo"], (ReportConfig)page.Configuration, ((Report)page.Component).Context);
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// Nothing is read back from the dialog itself. The list is rebuilt from
				// reportletItem, and on Cancel nothing here changes.
				FillParameters();
				page.ActivateApply();
			}
		}
	}
}
