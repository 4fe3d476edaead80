/*
 * Thread pool exception subtype with only a parameterless constructor.
 */
namespace LANSANIA.Web.WebServer.Server.ThreadPool
{
	public class PoolShutDownException : AisThreadPoolException
	{	
		public PoolShutDownException() 
			: base()
		{}
	}
}
