using System.Collections.Generic;

using AisControls; 

namespace AisControls.Data.Collections
{
	/// <summary>
	/// Typed list of chart colours; items keep the order in which they are painted.
	/// </summary>
	public class ColorCollection : System.Collections.CollectionBase
	{ 
		/// <summary>
		/// Access to one Item in the CollectionList 
		/// </summary>
		public ChartColor this[int index]
		{
			get { return (ChartColor)List[index]; }
		}

		/// <summary>
		/// Add a Item to the list
		/// </summary>
		/// <param name="value"></param>
		public void Add(ChartColor value)
		{
			List.Add(value);
		}
		/// <summary>
		/// Insert an Item on a specific Position
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, ChartColor value)
		{
			List.Insert(index, value);
		}
	}
}
