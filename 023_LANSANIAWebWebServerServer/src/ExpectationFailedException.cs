using System.Net;

namespace LANSANIA.Web.WebServer.Server {

    /// <summary> This exception can be thrown to send a ExpectationFailed response
    /// to the client.
    /// 
    /// </summary>
    public class ExpectationFailedException : ClientErrorException {

        /// <summary> Initializes a new instance of the ExpectationFailedException class.</summary>
        public ExpectationFailedException()
            : base(HttpStatusCode.ExpectationFailed) {
        }
    }
}
