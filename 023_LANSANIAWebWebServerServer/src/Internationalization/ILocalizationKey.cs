namespace LANSANIA.Web.WebServer.Server.Internationalization
{
	/// <summary>
	/// A marker interface for enums that are able to specify internationalized string.
	/// </summary>
	public interface ILocalizationKey
	{
		/// <summary>
		/// Key used to look up the localized string for an enum value.
		/// </summary>
		string Name
		{
			get;
		}
	}
}
