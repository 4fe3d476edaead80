using System.Net;

namespace LANSANIA.Web.WebServer.Server {

    /// <summary> This exception can be thrown to send a bad request response
    /// to the client.
    /// 
    /// </summary>
    public class BadRequestException : ClientErrorException {

        /// <summary> Initializes a new instance of the BadRequestException class.</summary>
        public BadRequestException():base(HttpStatusCode.BadRequest) {
        }
    }
}
