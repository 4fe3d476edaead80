/*
 * Adapts one connection from an IAspNetContext to the HttpWorkerRequest contract that HttpRuntime
 * drives. Query methods read the request line, endpoints, headers and URL parts from
 * IAspNetRequest, and Send methods pass status, headers and body bytes to IAspNetResponse. Path
 * methods split the URL's local path at the first ".aspx" or ".asmx" into file path and path info,
 * and map virtual paths onto the physical directory. FlushResponse and SendResponseFromMemory
 * share the flushed flag. The end-of-send callback that the runtime registers runs only when the
 * host calls SignalEndOfRequest.
 */
using System;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Web;
using _HttpWorkerRequest = System.Web.HttpWorkerRequest;

namespace LANSANIA.Web.WebServer.Server.AspNetSupport
{
	/// <summary>
	/// One instance serves a single request; the context, request and response captured in the
	/// constructor are used for its whole life.
	/// </summary>
	public class AisWorkerRequest: _HttpWorkerRequest
	{
		private IAspNetContext context;
		/// <summary>
		/// Read from the context once, in the constructor, as is the response below.
		/// </summary>
		private IAspNetRequest request;
		private IAspNetResponse response;
		/// <summary>
		/// Application root as a URL path; GetAppPath returns it unchanged, and path mapping cuts
		/// its length off the front of request paths.
		/// </summary>
		private string virtualDirectory;
		/// <summary>
		/// Kept ending in a separator by the constructor and setter, so concatenating a relative
		/// path onto it yields a well-formed path, e.g. /srv/app becomes /srv/app/.
		/// </summary>
		private string physicalDirectory;
		/// <summary>
		/// Stored by SetEndOfSendNotification; both fields stay null until the runtime registers a
		/// callback.
		/// </summary>
		private EndOfSendNotification endOfSendNotificationCallback;
		private object endOfSendNotificationData;
		// Set by FlushResponse until more body bytes come. Mono's final flush of an empty buffer sends
		// a chunk's closing CRLF with no chunk before it, which would break the chunked body.
		private bool flushed;
		
		/// <summary>
		/// All three arguments are required; the thrown ArgumentNullException names the missing
		/// one.
		/// </summary>
		public AisWorkerRequest(IAspNetContext context, string virtualDirectory, string physicalDirectory)
		{
			if (context == null) {
				throw new ArgumentNullException("context");
			}

			if (virtualDirectory == null) {
				throw new ArgumentNullException("virtualDirectory");
			}

			if (physicalDirectory == null) {
				throw new ArgumentNullException("physicalDirectory");
			}
			
			this.context = context;
			this.request = context.Request;
			this.response = context.Response;
			this.virtualDirectory = virtualDirectory;
			this.physicalDirectory = physicalDirectory;
			
			if (!PathEndsWithExtraSlash(this.physicalDirectory)) {
				this.physicalDirectory += Path.DirectorySeparatorChar;
			}
		}

		/// <summary>
		/// Unlike PhysicalDirectory, the setter stores the value with no slash normalisation.
		/// </summary>
		public string VirtualDirectory
		{
			get {
				return virtualDirectory;
			}
			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				virtualDirectory = value;
			}
		}

