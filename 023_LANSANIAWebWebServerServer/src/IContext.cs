namespace LANSANIA.Web.WebServer.Server
{
	public interface IContext 
	{		
		/// <summary>
		/// Get/set Http hostname as obtained from Http request in form of domain[:port] as required by RFC2066
		/// Host_header = "Host" ":" host [ ":" port ] ; Section 3.2.2 
		/// Host        = hostname | hostnumber 
		/// If host name is not available, the web server must find a different 'hostname' 
		/// (make sure authority (host[:port]) is the same as was requested)
		/// </summary>
		string ServerName
		{
			// Settable so that the server can supply a host name when the request has none,
			// keeping the same host and port that was requested.
			get;
			set;
		}

		/// <summary>
		/// http:// request with all the details.
		/// </summary>
		IRequest Request
		{
			get;
		}

		/// <summary>
		/// http:// response.
		/// </summary>
		IResponse Response
		{
			get;
		}

		/// <summary>
		/// Close the connection to client.
		/// </summary>
		void Close();
	}
}
