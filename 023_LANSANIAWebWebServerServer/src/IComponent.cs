namespace LANSANIA.Web.WebServer.Server
{
	/// <summary>
	/// Provides an unified interface for all the
	/// WebServer component like Host, Application, Engine etc.
	/// </summary>
	public interface IComponent
	{
		/// <summary>
		/// Returns name of the component.
		/// </summary>
		string Name
		{
			// Components are looked up and removed by this name.
			get;
		}	
	}
}
