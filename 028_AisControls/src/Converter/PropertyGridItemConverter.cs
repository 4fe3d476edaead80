using System;

using System.Globalization;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace AisControls.Converter
{
	/// <summary>
	/// TypeConverter for AisControls.PropertyGridItem
	/// Converts the whole object to an instance-descriptor so the designer can manipulate the creation of the object
	/// So there can be embeded objects without implementing them into the parent object
	/// </summary>
	public class PropertyGridItemConverter : ExpandableObjectConverter
	{

		/// <summary>
		/// Saying yes to InstanceDescriptor lets the designer write items as constructor calls.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}


		/// <summary>
		/// Converts the given value to the type specified by the destination type.
		/// </summary>
		/// <param name="culture">Applied culture</param>
		/// <param name="value">Value to be converted</param>
		/// <param name="destinationType">Type to be converted</param>
		/// <param name="context">?</param>
		/// <returns>converted object</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// The seven arguments must keep the order Text, Label, Header, Property, HeaderClass,
			// ContentLabelClass, ContentValueClass to match the seven-string constructor.
			if (destinationType == typeof(PropertyGridItem))
			{
				Type t = typeof(PropertyGridItem);

				ConstructorInfo ci = t.GetConstructor(new Type[] { typeof(string), typeof(string),  typeof(string),  typeof(string),  typeof(string),  typeof(string), typeof(string) });

				PropertyGridItem pgi = (PropertyGridItem)value;

				// When no such constructor is found, conversion falls back to the base converter.
				if (ci != null)
				{
					ArrayList Args = new ArrayList();

					Args.Add(pgi.Text);
					Args.Add(pgi.Label);
					Args.Add(pgi.Header);
					Args.Add(pgi.Property);
					Args.Add(pgi.HeaderClass);
					Args.Add(pgi.ContentLabelClass);
					Args.Add(pgi .ContentValueClass);

					return new InstanceDescriptor(ci, Args, true);
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

	}
}
