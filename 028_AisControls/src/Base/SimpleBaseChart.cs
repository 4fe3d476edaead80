using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using Charting;

namespace AisControls.Base
{
    public abstract class SimpleBaseChart : BaseChart 
    {
        /// <summary>
        /// Raw text lists that are passed on to the chart unparsed.
        /// </summary>
        private string _markingX;
        private string _markingY;
        private string _signingX;

        protected string _signingProperty;
        protected string _signingKey;


        /// <summary>
        /// The fixed X values for the markings
        /// </summary>
        /// <example>0,100,200,300,400,500,600,700,900</example>
        [Category("Signing")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string MarkingX
        {
            get { return _markingX; }
            set { _markingX = value; }
        }

        /// <summary>
        /// The fixed Y values for the markings
        /// </summary>
        /// <example>560,550,540,530,520,510,500,490,480,470,460,450,440</example>
        [Category("Signing")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string MarkingY
        {
            get { return _markingY; }
            set { _markingY = value; }
        }

        /// <summary>
        /// The fixed X values for the signings
        /// </summary>
        /// <example>0,100,200,300,400,500,600,700,900</example>
        [Category("Signing")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string SigningX
        {
            get { return _signingX; }
            set { _signingX = value; }
        }

        /// <summary>
        /// The DataSource for the X signings
        /// </summary>
        /// <example>/returnValue/data/time/</example>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string SigningProperty
        {
            get { return _signingProperty; }
            set { _signingProperty = value; }
        }

        /// <summary>
        /// The key for the X signings
        /// </summary>
        /// <example>Value</example>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string SigningKey
        {
            get { return _signingKey; }
            set { _signingKey = value; }
        }

        /// <summary>
        /// The color of the grid lines
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
        public Color GridColor
        {
            get { return this.config.GridColor.Color; }
            set { this.config.GridColor = new Pen(value); }
        }

        /// <summary>
        /// The background color of the chart area
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
        public Color ChartBackground
        {
            get { return this.config.ChartBackground.Color; }
            set { this.config.ChartBackground = new SolidBrush(value); }
        }
    }
}
