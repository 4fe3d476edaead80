/*
 * Builds the HTML the designer shows for a DataGrid. Without columns it returns a fixed
 * five-column sample; with columns it mirrors the grid's CssClass, padding, spacing and each
 * column's header and item styles, filling five sample rows. Grid-level styles are written as
 * class names, column-level styles as inline style attributes.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Principal;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace AisControls.Designer
{
	public class DataGridDesigner : ControlDesigner
	{
		#region Rendering

		public override string GetDesignTimeHtml()
		{
			string html = "";
			string s;

			DataGrid ctrlDataGrid = (DataGrid)this.Component;

			// No columns are defined yet, so placeholder text stands in for the header and body.
			if (ctrlDataGrid.Columns.Count == 0)
			{

				html = "<table class=\"" + ctrlDataGrid.CssClass + "\">";


				html += "<colgroup>";
				html += "<col id=\"col1\">";
				html += "<col id=\"col2\">";
				html += "<col id=\"col3\">";
				html += "<col id=\"col4\">";
				html += "<col id=\"col5\">";
				html += "<colgroup>";
				//****************
				//Header
				//***************

				html += "<tr class=\"" + ctrlDataGrid.HeaderStyle + "\">";

				html += "<td>";
				html += "HeaderColumn No 1";
				html += "</td>";
				html += "<td>";
				html += "HeaderColumn No 2";
				html += "</td>";
				html += "<td>";
				html += "HeaderColumn No 3";
				html += "</td>";

				html += "<td>";
				html += "HeaderColumn No 5";
				html += "</td>";
				html += "<td>";
				html += "HeaderColumn No 5";
				html += "</td>";
				html += "</tr>";

				//Cell
				for (int i = 1; i <= 5; i++)
				{
					// Odd rows use ItemStyle and even rows AlternatingItemStyle: rows 1, 3 and 5
					// are items, rows 2 and 4 alternating.
					if (i % 2 == 1)
					{
						s = "ItemContent No " + i.ToString();
						html +=  "<tr class=\"" + ctrlDataGrid.ItemStyle + "\">";
					}
					else
					{
						s = "AlternatingItemContent No " + i.ToString();
						html +=  "<tr class=\"" + ctrlDataGrid.AlternatingItemStyle + "\">";
					}

					html += "<td>";
					html += s;
					html += "</td>";

					html += "<td>";
					html += s;
					html += "</td>";

					html += "<td>";
					html += s;
					html += "</td>";

					html += "<td>";
					html += s;
					html += "</td>";
					html += "<td>";
					html += s;
					html += "</td>";

					html += "</tr>";
				}

				return html;
			}
			else
			{
				html += "<table ";
				html += "class=\"" + ctrlDataGrid.CssClass + "\" ";
				// Padding and spacing attributes are written only when the grid's values are not
				// null.
				if (ctrlDataGrid.CellPadding != null)
					html += "cellpadding=\"" + ctrlDataGrid.CellPadding + "\" ";
				if (ctrlDataGrid.CellSpacing != null)
					html += "cellspacing=\"" + ctrlDataGrid.CellSpacing + "\" ";
				html += ">";



				//********************
				//colGroup
				//********************
				html += "<colgroup>";
				for (int j = 0; j < ctrlDataGrid.Columns.Count; j++)
				{
					// Ids are one-based, e.g. three columns give Col_1, Col_2 and Col_3.
					html += "<col id=\"Col_" + (j + 1).ToString() + "\">";
				}
				html += "</colgroup>";
				//********************
				//Header
				//********************
				html += "<Tr class=\"" + ctrlDataGrid.HeaderStyle + "\">";
				foreach (DataGridColumn dgc in ctrlDataGrid.Columns)
				{
					html += "<Td ";
					if (dgc.HeaderStyle != null && dgc.HeaderStyle != "")
						html += "style=\"" + dgc.HeaderStyle + "\"";
					html += ">";

					// Header text wins over the key; Key comes back trimmed, so a key of only
					// spaces is "" and the cell shows Header Item.
					if (dgc.HeaderText != null && dgc.HeaderText != "")
					{
						html += dgc.HeaderText;
					}
					else if (dgc.Key != null && dgc.Key != "")
					{
						html += "Bound to DataSource." + dgc.Key;
					}
					else
					{

						html += "Header Item";
					}

					html += "</Td>";
				}
				html += "</Tr>";


				//****************
				//Content
				//***************

				for (int i = 1; i <= 5; i++)
				{
					if (i % 2 == 1)
					{
						s = "ItemContent No " + i.ToString();
						html +=  "<tr class=\"" + ctrlDataGrid.ItemStyle + "\">";
					}
					else
					{
						s = "AlternatingItemContent No " + i.ToString();
						html +=  "<tr class=\"" + ctrlDataGrid.AlternatingItemStyle + "\">";
					}

					// Every body row holds one cell per column, all carrying the same sample text
					// s.
					foreach (DataGridColumn dgc in ctrlDataGrid.Columns)
					{
						html += "<td ";
						// The column's ItemStyle goes into an inline style attribute, while the
						// row keeps the grid's class.
						if (dgc.ItemStyle != null && dgc.ItemStyle != "")
							html += "style=\"" + dgc.ItemStyle + "\"";
						html += ">";

						html += s;

						html += "</td>";
					}

					html += "</tr>";
				}

				return html;
			}


		}

		#endregion
	}
}
