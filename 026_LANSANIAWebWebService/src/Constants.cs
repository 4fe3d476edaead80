namespace LANSANIA.Web.WebService
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	internal class Constants
	{
		/// <summary>
		/// Namespace shared by the service and its XML array return elements.
		/// </summary>
		internal const string WEBSERVICE_NAMESPACE = "http://vendor.example/products/AIS/v2.0";

		private Constants()
		{
		}
	}
}
