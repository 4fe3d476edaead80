using System;
using System.IO;

namespace LANSANIA.Web.WebServer.Server.Connector
{
    /// <summary>
    /// The body of an <see cref="InternalHttpResponse"/>: buffers what is written, and Flush
    /// passes the buffered bytes on through the response's WriteBody.
    /// </summary>
    internal class InternalBodyStream : Stream
    {
        private InternalHttpResponse response;
        private MemoryStream buffer = new MemoryStream();

        internal InternalBodyStream(InternalHttpResponse response)
        {
            this.response = response;
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }

        // The number of bytes buffered and not yet flushed.
        public override long Length
        {
            get { return this.buffer.Length; }
        }

        public override long Position
        {
            get { return this.buffer.Length; }
            set { throw new NotSupportedException(); }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            this.buffer.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            if (this.buffer.Length > 0) {
                this.response.WriteBody(this.buffer.GetBuffer(), 0, (int) this.buffer.Length);
                ClearContent();
            }
        }

        // Drops the buffered body, e.g. before an error response is sent.
        internal void ClearContent()
        {
            this.buffer.SetLength(0);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
