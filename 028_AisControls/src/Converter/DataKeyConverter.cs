/*
 * Lets a property grid expand DataKey values, and describes a DataKey for code serialization as a
 * call to its string constructor fed with its Key. Other requests go to ExpandableObjectConverter.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using AisControls;

namespace AisControls.Converter
{
	public class DataKeyConverter : System.ComponentModel.ExpandableObjectConverter
	{

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Claiming InstanceDescriptor support lets serializers request a constructor-based
			// description from ConvertTo.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}
                                       
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(DataKey))
			{
				// The cast throws if value is not a DataKey, and the true flag marks the
				// constructor call as a complete description.
				ConstructorInfo ci = typeof(DataKey).GetConstructor(new Type[] {typeof(string)} );
				DataKey p = (DataKey) value;
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] {p.Key} , true);
			} 
			 
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
