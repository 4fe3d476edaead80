using System;
using System.ComponentModel;
using System.Drawing;
using AisControls.Converter;

namespace AisControls
{
	/// <summary>
	/// Composes the control AisColor.
	/// </summary>
	[TypeConverter(typeof(ChartColorConverter)), Serializable(), DesignTimeVisible(false)]
	public class ChartColor
	{
		/// <summary>
		/// Wraps a Color so chart color lists can be persisted by the designer through
		/// ChartColorConverter.
		/// </summary>
		private Color _color;
		/// <summary>
		/// Default constructor
		/// </summary>
		public ChartColor(){}
		/// <summary>
		/// Constructor with Color specified.
		/// </summary>
		public ChartColor(Color Color)
		{
			this.Color = Color;
		}
		
		/// <summary>
		/// Gets or sets the property Color.
		/// </summary>
		public Color Color
		{
			get{return _color;}
			set{_color=value;}
		}
	}
}
