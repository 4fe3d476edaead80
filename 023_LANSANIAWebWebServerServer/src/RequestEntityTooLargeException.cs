/*
 * Client error exception carrying HTTP status 413 Request Entity Too Large.
 */
using System.Net;

namespace LANSANIA.Web.WebServer.Server
{
	public class RequestEntityTooLargeException : ClientErrorException
	{
		public RequestEntityTooLargeException() : base(HttpStatusCode.RequestEntityTooLarge) {}
	}
}
