/*
 * Web control that draws a 3D bar chart as an image served from the cache. OnLoad finds the report
 * control named by _reportControl and subscribes to its DataChanged event. DataBind then takes
 * that control's XML document, and CreateControlHirarchy turns the resolved data into values,
 * labels and brushes and builds a Charting.BarChart3D. Render asks that chart for its bytes,
 * stores them with InsertIntoCache and points an Image control at ImagePath with a ChartUniqueID
 * query. EvenColor and OddColor write into config, which is handed to the chart constructor, so
 * they must be set before data binding.
 */
using System;
using System.Collections;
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
	[ParseChildren(true)]
	[PersistChildren(false)]
	[ToolboxBitmap(typeof(AisControls.BarChart3D), "BarChart3D.ico")]
	public class BarChart3D : SimpleBaseChart
	{
		private Color _oddColor = Color.Empty;
		private Color _evenColor = Color.Empty;

		/// <summary>
		/// Passed to the chart constructor; EvenColor and OddColor read and write its colour
		/// entries rather than a field of this class.
		/// </summary>
		private Charting.Configuration.ComplexChartConfiguration config = new Charting.Configuration.ComplexChartConfiguration();
		
		private ColorCollection _barColors;

		#region BarChart3D Config Properties

		/// <summary>
		/// The Even Color of the Bars
		/// </summary>
		[DefaultValue("")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[TypeConverter(typeof(WebColorConverter))]
		public Color EvenColor
		{
			get { return config.EvenColor.Color; }
			set { config.EvenColor.Color = value; }
		}

		[TypeConverter(typeof(WebColorConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Appearance")]
		[DefaultValue("")]
		public Color OddColor
		{
			get { return  config.OddColor.Color; }
			set { config.OddColor.Color = value; }
		}

		#endregion

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content )]
		[NotifyParentProperty(true)]
		public ColorCollection BarColors
		{
			// Created on first access so markup can add inner ChartColor items;
			// evaluateDataBindings reads _barColors directly, so when this property was never
			// touched, null reaches ColorCollectionToBrushes and brushes becomes null.
			get
			{
				if (this._barColors == null)
					this._barColors = new ColorCollection();

				return _barColors;
			}


		}

		#region OnLoad, OnDataBind, CreateControlHirarchy
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Check for DataProvider
			if (this._property == null | this._reportControl == null)
			{
				// Reached when either _property or _reportControl is null; the single | evaluates
				// both tests before the page lookup is tried.
				throw new Exception("Both Property and DataProvider must be set.");
			}

			// search ReportControl
			this.iReportControl = this.Page.FindControl(_reportControl) as IReportControl;

			if (this.iReportControl == null)
			{
				throw new Exception("ReportControl " + _reportControl + " not found.");
			}

			// Each DataChanged event calls DataBind, which does nothing once ChildControlsCreated
			// is true.
			iReportControl.DataChanged += new EventHandler(iReportControl_DataChanged);
		}

		private void iReportControl_DataChanged(object sender, EventArgs e)
		{
			this.DataBind();
		}

		/// <summary>
		/// Builds the chart at most once. When ResolveDataMember finds no data it returns without
		/// setting ChildControlsCreated, so a later call tries again; after a successful build
		/// every further call returns at once.
		/// </summary>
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
			if (XmlHelper.ResolveDataMember(this.aisDocument, _property, _key ) == null)
				return;

			// create the control hierarchy
			CreateControlHirarchy();

			// Mark the child controls as being created
			this.ChildControlsCreated = true;
		}


		/// <summary>
		/// Bindings are evaluated before the size check, so data and colour conversion errors
		/// surface first; Width and Height must both be non-zero.
		/// </summary>
		protected virtual void CreateControlHirarchy()
		{
			//clear all the child controls
			this.Controls.Clear();

			//Evaluate the data bindings
			evaluateDataBindings();


			//First check for the existing of the configuration data (dimentions)
			if (this.Width.Value == 0 | this.Height.Value == 0)
			{
				throw new ChartConfigurationExeption("One of the mandatory size properties are not set");
			}


			// With exactly one value the method returns here, before the image and chart are made,
			// so barChart3D stays null and Render writes nothing.
			if (values.Length == 1)
				return;

			#region Start and End
			// The Image control gets the same Width and Height that size the chart bitmap.
			this._image = new System.Web.UI.WebControls.Image();
			this._image.Height = this.Height;
			this._image.Width = this.Width;

			//create the graphic behind
			barChart3D = new Charting.BarChart3D(Convert.ToInt32(this.Width.Value), Convert.ToInt32(this.Height.Value), this.MarkingX, this.MarkingY, signing, values, brushes,config);
			#endregion

		}
		#endregion

		#region OnRender

		protected override void Render(HtmlTextWriter writer)
		{
			byte[] imageAsByte;

			// Without a built chart the method returns before base.Render, so neither the image
			// nor any child output appears.
			if (barChart3D == null)
				return;

			//Create the Image and save it in the Cache with a Unique Id
			imageAsByte = barChart3D.Execute();
			// The URL below carries ChartUniqueID in its UniqueID query parameter; with ImagePath
			// "Chart.aspx" it becomes "Chart.aspx?UniqueID=" followed by that id.
			InsertIntoCache(imageAsByte);

			//Make the link to the Image in the _image webcontrol
			this._image.ImageUrl = this.ImagePath + "?UniqueID=" + this.ChartUniqueID;

			if (this._image != null)
				this._image.RenderControl(writer);

			base.Render(writer);
		}
		#endregion

		#region private methods

		
		/// <summary>
		/// Fills values, signing and brushes in that order; each conversion failure is rethrown as
		/// ChartConfigurationExeption with the original exception as inner exception.
		/// </summary>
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
			#region Signing (X-Values)
			// Only SigningX together with _signingKey is rejected; SigningX with just
			// _signingProperty passes, and SigningX then wins in the branch below.
			if (this.SigningX != null && this._signingKey != null)
				throw new Exception("An Exception occured while trying to evaluate your data definitions. You defined dublicate data-sources for one property");

			try
			{
				// When neither SigningX nor both signing property and key are set, signing keeps
				// whatever an earlier call left in it.
				if (this.SigningX != null)
				{
					signing = BasicHelper.Split(SigningX, ';');
				}
				else if (this._signingProperty != null & this._signingKey != null)
				{
					nl = XmlHelper.ResolveDataMember(this.aisDocument, _signingProperty, _signingKey);

					signing = DataHelpers.ConvertToStringArray(nl);

				}
			}
			catch (Exception ex)
			{
				throw new ChartConfigurationExeption("An Exception occured while trying to convert the signing-definintions you made", ex);
			}
			#endregion
			#region Colors
			try
			{
				// A null _barColors gives a null brush array rather than an exception.
				brushes = GraphicHelper.ColorCollectionToBrushes(this._barColors);
			}
			catch (Exception ex)
			{
				throw new ChartConfigurationExeption("An Exception occured while trying to convert the color-definintions you made", ex);
			}

			#endregion

		}

		#endregion

		#region Controls
		/// <summary>
		/// Set only by CreateControlHirarchy; Render treats null here as nothing to draw.
		/// </summary>
		private Charting.BarChart3D barChart3D;

		private System.Web.UI.WebControls.Image _image;
		#endregion

		#region Datamember


		double[] values;
		string[] signing;
		SolidBrush[] brushes;

		#endregion
	}
}
