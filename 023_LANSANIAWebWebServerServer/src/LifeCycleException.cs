/*
 * Lifecycle exception type derived from AisWebServerException, with optional message.
 */
using System;

namespace LANSANIA.Web.WebServer.Server
{
	public class LifeCycleException : AisWebServerException 
	{
		public LifeCycleException() {}
		public LifeCycleException(String message) : base(message) {}
	}
}
