/*
 * Carries per-connection state to the request processor: one instance belongs to each
 * InternalHttpConnection and is reused for every request on that socket, with NextRequest swapping
 * in fresh request and response wrappers before each processing call.
 */
using System.Security.Principal;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Connector {

    public class Http11Context : IContext {
        private System.String serverName;
        private InternalHttpConnection connection;
        private IRequest request;
        private IResponse response;

        public Http11Context(InternalHttpConnection connection) {
            // Stays null until a caller sets ServerName; nothing here derives it.
            serverName = null;
            this.connection = connection;
        }

        static Http11Context() {
            L10nKey.InitializeLocalizationKeys(typeof(Http11Context));
        }

        /// <seealso cref="IContext.ServerName">
        /// </seealso>
        public System.String ServerName {
            get {
                return serverName;
            }
            set {
                serverName = value;
            }
        }

        /// <seealso cref="IContext.Request">
        /// </seealso>
        public IRequest Request {
            get {
                // Null until the first NextRequest call.
                return request;
            }
        }

        /// <seealso cref="IContext.Response">
        /// </seealso>
        public IResponse Response {
            get {
                return response;
            }
        }

        /// <seealso cref="IContext.Close">
        /// </seealso>
        public void  Close() {
            // Delegates to the connection, which shuts the socket down only if it is still
            // connected and ignores any failure.
            connection.Close();
        }

        internal void NextRequest(InternalHttpRequest internalRequest, InternalHttpResponse internalResponse) {
            this.request = new Http11Request(internalRequest);
            this.response = new Http11Response(internalResponse);
        }

    }
}
