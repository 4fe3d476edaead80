/*
 * Adapts a parsed internal HTTP request to IRequest. Most members are read straight from the
 * internal request each time. The URL, the raw URL and a copy of the headers are built on first
 * access and cached. The URL is built one of two ways: a request target in absolute form is used
 * directly; otherwise the address is assembled from the protocol, the host and port in the Host
 * header, and the path and query. When there is no Host header, a reverse DNS name for the local
 * address and the local socket port are used instead.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Connector
{

    public class Http11Request : IRequest
    {
        private InternalHttpRequest internalRequest;
        private Encoding urlEncoding;
        private Encoding queryEncoding;

        private Uri requestUri;
        private String rawUrl;
        private NameValueCollection headers;
        private string localName;


        static Http11Request()
        {
            L10nKey.InitializeLocalizationKeys(typeof(Http11Request));
        }

        public Http11Request(InternalHttpRequest internalRequest)
        {
            this.internalRequest = internalRequest;
            // Both encodings are fixed to UTF-8 and never change, so UrlSegmentEnsureUtf8 always
            // takes its decoding branch.
            this.urlEncoding = Encoding.UTF8;
            this.queryEncoding = Encoding.UTF8;
        }

        public string HttpMethod
        {
            get { return this.internalRequest.GetMethod(); }
        }

        public Uri Url
        {
            get
            {
                // The URI is built once. Later reads return the cached object.
                if (null == this.requestUri)
                {
                    this.requestUri = GetRequestUri();
                }
                return this.requestUri;
            }
        }

        public Version ProtocolVersion
        {
            get { return this.internalRequest.GetHttpVersion(); }
        }

        public IPEndPoint LocalEndPoint
        {
            get { return this.internalRequest.GetLocalEndpoint(); }
        }

        public IPEndPoint RemoteEndPoint
        {
            get { return this.internalRequest.GetRemoteEndpoint(); }
        }

        public Stream InputStream
        {
            get { return this.internalRequest.GetMessageStream(); }
        }

        /// <summary>
        /// Returns the raw URL of the request.
        /// </summary>
        /// <remarks>
        /// Note: This does not perform any character decoding (gives wrong results in
        /// some cases).
        /// </remarks>
        public String RawUrl
        {
            get
            {
                // Path and query are joined with '?' only when the query is non-empty. For
                // example, "/a" and "x=1" give "/a?x=1", and "/a" with an empty query gives "/a".
                if (rawUrl == null)
                {
                    ByteBuffer path = this.internalRequest.GetPath();
                    String rawpath = path.GetString();
                    ByteBuffer query = this.internalRequest.GetQuery();
                    String qs = query.GetString();
                    if (qs != null && !"".Equals(qs))
                    {
                        rawUrl = rawpath + '?' + qs;
                    }
                    else
                    {
                        rawUrl = rawpath;
                    }
                }

                return rawUrl;
            }
        }

        public NameValueCollection Headers
        {
            get
            {
                // The copy is built once from the internal headers. Changes made to the internal
                // collection afterwards do not show up here.
                if (headers == null)
                {
                    headers = new NameValueCollection();
                    InternalHeaderCollection icol = this.internalRequest.Headers;
                    foreach (string key in icol)
                    {
                        string val = icol[key];
                        headers.Add(key, val);
                    }
                }
                return headers;
            }
        }

        public String UserAgent
        {
            // This reads the internal headers directly rather than the cached copy built by
            // Headers.
            get { return this.internalRequest.Headers["User-Agent"]; }
        }

        public bool IsSecureConnection
        {
            get { return this.internalRequest.IsSecure(); }
        }


        // Private Members

        private String GetLocalName()
        {
            // Does a reverse DNS lookup of the local address once and caches the result. If the
            // lookup fails with a socket or security exception, the address text is used instead,
            // and any other exception propagates.
            if (this.localName == null)
            {
                IPAddress ip = this.internalRequest.GetLocalEndpoint().Address;
                try
                {
                    IPHostEntry hostent = Dns.GetHostEntry(ip);
                    this.localName = hostent.HostName;
                }
                catch (SocketException)
                {
                    this.localName = ip.ToString();
                }
                catch (System.Security.SecurityException)
                {
                    this.localName = ip.ToString();
                }
            }
            return localName;
        }

        private Uri GetRequestUri()
        {
            // Decode the request path (mainly to make sure it is valid)
            ByteBuffer rawPath = this.internalRequest.GetPath();
            String path = this.UrlSegmentEnsureUtf8(rawPath, this.urlEncoding);
            // Decode the query string
            ByteBuffer rawQuery = this.internalRequest.GetQuery();
            String query = this.UrlSegmentEnsureUtf8(rawQuery, this.queryEncoding);
            // And try to parse this as an abolute URI (a path starting with '/' is not one, though
            // Mono would take it as a file URI)
            Uri reqUri;
            if (!path.StartsWith("/") && Uri.TryCreate(String.IsNullOrEmpty(query) ? path : path + "?" + query, UriKind.Absolute, out reqUri))
            {
                return reqUri;
            }
            string protocol = this.internalRequest.GetProtocol();
            string server = this.Headers["Host"];
            // The default port follows the connection type: 443 when secure, 80 otherwise.
            int port = this.internalRequest.IsSecure() ? 443 : 80;

            if (server == null)
            {
                server = GetLocalName();
                // Without a Host header, the actual local socket port is used, not the default.
                port = this.internalRequest.GetLocalEndpoint().Port;
            }
            else
            {
                // Only the text after the last ':' is parsed as the port. "example.com:8080"
                // becomes host "example.com" and port 8080. With "[::1]" the suffix "1]" fails to
                // parse, so the host stays whole and the default port is kept.
                int idx = server.LastIndexOf(':');
                // Is the host header really specifying the port ?
                if (idx >= 0)
                {
                    try
                    {
                        port = ParsePositiveInt(server.Substring(idx + 1));
                        server = server.Substring(0, idx);
                    }
                    catch (FormatException) {}
                    catch (OverflowException) {}
                }
            }

            UriBuilder uriBuilder = new UriBuilder(protocol, server, port, path);
            if (query != null && !String.Empty.Equals(query))
            {
                // The query is set only when it is non-empty, so an empty query does not produce a
                // trailing '?'.
                uriBuilder.Query = query;
            }
            return uriBuilder.Uri;
        }

        /// <summary>
        /// Returns the decoded text only for UTF-8 and returns null for any other encoding.
        /// </summary>
        private String UrlSegmentEnsureUtf8(ByteBuffer rawPath, Encoding urlEncoding)
        {
            if (Encoding.UTF8.Equals(urlEncoding))
            {
                return rawPath.GetString();
            }
            else
            {
                return null;
            }
        }

        private static int ParsePositiveInt(string s)
        {
            // Whitespace is allowed around the digits but a sign is not, so "-1" throws
            // FormatException. That exception and OverflowException are caught by the caller.
            return Int32.Parse(s, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite,
                CultureInfo.InvariantCulture.NumberFormat);
        }
    }
}
