using System;
using System.Collections;

namespace LANSANIA.Transformation.UI.Data
{
	/// <summary>
	/// The field mask context holds the field masks of the design time designer, grouped by the
	/// property they belong to.
	/// </summary>
	internal class FieldMaskContext
	{
		private Hashtable masks;

		public FieldMaskContext()
		{
			masks = new Hashtable();
		}

		/// <summary>
		/// Adds a field mask to the masks of a property.
		/// </summary>
		public void AddMask(string property, FieldMask mask)
		{
			ArrayList list = masks[property] as ArrayList;
			if(list == null)
			{
				list = new ArrayList();
				masks[property] = list;
			}
			list.Add(mask);
		}

		/// <summary>
		/// Returns the field masks of a property; an empty array when it has none.
		/// </summary>
		public FieldMask[] GetMasks(string property)
		{
			ArrayList list = masks[property] as ArrayList;
			if(list == null)
			{
				return new FieldMask[0];
			}
			return (FieldMask[])list.ToArray(typeof(FieldMask));
		}

		/// <summary>
		/// Returns the properties that have field masks.
		/// </summary>
		public string[] GetPropertyKeys()
		{
			string[] keys = new string[masks.Count];
			masks.Keys.CopyTo(keys, 0);
			return keys;
		}

		public void Clear()
		{
			masks.Clear();
		}
	}
}
