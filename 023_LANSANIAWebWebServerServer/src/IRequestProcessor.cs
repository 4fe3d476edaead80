namespace LANSANIA.Web.WebServer.Server
{
	/// <summary>
	/// Handles an HTTP request.
	/// </summary>
	public interface IRequestProcessor
    {
		/// <summary>
		/// Common entry point used to dispatch a request through engine, host and application.
		/// </summary>
		void ProcessRequest(IContext context);
    }
}
