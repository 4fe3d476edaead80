/*
 * Shared HTTP values: the version objects that the connection code compares against with >= and <,
 * ASCII for header names, and ISO-8859-1 for header content and, by default, for bodies.
 */
using System.Text;
using System;

namespace LANSANIA.Web.WebServer.Server {
    
    public sealed class GlobalConstants {
        private GlobalConstants() {
        }

        public static readonly Version HttpVersion09 = new Version(0, 9);
        public static readonly Version HttpVersion10 = new Version(1, 0);
        public static readonly Version HttpVersion11 = new Version(1, 1);       
        public static readonly Encoding HttpHeaderNameEncoding = Encoding.ASCII;
        public static readonly Encoding HttpHeaderContentEncoding = Encoding.GetEncoding("iso-8859-1");
        public static readonly Encoding HttpDefaultBodyContentEncoding = Encoding.GetEncoding("iso-8859-1");
    }
}
