using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions
{
	/// <summary>
	/// The server's licence refused the operation; the server's LicenseException is the inner exception.
	/// </summary>
	[Serializable()]
	public class LicenseException : ApplicationException
	{
		public LicenseException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// The server's licence message, which tells the user what the licence refuses.
		/// </summary>
		public override string Message
		{
			get { return InnerException != null ? InnerException.Message : base.Message; }
		}
	}
}
