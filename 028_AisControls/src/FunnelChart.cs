using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using AisControls.Base;
using AisControls.Data.Collections;
using AisControls.Helpers;
namespace AisControls
{
	/// <summary>
	/// Composes the Control AisFunnelChart that can be used on WebForms.
	/// </summary>
	[ToolboxBitmap(typeof(FunnelChart),"FunnelChart.ico")]
	public class FunnelChart : AisControls.Base.BaseChart
	{
		/// <summary>
		/// Draws a funnel image from report values and serves it through the chart image cache.
		/// </summary>
		private string[] legendArray;
		private double[] values;
		SolidBrush[] brushes;
		#region Private Properties
		private string _appendix;
		private string _legend;
		private string _legendKey;
		private string _legendProperty;
		private System.Web.UI.WebControls.Image _image;
		private Charting.FunnelChart funnelChart;
		private Charting.Configuration.ComplexChartConfiguration config = new Charting.Configuration.ComplexChartConfiguration();	
		private ColorCollection _funnelColors;
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets or sets the name of the property.
		/// </summary>
		[Category("DataBinding"), DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string LegendProperty
		{
			get{return _legendProperty;}
			set{_legendProperty=value;}
		}
		/// <summary>
		/// Gets or sets the key where the datamembers are encoded.
		/// </summary>
		[Category("DataBinding"), DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string LegendKey
		{
			get{return _legendKey;}
			set{_legendKey=value;}
		}
		/// <summary>
		/// Gets or sets the appendix of the values.
		/// </summary>
		[Category("Signing"), DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Appendix
		{
			get{return _appendix;}
			set{_appendix=value;}
		}
		/// <summary>
		/// Gets or sets the signing.
		/// </summary>
		[Category("Signing"), DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Legend
		{
			get{return _legend;}
			set{_legend=value;}
		}
		/// <summary>
		/// Gets or sets the color of the even values.
		/// </summary>
		[Category("Appearance"), DefaultValue("")]
		[TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color EvenColor
		{
			get{return config.EvenColor.Color;}
			set{config.EvenColor.Color=value;}
		}
		/// <summary>
		/// Gets or sets the color of the odd values.
		/// </summary>
		[Category("Appearance"), DefaultValue("")]
		[TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color OddColor
		{
			get{return config.OddColor.Color;}
			set{config.OddColor.Color=value;}
		}		
		/// <summary>
		/// Gets or sets the colors of the funnel pies.
		/// </summary>
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ColorCollection FunnelColors
		{
			get{
				if (_funnelColors==null)
				{
					_funnelColors = new ColorCollection();
				}
				return _funnelColors;
			}
		}		
		#endregion
		#region Protected Methods
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad( e );
			// Both the data path and the report control id are required before the report control
			// can be looked up.
			if (_property==null || _reportControl==null)
			{
				throw new Exception("Both Property and DataProvider must be set.");
			}
			// Get a reference to the data-bound control.
			iReportControl = Page.FindControl(_reportControl) as IReportControl;
			if (iReportControl==null)
			{
				throw (new Exception("ReportControl " + _reportControl + " not found."));
			}
			// Attach an event handler.
			iReportControl.DataChanged+=new EventHandler(iReportControl_DataChanged);
		}

		/// <summary>
		/// Handles the event of the report control (such as ReportForm) indicating that data have been changed.
		/// </summary>
		private void iReportControl_DataChanged(object sender,EventArgs e)
		{
			DataBind();
		}
		/// <summary>
		/// Causes the control to bind to a data source.
		/// </summary>
		public override void DataBind()
		{
			// Binding happens once per request; later change events are ignored.
			if (ChildControlsCreated)
			{
				return;
			}
			base.OnDataBinding(EventArgs.Empty);
			Controls.Clear();
			aisDocument=iReportControl.XmlAisDocument;
			// If the data member does not resolve, no children are built and the flag stays unset,
			// so a later DataChanged can retry.
			if (XmlHelper.ResolveDataMember(aisDocument, _property, _key)==null)
			{
				return;
			}
			CreateControlHirarchy();
			ChildControlsCreated=true;
		}
		/// <summary>
		/// Creates the Control Hirarchy.
		/// </summary>
		protected virtual void CreateControlHirarchy()
		{
			Controls.Clear();
			evaluateDataBindings();
			// Width and Height are required because they size the bitmap in pixels.
			if (Width.IsEmpty || Height.IsEmpty)
				throw new Exception("One of the mandatory size properties are not set");
			// A single value produces no chart; funnelChart stays null and Render outputs nothing.
			if (values.Length==1)
			{
				return;
			}
			_image=new System.Web.UI.WebControls.Image();
			_image.Width=Width;
			_image.Height=Height;			
			funnelChart=new Charting.FunnelChart(Convert.ToInt32(Width.Value),Convert.ToInt32(Height.Value),values,legendArray,_appendix,brushes, config);
		}
		/// <summary>
		/// Renders the control on the client side.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			// No chart was built, either because binding returned early or because there was only
			// one value.
			if (funnelChart==null)
			{
				return;
			}
			byte[] imageArray=funnelChart.Execute();
			// The image bytes go into the cache first, so the URL below can fetch them by
			// ChartUniqueID.
			InsertIntoCache(imageArray);
			_image.ImageUrl = ImagePath + "?UniqueID=" + ChartUniqueID;
			if (_image != null)
			{
				_image.RenderControl(writer);
			}
			base.Render(writer);
		}
		#endregion
		#region Private Methods
		private void evaluateDataBindings()
		{
			System.Collections.ArrayList arrayList;
			try
			{
				arrayList=XmlHelper.ResolveDataMember(aisDocument, _property, _key);
				values=DataHelpers.ConvertToDoubleArray(arrayList);
			}
			catch (Exception e)
			{
				throw new ErrorHandling.ChartConfigurationExeption("An Exception occured while trying to convert the data. Check your DataSource, DataMember and DataKeyMember - Values",e);
			}
			// A literal Legend and a data-bound legend are exclusive; setting either LegendKey or
			// LegendProperty with Legend throws.
			if (_legend!=null)
			{
				if (_legendKey!=null || _legendProperty!=null)
				{
					throw new ErrorHandling.ChartConfigurationExeption("An Exception occured while trying to evaluate your data definitions. You defined dublicate data-sources for one property");
				}
			}
			try
			{
				// The literal legend is split on ';', e.g. "Leads;Deals" gives two labels; the
				// data-bound legend needs both LegendProperty and LegendKey.
				if (_legend!=null)
				{
					legendArray=BasicHelper.Split(_legend,';');
				}
				else if (_legendProperty!=null && _legendKey!=null)
				{
					arrayList=XmlHelper.ResolveDataMember(aisDocument, _legendProperty,_legendKey);
					legendArray=DataHelpers.ConvertToStringArray(arrayList);
				}
			}
			catch (Exception e)
			{
				throw new ErrorHandling.ChartConfigurationExeption("An Exception occured while trying to convert the signing-definintions you made",e);
			}
			try
			{
				// The funnel colors are read from the field, so they stay null if FunnelColors was
				// never accessed.
				brushes=GraphicHelper.ColorCollectionToBrushes(_funnelColors);
			}
			catch (Exception e)
			{
				throw new ErrorHandling.ChartConfigurationExeption("An Exception occured while trying to convert the color-definintions you made",e);
			}
		}
		#endregion		
	}
}
