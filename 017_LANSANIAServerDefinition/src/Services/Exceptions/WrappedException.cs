/*
 * Carries another exception's message, stack trace and source as plain strings in a serializable
 * ApplicationException. Only the stack trace is written to and read back from serialization data.
 */
using System;
using System.Runtime.Serialization;

namespace LANSANIA.Server.Definition.Services.Exceptions
{
	[Serializable]
	public class WrappedException : ApplicationException, ISerializable {
		private string	stackTrace;
    private string source;
 
    /// <summary>
    /// Copies just the message, stack trace and source. The wrapped exception object itself is not
    /// kept.
    /// </summary>
    public WrappedException(Exception exception) : base(exception.Message)
    {
      stackTrace = exception.StackTrace;
      source = exception.Source;
    }
		public WrappedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The key must match the one written in GetObjectData.
			stackTrace = info.GetString("stackTrace");
		}
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
			info.AddValue("stackTrace", stackTrace);
			base.GetObjectData(info, context);
		}
    /// <summary>
    /// Overridden so the reported trace is the original exception's rather than where the wrapper
    /// was thrown.
    /// </summary>
    public override string StackTrace
    {
      get { return stackTrace; }
    }

    public override string Source
    {
      get { return source; }
      set { source = value; }
    }
  }
}
