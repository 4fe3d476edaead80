/*
 * Groups the connection layer's fixed values: default limits that InternalHttpConnection copies
 * into its per-connection fields, the protocol names returned by InternalHttpRequest.GetProtocol,
 * single-byte values named for the ASCII characters they hold, and a set of named integer socket
 * error codes.
 */
using System;

namespace LANSANIA.Web.WebServer.Server.Connector {

    internal sealed class Constants {



        public const int MAX_HEADER_SIZE = 8192;
        /// <summary>
        /// Each connection counts down from this value, so by default it serves at most 100
        /// requests before a response is marked to close the connection.
        /// </summary>
        public const int MAX_KEEP_ALIVE_REQUESTS = 100;
        /// <summary>
        /// 268435456 is 256 × 1024 × 1024, so the default cap on a request body is 256 MiB.
        /// </summary>
        public const int MAX_ENTITY_SIZE = 268435456;


        public const System.String PROTOCOL_HTTP = "http";
        public const System.String PROTOCOL_HTTPS = "https";
        public const System.Byte HT = (System.Byte) (System.Char) (0x09);
        public const System.Byte LF = (System.Byte) (System.Char) (0x0A);
        public const System.Byte CR = (System.Byte) (System.Char) (0x0D);
        public const System.Byte SP = (System.Byte) (System.Char) (0x20);
        public const System.Byte POINT = (System.Byte) (System.Char) (0x2E);
        public const System.Byte SLASH = (System.Byte) (System.Char) (0x2F);
        public const System.Byte ZERO = (System.Byte) (System.Char) (0x30);
        public const System.Byte NINE = (System.Byte) (System.Char) (0x39);
        public const System.Byte COLON = (System.Byte) (System.Char) (0x3A);
        public const System.Byte SEMICOLON = (System.Byte) (System.Char) (0x3B);
        public const System.Byte QUESTION_MARK = (System.Byte) (System.Char) (0x3F);
        public const System.Byte A = (System.Byte) (System.Char) (0x41);
        public const System.Byte F = (System.Byte) (System.Char) (0x46);
        public const System.Byte H = (System.Byte) (System.Char) (0x48);
        public const System.Byte P = (System.Byte) (System.Char) (0x50);
        public const System.Byte T = (System.Byte) (System.Char) (0x54);
        public const System.Byte a = (System.Byte) (System.Char) (0x61);
        public const System.Byte f = (System.Byte) (System.Char) (0x66);
        public const System.Int32 WSAEINVAL = 10022;
        public const System.Int32 WSAEADDRINUSE = 10048;
        public const System.Int32 WSAECONNABORTED = 10053;
        public const System.Int32 WSAECONNRESET = 10054;
        public const System.Int32 WSAETIMEDOUT = 10060;

        /// <summary>
        /// Private constructor: the class only holds constants and is never instantiated.
        /// </summary>
        private Constants() {
        }
    }
}
