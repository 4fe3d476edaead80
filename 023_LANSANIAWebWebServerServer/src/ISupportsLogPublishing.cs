namespace LANSANIA.Web.WebServer.Server 
{
	/// <summary>
	/// This interface should be implemented by all the components willing
	/// to use WebServer API based logging facilities.
	/// </summary>
	public interface ISupportsLogPublishing 
	{
		/// <summary>
		/// Sets/Gets logging default implementation.
		/// </summary>
		ILogPublisher LogPublisher 
		{
			// The publisher that a component uses for its log output.
			set;
			get;
		}
	}
}
