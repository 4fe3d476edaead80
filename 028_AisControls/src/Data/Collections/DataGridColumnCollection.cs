namespace AisControls.Data.Collections
{
	/// <summary>
	/// Typed list of grid columns; the indexer casts each stored item, so only DataGridColumn
	/// values are expected in the list.
	/// </summary>
	public class DataGridColumnCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Zugriff auf ein Objekt in der Liste 
		/// </summary>
		public DataGridColumn this[int index]
		{
			get { return (DataGridColumn)List[index]; }
		}

		/// <summary>
		/// Ein Objekt der Liste anhängen
		/// </summary>
		/// <param name="value"></param>
		public void Add(DataGridColumn value)
		{
			// Appends at the end; a null value is passed straight to the underlying list.
			List.Add(value);
		}
		/// <summary>
		/// Insert a Object on a specified Position
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, DataGridColumn value)
		{
			List.Insert(index, value);
		}
	}
}
