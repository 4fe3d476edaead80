using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AisControls.Converter;
using AisControls.Helpers;

namespace AisControls
{
	/// <summary>
	/// Composes a control in which the properties are displayed in eg. textboxes.
	/// </summary>
	[Serializable, TypeConverter(typeof(PropertyGridItemConverter)), DesignTimeVisible(false)]
	public class PropertyGridItem
	{
		protected System.String _label;
		protected System.String _property;
		protected System.String _header;
		protected System.String _text;
		protected PropertyGrid propertyGrid;
		protected TableCell tableCellValue;
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public PropertyGridItem() {}
		public PropertyGridItem(string Text, string Label, string Header, string Property, string HeaderClass, string ContentLabelClass,string ContentValueClass)
		{
			this.Text = Text;
			this.Label = Label;
			this.Header = Header;
			this.Property = Property;
			this.HeaderClass = HeaderClass;
			this.ContentLabelClass = ContentLabelClass;
			this.ContentValueClass = ContentValueClass;
		}
		

		/// <summary>
		/// Gets the property value.
		/// </summary>
		[Category("Data")]
		public string Text
		{
			get{return _text;}
			set{_text=value;}
		}
		/// <summary>
		/// Gets the label.
		/// </summary>
		[Category("Data")]
		public string Label
		{
			get{return _label;}
			set{_label=value;}
		}
		/// <summary>
		/// Gets the header.
		/// </summary>
		[Category("Data")]
		public string Header
		{
			get{return _header;}
			set{_header=value;}
		}
		/// <summary>
		/// Gets the property.
		/// </summary>
		[Category("Data")]
		public string Property
		{
			get{return _property;}
			set{_property=value;}
		}

		/// <summary>
		/// These CSS class defaults apply unless markup or the constructor overrides them.
		/// </summary>
		protected string _headerClass = "PropertyBagHeader";
		/// <summary>
		/// Gets the name of CSS class that is applied to the header element.
		/// </summary>
		[Category("Style")]
		public string HeaderClass
		{
			get{return _headerClass;}
			set{_headerClass=value;}
		}

		protected string _contentLabelClass = "PropertyBagContentLabel";
		/// <summary>
		/// Gets the name of the CSS class that is applied to the label.
		/// </summary>
		[Category("Style")]
		public string ContentLabelClass
		{
			get{return _contentLabelClass;}
			set{_contentLabelClass=value;}
		}

		protected string _contentValueClass="PropertyBagContentValue";
		/// <summary>
		/// Gets the name of the CSS class that is applied to the value of the property.
		/// </summary>
		[Category("Style")]
		public string ContentValueClass
		{
			get{return _contentValueClass;}
			set{_contentValueClass=value;}
		}
		/// <summary>
		/// Creates the Control Hirarchy.
		/// </summary>
		private void CreateControlHierarchy()
		{
			Controls.Clear();
			TableRow tableRow = new TableRow();
			Controls.Add(tableRow);
			TableCell tableCell;
			if (_header==null || _header=="")
			{
				tableCell = new TableCell();
				tableCell.CssClass=_contentLabelClass;
				tableCell.Wrap=false;
				tableCell.Text=_label;
				tableRow.Cells.Add(tableCell);
				tableCellValue = new TableCell();
				tableCellValue.CssClass=_contentValueClass;
				tableRow.Cells.Add(tableCellValue);
			}
			else
			{
				tableCell = new TableCell();
				tableCell.ColumnSpan=2;
				tableRow.Cells.Add(tableCell);
				tableRow = new TableRow();
				Controls.Add(tableRow);
				tableCell = new TableCell();
				tableCell.CssClass=_headerClass;
				tableCell.ColumnSpan=2;
				tableCell.Text=_header;
				tableRow.Cells.Add(tableCell);
			}
		}
		
		
		
		internal PropertyGrid PropertyGrid
		{
			set
			{
				propertyGrid = value;
				// The Controls collection exists only after PropertyGrid is set; Render before
				// then throws.
				Controls = new ControlCollection(propertyGrid);
			}
		}
		
		private ControlCollection Controls;
		internal void Render(HtmlTextWriter writer)
		{
			// With no Label set, the Property path itself is used as the label.
			if (_label==null && this.Property!=null)
			{
				_label=this.Property;
			}
			CreateControlHierarchy();
			// Only a null header fills the value cell; an empty header draws the label row but
			// leaves its value cell blank.
			if (_header==null)
			{
				if (Text == null)
				{
					string evaluatedString = XmlHelper.EvaluateXPath(propertyGrid.RootXmlElement,_property);
					if (evaluatedString==null)
					{
						// An XPath with no result shows the expression text instead.
						evaluatedString=_property;
					}
					if (evaluatedString=="")
					{
						// An empty result writes a non-breaking space so the cell keeps its
						// height.
						tableCellValue.Text="&nbsp";
					}
					else
					{
						tableCellValue.Text=HttpUtility.HtmlEncode(evaluatedString);
					}
				}
				else
				{
					// Explicit Text is written as-is, without HTML encoding.
					tableCellValue.Text=Text;
				}
			}
			foreach (Control control in Controls)
			{
				control.RenderControl(writer);
			}
		}
	}
}
