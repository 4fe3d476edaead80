using System;
using System.Runtime.Serialization;

namespace LANSANIA.Server.Definition.Services.Exceptions
{
	/// <summary>
	/// Raised when the server's licence does not allow an operation; serializable so it reaches
	/// remote callers.
	/// </summary>
	[Serializable]
	public class LicenseException : ApplicationException
	{
		public LicenseException(string message) : base(message)
		{
		}

		protected LicenseException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
