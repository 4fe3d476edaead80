using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Xml.XPath;
using AisControls.Data.Collections;
using AisControls.Helpers;
using AisControls.Base;




namespace AisControls
{	
	/// <summary>
	/// Represents a control that can handle reports with authorization.
	/// </summary>
	[ToolboxBitmap(typeof(ReportViewer),"ReportViewer.ico")]
	[ParseChildren(true)]
	[PersistChildren(false)]
	public class ReportViewer : System.Web.UI.Control
	{
		#region PrivateFields
		/// <summary>
		/// Builds a property grid and data grids from the XML document supplied by a report
		/// control, nesting them by the document's structure.
		/// </summary>
		string _href;
		string _reportControl;
		bool _showDataGridHeaders;
		bool _enableSortingInDataGrids;
		DataGrid dataGrid;
		XmlDocument xmlDocument;
		PropertyGrid propertyGrid;
		IReportControl iReportControl;
		UrlParameterCollection _queryParameters;
		/// <summary>
		/// Tracks whether the first data grid has been created; only that grid receives Href and
		/// QueryParameters.
		/// </summary>
		int dataGridCounter; 
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets the value indicating if headers of datagrids should be shown
		/// </summary>
		[Category("Behavior")] 
		public bool ShowDataGridHeaders
		{
			get{return _showDataGridHeaders;}
			set{_showDataGridHeaders = value;}
		}
		/// <summary>
		/// Gets the value indicating if sorting in the datagrids should be enabled
		/// </summary>
		[Category("Behavior")] 
		public bool EnableSortingInDataGrids
		{
			get{return _enableSortingInDataGrids;}
			set{_enableSortingInDataGrids = value;}
		}
		/// <summary>
		/// Gets or sets the Id of the Report control.
		/// </summary>
		[Category("Data")] 
		public string ReportControl
		{
			get{return _reportControl;}
			set{_reportControl = value;}
		}
		/// <summary>
		/// Gets or sets the href.
		/// </summary>
		[Category("Url")] 
		[Description("This Href is only used for the generation of the first datagrid on the page")]
		public string Href
		{
			get{return _href;}
			set{_href = value;}
		}
		/// <summary>
		/// Gets or sets the collection of the dynamic url.
		/// </summary>
		[Category("Url"),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("This ParameterCollection is only used for the generation of the first datagrid on the page")]
		public UrlParameterCollection QueryParameters
		{
			get
			{
				if(_queryParameters==null)
				{
					// Parameters are tied to this control's Controls, so every one added is also
					// made a child control.
					_queryParameters = new UrlParameterCollection(this.Controls);
				}
				return _queryParameters;
			}
		}
		
