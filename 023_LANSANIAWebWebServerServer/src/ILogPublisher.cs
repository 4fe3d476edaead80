using System;

namespace LANSANIA.Web.WebServer.Server
{
	/// <summary>
	/// This enum is used to signify the category of the log messages.
	/// </summary>
	public enum LogCategory 
	{
		/// <summary>
		/// This enum value signifies Trace category of log messages i.e. entering/exiting a method.
		/// </summary>
		Trace = 0,
		/// <summary>
		/// This enum value signifies Debug category of log messages i.e. value of variables, method parameters and return values.
		/// </summary>
		Debug = 1,
		/// <summary>
		/// This enum value signifies Information category of log messages i.e. insubordinate log messages etc.
		/// </summary>
		Information = 2,
		/// <summary>
		/// This enum value signifies Warning category of log messages. These log messages require the administrator's
		/// attention as an one time event e.g. some task failed due to timing issue and it was handled seamlessly.
		/// This may require administrator to fix the configuration issue.
		/// </summary>
		Warning = 3,
		/// <summary>
		/// This enum value signifies Error category of log messages. These log messages require the administrator's
		/// attention to find out the cause of the failure. This may require administrator to fix the configuration issue.
		/// </summary>
		Error = 4,
		/// <summary>
		/// This enum value signifies Critical category of log messages. These log messages require the administrator's
		/// attention immediately else the server may not be able to function further. 
		/// Log the message to event log and notify the administrator about the mission critical event.
		/// </summary>
		Critical = 5
	}

	/// <summary>
	/// Implementors of <code>LANSANIA.Web.WebServer.Server.ILogPublisher</code> publish log messaged.
	/// </summary>
	public interface ILogPublisher : IComponent
	{
		/// <summary>
		/// Log a message with specified category.
		/// </summary>
		/// <param name="logTime">
		/// Time of message log.
		/// </param>
		/// <param name="threadName">
		/// Name of the thread from which the message was logged.
		/// </param>
		/// <param name="category">
		/// Category of the log message.
		/// </param>
		/// <param name="source">
		/// Type name of the object which logged the message.
		/// </param>
		/// <param name="message">
		/// Log message.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// If any parameter <code>logTime</code>, <code>category</code>, <code>source</code> or <code>message</code> is null.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// If parameter <code>threadName</code> is null or an empty string.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// If parameter <code>logTime</code> is later than the time when this method is called.
		/// </exception>
		void Log(DateTime logTime, string threadName, LogCategory category, string source, string message);
		/// <summary>
		/// Log an exception invoking this overloaded version of method 
		/// <code>LANSANIA.Web.WebServer.Server.ILogPublisher.Log</code>.
		/// </summary>
		/// <param name="logTime">
		/// Time of message log.
		/// </param>
		/// <param name="threadName">
		/// Name of the thread from which the message was logged.
		/// </param>
		/// <param name="category">
		/// Category of the log message.
		/// </param>
		/// <param name="source">
		/// Type name of the object which logged the message.
		/// </param>
		/// <param name="exception">
		/// Exception object thrown by the object.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// If parameter <code>logTime</code>, <code>category</code>, <code>source</code> or <code>exception</code> is null.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// If parameter <code>threadName</code> is null or an empty string.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// If parameter <code>logTime</code> is later than the time when this method is called.
		/// </exception>		
		void Log(DateTime logTime, string threadName, LogCategory category, string source, Exception exception);
		/// <summary>
		/// Log a message and exception invoking this overloaded version of method
		/// <code>LANSANIA.Web.WebServer.Server.ILogPublisher.Log</code>.
		/// </summary>
		/// <param name="logTime">
		/// Time of message log.
		/// </param>
		/// <param name="threadName">
		/// Name of the thread from which the message was logged.
		/// </param>
		/// <param name="category">
		/// Category of the log message.
		/// </param>
		/// <param name="source">
		/// Type name of the object which logged the message.
		/// </param>
		/// <param name="message">
		/// Log message.
		/// </param>
		/// <param name="exception">
		/// Exception object thrown by the object.
		/// </param> 
		/// <exception cref="ArgumentNullException">
		/// If parameter <code>logTime</code>, <code>category</code>, <code>source</code>, <code>message</code> or <code>exception</code> is null.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// If parameter <code>threadName</code> is null or an empty string.
		/// </exception>		
		/// <exception cref="ArgumentOutOfRangeException">
		/// If parameter <code>logTime</code> is later than the time when this method is called.
		/// </exception>
		void Log(DateTime logTime, string threadName, LogCategory category, string source, string message, Exception exception);
	}
}
