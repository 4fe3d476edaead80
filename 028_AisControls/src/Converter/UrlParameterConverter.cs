/*
 * Makes UrlParameter expandable in a property grid and, for code serialization, describes one as a
 * constructor call built from its values. Everything else goes to ExpandableObjectConverter.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using AisControls;

namespace AisControls.Converter
{
	public class UrlParameterConverter : System.ComponentModel.ExpandableObjectConverter
	{

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// True here lets serializers ask ConvertTo for an InstanceDescriptor.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}
                                       
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(UrlParameter))
			{
				ConstructorInfo ci = typeof(UrlParameter).GetConstructor(new Type[] {typeof(string)} );
				UrlParameter p = (UrlParameter) value;
				// The arguments are passed in name, property, value order, with true marking the
				// description as complete.
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] {p.ParameterName,p.ParameterProperty,p.ParameterValue} , true);
			} 
			 
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
