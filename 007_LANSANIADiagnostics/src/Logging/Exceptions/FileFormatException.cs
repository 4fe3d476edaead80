using System;
using System.Runtime.Serialization;

namespace LANSANIA.Diagnostics.Logging.Exceptions
{
	/// <summary>
	/// Thrown when an event log file has a header or entries that cannot be read.
	/// The file name, when given, is added to the message.
	/// </summary>
	[Serializable]
	public class FileFormatException : LoggingException
	{
		public FileFormatException(string message, string fileName) : base(message + " (" + fileName + ")")
		{
		}

		public FileFormatException(string message, string fileName, Exception inner) : base(message + " (" + fileName + ")", inner)
		{
		}

		public FileFormatException(string message, Exception inner) : base(message, inner)
		{
		}

		protected FileFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
