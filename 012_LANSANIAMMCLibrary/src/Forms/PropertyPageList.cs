using System.Collections;
using LANSANIA.Adapter.Integration.UI;

namespace LANSANIA.MMC.Library.Forms
{
	/// <summary>
	/// Collection of property pages shown by a property sheet.
	/// </summary>
	public class PropertyPageList : ArrayList
	{
		#region Public methods
		/// <summary>
		/// Gets the property page at the given index.
		/// </summary>
		public new PropertyPage this[int index] 
		{ 
			// The cast throws if an item is not a PropertyPage. There is no typed setter.
			get { return (PropertyPage)base[index]; }
		}
			
		/// <summary>
		/// Method that clears all the items of this collection.
		/// </summary>
		public override void Clear()
		{
			// Each slot is nulled before the base Clear empties the list.
			for(int i = 0; i < base.Count; ++i)
			{
				base[i] = null;
			}
			base.Clear();
		}

		#endregion

	}
}
