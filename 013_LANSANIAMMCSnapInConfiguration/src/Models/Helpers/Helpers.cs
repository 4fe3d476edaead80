using System.Security.Cryptography;

using LANSANIA.Server.Definition;

using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation;

namespace LANSANIA.MMC.SnapIn.Configuration.Models.Helpers
{
	/// <summary>
	/// The AIS protection level.
	/// </summary>
	public enum ProtectionLevel
	{
		/// <summary>
		/// Unknown is first, so an unset value reads as Unknown rather than None; unlike
		/// ProtectionType, values carry no explicit numbers and the orders differ.
		/// </summary>
		Unknown,
		None,
		AdminUser,
		ApplicationUser,
	}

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
