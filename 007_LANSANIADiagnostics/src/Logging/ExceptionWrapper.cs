/*
 * Captures an exception's type name, message, source and stack trace as plain strings in a
 * serializable object. The Exception constructor recurses through InnerException to build a chain
 * of wrappers. The UnserializableException constructor copies its Wrapped values and creates no
 * inner wrapper. The internal Remove methods drop the stack trace or the inner chain to shrink a
 * wrapper.
 */
using System;

namespace LANSANIA.Diagnostics.Logging
{
    /// <summary>
    /// An ExceptionWrapper is a wrapper to hold exception
    /// information like  InnerExceptionEntry, entry message,
    /// source, exception-type, etc..
    /// </summary>
    [Serializable]
	public class ExceptionWrapper
	{
		private string message;
		private string source;
		private string exceptionType;
		private string stackTrace;
		private ExceptionWrapper innerExceptionWrapper;

		
		
        #region extern ctorStub
        /// <summary>
        /// Passes null to the UnserializableException overload, which returns at once and leaves
        /// every field null.
        /// </summary>
        public ExceptionWrapper() : this((UnserializableException)null)
        {
		}
        #endregion	
	

        #region constructor
        
        /// <summary>
        /// Create an Exception wrapper.
        /// </summary>
        /// <param name="exception">An System Exception</param>
        public ExceptionWrapper(Exception exception)
		{
			// A null exception throws NullReferenceException here.
			this.exceptionType = exception.GetType().ToString();
			this.message = exception.Message;
			this.source = exception.Source;
			this.stackTrace = exception.StackTrace;

			if (exception.InnerException != null)
			{
				this.innerExceptionWrapper = new ExceptionWrapper(exception.InnerException);
			}
		}

		public ExceptionWrapper(UnserializableException exception)
		{
			if (exception == null)
				return;

			this.exceptionType	= exception.WrappedExceptionType;
			this.message		= exception.WrappedMessage;	
			this.source			= exception.WrappedSource;
			this.stackTrace		= exception.WrappedStackTrace;
		}

		#endregion

		#region public Member
		public string ExceptionType
		{
			get { return this.exceptionType; }
		}

		public string Message
		{
			get { return this.message; }
		}

		public string Source
		{
			get { return source; }
		}
		
		public string StackTrace
		{
			get { return this.stackTrace; }
		}

		public ExceptionWrapper InnerExceptionWrapper
		{
			get { return this.innerExceptionWrapper; }
		}

		/// <summary>
		/// Returns only the stack trace, so this is null for an empty wrapper or after
		/// RemoveStackTrace.
		/// </summary>
		public override string ToString()
		{
			return this.StackTrace;
		}
		#endregion

		#region internal Member

		//  internal use for shrinkage
		internal void RemoveStackTrace()
		{
			this.stackTrace = null;
		}

		//  internal use for shrinkage
		internal void RemoveInnerExceptionWrapper()
		{
			this.innerExceptionWrapper = null;
		}
		#endregion
	}
}
