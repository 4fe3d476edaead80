using System;
using System.IO;
using System.Net;
using LANSANIA.Web.WebServer.Server.Utils;

namespace LANSANIA.Web.WebServer.Server.Connector {

    public class InternalHttpRequest {
        /// <summary>
        /// Sentinel meaning the Content-Length header hasn't been read yet, so GetContentLength
        /// parses it only once.
        /// </summary>
        private const int ContentLengthUnparsed = - 2;
        /// <summary>
        /// Sentinel meaning the length is missing or unusable.
        /// </summary>
        private const int ContentLengthUnknown = - 1;

        /// <summary> Initializes a new instance of the HttpRequest class.</summary>
        /// <param name="localEndpoint">the local endpoint or null
        /// </param>
        /// <param name="remoteEndpoint">the remote endpoint or null
        /// </param>
        public InternalHttpRequest(IPEndPoint localEndpoint, IPEndPoint remoteEndpoint) {
            this.localEndpoint = localEndpoint;
            this.remoteEndpoint = remoteEndpoint;
            this.method = null;
            this.path = new ByteBuffer();
            this.query = new ByteBuffer();
            this.major = 0;
            // Defaults to HTTP/0.9 until SetVersion is called by the request-line parser.
            this.minor = 9;
            this.version = new System.Version(major, minor);
            this.headers = new InternalHeaderCollection();
            this.messageBody = new ByteBuffer();
            this.contentLength = ContentLengthUnparsed;
        }

        /// <summary> Initializes a new instance of the HttpRequest class.</summary>
        internal InternalHttpRequest():this(null, null) {
        }

        /// <summary> Returns the header collection.</summary>
        public InternalHeaderCollection Headers {
            get {
                return headers;
            }
        }

        /// <summary> Returns the local endpoint.</summary>
        /// <returns> the local endpoint or null if no local endpoint is known.
        /// </returns>
        public IPEndPoint GetLocalEndpoint() {
            return localEndpoint;
        }

        /// <summary> Returns the remote endpoint.</summary>
        /// <returns> the remote endpoint or null if no remote endpoint is known.
        /// </returns>
        public IPEndPoint GetRemoteEndpoint() {
            return remoteEndpoint;
        }

        /// <summary> Returns the request method.</summary>
        /// <returns> the request method.
        /// </returns>
        public System.String GetMethod() {
            return method;
        }

        /// <summary> Returns the http version of the request.</summary>
        /// <returns> the http version.
        /// </returns>
        public System.Version GetHttpVersion() {
            return version;
        }

        /// <summary> Returns the protocol of the request.</summary>
        /// <returns> "http" if an normal http request or 'https" if secure https request
        /// </returns>
        public System.String GetProtocol() {
            return IsSecure() ? Constants.PROTOCOL_HTTPS : Constants.PROTOCOL_HTTP;
        }

        /// <summary> Returns the query part of the uri.</summary>
        /// <returns> the query part of the uri.
        /// </returns>
        public ByteBuffer GetQuery() {
            return query;
        }

        /// <summary> Returns the path part of the uri.</summary>
        /// <returns> the path part of the uri.
        /// </returns>
        public ByteBuffer GetPath() {
            return path;
        }

        /// <summary> Checks wether this is a secure https request.</summary>
        /// <returns> true if an https request, false if a plain http request.
        /// </returns>
        public bool IsSecure() {
            // never a secure request
            return false;
        }

        /// <summary> Checks wether the request has a request body.</summary>
        /// <returns> true if a request body was specified, false if not.
        /// </returns>
        public bool HasMessageBody() {
            // Only the presence of these headers counts; their values don't matter here.
            return headers.HasKey("Content-Length") ||
                headers.HasKey("Transfer-Encoding");
        }

        /// <summary> Checks wether the request was sent using chunked
        /// transfer-encoding. If the request was sent using the
        /// chunked transfer-encoding, the content-length header
        /// is not set and therefore the content length cannot be
        /// determined by GetContentLength().
        /// </summary>
        /// <returns> true if the request was chunked, false if not.
        /// </returns>
        public bool IsChunked() {
            System.String[] transferEncodingValues = headers.GetValues("Transfer-Encoding");
            bool chunked = false;
            if (transferEncodingValues != null && transferEncodingValues.Length > 0) {
                // Only the last transfer coding is checked, because chunked must be applied last.
                System.String transferEncodingValue = transferEncodingValues[transferEncodingValues.Length - 1];
                if (StringUtils.IsEqualsIgnoreCase("chunked", transferEncodingValue)) {
                    chunked = true;
                }
            }
            return chunked;
        }

        /// <summary> Returns the request body as an <code>InputStream</code>.</summary>
        /// <returns> the request body or a zero length body if no body was specified.
        /// </returns>
        public System.IO.Stream GetMessageStream() {
            return messageBody.GetStream();
        }

        /// <summary> Returns the length of the request body. If no length could be determined
        /// <code>-1</code> is returned. This method uses the <code>Content-Length</code>
        /// header to determine the length of the request. If this header is not
        /// specified this method returns <code>-1</code>.
        /// </summary>
        /// <returns> the request length or -1 if the request has no request body or if the
        /// length could not be determined.
        /// </returns>
        public int GetContentLength() {
            if (ContentLengthUnparsed == contentLength) {
                System.String contentLengthValue = headers["Content-Length"];
                if (contentLengthValue == null) {
                    contentLength = ContentLengthUnknown;
                } else {
                    try {
                        // Surrounding whitespace is accepted and the invariant culture is used.
                        // Values such as "+5", "-3" or "1,000" either parse as they are or fall
                        // back to unknown.
                        contentLength = System.Int32.Parse(contentLengthValue, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite ,System.Globalization.CultureInfo.InvariantCulture);
                    } catch (FormatException) {
                        contentLength = ContentLengthUnknown;
                    } catch (OverflowException) {
                        contentLength = ContentLengthUnknown;
                    }
                }
            }

            // After the first call, the result stays fixed even if the headers change later.
            return contentLength;
        }

        // methods for request parser

        internal void SetLocalEndpoint(IPEndPoint localEndpoint) {
            this.localEndpoint = localEndpoint;
        }
        internal void SetRemoteEndpoint(IPEndPoint remoteEndpoint) {
            this.remoteEndpoint = remoteEndpoint;
        }
        internal void SetMethod(System.String method) {
            this.method = method;
        }
        internal void SetPath(System.Byte[] buf, int offset, int len) {
            path.SetData(buf, offset, len);
        }
        internal void SetQuery(System.Byte[] buf, int offset, int len) {
            query.SetData(buf, offset, len);
        }
        internal void SetVersion(int major, int minor) {
            // The version and the separate major/minor fields are updated together so they stay
            // consistent.
            this.version = new System.Version(major, minor);
            this.major = major;
            this.minor = minor;
        }
        internal void AddHeader(System.String headerFieldName, ByteBuffer headerFieldContent) {
            headers.Add(headerFieldName, headerFieldContent);
        }
        internal void SetMessageBody(System.Byte[] buf, int offset, int len) {
            messageBody.SetData(buf, offset, len);
        }

        private IPEndPoint localEndpoint;
        private IPEndPoint remoteEndpoint;
        private System.String method;
        private ByteBuffer path;
        private ByteBuffer query;
        private System.Version version;
        private int major;
        private int minor;
        private InternalHeaderCollection headers;
        private ByteBuffer messageBody;
        private int contentLength;
    }
}
