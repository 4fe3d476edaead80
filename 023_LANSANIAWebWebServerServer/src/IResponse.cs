using System.IO;

namespace LANSANIA.Web.WebServer.Server
{
	/// <summary>
	/// An HTTP response.
	/// </summary>
	public interface IResponse
    {
		/// <summary>
		/// Client still connected ?
		/// </summary>
		bool IsClientConnected { get; }
		/// <summary>
		/// Headers sent already ?
		/// </summary>
		bool HeadersSent { get; }
		/// <summary>
		/// Output stream.
		/// </summary>
		System.IO.Stream OutputStream { get; }
		
		/// <summary>
		/// HTTP status code.
		/// </summary>
		int StatusCode { set; }
		/// <summary>
		/// HTTP status description - empty if reason-phrase is not required.
		/// Used instead of status message (RFC2616)
		/// </summary>
		string StatusDescription { set; }

		
        /// <summary>
        /// Append header.
        /// </summary>
        void AppendHeader(string name, string value);
		
		/// <summary>
		/// close the client connection.
		/// </summary>
		void Close();

		/// <summary>
		/// flush output and close the client connection.
		/// </summary>
		void End();

		/// <summary>
		/// flush output.
		/// </summary>
		void Flush();
    }
}
