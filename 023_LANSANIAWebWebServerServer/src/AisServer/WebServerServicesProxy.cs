using System;
using System.Net.Sockets;
using System.Threading;
using LANSANIA.Server.Definition.Services.Common;

namespace LANSANIA.Web.WebServer.Server.AisServer
{
	public class WebServerServicesProxy
	{
		private const int INITIAL_RETRY_WAIT_TIME = 100;
		private const int MAX_SERVER_CONNECT_RETRIES = 10;

		private IWebServerServices webServerServices = null;
		IServerService aisServer = null;
		string serverUrl;
		
		public WebServerServicesProxy( string serverUrl )
		{
			this.serverUrl = serverUrl;
		}

		public WebServerCollaborationInfo[] GetCollaborations()
		{
			
			// Up to two attempts; a socket or remoting failure drops both cached proxies so the second
			// attempt reconnects from scratch.
			for (int nrTimes = 0; nrTimes < 2; nrTimes++)
			{
				try
				{
					return WebServerServices.GetCollaborations();
				}
				
				// Mono reports a refused connection as a RemotingException.
				catch (Exception e) when (e is SocketException || e is System.Runtime.Remoting.RemotingException)
				{
					// forget webserverservices 
					this.webServerServices = null;
					this.aisServer = null;
				}
			}
			// Reached only when both attempts failed that way; any other exception
			// propagates unchanged.
			throw new ApplicationException("Couldn't get collaborations from the AIS server (WebServerServices).");
		}
		
		
		private IWebServerServices WebServerServices
		{
			get
			{
				// Lazily resolved and cached until GetCollaborations clears it after a socket
				// failure.
				if (webServerServices == null)
				{
					webServerServices = AisServer.WebServerServices;
					if (webServerServices == null)
					{
						throw new ApplicationException("The AIS WebServerServices are not available.");
					}
				}
				return webServerServices;
			}
		}

		private IServerService AisServer
		{
			get
			{
				// Backoff doubles from 100 ms: 100, 200, 400 and so on, up to ten sleeps before
				// giving up.
				int retryWait = INITIAL_RETRY_WAIT_TIME;
				int retryCount = 0;

				// A call that returns without throwing but yields null loops again at once without
				// counting a retry or sleeping.
				while (aisServer == null)
				{
					try
					{
						aisServer = Activator.GetObject(typeof(IServerService), serverUrl) as IServerService;
					}
					catch 
					{
						retryCount++;
						if (retryCount > MAX_SERVER_CONNECT_RETRIES)
						{
							break;
						}
						Thread.Sleep(retryWait);
						retryWait *= 2; // exponential backoff
					}
				}

				if (aisServer == null)
				{
					string msg = "Can't connect to the AIS server at '{0}'. Make sure it is up and runng and try again.";
					string message = String.Format(msg, serverUrl);
					throw new ApplicationException(message);
				}

				return aisServer;
			}
		}
	}
}
