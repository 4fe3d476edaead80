/*
 * Pairs a display name with any value; ToString returns the name, so list controls display it.
 */
namespace LANSANIA.Transformation.UI.Controls.Functoids
{
	/// <summary>
	/// Summary description for NameValueItem.
	/// </summary>
	internal class NameValueItem
	{
		public string Name;
		public object Value;
		public NameValueItem(string name,object val)
		{
			Name = name;
			Value = val;
		}
		public override string ToString()
		{
			return Name;
		}
	}
}
