/*
 * Client error exception carrying HTTP status 501 Not Implemented.
 */
using System.Net;

namespace LANSANIA.Web.WebServer.Server
{
	public class UnimplementedException : ClientErrorException
	{
		public UnimplementedException() : base(HttpStatusCode.NotImplemented) {}
	}
}
