using System;
using System.Runtime.Serialization;

namespace LANSANIA.Server.Definition.Services.Exceptions
{
	/// <summary>
	/// Raised by a collaboration server when a collaboration cannot be opened, read or changed in
	/// its state; serializable so it reaches remote callers.
	/// </summary>
	[Serializable]
	public class CollaborationException : ApplicationException
	{
		public CollaborationException(string message) : base(message)
		{
		}

		public CollaborationException(string message, Exception inner) : base(message, inner)
		{
		}

		protected CollaborationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
