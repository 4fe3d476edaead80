namespace LANSANIA.Web.WebServer.Server
{
	/// <summary>
	/// All Services must implement this interface. Services consist of Connector and 
	/// Engine implementations.
	/// </summary>
	public interface IService : IComponent, IRequestProcessor
	{
		/// <summary>
		/// Connectors are removed by name, and AisWebServerConfigurator keeps one connector per
		/// port.
		/// </summary>
		void AddConnector(IConnector connector);
		IConnector GetConnector(string name);
		IConnector[] GetConnectors();
		void RemoveConnector(string name);
		bool HasConnectors();
		
		/// <summary>
		/// The engine with which this service is associated.
		/// </summary>
		IEngine Engine
		{
			// One engine for each service; AisWebServerConfigurator sets it once when the service
			// is created.
			get;
			set;
		}
		/// <summary>
		/// Parent.
		/// </summary>
		IServer Server
		{
			get;
			set;
		}
	}
}
