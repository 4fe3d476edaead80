/*
 * Serializable holder for one key string, converted for the designer by DataKeyConverter; both
 * constructors and the Key property share the single _key field.
 */
using System;
using System.ComponentModel;
using System.Web.UI;

using AisControls.Converter; 

namespace AisControls
{
	[TypeConverter(typeof(DataKeyConverter)), Serializable, DesignTimeVisible(false)]
	public class DataKey
	{
		#region Construction
		public DataKey()
		{
		}

		public DataKey(string Key)
		{
			_key = Key;
		}

		#endregion

		#region Identifier

		private string _key;


		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}
		#endregion
	}
}
