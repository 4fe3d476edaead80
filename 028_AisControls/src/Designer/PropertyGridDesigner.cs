/*
 * Builds the designer preview of a PropertyGrid in three cases checked in order: a set Property
 * gives a sample header with five label/value rows, an empty item list gives an info box, and
 * otherwise each PropertyGridItem becomes one table row. Initialize accepts only a PropertyGrid or
 * another INamingContainer.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Principal;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
namespace AisControls.Designer
{
	public class PropertyGridDesigner: ControlDesigner
	{
		#region Rendering

		public override string GetDesignTimeHtml()
		{
			string html = "";
			PropertyGrid ctrl = (PropertyGrid)this.Component;

			// A bound Property takes precedence even when PropertyGridItems are defined.
			if (ctrl.Property != null)
			{
				// We have a Databinding for this control. 
				PropertyGridItem defaultItem = new PropertyGridItem();

				// Class names come from a newly made PropertyGridItem, so the preview shows that
				// type's default classes.
				html = "<table id=\"" + ctrl.ID + "\">";
				html += "<colgroup>";
				html += "<col id=\"col1\">";
				html += "<col id=\"col1\">";
				html += "</colgroup>";

				html += "<tr>";

				html += "<td class=\"" + defaultItem.HeaderClass + "\" colspan=\"2\">";
				html += "Header" ;
				html += "</td>";

				html += "</tr>";

				for(int i=1;i<=5;i++)
				{
					html += "<tr>";

					html += "<td  class=\"" + defaultItem.ContentLabelClass + "\">";
					html += "ContentLabel No" + i.ToString();
					html += "</td>";

					html += "<td  class=\"" + defaultItem.ContentValueClass + "\">";
					html += "ContentValue No" + i.ToString();
					html += "</td>";

					html += "</tr>";

				}

				html += "</table>";


				return html;
			}

			// Reached only when Property is null; an empty item list gets an info box instead of a
			// table of rows.
			if (ctrl.PropertyGridItems.Count == 0)
			{
				// No Items are set on the PropertyGrid, So we render some Info
				html = "<table border=\"1\" bordercolor=#339999>";

				html += "<tr>";
				html += "<td>";
				html += "</td>";
				html += "</tr>";

				html += "<tr>";
				html += "<td  align=\"center\" valign=\"middle\" style=\"COLOR: Black\">";
				html += "Ais:Controls PropertyGrid. Add some PropertyGridItems to the control";
				html += "</td>";
				html += "</tr>";

				html += "<tr>";
				html += "<td>";
				html += "</td>";
				html += "</tr>";

				html += "</table>";


				return html;
			}

			// Some Items are already defined and designed, so we serialize the defintion
			html = "<table id=\"" + ctrl.ID + "\">";
			html += "<colgroup>";
			html += "<col id=\"col1\">";
			html += "<col id=\"col1\">";
			html += "</colgroup>";

			foreach (PropertyGridItem pgi in ctrl.PropertyGridItems)
			{
			   html += "<tr>";

			   // A non-null Header makes a row with one cell spanning both columns; Label,
			   // Property and Text of that item are not shown.
			   if (pgi.Header != null)
			   {
				   //Header row
					html += "<td Colspan=\"2\" class=\"" + pgi.HeaderClass + "\">";
				   html += pgi.Header;
				   html += "</td>";
			   }
			   else
			   {
					html += "<td class=\"" + pgi.ContentLabelClass + "\" nowrap>";
				   html += pgi.Label;
				   html += "</td>";

					// The value cell always uses the class PropertyBagContentValue.
					html += "<td class=\"PropertyBagContentValue\" nowrap>";
					//*****************
					//populate the cell
					//*****************
					if (pgi.Property != "")
					{
						html += "Databound to Property: " + pgi.Property;
					}
					else
					{
						html += pgi.Text;
					}

					html += "</td>";
			   }

			   html += "</tr>";
			}
			return html;
		}

		#endregion

		#region Initialize
		public override void Initialize(IComponent component)
		{

			// Rejected components throw before base.Initialize, so the designer is never attached
			// to them.
			if (!((component is PropertyGrid) || (component is INamingContainer)))
			{
				throw new ArgumentException("Component must be an ContainerControl", "component");
			}
			base.Initialize(component);
		}
		#endregion 
	}
}
