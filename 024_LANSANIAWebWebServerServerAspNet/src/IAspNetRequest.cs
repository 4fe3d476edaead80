using System;
using System.Net;
using System.IO;
using System.Collections.Specialized;

namespace LANSANIA.Web.WebServer.Server.AspNetSupport
{
	/// <summary>
	/// Request data the worker request reads; RemoteEndPoint and LocalEndPoint are dereferenced
	/// without null checks.
	/// </summary>
	public interface IAspNetRequest
	{
		string HttpMethod {
			get;
		}

		Uri Url {
			get;
		}

		Version ProtocolVersion {
			get;
		}
		
		IPEndPoint LocalEndPoint {
			get;
		}

		IPEndPoint RemoteEndPoint {
			get;
		}

		Stream InputStream {
			get;
		}

		/// <summary>
		/// Reads up to count bytes of the body and returns them by value, as a buffer passed into
		/// InputStream.Read does not come back across the application domain.
		/// </summary>
		byte[] ReadInput(int count);

		/// <summary>
		/// Includes the query string, which GetQueryString splits off at the first '?'.
		/// </summary>
		string RawUrl {
			get;
		}

		NameValueCollection Headers {
			get;
		}

		string UserAgent {
			get;
		}
		
		bool IsSecureConnection {
			get;
		}
	}
}
