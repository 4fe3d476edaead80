namespace LANSANIA.Web.WebServer.Server
{
	public interface IConnector : IComponent
	{
		/// <summary>
		/// The thread pool to use. Default is the null reference.
		/// </summary>
		IThreadPool ThreadPool
		{
			// Connectors built by AisWebServerConfigurator receive the shared AisThreadPool.
			get;
			set;
		}
		/// <summary>
		/// Parent service.
		/// </summary>
		IService Service
		{
			get;
			set;
		}
	}
}
