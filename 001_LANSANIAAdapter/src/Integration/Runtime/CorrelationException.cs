namespace LANSANIA.Adapter.Integration.Runtime
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Thrown when a correlation or its store fails.
	/// </summary>
	[Serializable]
	public class CorrelationException : ApplicationException, ISerializable
	{
		/// <summary>
		/// The name of the correlation that failed.
		/// </summary>
		private string correlationName;

		/// <summary>
		/// Initializes a new instance of <see cref="CorrelationException"/>.
		/// </summary>
		/// <param name="correlationName">the correlation name</param>
		/// <param name="message">the exception message</param>
		public CorrelationException(string correlationName, string message) : this(correlationName, message, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="CorrelationException"/>.
		/// </summary>
		/// <param name="correlationName">the correlation name</param>
		/// <param name="message">the exception message</param>
		/// <param name="inner">the inner exception</param>
		public CorrelationException(string correlationName, string message, Exception inner) : base(message, inner)
		{
			this.correlationName = correlationName;
		}

		/// <summary>
		/// Gets the name of the correlation that failed.
		/// </summary>
		public string CorrelationName
		{
			get
			{
				return correlationName;
			}
		}

		/// <summary>
		/// Serialization constructor
		/// </summary>
		/// <param name="info">serialization information</param>
		/// <param name="context">streaming context</param>
		public CorrelationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			correlationName = info.GetString("correlationName");
		}

		/// <summary>
		/// Serialization method
		/// </summary>
		/// <param name="info">serialization information</param>
		/// <param name="context">streaming context</param>
		override public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("correlationName", correlationName);
		}
	}
}
