namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	/// <summary>
	/// The AIS Service control manager state for a particular computer.
	/// </summary>
	public enum ServerState
	{
		/// <summary>
		/// The server is disconnected.
		/// </summary>
		Disconnected,

		/// <summary>
		/// The server is connected, but the state is unknown.
		/// </summary>
		Connected,

		// The service is running
		Running,

		// The service has been paused
		Paused,

		// The service has stopped
		Stopped,
	}
}
