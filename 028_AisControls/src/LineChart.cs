/*
 * Line chart control that takes its data from a report control on the same page. OnLoad finds the
 * report control by ID and subscribes to its DataChanged event. When that event fires, DataBind
 * reads the report's XML and evaluateDataBindings turns the Property/Key values into doubles and
 * the labels into strings. CreateControlHirarchy then builds a Charting.LineChart from the size,
 * markings and shared config. Render draws the chart to bytes, caches them under ChartUniqueID,
 * and writes an image whose URL carries that ID.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Charting;
using AisControls.Base;
using AisControls.Helpers;

namespace AisControls
{
    [ToolboxBitmap(typeof(LineChart), "LineChart.ico")]
	public class LineChart : AisControls.Base.SimpleBaseChart
	{
        private double[] values;
        private string[] signing;

        private System.Web.UI.WebControls.Image _image;
        
        private Charting.LineChart lineChart;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The report control is looked up through Page.FindControl with the ReportControl ID,
            // so that ID must be reachable from the page's naming container.
            if (this._property == null || this._reportControl == null)
                throw new Exception("Both Property and DataProvider must be set.");
            else
            {
                iReportControl = this.Page.FindControl(this._reportControl) as IReportControl;
                if (iReportControl == null)
                    throw new Exception("ReportControl " + this._reportControl + " not found.");
                iReportControl.DataChanged += new EventHandler(iReportControl_DataChanged);
            }
        }

        void iReportControl_DataChanged(object sender, EventArgs e)
        {
            DataBind();
        }

        public override void DataBind()
        {
            // ChildControlsCreated makes binding happen once; later DataBind calls, including
            // further DataChanged events, keep the existing chart.
            if (ChildControlsCreated)
                return;
            base.OnDataBinding(EventArgs.Empty);
            Controls.Clear();

           
            aisDocument = iReportControl.XmlAisDocument;

            // A missing data path ends binding without a chart, and Render then writes nothing
            // because lineChart stays null.
            if (XmlHelper.ResolveDataMember(aisDocument, _property, _key)== null)
                return;

            CreateControlHirarchy();


            ChildControlsCreated = true;
        }

		protected virtual void CreateControlHirarchy()
		{
			Controls.Clear();
            evaluateDataBindings();

            if (this.Width.Value == 0 || this.Height.Value == 0)
                throw new ErrorHandling.ChartConfigurationExeption("One of the mandatory size properties are not set");

            //--- validating plausible data bindings
            if (values.Length == 1) return;

			_image = new System.Web.UI.WebControls.Image();
			_image.Width = this.Width;
			_image.Height = this.Height;

            lineChart = new Charting.LineChart(Convert.ToInt32(this.Width.Value), 
                                                Convert.ToInt32(this.Height.Value), 
                                                this.MarkingX, 
                                                this.MarkingY, 
                                                signing, 
                                                values, 
                                                this.config);
		}

		protected override void Render(HtmlTextWriter writer)
		{
            if (lineChart == null) return;
            byte[] buffer = lineChart.Execute();
            InsertIntoCache(buffer);

			// The cache key travels in the UniqueID query parameter, so a request for the image
			// URL can find the bytes InsertIntoCache just stored.
			_image.ImageUrl = this.ImagePath + "?UniqueID=" + this.ChartUniqueID;

            if(_image != null)
                _image.RenderControl(writer);

			base.Render(writer);
		}

        private void evaluateDataBindings()
        {
            ArrayList postArray;
            try
            {
                //get data
                postArray = XmlHelper.ResolveDataMember(aisDocument, this._property, this._key);

                //convert to double
                values = DataHelpers.ConvertToDoubleArray(postArray);
            }
            catch { throw new ErrorHandling.ChartConfigurationExeption("An Exception occured while trying to convert the data. Check your DataSource, DataMember and DataKeyMember - Values"); }
            
            // Labels come either from the fixed SigningX list or from SigningProperty/SigningKey,
            // not from both.
            if (this.SigningX != null && _signingKey != null) throw new Exception("An Exception occured while trying to evaluate your data definitions. You defined dublicate data-sources for one property");
            try
            {
                //xSigning
                if (this.SigningX != null)
                    signing = BasicHelper.Split(this.SigningX, ';');

                if (_signingKey != null)
                {
                    postArray = XmlHelper.ResolveDataMember(aisDocument, this._signingProperty, this._signingKey);
                    signing = DataHelpers.ConvertToStringArray(postArray);
                }
            }
            catch { throw new ErrorHandling.ChartConfigurationExeption("An Exception occured while trying to convert the signing-definintions you made"); }
        }

        
	}
}
