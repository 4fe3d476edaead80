/*
 * Defines the web server's exception type, which derives from ApplicationException and has four
 * constructors that hand any message and inner exception to the base class.
 */
namespace LANSANIA.Web.WebServer.Server
{
	using System;
    /// <remarks>
    /// Exception class
    /// </remarks>
	public class AisWebServerException : ApplicationException
	{
		public AisWebServerException() : base() {}
		public AisWebServerException(string message) : base(message) {}
		public AisWebServerException(Exception innerException) : base("", innerException) {}
		public AisWebServerException(string message, Exception innerException) : base(message, innerException) {}
	}
}
