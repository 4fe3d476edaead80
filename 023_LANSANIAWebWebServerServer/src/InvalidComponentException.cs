namespace LANSANIA.Web.WebServer.Server
{
	/// <summary>
	/// Exception type with no members of its own; all behaviour comes from AisWebServerException.
	/// </summary>
	public class InvalidComponentException : AisWebServerException
	{
		/// <summary>
		/// Creates a new instance of class T:LANSANIA.Web.WebServer.Server.InvalidComponentException.
		/// </summary>
		public InvalidComponentException ()
		{
		}		
	}
}
