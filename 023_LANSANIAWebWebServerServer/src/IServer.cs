namespace LANSANIA.Web.WebServer.Server
{
	/// <summary>
	/// Provides an unified interface for all the AIS.Web.WebServer.Server to implement. 
	/// This maintains a collection of all the services i.e. various host computers hosting 
	/// various applications.
	/// </summary>
	public interface IServer : IComponent
	{
		/// <summary>
		/// Add a service to a Server.
		/// </summary>
		/// <param name="service">
		/// The service to be added to the WebServer.
		/// </param>
		/// <exception cref="T:System.ArgumentNullException">
		/// If parameter <code>service</code> is null.
		/// </exception>
		void AddService(IService service);

		/// <summary>
		/// Returns a reference to service. If the service doesn't exist returns null.
		/// </summary>
		/// <param name="name">
		/// Name of the service to return.
		/// </param>
		/// <returns>
		/// Returns the service object.
		/// </returns>
		/// <exception cref="T:System.ArgumentNullException">
		/// If parameter <code>name</code> is null.
		/// </exception>
		IService GetService(string name);

		/// <summary>
		/// Returns all the services within this server.
		/// </summary>
		/// <returns>
		/// Returns an array of services within this server.
		/// </returns>
		IService[] GetServices();

		/// <summary>
		/// Checks whether any service is registered within this server.
		/// </summary>
		/// <returns>
		/// Returns true if this server has any registered service else false.
		/// </returns>
		bool HasServices();
	}
}
