using System;

using System.Globalization;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace AisControls.Converter
{
	/// <summary>
	/// TypeConverter for AisControls.DataGridColumn
	/// Converts the whole object to an instance-descriptor so the designer can manipulate the creation of the object
	/// So there can be embeded objects without implementing them into the parent object
	/// </summary>
	public class DataGridColumnConverter : ExpandableObjectConverter
	{

		/// <summary>
		/// can convert
		/// </summary>
		/// <param name="context">?</param>
		/// <param name="destinationType">Type</param>
		/// <returns>yes / no</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Saying yes to InstanceDescriptor lets the designer write columns as constructor
			// calls.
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
			if (destinationType == typeof(InstanceDescriptor))
			{
				Type t = typeof(DataGridColumn);

				// The lookup asks for four strings and a bool; when no constructor has that
				// signature, ci is null and the base converter is used.
				ConstructorInfo ci = t.GetConstructor(new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(bool) });

				DataGridColumn c = (DataGridColumn)value;

				if (ci != null)
				{
					ArrayList Args = new ArrayList();

					// Five values are added here, in the order HeaderText, HeaderStyle, Key,
					// ItemStyle, EnableSorting.
					Args.Add(c.HeaderText);
					Args.Add(c.HeaderStyle);
					Args.Add(c.Key);
					Args.Add(c.ItemStyle);
					Args.Add(c.EnableSorting);

					return new InstanceDescriptor(ci, Args, true);
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

}
