/*
 * Extends the color converter so that design-time code serialization can describe a ChartColor as
 * a call to its constructor taking a Color. Every other conversion falls through to the base color
 * converter.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using AisControls;
using System.Drawing;

namespace AisControls.Converter
{
	public class ChartColorConverter : System.Drawing.ColorConverter
	{

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Answering true for InstanceDescriptor tells serializers they may ask ConvertTo for a
			// constructor-based description instead of a string.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}
                                       
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(ChartColor))
			{
				// The descriptor pairs the ChartColor(Color) constructor with the wrapped Color,
				// and true marks it as a complete description. The cast throws if value is not a
				// ChartColor.
				ConstructorInfo ci = typeof(ChartColor).GetConstructor(new Type[] {typeof(Color)} );
				ChartColor p = (ChartColor) value;
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] {p.Color} , true);
			} 
			 
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