		/// <summary>
		/// The setter applies the same trailing-separator rule as the constructor.
		/// </summary>
		public string PhysicalDirectory 
		{
			get {
				return physicalDirectory;
			}
			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				physicalDirectory = value;
				
				if (!PathEndsWithExtraSlash(physicalDirectory)) {
					physicalDirectory += Path.DirectorySeparatorChar;
				}
			}
		}
		
		/// <summary>
		/// Exceptions from the callback are swallowed, so a caller that runs this in a finally
		/// block still reaches its own cleanup afterwards.
		/// </summary>
		public void SignalEndOfRequest()
		{
			if (endOfSendNotificationCallback != null) {
				try {
					endOfSendNotificationCallback(this, endOfSendNotificationData);
				}
				catch (Exception) {
				}
			}
		}

		/// <summary>
		/// Called by the runtime once it has finished producing the response.
		/// </summary>
		public override void EndOfRequest()
		{
			Trace.WriteLine("Enter: EndOfRequest()");
			response.End();
			Trace.WriteLine("Leave: EndOfRequest()");
		}

		/// <summary>
		/// Flushes on both final and non-final calls, then arms the flag that lets the next
		/// SendResponseFromMemory drop a lone CRLF.
		/// </summary>
		public override void FlushResponse(bool finalFlush)
		{
			Trace.WriteLine("Enter: FlushResponse()");
			response.OutputStream.Flush();
			flushed = true;
			Trace.WriteLine("Leave: FlushResponse()");
		}

		public override string GetHttpVerbName()
		{
			Trace.WriteLine("Enter: GetHttpVerbName()");
			string str = request.HttpMethod;
			Trace.WriteLine("Leave: GetHttpVerbName()");
			return str;
		}

		public override string GetHttpVersion()
		{
			Trace.WriteLine("Enter: GetHttpVersion()");
			// A protocol version of 1.1 yields "HTTP/1.1"; invariant culture keeps the digits
			// plain.
			string str = string.Format(CultureInfo.InvariantCulture, "HTTP/{0}.{1}", 
					request.ProtocolVersion.Major, request.ProtocolVersion.Minor);
			Trace.WriteLine("Leave: GetHttpVersion()");
			return str;
		}

		public override string GetLocalAddress()
		{
			Trace.WriteLine("Enter: GetLocalAddress()");
			string str = request.LocalEndPoint.Address.ToString();
			Trace.WriteLine("Leave: GetLocalAddress()");
			return str;
		}

		public override int GetLocalPort()
		{
			Trace.WriteLine("Enter: GetLocalPort()");
			int port = request.LocalEndPoint.Port;
			Trace.WriteLine("Leave: GetLocalPort()");
			return port;
		}

		/// <summary>
		/// Returns everything after the first '?' of the raw URL, without the '?', e.g.
		/// "/a.aspx?x=1&amp;y=2" gives "x=1&amp;y=2"; returns "" when there is no '?'.
		/// </summary>
		public override string GetQueryString()
		{
			Trace.WriteLine("Enter: GetQueryString()");
			string queryString = "";
			string url = request.RawUrl;
			int index = url.IndexOf('?');
			if (index != -1) {
				queryString = url.Substring(index + 1);
			}
			Trace.WriteLine("Leave: GetQueryString()");
			return queryString;
		}

		public override string GetRawUrl()
		{
			Trace.WriteLine("Enter: GetRawUrl()");
			string str = request.RawUrl;
			Trace.WriteLine("Leave: GetRawUrl()");
			return str;
		}

		public override string GetRemoteAddress()
		{
			Trace.WriteLine("Enter: GetRemoteAddress()");
			string str = request.RemoteEndPoint.Address.ToString();
			Trace.WriteLine("Leave: GetRemoteAddress()");
			return str;
		}

		/// <summary>
		/// Tries a reverse DNS lookup of the client address; SocketException and SecurityException
		/// fall back to the address text, and other exceptions propagate.
		/// </summary>
		public override string GetRemoteName()
		{
			Trace.WriteLine("Enter: GetRemoteName()");
			string name;
			IPAddress address = request.RemoteEndPoint.Address;
			try {
				IPHostEntry entry = Dns.GetHostByAddress(address);
				name = entry.HostName;
			} catch (SocketException) {
				name = address.ToString();
			} catch (System.Security.SecurityException) {
				name = address.ToString();
			}
			Trace.WriteLine("Leave: GetRemoteName()");
			return name;
		}

		public override int GetRemotePort()
		{
			Trace.WriteLine("Enter: GetRemotePort()");
			int port = request.RemoteEndPoint.Port;
			Trace.WriteLine("Leave: GetRemotePort()");
			return port;
		}

		public override string GetUriPath()
		{
			Trace.WriteLine("Enter: GetUriPath()");
			// Uri.LocalPath is the decoded path with no query string.
			string uriPath = request.Url.LocalPath;
			Trace.WriteLine("Leave: GetUriPath()");
			return uriPath;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			// The index is translated through the runtime's known-header table so the header goes
			// out under its standard name.
			string headerName = HttpWorkerRequest.GetKnownResponseHeaderName(index);
			Trace.WriteLine("Enter: SendKnownResponseHeader(headerName=" + headerName + ")");
			response.AppendHeader(headerName, value);
			Trace.WriteLine("Leave: SendKnownResponseHeader()");
		}

		public override void SendResponseFromMemory(byte[] data, int length)
		{
			Trace.WriteLine("Enter: SendResponseFromMemory(length=" + length + ")");
			// Drops the write only when the previous call on this object was FlushResponse and the
			// data is exactly CR LF; e.g. FlushResponse then a two-byte CRLF is skipped, but the
			// same CRLF after an ordinary write goes out. Bytes past length are never written.
			if (!(flushed && length == 2 && data[0] == 13 && data[1] == 10)) {
				response.OutputStream.Write(data, 0, length);
			}
			// Cleared even when the write was dropped, so at most one CRLF is suppressed per
			// flush.
			flushed = false;
			Trace.WriteLine("Leave: SendResponseFromMemory()");
		}

		public override void SendStatus(int statusCode, string statusDescription)
		{
			Trace.WriteLine("Enter: SendStatus(statusCode=" + statusCode + ", statusDescription='" + statusDescription + "')");
			response.StatusCode = statusCode;
			response.StatusDescription = statusDescription;
			Trace.WriteLine("Leave: SendStatus()");
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			Trace.WriteLine("Enter: SendUnknownResponseHeader(name='" + name + "')");
			response.AppendHeader(name, value);
			Trace.WriteLine("Leave: SendUnknownResponseHeader()");
		}

		public override void SendResponseFromFile(IntPtr handle, long offset, long length)
		{
			Trace.WriteLine("Enter: SendResponseFromFile(handle)");
			throw new NotImplementedException();
		}

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			Trace.WriteLine("Enter: SendResponseFromFile(filename)");
			throw new NotImplementedException();
		}

		/// <summary>
		/// Closes the output stream first, then the response, then the context.
		/// </summary>
		public override void CloseConnection()
		{
			Trace.WriteLine("Enter: CloseConnection()");
			response.OutputStream.Close();
			response.Close();
			context.Close();
			Trace.WriteLine("Leave: CloseConnection()");
		}

		public override string GetAppPath()
		{
			Trace.WriteLine("Enter: GetAppPath()");
			string appPath = virtualDirectory;
			Trace.WriteLine("Leave: GetAppPath()");
			return appPath;
		}

		public override string GetAppPathTranslated()
		{
			Trace.WriteLine("Enter: GetAppPathTranslated()");
			string appPath = physicalDirectory;
			Trace.WriteLine("Leave: GetAppPathTranslated()");
			return appPath;
		}

		/// <summary>
		/// Copies the bytes returned by ReadInput to the front of buffer and returns their count,
		/// so 0 signals no more body; ReadInput must return no more bytes than buffer can hold.
		/// </summary>
		public override int ReadEntityBody(byte[] buffer, int size)
		{
			Trace.WriteLine("Enter: ReadEntityBody()");
			byte[] data = request.ReadInput(size);
			Buffer.BlockCopy(data, 0, buffer, 0, data.Length);
			int readCount = data.Length;
			Trace.WriteLine("Leave: ReadEntityBody()");
			return readCount;
		}

		public override string GetUnknownRequestHeader(string name)
		{
			Trace.WriteLine("Enter: GetUnknownRequestHeader()");
			// NameValueCollection returns null for an absent name and joins repeated values with
			// commas.
			string value = request.Headers[name];
			Trace.WriteLine("Leave: GetUnknownRequestHeader()");
			return value;
		}
		
		/// <summary>
		/// Builds {name, value} pairs only for headers whose names are missing from the runtime's
		/// known-header table; the known ones are served by GetKnownRequestHeader.
		/// </summary>
		public override string[][] GetUnknownRequestHeaders()
		{
			Trace.WriteLine("Enter: GetUnknownRequestHeaders()");
			string[][] headers;
			System.Collections.Specialized.NameValueCollection collection = request.Headers;
			int count = collection.Count;
			System.Collections.ArrayList list = new System.Collections.ArrayList(count);
			for (int i = 0; i < count; ++i) {
				string key = collection.GetKey(i);
				if (HttpWorkerRequest.GetKnownRequestHeaderIndex(key) == -1) {
					string str2 = collection.Get(i);
					list.Add(
						new string[] { key, str2 });
				}
			}
			// Yields an empty array when every header is a known one.
			headers = (string[][])list.ToArray(typeof(string[]));
			Trace.WriteLine("Leave: GetUnknownRequestHeaders()");
			return headers;
		}

		public override string GetKnownRequestHeader(int index)
		{
			Trace.WriteLine("Enter: GetKnownRequestHeader()");
			string header;
			switch (index)
			{
				// User-Agent comes from the dedicated property; every other index is looked up by
				// its standard header name.
				case HttpWorkerRequest.HeaderUserAgent:
					header = request.UserAgent;
					break;
				default:
					header = request.Headers[HttpWorkerRequest.GetKnownRequestHeaderName(index)];
					break;
			}
			Trace.WriteLine("Leave: GetKnownRequestHeader()");
			return header;
		}

		/// <summary>
		/// Only HTTPS ("on" or "off"), HTTP_USER_AGENT and REMOTE_PORT produce values; every other
		/// name, listed or not, returns null.
		/// </summary>
		public override string GetServerVariable(string name)
		{
			Trace.WriteLine("Enter: GetServerVariable(name='" + name + "')");
			string variable;
			switch (name)
			{
				case "HTTPS":
					variable = (request.IsSecureConnection ? "on" : "off");
					break;
				case "HTTP_USER_AGENT":
					variable = request.UserAgent;
					break;
				default:
					variable = null;
					break;
				case "LOGON_USER":
				case "AUTH_TYPE":
				case "APPL_MD_PATH":
				case "AUTH_PASSWORD":
				case "CERT_COOKIE":
				case "CERT_FLAGS":
				case "CERT_ISSUER":
				case "CERT_KEYSIZE":
				case "CERT_SECRETKEYSIZE":
				case "CERT_SERIALNUMBER":
				case "CERT_SERVER_ISSUER":
				case "CERT_SERVER_SUBJECT":
				case "CERT_SUBJECT":
				case "GATEWAY_INTERFACE":
				case "HTTPS_KEYSIZE":
				case "HTTPS_SECRETKEYSIZE":
				case "HTTPS_SERVER_SUBJECT":
				case "INSTANCE_ID":
				case "INSTANCE_META_PATH":
					variable = null;
					break;
				case "REMOTE_PORT":
					variable = request.RemoteEndPoint.Port.ToString(CultureInfo.InvariantCulture);
					break;
				case "SERVER_SOFTWARE":
					variable = null;
					break;
			}
			Trace.WriteLine("Leave: GetServerVariable()");
			return variable;
		}

		/// <summary>
		/// Cuts the local path just after the first ".aspx", or, when there is none, after the
		/// first ".asmx"; e.g. "/app/page.aspx/extra" gives "/app/page.aspx", and "/x.asmx/y.aspx"
		/// stays whole because ".aspx" is checked first.
		/// </summary>
		public override string GetFilePath()
		{
			Trace.WriteLine("Enter: GetFilePath()");
			string filePath = request.Url.LocalPath;
			
			if (filePath.IndexOf(".aspx") != -1) {
				filePath = filePath.Substring(0, filePath.IndexOf(".aspx") + 5);
			}
			else if (filePath.IndexOf(".asmx") != -1) {
				filePath = filePath.Substring(0, filePath.IndexOf(".asmx") + 5);
			}
			
			Trace.WriteLine("Leave: GetFilePath()");
			return filePath;
		}

		/// <summary>
		/// Removes the virtual directory prefix, converts '/' to the platform separator and appends
		/// the rest to the physical directory. With "/app" and "/srv/app/", "/app/sub/page.aspx"
		/// becomes "/sub/page.aspx", loses its leading separator and ends as
		/// "/srv/app/sub/page.aspx". The file path must be at least as long as the virtual
		/// directory.
		/// </summary>
		public override string GetFilePathTranslated()
		{
			Trace.WriteLine("Enter: GetFilePathTranslated()");
			string filePath = GetFilePath();
			filePath = filePath.Substring(virtualDirectory.Length);
			filePath = filePath.Replace('/', Path.DirectorySeparatorChar);
			
			if (filePath.StartsWith(Sep) && physicalDirectory.EndsWith(Sep)) {
				filePath = filePath.Substring(1);
			}
			
			filePath = physicalDirectory + filePath;
			Trace.WriteLine("Leave: GetFilePathTranslated()");
			return filePath;
		}

		/// <summary>
		/// Whatever follows the file path in the local path, e.g. "/extra" for
		/// "/app/page.aspx/extra"; "" when nothing follows.
		/// </summary>
		public override string GetPathInfo()
		{
			Trace.WriteLine("Enter: GetPathInfo()");
			string filePath = GetFilePath();
			string pathInfo = request.Url.LocalPath;
			string result;
			
			if (filePath.Length == pathInfo.Length) {
				result = "";
			}
			else {
				result = pathInfo.Substring(filePath.Length);
			}
			Trace.WriteLine("Leave: GetPathInfo()");
			return result;
		}

		public override bool HeadersSent()
		{
			Trace.WriteLine("Enter: HeadersSent()");
			bool headersSent = response.HeadersSent;
			Trace.WriteLine("Leave: HeadersSent()");
			return headersSent;
		}

		public override string MapPath(string virtualPath)
		{
			string physicalPath = null;

			Trace.WriteLine("Enter: MapPath(virtualPath='" + virtualPath + "')");
			// A null or empty path is treated as the site root "/".
			if ((virtualPath == null) || (virtualPath == string.Empty)) {
				virtualPath = "/";
			}
			
			// Only paths beginning with the virtual directory are mapped; any other path returns
			// null.
			if (virtualPath.StartsWith(virtualDirectory)) {
				virtualPath = virtualPath.Replace('\\', '/');
				virtualPath = virtualPath.Replace("//", "/");
				
				// Exact matches with the current file path or the application path reuse their
				// translated forms; other paths get the same prefix-stripping mapping as
				// GetFilePathTranslated.
				if (string.CompareOrdinal(virtualPath, GetFilePath()) == 0) {
					physicalPath = GetFilePathTranslated();
				}
				else if (string.CompareOrdinal(virtualPath, GetAppPath()) == 0) {
					physicalPath = GetAppPathTranslated();
				}
				else {
					physicalPath = virtualPath.Substring(virtualDirectory.Length);
					physicalPath = physicalPath.Replace('/', Path.DirectorySeparatorChar);
					if (physicalPath.StartsWith(Sep) 
						&& physicalDirectory.EndsWith(Sep)) {
						physicalPath = physicalPath.Substring(1);
					}
					physicalPath = physicalDirectory + physicalPath;
				}
				
				// A trailing separator is kept only when the virtual path ended in '/'. With
				// "/app" and "/srv/app/", "/app" maps to "/srv/app" but "/app/" maps to
				// "/srv/app/".
				if (PathEndsWithExtraSlash(physicalPath) && !VPathEndsWithSlash(virtualPath)) {
					physicalPath = physicalPath.Substring(0, physicalPath.Length - 1);
				}
			}
			Trace.WriteLine("Leave: MapPath()");
			return physicalPath;
		}
		
		/// <summary>
		/// machine.config in the Config subdirectory beside the assembly that defines
		/// System.Object.
		/// </summary>
		public override string MachineConfigPath
		{
			get {
				return MachineConfigurationFilePath;
			}
		}

		public override string MachineInstallDirectory 
		{
			get {
				return System.Web.HttpRuntime.AspInstallDirectory; 
			}
		}

		public override void SendCalculatedContentLength(int contentLength)
		{
			Trace.WriteLine("Enter: SendCalculatedContentLength()");
			// The length goes out as a Content-Length header in invariant digits, e.g. 1024
			// becomes "1024".
			SendKnownResponseHeader(HeaderContentLength, FormatPositiveInt(contentLength)); 
			Trace.WriteLine("Leave: SendCalculatedContentLength()");
		} 

		public override bool IsClientConnected()
		{
			Trace.WriteLine("Enter: IsClientConnected()");
			bool connected = response.IsClientConnected;
			Trace.WriteLine("Leave: IsClientConnected()");
			return connected;
		}

		public override bool IsSecure()
		{
			Trace.WriteLine("Enter: IsSecure()");
			bool isSecure = request.IsSecureConnection;
			Trace.WriteLine("Leave: IsSecure()");
			return isSecure;
		}

		public override string GetServerName()
		{
			Trace.WriteLine("Enter: GetServerName()");
			string serverName = context.ServerName;
			Trace.WriteLine("Leave: GetServerName()");
			return serverName;
		}
		
		/// <summary>
		/// Only stores the callback; it runs when SignalEndOfRequest is called.
		/// </summary>
		public override void SetEndOfSendNotification(EndOfSendNotification callback, object extraData)
		{
			Trace.WriteLine("Enter: SetEndOfSendNotification()");
			endOfSendNotificationCallback = callback;
			endOfSendNotificationData = extraData;
			Trace.WriteLine("Leave: SetEndOfSendNotification()");
		}

		/// <summary>
		/// True when the path ends in the platform separator, except for three-character drive
		/// roots such as "C:\"; null and empty give false. "/srv/app/" gives true, "/srv/app"
		/// false.
		/// </summary>
		private static bool PathEndsWithExtraSlash(string path)
		{
			if (path == null) {
				return false;
			}

			int length = path.Length;

			if ((length == 0) || (path[length - 1] != Path.DirectorySeparatorChar)) {
				return false;
			}

			if ((length == 3) && (path[1] == ':')) {
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// String form of the separator, for the StartsWith and EndsWith checks.
		/// </summary>
		private static readonly string Sep = Path.DirectorySeparatorChar.ToString();

		/// <summary>
		/// Checks for a URL '/', whatever the platform separator is.
		/// </summary>
		private static bool VPathEndsWithSlash(string path)
		{
			if (path == null) {
				return false;
			}
			
			int length = path.Length;
			return ((length > 0) && (path[length - 1] == '/'));
		}
		
		private static string MsCorLibDirectory
		{
			get {
				// Forward slashes in the assembly location are converted before GetDirectoryName
				// splits it.
				return Path.GetDirectoryName(
					typeof(object).Assembly.Location.Replace('/', Path.DirectorySeparatorChar));
			}
		}

		private static string MachineConfigurationDirectory
		{
			get {
				return Path.Combine(MsCorLibDirectory, "Config");
			}
		}
		
		private static string MachineConfigurationFilePath
		{
			get {
				return Path.Combine(MachineConfigurationDirectory, "machine.config");
			}
		}

		/// <summary>
		/// Invariant formatting keeps header values from varying with the thread's culture.
		/// </summary>
		private static string FormatPositiveInt(int v)
		{
			return v.ToString(CultureInfo.InvariantCulture.NumberFormat);
		}
	}
}
