using System;
using System.Runtime.Serialization;

namespace LANSANIA.Diagnostics.Logging
{
	/// <summary>
	/// Used as a replacement for an exception that couldn't be serialized
	/// and cannot be transmitted via .NET Remoting.
	/// The <see cref="System.Exception"/> is used as a wrapper and the
	/// values provided by the <see cref="System.Exception"/> can still
	/// be read instead of the complete Stacktrace to ensure an error transmission.
	/// </summary>

	[Serializable()]
	public class UnserializableException : System.Exception
	{
		/// <summary>
		/// Fields start as empty strings, but the wrapping constructor can store null when Source
		/// or StackTrace is null.
		/// </summary>
		string wrappedMessage = string.Empty;
		string wrappedSource = string.Empty;
		string wrappedExceptionType = string.Empty;
		string wrappedStackTrace = string.Empty;


		#region constructors

		/// <summary>
		/// Creates an empty <see cref="UnserializableException"/> instance.
		/// </summary>
		
		public UnserializableException() : base()
		{
		}


		/// <summary>
		/// Creates an <see cref="UnserializableException"/> instance wrapping the given exception.
		/// </summary>
		/// <param name="exception">The exception object that could not be serialized.</param>
		
		public UnserializableException(Exception exception) : base()
		{
			// Only strings are copied, so the original exception object is never referenced and
			// serialization cannot fail on it.
			this.wrappedExceptionType = exception.GetType().ToString();
			this.wrappedMessage = exception.Message;
			this.wrappedSource = exception.Source;
			// StackTrace is null for an exception that was never thrown.
			this.wrappedStackTrace = exception.StackTrace;
		}


		/// <summary>
		/// Creates an <see cref="UnserializableException"/> instance
		/// with the given message and inner <see cref="System.Exception"/>.
		/// </summary>
		/// <param name="message">Custom message for debug purposes.</param>
		/// <param name="inner">An inner <see cref="System.Exception"/> if needed.</param>
		
		public UnserializableException(string message, Exception inner) : base(message, inner)
		{
		}


		/// <summary>
		/// Creates an <see cref="UnserializableException"/> instance
		/// from deserialized <see cref="System.Exception"/> information.
		/// </summary>
		/// <param name="info">The serialization info previously created.</param>
		/// <param name="context">The streaming context that contains e.g. the source.</param>
		
		protected UnserializableException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// These keys must match the names written in GetObjectData.
			wrappedExceptionType = info.GetString("WrappedExceptionType");
			wrappedMessage = info.GetString("WrappedMessage");
			wrappedSource = info.GetString("WrappedSource");
			wrappedStackTrace = info.GetString("WrappedStackTrace");
		}
		#endregion

	
		#region methods

		/// <summary>
		/// Necessary for serialization. Do not use directly.
		/// </summary>

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base data must be written so the base deserialization constructor can rebuild
			// Message and InnerException.
			base.GetObjectData (info, context);
			info.AddValue("WrappedExceptionType", wrappedExceptionType);
			info.AddValue("WrappedMessage", wrappedMessage);
			info.AddValue("WrappedSource", wrappedSource);
			info.AddValue("WrappedStackTrace", wrappedStackTrace);
		}
		#endregion

		
		#region properties


		/// <summary>
		/// Gets the type of the wrapped <see cref="System.Exception"/>.
		/// All additional members are the same in the inner exception.
		/// </summary>
		/// <value>The type of the inner exception that was wrapped.</value>
		
		public string WrappedExceptionType
		{
			get { return wrappedExceptionType; }
		}


		/// <summary>
		/// Gets the message of the wrapped <see cref="System.Exception"/>.
		/// </summary>
		/// <value>The message of the inner exception that was wrapped.</value>

		public string WrappedMessage
		{
			get { return wrappedMessage; }
		}


		/// <summary>
		/// Gets the source of the wrapped <see cref="System.Exception"/>.
		/// </summary>
		/// <value>The source of the inner exception that was wrapped.</value>

		public string WrappedSource
		{
			get { return wrappedSource; }
		}


		/// <summary>
		/// Gets the stacktrace of the wrapped <see cref="System.Exception"/>.
		/// </summary>
		/// <value>The stacktrace of the inner exception that was wrapped.</value>

		public string WrappedStackTrace
		{
			get { return wrappedStackTrace; }
		}
		#endregion
	}
}
