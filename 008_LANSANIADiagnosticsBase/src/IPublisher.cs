namespace LANSANIA.Diagnostics.Base
{
	/// <summary>
	///		Defines the messages requierd by a dispatcher to instantiate and initialize providers.
	/// </summary>
	public interface IPublisher
	{
		/// <summary>
		/// Publishes the specified diagnostic entry.
		/// </summary>
		/// <param name="diagnosticEntry">The diagnostic entry.</param>
		void Publish( DiagnosticsEntry diagnosticEntry );
		
		/// <summary>
		/// Flushes this instance.
		/// </summary>
		void Flush();
		
		/// <summary>
		/// Starts this instance.
		/// </summary>
		/// <remarks>
		///		this is used to reflect the status of the diagnostics framework. This method
		///		is then called by the dispatch for each publisher
		///	</remarks>
		void Start();
		
		/// <summary>
		/// Stops this instance.
		/// </summary>
		void Stop();

		/// <summary>
		/// Gets or sets the configuration.
		/// </summary>
		/// <value>The configuration.</value>
		object Configuration{ get; set; }

		/// <summary>
		/// Gets or sets the name of the dispatcher.
		/// </summary>
		/// <value>The name of the dispatcher.</value>
		string DispatcherName { get; set; }

		/// <summary>
		/// Gets or sets the name of the publisher.
		/// </summary>
		/// <value>The name of the publisher.</value>
		string PublisherName { get; set; }
	}
}
