namespace LANSANIA.Web.WebServer.Server
{
	public interface IApplication 
		: IComponent, IRequestProcessor
	{
		/// <summary>
		/// The parent host.
		/// </summary>
		IHost Host
		{
			// Parent link set when the application is attached to a host.
			get;
			set;
		}
		/// <summary>
		/// Specifies which Application instance will be used (based on prefix mapping)
		/// to dispatch the current Request and Response.
		/// This is the application's virtual path with starting slash and not ending slash.
		/// </summary>
		string VirtualDirectory
		{
			get;
			set;
		}		
	}
}
