/*
 * Holds one named part of a field mask, with its format and from/to positions; Clone copies all
 * four values into a new instance.
 */
using System;

namespace LANSANIA.Transformation.UI.Data
{
	/// <summary>
	/// Summary description for FieldMaskComponent.
	/// </summary>
    internal class FieldMaskComponent : ICloneable
	{
		public string Name;
		public string Format;
		public int FromPosition;
		public int ToPosition;
				
		public FieldMaskComponent(string name, int from, int to, string format)
		{
			Name = name;
			Format = format;
			FromPosition = from;
			ToPosition = to;
		}

		public object Clone()
		{
			return new FieldMaskComponent(Name, FromPosition, ToPosition, Format);
		}
	}

}
