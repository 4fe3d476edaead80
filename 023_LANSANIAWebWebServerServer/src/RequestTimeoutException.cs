using System.Net;

namespace LANSANIA.Web.WebServer.Server {

    /// <summary> This exception can be thrown to send a request timeout response
    /// to the client.
    /// 
    /// </summary>
    public class RequestTimeoutException : ClientErrorException {

        /// <summary> Initializes a new instance of the RequestTimeoutException class.</summary>
        public RequestTimeoutException() : base(HttpStatusCode.RequestTimeout) {
        }
    }
}
