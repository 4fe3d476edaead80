using System;
using System.Collections.Specialized;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Security.Principal;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;

using LANSANIA.Diagnostics.Base;

namespace LANSANIA.Diagnostics.Logging
{
	/// <summary>
	/// A log entry with its level, message, category and attributes, and the context it was
	/// created in (machine, user, AppDomain, thread, process run).
	/// </summary>
	[Serializable]
	public class LoggingEntry : DiagnosticsEntry
	{
		private const string notAvailable = "N/A";
		private const string noUser = "Unauthenticated";

		/// <summary>
		/// Call context key under which a running process stores its IDiagnosticsCallContextData;
		/// its "ProcessId" attribute becomes the entry's ProcessId.
		/// </summary>
		private const string processIdKey = "Diagnostics::ProcessId";

		private LogLevel logLevel;
		private string message;
		private string category;
		private StringDictionary attributes;
		private ExceptionWrapper exceptionWrapper;
		private string processId;
		private string machineName;
		private string userName;
		private string appDomainName;
		private int threadID;
		private string threadName;
		private int contextID;

		public LoggingEntry(string source, LogLevel logLevel, string message, StringDictionary attributes)
			: this(source, logLevel, message, string.Empty, attributes)
		{
		}

		internal LoggingEntry(string source, LogLevel logLevel, string message, string category, StringDictionary attributes)
		{
			this.Source			= source != null ? source : string.Empty;
			this.logLevel		= logLevel;
			this.message		= message != null ? message : string.Empty;
			this.category		= category != null ? category : string.Empty;
			this.attributes		= attributes != null ? attributes : new StringDictionary();

			this.machineName	= Environment.MachineName;
			this.appDomainName	= AppDomain.CurrentDomain.FriendlyName;
			this.threadID		= Thread.CurrentThread.GetHashCode();
			this.threadName		= Thread.CurrentThread.Name;
			this.contextID		= Thread.CurrentContext.ContextID;
			this.userName		= Thread.CurrentPrincipal.Identity.IsAuthenticated ? Thread.CurrentPrincipal.Identity.Name : noUser;

			IDiagnosticsCallContextData data = CallContext.GetData(processIdKey) as IDiagnosticsCallContextData;
			if (data != null)
				this.processId	= data.Attributes["ProcessId"];
		}

		public LogLevel LogLevel
		{
			get { return logLevel; }
		}

		public string Message
		{
			get { return message; }
		}

		public string Category
		{
			get { return category; }
		}

		public StringDictionary Attributes
		{
			get { return attributes; }
		}

		public ExceptionWrapper ExceptionWrapper
		{
			get { return exceptionWrapper; }
			set { exceptionWrapper = value; }
		}

		public string ProcessId
		{
			get { return processId; }
		}

		/// <summary>
		/// The UTC moment the entry was created.
		/// </summary>
		public DateTime Created
		{
			get { return DateTime; }
		}

		public string MachineName
		{
			get { return machineName; }
		}

		public string UserName
		{
			get { return userName; }
		}

		public string AppDomainName
		{
			get { return appDomainName; }
		}

		public int ThreadID
		{
			get { return threadID; }
		}

		public string ThreadName
		{
			get { return threadName != null ? threadName : notAvailable; }
		}

		public int ContextID
		{
			get { return contextID; }
		}

		public void SetProcessId(string processId)
		{
			this.processId = processId;
		}

		/// <summary>
		/// Cuts the message to the given number of characters.
		/// </summary>
		public void TruncateMessage(int length)
		{
			if (message != null && message.Length > length)
				message = message.Substring(0, length);
		}

		public void RemoveExceptionErapper()
		{
			exceptionWrapper = null;
		}

		/// <summary>
		/// Level, category and message (and the exception's message), as the text publishers print it.
		/// </summary>
		public override string ToString()
		{
			return logLevel + "\t" + category + "\t" + message + (exceptionWrapper != null ? "\t" + exceptionWrapper.Message : string.Empty);
		}
	}
}
