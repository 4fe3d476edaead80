using System.IO;
using System.Net;
using System.Collections.Specialized;

namespace LANSANIA.Web.WebServer.Server
{
	/// <summary>
	/// An HTTP request.
	/// </summary>
	public interface IRequest
    {
		/// <summary>
		/// HTTP method.
		/// </summary>
		string HttpMethod { get; }
		/// <summary>
		/// For absolute Url's, specifies the whole Url, For relative Url's, specifies the path part only
		/// (without scheme, host, port, and fragment).
		/// </summary>
		System.Uri Url { get; }
		/// <summary>
		/// HTTP version of the request, such as 1.0 or 1.1.
		/// </summary>
		System.Version ProtocolVersion { get; }
		System.Net.IPEndPoint LocalEndPoint { get; }
		/// <summary>
		/// Address and port of the client end of the connection.
		/// </summary>
		System.Net.IPEndPoint RemoteEndPoint { get; }
		/// <summary>
		/// Input stream.
		/// </summary>
		System.IO.Stream InputStream { get; }

		/// <summary>
		/// Request target exactly as sent, with no decoding or normalisation.
		/// </summary>
		string RawUrl { get; }
		
		NameValueCollection Headers { get; }

		string UserAgent { get; }

		/// <summary>
		/// True only for connections made over TLS.
		/// </summary>
		bool IsSecureConnection { get; }
	}
}
