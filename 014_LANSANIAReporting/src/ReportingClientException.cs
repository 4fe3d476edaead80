using System;
using System.Runtime.Serialization;

namespace LANSANIA.Reporting
{
	/// <summary>
	/// Raised by the ReportingClient when a request cannot be made or fails on the server.
	/// </summary>
	[Serializable]
	public class ReportingClientException : ApplicationException
	{
		public ReportingClientException(string message) : base(message)
		{
		}

		public ReportingClientException(string message, Exception inner) : base(message, inner)
		{
		}

		protected ReportingClientException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
