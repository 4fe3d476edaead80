/*
 * Renders a 3D pie chart image bound to a report control's XML document. OnLoad finds the
 * IReportControl by ID and subscribes to DataChanged, whose handler calls DataBind. DataBind
 * checks that data exists for Property and Key, and CreateControlHirarchy gathers values, brush
 * colors and legend texts before building a Charting.PieChart3D. Render runs the chart to image
 * bytes and stores them through InsertIntoCache. It then writes an image whose URL is the same
 * string used as the cache key.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web.UI;
using System.Web.UI.WebControls;
using AisControls.Base;
using AisControls.Data;
using AisControls.Data.Collections;
using AisControls.Designer;
using AisControls.ErrorHandling;
using AisControls.Helpers;
// Charting-relevant
using Charting;
using ChartConfiguration = Charting.Configuration.ChartConfiguration;


namespace AisControls
{
    // define toolbox icon
    [ToolboxBitmap(typeof(AisControls.PieChart3D), "PieChart3D.ico")]
    [ParseChildren(true),
    PersistChildren(false)]	
    public class PieChart3D : BaseChart
    {
        #region Properties

            #region Data Properties

                /// <summary>
                /// Slice colors, created empty on first access and turned into brushes by
                /// GraphicHelper.ColorCollectionToBrushes.
                /// </summary>
                [Category("Appearance")]
                [PersistenceMode(PersistenceMode.InnerProperty),
                DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
                NotifyParentProperty(true)]
                public ColorCollection PieColors 
                {
                    get
                    {
                        // Lazy creation means reading PieColors never returns null; the private
                        // field stays null while the property is never read.
                        if (this._pieColors == null)
                        {
                            this._pieColors = new ColorCollection();
                        }
                        return this._pieColors;
                    }
                }

            #endregion
            #region View Properties

                /// <summary>
                /// Fixed legend texts separated by ';'. It cannot be combined with LegendKey or
                /// LegendProperty; evaluateDataBindings throws if both kinds are set.
                /// </summary>
                [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
                    Category("Signing"),
                    DefaultValue("")]
                public string Legend
                {
                    get
                    {
                        return this._legend;
                    }
                    set
                    {
                        this._legend = value;
                    }
                }



            /// <summary>
            /// Together with LegendKey, selects legend texts from the report document; both must be
            /// set for that path to be used.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
            Category("DataBinding")]
            public string LegendProperty
            {
                get
                {
                    return this._legendProperty;
                }
                set
                {
                    this._legendProperty = value;
                }
            }

            /// <summary>
            /// Second half of the legend lookup; with only one of the two set and no Legend, the
            /// legend stays null.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
            Category("DataBinding")]
            public string LegendKey
            {
                get
                {
                    return this._legendKey;
                }
                set
                {
                    this._legendKey = value;
                }
            }

                #region InvisibleViewProperties

                    /// <summary>
                    /// Forwards to the base Height; sizing relies on Width alone, since only Width
                    /// is passed to the chart.
                    /// </summary>
                    [Browsable(false)]
                        private Unit Height
                        {
                            get
                            {
                                return base.Height;
                            }
                            set
                            {
                                base.Height = value;
                            }
                        }

            #endregion

            #endregion

        #endregion
  
        #region event Handlers
            /// <summary>
            /// Both Property and ReportControl must be set before the report control is located and
            /// its DataChanged event subscribed; Key is not checked here.
            /// </summary>
            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad (e);
                if (_property == null  || _reportControl == null )
                    throw new Exception("Both Property and DataProvider must be set.");
                // Page.FindControl searches the page's naming container, so the report control
                // must be reachable by its ID from there.
                iReportControl = Page.FindControl(_reportControl) as IReportControl;
                if (iReportControl == null )
                    throw new Exception("ReportControl " + _reportControl +" not found.");
                iReportControl.DataChanged +=new EventHandler(this.iReportControl_DataChanged);
            }

        /// <summary>
        /// The flag is not cleared here, so once the chart has been built a later DataChanged in
        /// the same request leaves it as it is.
        /// </summary>
        private void iReportControl_DataChanged(object sender, EventArgs e)
        {
            DataBind();  
        }
        #endregion
        #region Class Members
        /// <summary>
        /// Builds the chart once per request, guarded by ChildControlsCreated.
        /// </summary>
        public override void DataBind()
        {
            //only call this method if no childcontrols were created
            if (ChildControlsCreated)
                return;
            // Raises DataBinding for this control only, without binding child controls as
            // Control.DataBind does.
            base.OnDataBinding(EventArgs.Empty);
            // Clear any existing controls
            this.Controls.Clear();		
            //get AisDocument from iReportControl
            aisDocument = iReportControl.XmlAisDocument;	
            //check whetger property exists
            if (XmlHelper.ResolveDataMember(this.aisDocument, this._property, this._key) == null)
                return;
            // render controls
            CreateControlHirarchy();
            // Set only after building; if no data is found, the earlier return leaves the flag
            // false so a later DataBind can try again.
            ChildControlsCreated = true;
        }

        /// <summary>
        /// Collects the data, checks the width and creates the chart object that Render runs; with
        /// the chart field unset, Render writes nothing.
        /// </summary>
        protected virtual void CreateControlHirarchy()
        {
            Controls.Clear();
            // get data-properties from xmldocument
            evaluateDataBindings();
            // check size
            if (Width.Value == 0)
                throw new ChartConfigurationExeption("One of the mandatory size properties are not set");
            // A single value returns before building a chart, so no image is rendered for
            // one-slice data.
            if (values.Length == 1)
                return;
            // The image control is not added to Controls; Render draws it directly.
            _image = new System.Web.UI.WebControls.Image();
            // Only the numeric part of Width reaches the chart, rounded to an integer, whatever
            // the unit type; for example 300.6px gives 301. A Width of zero has already thrown
            // above.
            _image.Width = Width;
            //create the chart
            pieChart3D = new Charting.PieChart3D(Convert.ToInt32(Width.Value), values, legend, brushes, this.config);
        }

        /// <summary>
        /// Produces the image bytes on every render, caches them under ImagePath plus "?UniqueID="
        /// plus ChartUniqueID, and points the image at that same URL. Rendering waits until
        /// CreateControlHirarchy has set the chart object.
        /// </summary>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            if (this.pieChart3D == null)
                return;
            //create binary data
            byte[] chartBinaryData = pieChart3D.Execute();
            //put pieChart in cache
            InsertIntoCache(chartBinaryData);
            //set imageUrl of image control
            _image.ImageUrl = ImagePath + "?UniqueID=" + ChartUniqueID;
            if (_image != null)
                    _image.RenderControl(writer);
            // BaseChart's Render writes nothing, so this call adds no output.
            base.Render(writer);
        }

        /// <summary>
        /// Fills values, brushes and legend from the document and the properties. Every failure is
        /// rethrown as ChartConfigurationExeption with the original exception inside.
        /// </summary>
        private void evaluateDataBindings()
        {
            ArrayList xmlNodeList;

            // get values from xml-document, convert to doubles and put these values in an array
            try
            {
                // The same member lookup DataBind used for its existence check, now converted to a
                // double array.
                xmlNodeList = XmlHelper.ResolveDataMember(this.aisDocument, this._property, this._key);
                this.values = DataHelpers.ConvertToDoubleArray(xmlNodeList);
            }
            catch (Exception e)
            {
                throw new ChartConfigurationExeption("An Exception occured while trying to convert the data. Check your DataSource, DataMember and DataKeyMember - Values", e);
            }
			
            //put colors in color array
            try
            {
                // Brushes follow the order of PieColors.
                brushes = GraphicHelper.ColorCollectionToBrushes(this._pieColors);
            }
            catch(Exception e)
            {
                throw new ChartConfigurationExeption("An Exception occured while trying to convert the color-definintions you made", e);
            }

            // check which data-information for the data categories 
            // legend are defined by the developer
            if (this._legend != null) // legend is defined at design-time as a string
            {
                // Legend may come from only one source; the fixed string together with either
                // binding property is rejected.
                if (this._legendKey != null || this._legendProperty != null)
                    throw new ChartConfigurationExeption("An Exception occured while trying to evaluate your data definitions. You defined dublicate data-sources for one property");
            }

            // get the legend - both at design-time or retreived from the database
            try
            {
                // The fixed Legend string wins. Otherwise the legend is read from the document
                // only when both LegendProperty and LegendKey are set; if neither source applies,
                // the legend stays null.
                if (this._legend != null) // legend defined at design-time as a string
                    this.legend = BasicHelper.Split(this._legend, ';');
                // legend furnished by database by via xml-file	
                else if (this._legendProperty != null && this._legendKey != null)
                {
                    // get xml data-node from aisDocument
                    xmlNodeList = XmlHelper.ResolveDataMember(this.aisDocument, this._legendProperty, this._legendKey);
                    // convert xml to string and fill string-array
                    this.legend = DataHelpers.ConvertToStringArray(xmlNodeList);
                }
            }
            catch(Exception e)
            {
                throw new ChartConfigurationExeption("An Exception occured while trying to convert the Legend-definintions you made", e);
            }
		}
        #endregion
        #region InstanceMembers
            private string _legend;
            private string _legendKey;
            private string _legendProperty;
            private ColorCollection _pieColors = null;
            /// <summary>
            /// Values, legend and brushes are refilled by each evaluateDataBindings call and then
            /// passed to the chart constructor.
            /// </summary>
            private double[] values;
            private string[] legend;
            private SolidBrush[] brushes;    
            /// <summary>
            /// Created in CreateControlHirarchy and rendered directly by Render; it is not added to
            /// the Controls collection.
            /// </summary>
            private System.Web.UI.WebControls.Image _image;
            // Reference to chartlibrary
            private Charting.PieChart3D pieChart3D;
        #endregion
    }
}
