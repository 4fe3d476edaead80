using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Charting;
using Charting.Configuration;
using System.Drawing.Design;
using AisControls.Data.Collections;
using AisControls.Data;
using AisControls.Base;
using AisControls.Helpers;
using AisControls.ErrorHandling;

namespace AisControls
{
    /// <summary>
    /// Summary description for BarChart.
    /// </summary>
    [ToolboxBitmap(typeof(BarChart), "BarChart.ico")]
    [System.Web.UI.ParseChildren(true), System.Web.UI.PersistChildren(false)]
    public class BarChart : SimpleBaseChart
    {
        private Color _oddColor = Color.Empty;
        private Color _evenColor = Color.Empty;
        /// <summary>
        /// EvenColor and OddColor read and write straight through this object, so the chart draws
        /// with whatever colors it holds when the hierarchy is created.
        /// </summary>
        ComplexChartConfiguration config = new ComplexChartConfiguration();
        
        /// <summary>
        /// Gets or sets the even columns color
        /// </summary>
        [Category("Appearance"), 
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), 
        DefaultValue(""), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color EvenColor
        {
            get {
                return config.EvenColor.Color;
            }
            set
            {
                config.EvenColor.Color = value;
            }
        }

        /// <summary>
        /// Gets or sets the odd columns color
        /// </summary>
        [Category("Appearance"), 
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), 
        DefaultValue(""), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color OddColor
        {
            get {
                return config.OddColor.Color;
            }
            set
            {
                config.OddColor.Color = value;
            }
        }
        private ColorCollection _barColors;
        [Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true)]
        public ColorCollection BarColors
        {
            get
            {
                // Created on first access so the markup inner property can fill it;
                // evaluateDataBindings reads the field directly, so it stays null there if this
                // getter was never called.
                if (_barColors == null) _barColors = new ColorCollection();
                return _barColors;
            }
        } 

        /// <summary>
        /// Filled by evaluateDataBindings and handed together to Charting.BarChart when the
        /// hierarchy is created.
        /// </summary>
        private double[] values;
        private string[] signing;
        private SolidBrush[] brushes;

        /// <summary>
        /// Called in EarlyControl lifecycle phase
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            //must be called to process all internal functions
            base.OnLoad(e);
            //Tests if datasource and column Attribute are specified
            if (_property == null || _reportControl == null) throw new Exception("Both Property and DataProvider must be set.");

            //looks for the data provider name and binds the events the chart consumes 
            iReportControl = Page.FindControl(_reportControl) as IReportControl;
            // Page.FindControl looks only in the page's own naming container, so a report control
            // nested inside another naming container is not found here.
            if (iReportControl == null) throw new Exception(string.Format("ReportControl {0} not found.",_reportControl));

            // Every DataChanged from the report control leads to a DataBind of this chart.
            iReportControl.DataChanged += new EventHandler(iReportControl_DataChanged);
        }

        void iReportControl_DataChanged(object sender, EventArgs e)
        {
            DataBind();
        }


        /// <summary>
        /// Called by .Net before the ControlHierarchy is rendered
        /// </summary>
        public override void DataBind()
        {
            //creates a new control hierachy since data may have changed since last rendering

            //Prevents the method from execution anything if it already got called
            if (base.ChildControlsCreated) return;

            //Fires the databinding event of all base classes and all controls inherit from
            OnDataBinding(EventArgs.Empty);

            //Removes all child controls if this method was called before
            Controls.Clear();

            //Sets the column data for this instance
            aisDocument = iReportControl.XmlAisDocument;

            //do not render the Control if no data is available
            if (XmlHelper.ResolveDataMember(aisDocument, this._property, this._key) == null) return;

            //Create new control hierarchy
            CreateControlHirarchy();

            // Set only after a hierarchy was built, so a call that found no data leaves it false
            // and a later DataBind tries again.
            ChildControlsCreated = true;
        }

        protected virtual void CreateControlHirarchy()
        {
            // DataBind also clears the controls, but this method is virtual and protected, so it
            // clears again for callers that reach it directly.
            Controls.Clear();

            evaluateDataBindings();

            // Checked after the data is converted, so a data or label error is reported before a
            // size error.
            if (Width.Value == 0 || Height.Value == 0) throw new ChartConfigurationExeption(AisControlsException.WidthOrHeightException);

            // With a single value no chart is built, so Render writes nothing unless a chart was
            // created earlier.
            if (values.Length == 1) return;

            _image = new System.Web.UI.WebControls.Image();
           
            //Set Style property
            _image.Width = Width;
            _image.Height = Height;

            // Width.Value is a double; Convert.ToInt32 rounds half to even, so 200.5 becomes 200
            // pixels.
            barChart = new Charting.BarChart(Convert.ToInt32(Width.Value), Convert.ToInt32(Height.Value), this.MarkingX, this.MarkingY, signing, values, brushes, config);
        }

        System.Web.UI.WebControls.Image _image = null;
        Charting.BarChart barChart = null;

        protected override void Render(HtmlTextWriter writer)
        {
            // No chart exists when there was no data or only one value, and then nothing is
            // written at all.
            if (barChart == null) return;

            // The image is drawn again on each render and cached, and the tag points to ImagePath,
            // which is given this chart's UniqueID.
            byte[] imageContent = barChart.Execute();
            InsertIntoCache(imageContent);
            _image.ImageUrl = ImagePath + "?UniqueID=" + ChartUniqueID;
            
            if (_image != null) _image.RenderControl(writer);

            base.Render(writer);
        }
        
        #region Helper Methodss
        private void evaluateDataBindings()
        {
            ArrayList columnInfo;

            try
            {
                columnInfo = XmlHelper.ResolveDataMember(this.aisDocument, this._property, this._key);
                this.values = DataHelpers.ConvertToDoubleArray(columnInfo);
            }
            catch (Exception e)
            {
                // Wrapped so the message names the data source settings instead of the raw
                // conversion error.
                throw new ChartConfigurationExeption(AisControlsException.DataSourceConversion, e);
            }

            // Labels may come from SigningX or from the signing key, never from both.
            if (this.SigningX != null && this._signingKey != null) throw new ChartConfigurationExeption(AisControlsException.DublicateDataSourceDefinition);

            try
            {
                // When neither source is set, signing keeps its earlier value, which is null on a
                // new instance.
                if (this.SigningX != null)
                {
                    this.signing = BasicHelper.Split(this.SigningX, ';');
                }
                else if (this._signingProperty != null && this._signingKey != null)
                {
                    columnInfo = XmlHelper.ResolveDataMember(this.aisDocument, this._signingProperty, this._signingKey);
                    this.signing = DataHelpers.ConvertToStringArray(columnInfo);
                }
            }
            catch (Exception e)
            {
                throw new ChartConfigurationExeption(AisControlsException.SigningConversion, e);
            }

            try
            {
                // A null collection reaches here whenever BarColors was never read.
                this.brushes = GraphicHelper.ColorCollectionToBrushes(this._barColors);
            }
            catch (Exception e)
            {
                throw new ChartConfigurationExeption(AisControlsException.ColorConversion, e);
            }
        }

        #endregion
    }
}
