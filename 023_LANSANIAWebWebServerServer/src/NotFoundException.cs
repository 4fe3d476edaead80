/*
 * Client error exception carrying HTTP status 404 Not Found.
 */
using System.Net;

namespace LANSANIA.Web.WebServer.Server
{
	public class NotFoundException : ClientErrorException
	{
		public NotFoundException() : base(HttpStatusCode.NotFound) {}
	}
}