		#endregion
		#region Protected Methods
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad( e );
			// ReportControl is required because OnLoad resolves it through Page.FindControl; the
			// message text mentions other properties.
			if(_reportControl == null)
			{
				throw new Exception("Both Property and DataProvider must be set.");
			}
			// Get a reference to the data-bound control.
			iReportControl = Page.FindControl(_reportControl) as IReportControl;
			// FindControl returns null both when the id is unknown and when the control does not
			// implement IReportControl.
			if (iReportControl==null)
			{
				throw (new Exception("ReportControl " + _reportControl + " not found."));
			}
			// Attach an event handler.
			iReportControl.DataChanged += new EventHandler(iReportControl_DataChanged);
		}
		/// <summary>
		/// Handles the event of the report control (such as ReportForm) indicating that data have been changed.
		/// </summary>
		private void iReportControl_DataChanged(object sender, System.EventArgs e)
		{
			DataBind();
		}
		/// <summary>
		/// Causes the control to bind to a data source.
		/// </summary>
		public override void DataBind()
		{
			// Binding runs once per request; later DataChanged events are ignored once children
			// exist.
			if (ChildControlsCreated)
			{
				return;
			}
			base.OnDataBinding(EventArgs.Empty);
			// Clears earlier children so a rebind does not duplicate the grids.
			Controls.Clear();
            xmlDocument = iReportControl.XmlAisDocument;
			CreateControlHirarchy();
			ChildControlsCreated = true;
			
		}
		/// <summary>
		/// Creates the Control Hirarchy.
		/// </summary>
		protected virtual void CreateControlHirarchy()
		{
			// Reset so the first data grid of this pass again receives the Href and query
			// parameters.
			dataGridCounter = 0;
			
			string makePropertyGrid = "/" + xmlDocument.DocumentElement.Name;
			// A top-level property grid is shown only when the root element has more than one
			// child node.
			if (xmlDocument.DocumentElement.ChildNodes.Count>1)
			{
				createPropertyGrid(makePropertyGrid);
				Controls.Add(new LiteralControl("<br>"));
			}
			iterateThroughXmlDocument(xmlDocument.DocumentElement,"/");
		}
		/// <summary>
		/// Renders the control on the client side.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			foreach (Control childControl in Controls)
			{
				childControl.RenderControl(writer);
			}
		} 
		/// <summary>
		/// Iterates recurisvely through the XmlDocument to specify which components should be constructed.
		/// </summary>
		private void iterateThroughXmlDocument (XmlElement xmlElem,string xPath)
		{
			// The path grows by one element per level, e.g. "/" plus "Report" gives "/Report/",
			// and a child "Orders" then yields "/Report/Orders".
			string xPathExpression = xPath + xmlElem.Name + "/";
			string type;
			string newXPath;
			XmlNodeList xmlNodeList = xmlElem.ChildNodes;
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				try
				{
					// Nodes without an xsi-namespace "type" attribute throw here, including text
					// nodes with no attributes, and are skipped.
					type = Convert.ToString(xmlNode.Attributes.GetNamedItem("type","http://www.w3.org/2001/XMLSchema").Value);
				}
				catch
				{
					continue;
				}
				// A nested document gets its own property grid and is walked recursively.
				if (type == "aisdata:AisDocument")
				{
					newXPath = xPathExpression + xmlNode.Name;
					createPropertyGrid(newXPath);
					Controls.Add(new LiteralControl("<br>"));
					iterateThroughXmlDocument ((XmlElement)xmlNode, xPathExpression);
					
				}
				// A collection gets a property grid and a data grid but is not walked further.
				if (type == "aisdata:AisDocumentCollection")
				{
					newXPath = xPathExpression + xmlNode.Name;
					createPropertyGrid(newXPath);
					createDataGrid(newXPath);
					Controls.Add(new LiteralControl("<br>"));
				}
			}
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Creates a property grid with the specified XpathExpression as DataSource.
		/// </summary>
		private void createPropertyGrid(string xPathExpression)
		{
			propertyGrid = new PropertyGrid();
			propertyGrid.ReportControl = this.ReportControl;
			propertyGrid.Property = xPathExpression;
			Controls.Add(propertyGrid);
			propertyGrid.DataBind();
		}
		/// <summary>
		/// Creates a datagrid with the specified XpathExpression as DataSource.
		/// </summary>
		private void createDataGrid(string xPathExpression)
		{   
			dataGrid = new DataGrid();
			dataGrid.Property = xPathExpression;
			dataGrid.ReportControl = _reportControl;
			dataGrid.ShowHeader = _showDataGridHeaders;
			dataGrid.EnableSorting = _enableSortingInDataGrids;
			// Only the first grid created in a pass gets the link settings; all later grids have
			// none.
			if (dataGridCounter==0)
			{
				dataGrid.Href = Href;
				foreach (UrlParameter queryParam in QueryParameters)
				{
					dataGrid.QueryParameters.Add(queryParam);
				}
				dataGridCounter++;
			}
			Controls.Add(dataGrid);
			dataGrid.DataBind(); 
		}
		#endregion
	}	
}
