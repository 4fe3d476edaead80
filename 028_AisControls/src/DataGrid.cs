/*
 * Renders the data of a report control's XML document as an HTML table with optional sorting and
 * row links. OnLoad finds the IReportControl by ID and subscribes to DataChanged, whose handler
 * calls DataBind. DataBind turns the XML under Property into a DataTable, wraps it in a DataView
 * and calls CreateControlHirarchy. CreateControlHirarchy checks or generates the column
 * definitions and their inline styles. buildTable then sorts the view from the query string or
 * from posted hidden fields and builds the header, the alternating rows and the per-row links.
 * Render writes the child controls directly, with no wrapping element of its own.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Xml;
using System.Web;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Drawing.Imaging;
using AisControls.Data.Collections;
using AisControls.Designer;
using AisControls.Base;
using AisControls.Helpers;
using DataGridColumnCollection = AisControls.Data.Collections.DataGridColumnCollection;

namespace AisControls
{
    /// <summary>
    /// DataGrid uses the Table-Class in order to display data retrieved from a database.
    /// </summary>
    [Description("Generates a DataTable with diverse functionality depending on a AisReport-control")]
    [ToolboxBitmap( typeof(AisControls.DataGrid), "DataGrid.ico")]
    [PersistChildren(false),
    ParseChildren(true)]
    [Designer(typeof(DataGridDesigner))]
    public class DataGrid : Control
    {
        #region Properties
            /// <summary>
            /// Only a null field falls back to the built-in text, so an empty string set here is
            /// returned as is. renderNoItemAvailable shows this text.
            /// </summary>
            public string NoItemMessage
            {
                get 
                { 
                    if (this.noItemMessage != null)
                        return this.noItemMessage;
                    else
                        return "There is no data available";
                    
                }
                set { this.noItemMessage = value; }
            }

            /// <summary>
            /// Passes get and set through to Control.EnableViewState; Browsable(false) keeps it out
            /// of the designer's property grid.
            /// </summary>
            [Browsable(false)]
            public bool EnableViewState
            {
                get 
                { 
                    return base.EnableViewState; 
                }
                set 
                { 
                    base.EnableViewState = value; 
                }
            }

            /// <summary>
            /// Passed with the document element to XmlHelper.ConvertXmlDocumentToDataTable to
            /// select the data; OnLoad throws if it is null.
            /// </summary>
            [Category( "Data" )]
            public string Property
            {
                get { return _property; }
                set { _property = value; }
            }

            /// <summary>
            /// ID of a control implementing IReportControl, looked up with Page.FindControl in
            /// OnLoad; OnLoad throws if it is null or not found.
            /// </summary>
            [Category("Data")]
            public string ReportControl
            {
                get { return _reportControl; }
                set { _reportControl = value; }
            }

            /// <summary>
            /// Defaults to true; when false, buildTable adds no header row and so no sort links.
            /// </summary>
            public bool ShowHeader
            {
                get	{ return _showHeader; }
                set	{ _showHeader = value; }
            }

            /// <summary>
            /// Grid-wide switch; a column can also turn on sorting for itself, and either one makes
            /// its header a sort link with a hand cursor.
            /// </summary>
            public bool EnableSorting
            {
                get { return _enableSorting; }
                set	{ _enableSorting = value; }
            }

            /// <summary>
            /// Switches header sorting from query-string links to hidden fields plus a form submit.
            /// It also adds hover class swapping and onclick navigation to the rows.
            /// </summary>
            public bool JavaScriptEnabled
            {
                get { return _javaScriptEnabled; }
                set	{ _javaScriptEnabled = value; }
            }

            /// <summary>
            /// Written unchanged as the table's Cellpadding attribute; defaults to "0", as
            /// CellSpacing does.
            /// </summary>
            [Category("Style")]
            public string CellPadding
            {
                get	{ return _cellPadding; }
                set { _cellPadding = value;	}
            }

            [Category("Style")]
            public string CellSpacing
            {
                get	{ return _cellSpacing; }
                set { _cellSpacing = value; }
            }

            /// <summary>
            /// Class attribute of the generated table; defaults to "DataGrid".
            /// </summary>
            [Category("Style")]
            public string CssClass
            {
                get { return _cssClass; }
                set	{ _cssClass = value; }
            }

            /// <summary>
            /// A CSS class name for the header row, unlike the inline style strings each column
            /// holds in its own HeaderStyle.
            /// </summary>
            [Category("Style")]
            public string HeaderStyle
            {
                get { return _headerStyle; }
                set { _headerStyle = value; }
            }

            /// <summary>
            /// Class of the even rows (0, 2, 4, …) and of the cell links inside them; also restored
            /// on mouseout.
            /// </summary>
            [Category("Style")]
            public string ItemStyle
            {
                get	{ return _itemStyle; }
                set { _itemStyle = value; }
            }

            /// <summary>
            /// Class of the odd rows and of their cell links, restored on mouseout when JavaScript
            /// is enabled.
            /// </summary>
            [Category("Style")]
            public string AlternatingItemStyle
            {
                get { return _alternatingItemStyle; }
                set	{ _alternatingItemStyle = value; }
            }

            /// <summary>
            /// Class that onmouseover puts on any row; used only when JavaScript is enabled.
            /// </summary>
            [Category("Style")]
            public string HighlightStyle
            {
                get { return _highlightStyle; }
                set { _highlightStyle = value; }
            }

            /// <summary>
            /// Class of the header sort links; it is set only in query-string sorting mode.
            /// </summary>
            [Category("Style")]
            public string LinkStyle
            {
                get	{ return _linkStyle; }
                set	{ _linkStyle = value; }
            }

            /// <summary>
            /// Created on first access. If it is still empty at bind time, CreateControlHirarchy
            /// fills it with one column for each table column.
            /// </summary>
            [PersistenceMode(PersistenceMode.InnerProperty),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            NotifyParentProperty(true)]
            public DataGridColumnCollection Columns 
            {
                get
                {
                    // Lazy creation means reading Columns never yields null; checkDataKeys depends
                    // on that.
                    if (this._columns == null)
                        this._columns = new DataGridColumnCollection();
                    return this._columns;
                }
            }

            /// <summary>
            /// Base URL for row links; while null, no row gets a link and the cells hold plain
            /// text.
            /// </summary>
            [Category("Url")]
            public string Href
            {
                get	{ return _href; }
                set	{ _href = value; }
            }

            /// <summary>
            /// Parameters appended to Href for each row, in collection order and joined with
            /// '&amp;'.
            /// </summary>
            [Category("Url")]
            [NotifyParentProperty(true)]
            [PersistenceMode(PersistenceMode.InnerProperty)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public UrlParameterCollection QueryParameters
            {
                get 
                {
                    // The collection is built on this control's Controls collection.
                    if(this._queryParameters == null)
                        this._queryParameters = new UrlParameterCollection(this.Controls);
                    return this._queryParameters; 
                }
            }
        #endregion
        #region EventHandlers
            /// <summary>
            /// Runs on every request, so the report control is looked up again and DataChanged is
            /// subscribed again.
            /// </summary>
            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad (e);
                // Both settings are required; Href, Columns and the styles are optional.
                if (_property == null || _reportControl == null )
                    throw new Exception("Both Property and DataProvider must be set.");
                // Page.FindControl searches the page's naming container, so the report control
                // must be reachable by its ID from there.
                iReportControl = this.Page.FindControl(this._reportControl) as IReportControl;
                if (iReportControl == null )
                    throw new Exception("ReportControl " + this._reportControl +" not found.");
                // Binding happens only when the report control raises DataChanged; nothing here
                // calls DataBind directly.
                iReportControl.DataChanged +=new EventHandler(this.iReportControl_DataChanged);
                // Raises DataBinding once for each parameter that has not been data-bound, so
                // their binding expressions are evaluated before rows use ParameterValue.
                foreach (UrlParameter param in QueryParameters)
                    param.EnsureDataBindProperties();
            }

            /// <summary>
            /// The handler triggers every rebind of the grid.
            /// </summary>
            private void iReportControl_DataChanged(object sender, EventArgs e)
            {
                // set childControlsCreated to false
                // this is because otherwiese the data would remain the same
                // although it changed
                if (Page.IsPostBack)
                    this.ChildControlsCreated = false;
                // On a first request the flag is left as it is, so DataBind builds the table only
                // if it has not already been built.
                DataBind();  
            }
        #endregion
        #region ClassMembers
            /// <summary>
            /// Builds the grid once per request, guarded by ChildControlsCreated; the handler
            /// clears that flag on postback so changed data is shown.
            /// </summary>
            public override void DataBind()
            {
                //only call this method if no childcontrols were created
                if (this.ChildControlsCreated)
                    return;
                // Raises DataBinding for this control only, without binding child controls the way
                // Control.DataBind does.
                base.OnDataBinding(EventArgs.Empty);
                // Clear any existing controls
                this.Controls.Clear();		
                // get the datatable for the dataMember - store it in a dataview
                DataTable dataTable;
                // Each bind reads the report control's current document, so the grid always
                // reflects its latest data.
                XmlDocument xmlDoc = this.iReportControl.XmlAisDocument;
                dataTable = XmlHelper.ConvertXmlDocumentToDataTable(xmlDoc.DocumentElement, this.Property); 
                // A DataView is kept instead of the table so buildTable can sort the rows through
                // its Sort property.
                this.dataView = new DataView(dataTable);
                //create the table
                this.CreateControlHirarchy();
                // Set only after building succeeds, so a throw during building leaves the flag
                // false and a later DataBind tries again.
                this.ChildControlsCreated = true;
            }

            /// <summary>
            /// Prepares the column definitions and then calls buildTable. Inline styles are
            /// composed as base border/padding style, then "text-align: right;" for numeric
            /// columns, then a hand cursor. For example, a numeric last column with sorting gets
            /// headerStyleLastCell + "text-align: right;" + "cursor: hand;" as its header style.
            /// </summary>
            private void CreateControlHirarchy()
            {
                string strItemStyle, strHeaderStyle, strLinkStyle;
                // With no table, column checks and generation are skipped and buildTable handles
                // the empty case.
                if (this.dataView.Table != null)
                {
                    // check defined datakeys
                    string[] invalidKeys = this.checkDataKeys();
                    // Every defined column key must name a table column. The exception lists all
                    // failing keys, one per line, for example "- Amount" and "- Total".
                    if (invalidKeys.Length > 0)
                    {
                        string exHelper = "\nSome keys of the columncollection defining the data to display are invalid: \n";
                        foreach (string key in invalidKeys)
                        {
                            exHelper += "- " + key + "\n";
                        }
                        throw new Exception(exHelper);
                    }
                    // create columns if not defined
                    if (this._columns == null || this._columns.Count == 0)
                    {
                        // Generated columns use the table's column name as both key and header
                        // text, and take the grid-wide sorting setting.
                        this._columns = new DataGridColumnCollection();
                        for (int i=0; i<dataView.Table.Columns.Count; i++)
                        {
                            strItemStyle =  "";	
                            strHeaderStyle = "";
                            strLinkStyle = "";
                            // check data type to evaluate style
                            if (BasicHelper.IsNumeric(dataView.Table.Columns[i].DataType))
                                strItemStyle = strItemStyle + "text-align: right;" ;
                            // The hand cursor marks the header as clickable only when sorting is
                            // enabled.
                            if (this._enableSorting == true)
                                strHeaderStyle = "cursor: hand;";
                            // Cells get a hand cursor only when rows navigate through onclick,
                            // which needs both Href and JavaScript.
                            if (this._href != null && _javaScriptEnabled == true)
                                strLinkStyle = "cursor: hand;";

                            // The last column uses the style variants that add a right border to
                            // close the table's edge.
                            if (i == (dataView.Table.Columns.Count-1))
                            {
                                strHeaderStyle = headerStyleLastCell + strItemStyle + strHeaderStyle;
                                strItemStyle = itemStyleLastCell + strItemStyle + strLinkStyle;
                            }
                            else
                            {
                                strHeaderStyle = headerStyle + strItemStyle + strHeaderStyle;
                                strItemStyle = itemStyle + strItemStyle + strLinkStyle;
                            }
                            // create dataGridColumn and add it to the DataGridColumnCollection
                            DataGridColumn dgc = new DataGridColumn(
                                @dataView.Table.Columns[i].ColumnName, 
                                strHeaderStyle,
                                @dataView.Table.Columns[i].ColumnName,
                                strItemStyle,
                                _enableSorting);
                            this._columns.Add(dgc);
                        }
                    }
                    // if developer has set his own columns, we need to be sure that all properties of the defined columns are set
                    else
                    {
                        // checkDataKeys has already confirmed every key, so the column lookups by
                        // key in this loop find a column.
                        for (int i=0; i<_columns.Count; i++)
                        {
                            strItemStyle =  "";	
                            strHeaderStyle = "";
                            strLinkStyle = "";
                            // check data type to evaluate style
                            if (BasicHelper.IsNumeric(dataView.Table.Columns[_columns[i].Key].DataType))
                                strItemStyle = strItemStyle + "text-align: right;" ;
                            // A developer-defined column is sortable if it enables sorting itself
                            // or the grid enables it.
                            if (this._columns[i].EnableSorting == true || this._enableSorting == true)
                                strHeaderStyle = "cursor: hand;";
                            if (this._href != null && _javaScriptEnabled == true)
                                strLinkStyle = "cursor: hand;";

                            // Only styles left null are filled in, so values set in markup are
                            // kept as given.
                            if (_columns[i].HeaderStyle == null)
                            {
                                if (i == (this._columns.Count-1))
                                    _columns[i].HeaderStyle = headerStyleLastCell + strItemStyle + strHeaderStyle;
                                else
                                    _columns[i].HeaderStyle = headerStyle + strItemStyle + strHeaderStyle;
                            }
                            if (_columns[i].ItemStyle == null)
                            {
                                if (i == (_columns.Count-1))
                                    _columns[i].ItemStyle = itemStyleLastCell + strItemStyle + strLinkStyle;
                                else
                                    _columns[i].ItemStyle = itemStyle + strItemStyle + strLinkStyle;
                            }
                            // A column without header text shows its key.
                            if (_columns[i].HeaderText == null)
                                _columns[i].HeaderText = _columns[i].Key;
                        }
                    }
                }
                //call the buildTable method
                this.buildTable();	
            }

            /// <summary>
            /// Builds all controls of the grid. It chooses the sort expression first, then the
            /// table attributes, the header row and the data rows. Each data row gets an optional
            /// link URL built from Href and QueryParameters.
            /// </summary>
            private void buildTable()
            {
                /* variable declaration section */ 
                int iTotalRows;		
                // link styles
                bool bLink, bAlternating;
                // html-helpers
                string strHeader, strItem, strSortColumn, strSortDirection, strOnClick;
                // Stays "" unless a valid sort request is found; the empty string leaves the view
                // unsorted.
                string strSurroundingLink = "";
                string strHref = "";
                NameValueCollection nvcQuery;	
                /* controls */
                // main control
                Table sortedTable;	
                // tablerow and tablecell control
                TableRow SortedTableRow;	
                TableCell SortedTableCell;	
                //hr-element
                HyperLink SortedHyperLink;
                // extra-controls for javascript sorting
                HtmlInputHidden hiddenField = null;
                HtmlInputHidden hiddenField2 = null;

                // create different view if their are no items
                if ((_columns == null || _columns.Count == 0) && dataView.Table == null)
                {
                    // Reached only when there are neither columns nor a table. If columns exist
                    // but the table is null, the code below builds the header and then shows the
                    // message.
                    this.renderNoItemAvailable();
                    return;
                }
			
                // evaluate query-condition
                if (_javaScriptEnabled == false)								
                    strSurroundingLink = evaluateSortingCondition();										
                // if the datagrid uses javascript we need to find a sortcondition
                // in the request-params
                else
                {
                    // create objects for javascript-sorting
                    hiddenField = new HtmlInputHidden();
                    // The hidden fields are recreated on every build with fixed IDs, so the names
                    // posted back match the ones read below.
                    hiddenField.ID = "ColumnHidden";
                    hiddenField2 = new HtmlInputHidden();
                    hiddenField2.ID = "DirectionHidden";
                    // They are added to Controls before their UniqueID is read, so the name used
                    // for lookup includes this grid's naming-container prefix, the same name they
                    // render with.
                    this.Controls.Add(hiddenField);
                    this.Controls.Add(hiddenField2);
                    // The posted direction is kept in the field so the header links can compute
                    // the next direction.
                    this.requestedSortingDirection = this.Page.Request.Params[hiddenField2.UniqueID];

                    string sortColumn = this.Page.Request.Params[hiddenField.UniqueID];
                    // Posted values reach the sort only through buildSortExpression's checks; a
                    // missing field gives "".
                    strSurroundingLink = this.buildSortExpression(sortColumn, this.requestedSortingDirection);
                }
                // For example, "Amount desc" sorts the view on that column before rows are read;
                // "" keeps the original order.
                if (dataView.Table != null) dataView.Sort = strSurroundingLink;
			
                // surrounding link
                bLink = this._href == null ? false : true;

                // create actual table element
                sortedTable = new Table();
                // Cellpadding and Cellspacing are plain attributes taken from the string
                // properties.
                sortedTable.Attributes.Add("class", this.CssClass);
                sortedTable.Attributes.Add("Cellpadding", _cellPadding);
                sortedTable.Attributes.Add("Cellspacing", _cellSpacing);
                // assininge it the controls unique id
                if (this.ID == null || this.ID == "")
                    sortedTable.Attributes.Add("Id", this.UniqueID);
                else
                    sortedTable.Attributes.Add("Id", this.ID);
			
                // set item numbers for easier iterations
                iTotalRows = this.dataView.Count;				
                // The cell loop covers only the defined columns, so table columns without a
                // definition are not shown.
                int iTotalCells = this._columns.Count;
			
                // set header information
                if (ShowHeader == true)
                {
                    // The header row's class comes from the HeaderStyle class name, while each
                    // cell takes its column's inline style.
                    SortedTableRow = new TableRow();						
                    SortedTableRow.Attributes.Add("Class", HeaderStyle);

                    // Every header cell holds a HyperLink; a non-sortable column gets a link with
                    // text but no URL or click script.
                    foreach (DataGridColumn dgc in _columns)
                    {
                        SortedTableCell = new TableCell();
                        SortedTableCell.Attributes.Add("Style", dgc.HeaderStyle);
                        SortedHyperLink = new HyperLink();
                        // Header sorting is built two ways, chosen by JavaScriptEnabled.
                        if (dgc.EnableSorting || this.EnableSorting)
                        {
                            // create different datagrid sorting if no javascript is used
                            if (this._javaScriptEnabled == false)
                            {
                                // In link mode every header asks for the opposite of the last
                                // requested direction, whatever column that was. "desc" becomes
                                // "asc", and anything else, including the initial "", becomes
                                // "desc".
                                strSortColumn = dgc.Key;	
                                strSortDirection = requestedSortingDirection;	

                                if (strSortDirection == "desc")							
                                    strSortDirection = "asc";		
                                else
                                    strSortDirection = "desc";	

                                // Both query keys carry this grid's UniqueID as a suffix, so
                                // several grids on one page keep separate sort settings.
                                nvcQuery = BasicHelper.AddOrSet(this.Context, new string[2] {"SortColumn"+this.UniqueID, "SortDirection"+this.UniqueID }, new string[2] {strSortColumn, strSortDirection});
                                strHref = BasicHelper.BuildUrl(this.Page.Request.Path, nvcQuery);
                                SortedHyperLink.NavigateUrl = strHref;
                                SortedHyperLink.CssClass = this.LinkStyle;


                            }
                            // javascript sorting
                            else
                            {
                                // In script mode, clicking the column that is already sorted
                                // reverses its posted direction, and any other column starts with
                                // "asc". For example, posted "Amount"/"asc" makes Amount's header
                                // ask for "desc".
                                if (this.Page.Request.Params[hiddenField.UniqueID] == dgc.Key) 
                                {
                                    requestedSortingDirection = this.Page.Request.Params[hiddenField2.UniqueID] == "desc" ? "asc" : "desc";
                                }
                                else
                                    requestedSortingDirection = "asc";
                                                        
                                // The script writes the direction and the column into the two
                                // hidden fields of the page's first form and submits it. On the
                                // postback buildTable reads them back.
                                strHeader = "window.document.forms[0]." + hiddenField2.UniqueID + ".value='" + requestedSortingDirection + "'; ";                                
                                strHeader = strHeader + "window.document.forms[0]." + hiddenField.UniqueID + ".value='" + dgc.Key + "'; ";
                                strHeader = strHeader + "window.document.forms[0].submit();";
                                SortedHyperLink.Attributes.Add("onClick", strHeader);
                            }
                        }
                        // Header text is shown through the link in every case, sortable or not.
                        SortedHyperLink.Text = dgc.HeaderText;
                        // put link into table cell
                        SortedTableCell.Controls.Add(SortedHyperLink);
                        //put cell into row
                        SortedTableRow.Controls.Add(SortedTableCell);						
                    }
                    //add row to table
                    sortedTable.Controls.Add(SortedTableRow);
                }

                /* now for the items */					
                // first pass: if there are not items, render error message
                if (this.dataView.Table == null)
                {
                    // The table, possibly with only a header row, is added before the message so
                    // the message renders below it.
                    this.Controls.Add(sortedTable);
                    this.renderNoItemAvailable();
                }
                //second pass: render actual data
                else
                {
                    // Rows are read from the sorted view by position, so the row order shown
                    // follows the sort expression.
                    for (int i=0; i<iTotalRows; i++)
                    {
                        //row pass
                        // calculate if AlternatingItemStyle is true
                        bAlternating = i % 2 == 1 ? true : false;
                        // table row
                        SortedTableRow = new TableRow();

                        // Rows alternate by index parity: rows 0, 2, … use ItemStyle and rows 1,
                        // 3, … use AlternatingItemStyle.
                        if (bAlternating)
                        {
                            SortedTableRow.Attributes.Add("Class", AlternatingItemStyle);
                            if (this._javaScriptEnabled == true)
                            {
                                SortedTableRow.Attributes.Add("onmouseover", "this.className='" + HighlightStyle + "';");
                                SortedTableRow.Attributes.Add("onmouseout", "this.className='" + AlternatingItemStyle + "';");
                            }
                        }
                        else
                        {
                            SortedTableRow.Attributes.Add("Class", ItemStyle);
                            if (this._javaScriptEnabled == true)
                            {
                                SortedTableRow.Attributes.Add("onmouseover", "this.className='" + HighlightStyle + "';");
                                SortedTableRow.Attributes.Add("onmouseout", "this.className='" + ItemStyle + "';");
                            }

                        }
                    
                        // create url and complete an onclick event is a HyperLink is requested
                    
                        strOnClick = "";
                        // The row URL is Href, then "?" when there are parameters, then name=value
                        // pairs joined by "&". For example, Href "Detail.aspx" with a parameter id
                        // from column Id (value 7) and mode fixed to "view" gives
                        // "Detail.aspx?id=7&mode=view".
                        if (bLink == true)
                        {
                            strOnClick = this._href;
                            if (this.QueryParameters.Count != 0)
                                strOnClick += "?";
                            for (int j=0; j<this.QueryParameters.Count; j++)
                            {
                                // Parameter values come from the sorted view's row, the row the
                                // cells show.
                                strOnClick += this.evaluateUrlParameter(this.QueryParameters[j], this.dataView[i].Row);
                                if (j != this.QueryParameters.Count-1)
                                    strOnClick += "&";
                            }
                            // Only with JavaScript does the whole row navigate; in both modes each
                            // cell below also gets a link with the same URL.
                            if (this._javaScriptEnabled == true)
                            {
                                // The script is HTML-encoded once, when the attribute renders.
                                SortedTableRow.Attributes.Add("onclick", "window.location.href='" + strOnClick + "';");
                                SortedTableRow.Attributes.Add("Style", "cursor : hand;");
                            }
                        }						
                        // cell pass
                        for (int j=0; j<iTotalCells; j++)
                        {
                            // get value from datatable	
                            strItem = Context.Server.HtmlEncode(XmlHelper.formatObject(dataView[i][_columns[j].Key],null));	
                            // The value is formatted by XmlHelper.formatObject and HTML-encoded
                            // here, because neither HyperLink.Text nor TableCell.Text encodes what
                            // it renders. An empty result becomes a literal non-breaking space so
                            // the cell is not empty.
                            strItem = strItem == "" ? "&nbsp;" : strItem;
                            SortedTableCell = new TableCell();			
                            SortedTableCell.Attributes.Add("Style", _columns[j].ItemStyle);
                            // create hyperlink if neccessary
                            if (bLink == true)
                            {
                                // The cell link takes the same class as its row so links match the
                                // row's look.
                                SortedHyperLink = new HyperLink();							
                            
                                if (bAlternating == true)
                                    SortedHyperLink.CssClass = AlternatingItemStyle;
                                else
                                    SortedHyperLink.CssClass = ItemStyle;

                                SortedHyperLink.NavigateUrl = strOnClick;
                                SortedHyperLink.Text = strItem;
                                SortedTableCell.Controls.Add(SortedHyperLink);
                            }
                            // else put content directly inside the table cell
                            else
                                SortedTableCell.Text = strItem;
                            //attach cell to row
                            SortedTableRow.Controls.Add(SortedTableCell);						
                        }
                        //attach row to table
                        sortedTable.Controls.Add(SortedTableRow);
                    }
                    // finally add the table to ouer controlCollection
                    this.Controls.Add(sortedTable);
                }
            }

            /// <summary>
            /// Renders the child controls one after another with no surrounding tag of its own, so
            /// the table's Id attribute is the grid's element ID.
            /// </summary>
            protected override void Render(System.Web.UI.HtmlTextWriter writer)
            {
                foreach (Control control in this.Controls)
                    control.RenderControl(writer);
            }

            /// <summary>
            /// Builds one "name=value" pair for a row link. A column named in ParameterProperty
            /// takes priority over the fixed ParameterValue, and having neither throws. Only the
            /// value is URL-encoded, so name "q" with value "a b" gives "q=a+b".
            /// </summary>
            private string evaluateUrlParameter(UrlParameter urlParameter, DataRow row)
            {
                if (urlParameter.ParameterName == null || urlParameter.ParameterName == "")
                    throw new Exception("An Exception occured while trying to evaluate one of the UrlParameters");
                string strResult = urlParameter.ParameterName + "=";
                string strValue ="";
                // A column missing from the row makes the DataRow indexer throw.
                if (urlParameter.ParameterProperty != null && urlParameter.ParameterProperty != "")
                    strValue = row[urlParameter.ParameterProperty].ToString();
                else if (urlParameter.ParameterValue != null && urlParameter.ParameterValue != "")
                    strValue = urlParameter.ParameterValue;
                else
                    throw new Exception("An Exception occured while trying to evaluate one of the UrlParameters");

                // The value is URL-encoded.
                strResult += Context.Server.UrlEncode(strValue);
                return strResult;
            }

            /// <summary>
            /// Adds a full-width table with one cell styled "AisControlsErrorStyle" holding
            /// NoItemMessage, after any controls already present.
            /// </summary>
            private void renderNoItemAvailable()
            {
                // main control
                Table table;	
                // tablerow and tablecell control
                TableRow tableRow;	
                TableCell tableCell;	

                // create actual table element
                table = new Table();
                table.Attributes.Add("Width", "100%");
                tableRow = new TableRow();						
                tableCell = new TableCell();						
                tableCell.CssClass = "AisControlsErrorStyle";
                tableCell.Text = NoItemMessage;
                tableRow.Controls.Add(tableCell);
                table.Controls.Add(tableRow);
                this.Controls.Add(table);
            }

            /// <summary>
            /// Reads the non-script sort request from the query string. Both the column key and the
            /// direction key, each suffixed with this grid's UniqueID, must be present. Otherwise
            /// the result is "" and the direction field is left unchanged.
            /// </summary>
            private string evaluateSortingCondition()
            {
                string strSurroundingLink = "";
                if (Page.Request.QueryString["SortColumn"+this.UniqueID] != null  && 
                    Page.Request.QueryString["SortDirection"+this.UniqueID] != null) 
                {
                    string sortColumn = Page.Request.QueryString["SortColumn"+this.UniqueID];	
                    // Stored in the field so the header links built later can reverse it.
                    requestedSortingDirection = Page.Request.QueryString["SortDirection"+this.UniqueID];
                    strSurroundingLink = this.buildSortExpression(sortColumn, requestedSortingDirection);					
                }
                return strSurroundingLink;
            }

            /// <summary>
            /// Turns a requested column and direction into a DataView.Sort expression, or "" when
            /// anything is invalid. Trimming and lower-casing make ("Amount", " DESC ") give
            /// "Amount desc", while ("Amount", "up") or an unknown column give "".
            /// </summary>
            private string buildSortExpression(string column, string direction)
            {
                // Also returns "" when there is no view or table, so callers need not check those
                // first.
                if (column == null || column == "" || direction == null || this.dataView == null || this.dataView.Table == null)
                    return "";
                if (!this.dataView.Table.Columns.Contains(column))
                    return "";
                string dir = direction.Trim().ToLower();
                if (dir != "asc" && dir != "desc")
                    return "";
                return column + " " + dir;
            }

            /// <summary>
            /// Returns the keys of defined columns that do not name a table column. Iterating the
            /// Columns property means no definitions yields an empty array.
            /// </summary>
            private string[] checkDataKeys()
            {
                ArrayList failures = new ArrayList();
                foreach (DataGridColumn column in this.Columns)
                {
                    try
                    {
                        // The name indexer of DataColumnCollection returns null for an unknown
                        // column; any other exception is caught and the key is counted as a
                        // failure too.
                        if (this.dataView.Table.Columns[column.Key] == null)
                        {
                            failures.Add(column.Key);
                        }
                    }
                    catch
                    {
                        failures.Add(column.Key);
                    }

                }
                // Copied into a string array so the caller can test Length and list the keys.
                string[] keyArray = new string[failures.Count];
                for (int i = 0; i < failures.Count; i++)
                {
                    keyArray[i] = Convert.ToString(failures[i]);
                }
                return keyArray;
            }
        #endregion
        #region Instance Member Variables
            private bool _javaScriptEnabled;
            /// <summary>
            /// Null until set; the NoItemMessage getter then returns the built-in text.
            /// </summary>
            private string noItemMessage;
            private bool _showHeader = true;
            private bool _enableSorting;
            /// <summary>
            /// Last sort direction read from the request; "" until the query string or a posted
            /// hidden field supplies one.
            /// </summary>
            private string requestedSortingDirection = "";
            private string _cellSpacing = "0";
            private string _cellPadding = "0";
            private string _cssClass = "DataGrid";
            private string _headerStyle = "DataGridHeaderStyle";
            private string _itemStyle = "DataGridItemStyle";
            private string _alternatingItemStyle = "DataGridAlternatingItemStyle";
            private string _highlightStyle = "DataGridHighLightStyle";
            private string _linkStyle = "DataGridLinkStyle";
            private string _href;
            /// <summary>
            /// Null until Columns is read or CreateControlHirarchy generates definitions.
            /// </summary>
            private DataGridColumnCollection _columns = null;
            private UrlParameterCollection _queryParameters = null;
            protected string _property = null;
            protected string _reportControl = null;
            /// <summary>
            /// Replaced on each DataBind; buildTable and buildSortExpression read it.
            /// </summary>
            private DataView dataView = null;
            protected IReportControl iReportControl = null;
            /// <summary>
            /// Base inline style for body cells; CreateControlHirarchy appends alignment and cursor
            /// parts to it.
            /// </summary>
            private string itemStyle = "border-left:solid 1px #CCCCCC; white-space: nowrap; border-bottom:solid 1px #CCCCCC; padding-left: 3px; padding-right: 3px; padding-bottom: 1px; padding-top: 1px;";
            private string headerStyle = "border-left:solid 1px #CCCCCC; padding-left: 3px; padding-right: 3px; padding-bottom: 1px; padding-top: 1px;";
            /// <summary>
            /// Same as the body style plus a right border, used only for the last column.
            /// </summary>
            private string itemStyleLastCell = "border-left:solid 1px #CCCCCC; white-space: nowrap; border-bottom:solid 1px #CCCCCC; padding-left: 3px; padding-right: 3px; padding-bottom: 1px; padding-top: 1px; border-right: solid 1px #cccccc;";
            /// <summary>
            /// Header variant of the last-column style with a right border; it has no bottom border
            /// and no nowrap.
            /// </summary>
            private string headerStyleLastCell = "border-left:solid 1px #CCCCCC; border-right:solid 1px #CCCCCC; padding-left: 3px; padding-right: 3px; padding-bottom: 1px; padding-top: 1px;";
        #endregion
    }
}
