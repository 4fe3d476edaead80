/*
 * Per-connection object supplying the request, the response and the server name, and closing the
 * connection.
 */
namespace LANSANIA.Web.WebServer.Server.AspNetSupport
{
	public interface IAspNetContext
	{
		string ServerName {
			get;
			set;
		}
		
		IAspNetRequest Request {
			get;
		}

		IAspNetResponse Response {
			get;
		}

		void Close();
	}
}
