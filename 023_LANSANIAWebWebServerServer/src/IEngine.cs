namespace LANSANIA.Web.WebServer.Server
{
	/// <summary>
	/// Owns the hosts of one service; hosts are added, found and removed by name.
	/// </summary>
	public interface IEngine : IComponent, IRequestProcessor
	{
		void AddHost(IHost host);
		IHost GetHost(string name);
		IHost[] GetHosts();
		void RemoveHost(string name);
		/// <summary>
		/// True when at least one host is registered.
		/// </summary>
		bool HasHosts();		
		
        /// <summary>
        /// Engine's default host.
        /// </summary>
        IHost DefaultHost
		{ 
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
