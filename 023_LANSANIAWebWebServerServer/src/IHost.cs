namespace LANSANIA.Web.WebServer.Server
{
	public interface IHost 
		: IComponent, IRequestProcessor
	{
		void AddApplication(IApplication application);
		IApplication GetApplication(string name);
		IApplication[] GetApplications();
		/// <summary>
		/// AisWebServerConfigurator removes a host from its engine once this returns false.
		/// </summary>
		bool HasApplications();

		/// <summary>
		/// Parent engine for host.
		/// </summary>
		IEngine Engine
		{
			get;
			set;
		}
		
		/// <summary>
		/// IP Address or Host Name for application.
		/// </summary>
		/// <example>
		/// A prefix is defined by a scheme ((http or https), an optional
		/// host (could be wild card '*'), an optional port [or
		/// ignore if browsing to a web site using transport protocol port #80],
		/// and an optional path equal or starting with "/".
		/// <br>
		/// http://+:50000/
		/// A Http listener accepts connections on this prefix.
		/// <br>
		/// http://*:80/foo/
		/// A Http listener accepts connections on this prefix.
		/// <br>
		/// http://www.contoso.com:8080/
		/// A Http listener accepts connections on this prefix.
		/// </example>
		string[] Prefixes
		{
			// AisWebServerConfigurator sets a single scheme-host-port prefix and later reads the
			// port back from it with new Uri.
			get;
			set;
		}		
	}
}
