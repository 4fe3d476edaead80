using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Connector
{
    /// <summary>
    /// Builds an HTTP/1.1 response on a stream: the status line, then the headers, then the body,
    /// each written at most once. Headers become fixed once the status line or headers have gone
    /// out, and later setters throw.
    /// </summary>
    public class InternalHttpResponse
    {
        private static readonly L10nKey L10nKeyStatusSent;
        private static readonly L10nKey L10nKeyHeaderSent;
        private static readonly AisRes res;
        /// <summary>
        /// Maps status codes to reason phrases. It is used when no StatusDescription was set, and
        /// the lookup returns null for codes not listed.
        /// </summary>
        private static readonly IDictionary status2Description;

        private Socket outputSocket;
        private Stream outputStream;

        // Keep track whether we should close or keep alive the connection
        private bool closeConnection;

        private int status;
        private string statusDescription;
        private bool headersWritten;
        private bool statusLineWritten;
        private NameValueCollection headers;
        private InternalBodyStream bodyStream;
        private int bodyLength;

        static InternalHttpResponse()
        {
            // The key fields must be initialized before any setter can throw with a localized
            // message.
            L10nKey.InitializeLocalizationKeys(typeof(InternalHttpResponse));
            res = AisRes.GetInstance();
            status2Description = new Hashtable();
            status2Description.Add(202, "Accepted");
            status2Description.Add(300, "Multiple Choices");
            status2Description.Add(502, "Bad Gateway");
            status2Description.Add(400, "Bad Request");
            status2Description.Add(409, "Conflict");
            status2Description.Add(100, "Continue");
            status2Description.Add(201, "Created");
            status2Description.Add(417, "Expectation Failed");
            status2Description.Add(403, "Forbidden");
            status2Description.Add(302, "Found");
            status2Description.Add(504, "Gateway Time-out");
            status2Description.Add(410, "Gone");
            status2Description.Add(505, "HTTP Version not supported");
            status2Description.Add(500, "Internal Server Error");
            status2Description.Add(411, "Length Required");
            status2Description.Add(405, "Method Not Allowed");
            status2Description.Add(301, "Moved Permanently");
            status2Description.Add(204, "No Content");
            status2Description.Add(203, "Non-Authoritative Information");
            status2Description.Add(406, "Not Acceptable");
            status2Description.Add(404, "Not Found");
            status2Description.Add(501, "Not Implemented");
            status2Description.Add(304, "Not Modified");
            status2Description.Add(200, "OK");
            status2Description.Add(206, "Partial Content");
            status2Description.Add(402, "Payment Required");
            status2Description.Add(412, "Precondition Failed");
            status2Description.Add(407, "Proxy Authentication Required");
            status2Description.Add(307, "Temporary Redirect");
            status2Description.Add(303, "See Other");
            status2Description.Add(416, "Requested range not satisfiable");
            status2Description.Add(413, "Request Entity Too Large");
            status2Description.Add(408, "Request Time-out");
            status2Description.Add(414, "Request-URI Too Large");
            status2Description.Add(205, "Reset Content");
            status2Description.Add(101, "Switching Protocols");
            status2Description.Add(401, "Unauthorized");
            status2Description.Add(415, "Unsupported Media Type");
            status2Description.Add(306, "Unused");
            status2Description.Add(305, "Use Proxy");
        }

        internal InternalHttpResponse(Stream st, Socket so, bool closeConnection)
        {
            this.closeConnection = closeConnection;
            this.outputSocket = so;
            this.outputStream = st;
            // Defaults to 200. bodyLength of -1 means unknown, so no Content-Length header is sent
            // until End measures the buffered body.
            this.status = 200;
            this.statusDescription = null;
            // Header names are compared case-insensitively, so "date" and "Date" end up in the
            // same entry.
            this.headers = new NameValueCollection(StringComparer.InvariantCultureIgnoreCase);
            this.bodyStream = new InternalBodyStream(this);
            this.bodyLength = -1;
        }

        // Gets a value indicating whether the client is still connected to the server.
        public bool IsClientConnected
        {
            get { return this.outputSocket.Connected; }
        }

        /// <summary>
        /// Gets a value that indicates whether HTTP headers have been sent to the client.
        /// </summary>
        public bool HeadersSent
        {
            get { return this.headersWritten; }
        }

        /// <summary>
        /// Gets a Stream object that represents the current output stream.
        /// </summary>
        public Stream OutputStream
        {
            get { return this.bodyStream;}
        }

        /// <summary>
        /// Gets or sets the HTTP status code for the response.
        /// </summary>
        /// <remarks>
        /// If the status code is set after the headers are sent a <see cref="AisWebServerException"/>
        /// is thrown.
        /// </remarks>
        /// <seealso cref="InternalHttpResponse.StatusDescription"/>
        public int StatusCode
        {
            get { return this.status; }
            set
            {
                if (this.statusLineWritten) {
                    throw new AisWebServerException(Res.GetString(L10nKeyStatusSent));
                }
                // Codes must be exactly three digits. BuildHttpStatusLine pads with {0:d3}, so 99
                // would otherwise go out as "099".
                if (value < 100 || value >= 600) {
                    throw new ArgumentOutOfRangeException("StatusCode", value, "100<=StatusCode<600");
                }
                this.status = value;
            }
        }

        /// <summary>
        /// Gets or sets the HTTP status description for the response.
        /// </summary>
        /// <remarks>
        /// If the status description is set after the headers are sent a <see cref="AisWebServerException"/>
        /// is thrown.
        /// <para>
        /// If the status description is not set an appropriate value is generated based on the
        /// <see cref="InternalHttpResponse.StatusCode"/>.
        /// </para>
        /// </remarks>
        /// <seealso cref="InternalHttpResponse.StatusCode"/>
        public String StatusDescription
        {
            get {
                if (this.statusDescription != null) {
                    return this.statusDescription;
                }
                // Returns null for a code that has no entry in the table.
                return (string) InternalHttpResponse.status2Description[this.status];
            }
            set
            {
                if (this.statusLineWritten) {
                    throw new AisWebServerException(Res.GetString(L10nKeyStatusSent));
                }
                this.statusDescription = value;
            }
        }

        /// <summary>
        /// Adds an HTTP header to the response.
        /// </summary>
        /// <remarks>
        /// If the header is added after the headers are sent a <see cref="AisWebServerException"/>
        /// is thrown.
        /// </remarks>
        /// <param name="name">The name of the header.</param>
        /// <param name="value">The value of the header.</param>
        public void AppendHeader(String name, String value)
        {
            if (this.headersWritten) {
                throw new AisWebServerException(Res.GetString(L10nKeyHeaderSent));
            }
            // Add keeps duplicate names. A second value for the same name is joined with a comma
            // when the headers are written.
            this.headers.Add(name, value);
        }

        /// <summary>
        /// Clear all the response headers that have already been set.
        /// </summary>
        public void ClearHeaders()
        {
            if (this.headersWritten) {
                throw new AisWebServerException(Res.GetString(L10nKeyHeaderSent));
            }
            this.headers.Clear();
        }

        /// <summary>
        /// Closes the socket connection.
        /// </summary>
        public void Close()
        {
            this.closeConnection = true;
            End();
        }

        /// <summary>
        /// Sends all currently buffered output to the client, stops execution of the page, and raises
        /// the <see cref="Stream.Close"/> method.
        /// </summary>
        /// <remarks>
        /// Note: It isn't possible to use any Write method after calling this method!
        /// </remarks>
        public void End()
        {
            // The body length is taken before any header is written, so Content-Length matches the
            // buffered body. Once Flush has sent the headers, this length is ignored.
            this.bodyLength = (int) bodyStream.Length;

            WriteStatus();
            WriteHeaders();
            WriteBody();
            // The body stream is closed before the output stream because closing it can still push
            // buffered data through the output stream.
            this.bodyStream.Close();
            this.outputStream.Close();
            if (closeConnection) {
                // The socket is shut down only when the connection is not kept alive. Otherwise
                // the caller can reuse the socket.
                this.outputSocket.Shutdown(SocketShutdown.Both);
                this.outputSocket.Close();
            }
        }

        /// <summary>
        /// Sends all currently buffered output to the client.
        /// </summary>
        public void Flush()
        {
            WriteStatus();
            WriteHeaders();
            WriteBody();
            this.outputStream.Flush();
        }

        // Internal stuff under this point.

        // Gets the body stream to write to.
        internal InternalBodyStream BodyStream
        {
            get
            {
                return this.bodyStream;
            }
        }

        // Writes the status line.
        internal void WriteStatus()
        {
            if (!this.statusLineWritten)
            {
                byte[] statusLine = BuildHttpStatusLine(this.status, this.statusDescription);
                this.outputStream.Write(statusLine, 0, statusLine.Length);
                this.statusLineWritten = true;
            }
        }

        // Writes all headers.
        internal void WriteHeaders()
        {
            // This call keeps the wire order of status line before headers whichever write method
            // is called first.
            WriteStatus();
            if (!this.headersWritten)
            {
                // write global headers
                DateTime now = DateTime.UtcNow;
                this.headers.Set("Date", FormatDate(now));
                // A body length of zero sends "Content-Length:0", while -1 (the case for Flush
                // before End) sends none. Example: a body of 512 bytes gives "Content-Length: 512".
                if (this.bodyLength >= 0)
                {
                    this.headers.Set("Content-Length", FormatPositiveInt(this.bodyLength));
                }
                if (closeConnection) {
                    // Add rather than Set, so a Connection header set by the caller is kept next
                    // to this value.
                    this.headers.Add("Connection", "close");
                }
                byte[] headerBytes = ToByteArray(this.headers);
                outputStream.Write(headerBytes, 0, headerBytes.Length);
                this.headersWritten = true;
            }
        }

        // Write the body.
        internal void WriteBody()
        {
            this.WriteHeaders();
            this.bodyStream.Flush();
        }

        // Immediately write data to the Socket.
        internal void WriteBody(byte[] buffer, int offset, int length)
        {
            WriteHeaders();
            outputStream.Write(buffer, offset, length);
        }

        // Immediately flush the output stream.
        internal void FlushStream()
        {
            WriteHeaders();
            outputStream.Flush();
        }

        // Sends a continue response to the client without requiring the user to close 
        // the connection.
        internal void SendContinue()
        {
            // The CRLF ends the empty header block of the interim 100 response. The status flags
            // are left unset, so the final response can still write its own status line.
            byte[] endLine = { 13, 10 };
            byte[] statusLine = BuildHttpStatusLine(100, null);
            outputStream.Write(statusLine, 0, statusLine.Length);
            outputStream.Write(endLine, 0, 2);
            outputStream.Flush();
        }

        // Static support methods.

        private AisRes Res
        {
            get { return InternalHttpResponse.res;}
        }
        
        // Generates the status line of the response.
        private static byte[] BuildHttpStatusLine(int status, string statusDescription)
        {
            StringBuilder buffer = new StringBuilder("HTTP/1.1 ");
            // Example: status 404 with no description gives "HTTP/1.1 404 Not Found\r\n". An
            // unknown code gives "HTTP/1.1 599 \r\n".
            buffer.AppendFormat(CultureInfo.InvariantCulture.NumberFormat, "{0:d3} ", status);
            if (statusDescription != null)
            {
                buffer.Append(statusDescription);
            }
            else
            {
                string descr = InternalHttpResponse.status2Description[status] as string;
                if (descr != null)
                {
                    buffer.Append(descr);
                }
            }
            buffer.Append('\r');
            buffer.Append('\n');
            // get as byte[]
            byte[] statusLine = GlobalConstants.HttpHeaderContentEncoding.GetBytes(buffer.ToString());
            return statusLine;
        }

        // format a date/time as http/1.1date: Sun, 06 Nov 1994 08:49:37 GMT
        private static string FormatDate(DateTime dt)
        {
            // The "r" format is RFC 1123 and always carries the "GMT" suffix, so the input must
            // already be UTC.
            return dt.ToString("r", DateTimeFormatInfo.InvariantInfo);
        }
        // Format a (positive) int v and returns the correct decimal string.
        private static string FormatPositiveInt(int v)
        {
            return v.ToString(CultureInfo.InvariantCulture.NumberFormat);
        }

        // Convert the headers of a HTTP/1.1 compliant response to a byte-array.
        private static byte[] ToByteArray(NameValueCollection headers)
        {
            StringBuilder sb = new StringBuilder(headers.Count * 40);
            foreach (string key in headers)
            {
                sb.Append(key);
                sb.Append(':');
                // The indexer returns all values of a repeated name joined by commas. No space is
                // written after the colon.
                sb.Append(headers[key]);
                sb.Append('\r');
                sb.Append('\n');
            }
            // The blank line ends the header block. Body bytes written after it are read as
            // content.
            sb.Append('\r');
            sb.Append('\n');

            byte[] headerBytes = GlobalConstants.HttpHeaderContentEncoding.GetBytes(sb.ToString());
            return headerBytes;
        }
    }
}
