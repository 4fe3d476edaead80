/*
 * Abstract base for chart server controls that draw a chart as an image and hand it to the browser
 * through the ASP.NET cache. It stores the data-binding settings (the report control's ID,
 * Property and Key) for subclasses to use. Size and appearance properties write straight into the
 * shared config object, which subclasses pass to the chart renderer. A subclass renders the image
 * bytes, stores them with InsertIntoCache under ChartUniqueID, and points an image at ImagePath
 * with that ID. Whatever serves ImagePath can then read the bytes back from the cache.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Xml;
using AisControls.Designer;

namespace AisControls.Base
{
    public abstract class BaseChart : Control, INamingContainer
    {
        /// <summary>
        /// Sliding cache lifetime of the rendered image, in seconds. InsertIntoCache reads it at
        /// insert time, so changing it later does not affect an entry already stored.
        /// </summary>
        private int _expires =5;
        /// <summary>
        /// Defaults to 400 pixels. Subclasses pass the numeric Value to the renderer, and LineChart
        /// rejects a Value of zero.
        /// </summary>
        private Unit _width = Unit.Pixel(400);
        private Unit _height = Unit.Pixel(400);
        private string _uniqueID;
        protected string _reportControl;
        protected string _property;
        protected string _key;
        private string _chartUniqueID;

        /// <summary>
        /// Subclasses fill this from the report control's XmlAisDocument before they resolve data
        /// paths against it.
        /// </summary>
        internal XmlDocument aisDocument;
        internal IReportControl iReportControl;

        /// <summary>
        /// One configuration instance per control. Every appearance property below reads or
        /// replaces a brush, pen or font inside it, and subclasses hand this same object to the
        /// renderer, so values set before rendering reach the drawing.
        /// </summary>
        internal Charting.Configuration.ChartConfiguration config = new Charting.Configuration.ChartConfiguration();


        [Browsable(false)]
        public string ImagePath
        {
            // Rebuilt on every read from configuration and the current request, so it can only be
            // used while Page and Page.Request are available.
            get { return setImagePath(); }
        }

        /// <summary>
        /// The ID of the ReportControl
        /// </summary>
        /// <example>reportControl1</example>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ReportControl
        {
            get { return _reportControl; }
            set { _reportControl = value; }
        }

        /// <summary>
        /// The key of the Property
        /// </summary>
        /// <example>Value</example>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// The DataSource
        /// </summary>
        /// <example>/returnValue/data/CurrentTemperature</example>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Property
        {
            get { return _property; }
            set { _property = value; }
        }

        /// <summary>
        /// The width of the chart
        /// </summary>
        /// <example>150</example>
        [Category("Layout")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(System.Web.UI.WebControls.UnitConverter))]
        public Unit Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// The height of the chart
        /// </summary>
        /// <example>150</example>
        [Category("Layout")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(System.Web.UI.WebControls.UnitConverter))]
        public Unit Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// The background color of the chart
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
        public Color Background
        {
            get { return this.config.Background.Color; }
            // The setter swaps in a new SolidBrush rather than changing the existing one. The pen
            // and brush setters below work the same way.
            set { this.config.Background = new SolidBrush(value); }
        }

        /// <summary>
        /// The color of some writing on the chart
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
        public Color SigningColor
        {
            get { return this.config.SigningBrush.Color; }
            set { this.config.SigningBrush =new SolidBrush(value); }
        }

        /// <summary>
        /// The color of drawings on the chart
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
        public Color DrawingPen
        {
            get { return this.config.DrawingPen.Color; }
            set { this.config.DrawingPen = new Pen(value); }
        }

        /// <summary>
        /// The fontfamily the signings default to
        /// </summary>
        [Category("Font")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string FontFamilyName
        {
            get { return this.config.SigningFont.FontFamily.Name.ToString(); }
            // Each font setter rebuilds the font from the new value plus the other two current
            // attributes, so family, size and style can be set in any order. For example, setting
            // FontSize to 12 keeps the current family and style.
            set { this.config.SigningFont = new Font(value, config.SigningFont.Size, config.SigningFont.Style); }
        }

        /// <summary>
        /// The size the signings default to
        /// </summary>
        [Category("Font")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float FontSize
        {
            get { return config.SigningFont.Size; }
            set { config.SigningFont = new Font(config.SigningFont.FontFamily, value, config.SigningFont.Style); }
        }

        /// <summary>
        /// The style the signings default to
        /// </summary>
        [Category("Font")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FontStyle FontStyle
        {
            get { return config.SigningFont.Style; }
            set { config.SigningFont = new Font(config.SigningFont.FontFamily, config.SigningFont.Size, value); }
        }

        /// <summary>
        /// GUID created lazily on first read and then fixed for this control instance. It serves as
        /// the cache key in InsertIntoCache and as the value placed in the image URL, so both must
        /// come from this property.
        /// </summary>
        protected string ChartUniqueID
        {
            get
            {
                if (_chartUniqueID == null)
                    _chartUniqueID = System.Guid.NewGuid().ToString();
                return _chartUniqueID;
            }
        }

        /// <summary>
        /// The number of seconds the chart will be in the cache
        /// </summary>
        [Browsable(false)]
        [Description("The seconds a chart is saved in cache")]
        public int Expires
        {
            get { return _expires; }
            set { _expires = value; }
        }

        /// <summary>
        /// Replaces the framework's hierarchical ID with a GUID made on first read and kept for the
        /// life of this instance. A new instance on each request therefore gets a different value.
        /// </summary>
        [Browsable(false)]
        public override string UniqueID
        {
            get
            {
                if (_uniqueID == null)
                {
                    _uniqueID = Convert.ToString(System.Guid.NewGuid());
                }
                return _uniqueID;
            }
        }

        public override ControlCollection Controls
        {
            get
            {
                // Makes sure child controls exist before anyone reads the collection.
                EnsureChildControls();
                return base.Controls;
            }
        }

        private string setImagePath()
        {
            string result;
            string appPath = System.Configuration.ConfigurationSettings.AppSettings.Get("RelativeChartStreamerPath");
            // Prefixes the configured path with the application path, trimming the application
            // path's trailing slash only when the setting itself starts with one. For example, an
            // application path of "/" and a setting of "/img.ashx" give "/img.ashx" rather than
            // "//img.ashx". If the setting is missing, the result is just the application path.
            result = (appPath != null && appPath.StartsWith("/") ? Page.Request.ApplicationPath.TrimEnd('/') : Page.Request.ApplicationPath) + appPath;
            return result;
        }

        protected void InsertIntoCache(byte[] imageData)
        {
            // The absolute expiration must be DateTime.MaxValue (the cache's
            // no-absolute-expiration value) when a sliding one is given. With the default of 5,
            // the image stays until 5 seconds pass without it being read. An Expires of 0 gives
            // TimeSpan.Zero, which means no sliding expiration at all.
            TimeSpan tSpan = TimeSpan.FromSeconds(Convert.ToDouble(_expires));
            Context.Cache.Insert(this.ChartUniqueID, imageData, null, System.DateTime.MaxValue, tSpan);
        }
    }
}
