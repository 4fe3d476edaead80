/*
 * Serializable, design-time-hidden definition of one grid column: header text and style, a data
 * key, an item style and a sorting flag, all held in plain fields.
 */
using System;
using System.ComponentModel;
using System.Web.UI;

using AisControls.Converter; 

namespace AisControls
{
	[TypeConverter(typeof(DataGridColumnConverter)), Serializable, DesignTimeVisible(false)]
	
	public class DataGridColumn
	{
		#region Construction
		public DataGridColumn()
		{ 
		}

		/// <summary>
		/// Four strings and a bool, the constructor the converter searches for.
		/// </summary>
		public DataGridColumn(string HeaderText, string HeaderStyle, string Key, string ItemStyle, bool EnableSorting)
		{ 
			// Fields are filled in the same order DataGridColumnConverter collects its arguments,
			// so the parameter order and the converter must change together.
			_headerText = HeaderText;
			_headerStyle = HeaderStyle;
			_key = Key;
			_itemStyle = ItemStyle;
			_enableSorting = EnableSorting;
		}

		#endregion

		#region Header

		private string _headerText;
		private string _headerStyle;
		private bool _enableSorting;

		[Category("Header")]
		public string HeaderText
		{
			get { return _headerText; }
			set { _headerText = value; }
		}

		[Category("Header")]
		public string HeaderStyle
		{
			get { return _headerStyle; }
			set { _headerStyle = value; }
		}

		[Category("Header"), DefaultValue(null)]
		public bool EnableSorting
		{
			get { return _enableSorting; }
			set { _enableSorting = value; }
		}

		#endregion

		#region Item

		private string _key;
		private string _itemStyle;

		[Category("Item")]
		public string Key
		{
			get 
			{
				// Whitespace on both sides is stripped and stored back, e.g. "  Name " becomes
				// "Name"; a null key stays null.
				if (_key != null)
				{
					_key = _key.TrimEnd();
					_key = _key.TrimStart();

				}
				return _key;
			}
			set { _key = value; }
		}

		[Category("Item")]
		public string ItemStyle
		{
			get { return _itemStyle; }
			set { _itemStyle = value; }
		}

		#endregion
	}
}
