using System;
using System.Runtime.Serialization;

namespace LANSANIA.Diagnostics.Logging.Exceptions
{
	/// <summary>
	/// Thrown when a log entry cannot be written or a publisher is not configured.
	/// </summary>
	[Serializable]
	public class LoggingException : Exception
	{
		public LoggingException(string message) : base(message)
		{
		}

		public LoggingException(string message, Exception inner) : base(message, inner)
		{
		}

		protected LoggingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
