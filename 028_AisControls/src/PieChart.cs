using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using AisControls.Base; 
using AisControls.Helpers;
using AisControls.Data.Collections;
using AisControls.ErrorHandling;

namespace AisControls
{
	/// <summary>
	/// Pie chart image filled from report XML; only Width sets the size, and the image is served
	/// from the cache under ImagePath.
	/// </summary>
	[ToolboxBitmap(typeof(AisControls.PieChart), "PieChart.ico")]
	[PersistChildren(false)]
	[ParseChildren(true)]
	public class PieChart : BaseChart
	{
		#region Chart predefined Size
		/// <summary>
		/// Do not use this property. It is hided and only here to be
		/// inherited from SimpleBaseChart
		/// </summary>
		[Browsable(false)]
		new private Unit Height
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

		#region Legend Properties

		/// <summary>
		/// Semicolon sepperated List of BarNames for Legend (Signing). Its the same as Signing
		/// </summary> 
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Signing")]
		public string Legend
		{
			get { return this._legend; }
			set { this._legend = value; }
		}

		/// <summary>
		/// Property of the DataSource that should be bound to LegendProperty for this Chart (Signing/Legend) 
		/// </summary> 
		[Category("DataBinding")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string LegendProperty
		{
			get { return _legendProperty; }
			set { _legendProperty = value; }
		}

		/// <summary>
		/// The Key to the Property of the DataSource that should be bound to SigningKey for this Chart (Signing/Legend) 
		/// </summary>
		[Category("DataBinding")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string LegendKey
		{
			get { return _legendKey; }
			set { _legendKey = value; }
		}

		#endregion

		#region Chart Colors

		/// <summary>
		/// The colors of the pie segments
		/// </summary> 
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content )]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public AisControls.Data.Collections.ColorCollection PieColors
		{
			get
			{
				if (_pieColors == null)
				{
					// Created on first access so the designer and the page parser can add inner
					// colour items.
					_pieColors =  new AisControls.Data.Collections.ColorCollection();
				}
				return _pieColors;
				
			}
		}
		#endregion

		#region Private (internal) Properties

		private string _legend;
		private string _legendKey;
		private string _legendProperty;
		private ColorCollection _pieColors;
		#endregion

		#region OnLoad, OnDataBind, CreateControlHirarchy
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Check for DataProvider
			if (this._property == null | this._reportControl == null)
			{
				throw new Exception("Both Property and DataProvider must be set.");
			}

			// search ReportControl
			this.iReportControl = this.Page.FindControl(_reportControl) as IReportControl;

			if (this.iReportControl == null)
			{
				throw new Exception("ReportControl " + _reportControl + " not found.");
			}

			iReportControl.DataChanged += new EventHandler(iReportControl_DataChanged);
		}

		private void iReportControl_DataChanged(object sender, EventArgs e)
		{
			this.DataBind();
		}

		public override void DataBind()
		{

			// don't do any work if we don't have to
			if (this.ChildControlsCreated)
			{
				return;
			}

			// raise the databinding event
			base.OnDataBinding(EventArgs.Empty);

			// remove any existing child controls
			this.Controls.Clear();


			// get the XmlAIS document
			aisDocument = this.iReportControl.XmlAisDocument;

			//check if there is data in the XmlDocument
			if (XmlHelper.ResolveDataMember(this.aisDocument, _property, _key) == null)
				return;

			// create the control hierarchy
			CreateControlHirarchy();

			// Mark the child controls as being created
			this.ChildControlsCreated = true;
		}

		protected virtual void CreateControlHirarchy()
		{
			//clear all the child controls
			this.Controls.Clear();

			//Evaluate the data bindings
			evaluateDataBindings();

			// Only Width is required here; Height is never checked.
			if (Width.Value == 0)
			{
				throw new ChartConfigurationExeption("One of the mandatory size properties are not set");
			}

			// A single value gives no chart; pieChart stays null and Render outputs nothing.
			if (values.Length == 1)
				return;

			#region Start and End
			this._image = new System.Web.UI.WebControls.Image();
			this._image.Width = this.Width;
			
			//create the graphic behind
			pieChart = new Charting.PieChart(Convert.ToInt32(this.Width.Value), values, legend, brushes, config);
			#endregion

		}
		#endregion

		#region OnRender

		protected override void Render(HtmlTextWriter writer)
		{
			byte[] imageAsByte;

			if (pieChart == null)
				return;

			//Create the Image and save it in the Cache with a Unique Id
			imageAsByte = pieChart.Execute();
			// The image bytes are cached before the URL that points at them is set.
			InsertIntoCache(imageAsByte);

			//Make the link to the Image in the _image webcontrol
			this._image.ImageUrl = this.ImagePath + "?UniqueID=" + this.ChartUniqueID;

			if (this._image != null)
				this._image.RenderControl(writer);

			base.Render(writer);
		}
		#endregion

		#region private methods

		private void evaluateDataBindings()
		{

			ArrayList nl;

			#region Data (Y-Values)

			try
			{
				nl = XmlHelper.ResolveDataMember(this.aisDocument, this._property, this._key );
				values = DataHelpers.ConvertToDoubleArray(nl);
			}
			catch (Exception ex)
			{
				throw new ChartConfigurationExeption("An Exception occured while trying to convert the data. Check your DataSource, DataMember and DataKeyMember - Values", ex);
			}
			#endregion
			#region Colors
			try
			{
				// Without any PieColors the brushes are null.
				brushes = GraphicHelper.ColorCollectionToBrushes(this._pieColors);
			}
			catch (Exception ex)
			{
				throw new ChartConfigurationExeption("An Exception occured while trying to convert the color-definintions you made", ex);
			}
			#endregion
			#region Legend

			// The literal Legend excludes both LegendKey and LegendProperty; setting either beside
			// it throws.
			if (this._legend != null)
			{
				if ((this._legendKey != null || this._legendProperty != null))
				{
					throw new ChartConfigurationExeption("An Exception occured while trying to evaluate your data definitions. You defined dublicate data-sources for one property");
				}
			}

				try
			{
				if (this._legend != null)
				{
					legend = BasicHelper.Split(this._legend, ';');
				}
				else if (this._legendProperty != null & this._legendKey != null)
				{
					nl = XmlHelper.ResolveDataMember(this.aisDocument, this._legendProperty, this._legendKey);

					legend = DataHelpers.ConvertToStringArray(nl);
				}
			}
				catch (Exception ex)
			{
					throw new ChartConfigurationExeption("An Exception occured while trying to convert the Legend-definintions you made", ex);
			}

			#endregion

		}

		#endregion

		#region Controls
		private Charting.PieChart pieChart;

		private System.Web.UI.WebControls.Image _image;
		#endregion

		#region Datamember


		double[] values;
		string[] legend;
		SolidBrush[] brushes;

		#endregion
	}
}
