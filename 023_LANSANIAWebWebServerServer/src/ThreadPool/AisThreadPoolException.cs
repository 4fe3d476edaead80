/*
 * Marker exception deriving from AisWebServerException, with no added data or message.
 */
namespace LANSANIA.Web.WebServer.Server.ThreadPool
{
	public class AisThreadPoolException : AisWebServerException
	{
		public AisThreadPoolException()
		{
		}
	}
}
