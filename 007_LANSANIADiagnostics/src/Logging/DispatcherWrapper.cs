/*
 * Builds one dispatcher from a configuration string and routes everything through it. Every Append
 * overload only fixes the six arguments of the private Publish, which fills in the message, builds
 * the LoggingEntry, attaches the exception and hands the entry to the dispatcher. AddPublisher,
 * RemovePublisher and Flush pass straight through to DispatcherHost or the dispatcher. The
 * constructor must run first, since no other member sets the dispatcher.
 */
using System;
using System.Collections.Specialized;

using LANSANIA.Diagnostics.Base;

namespace LANSANIA.Diagnostics.Logging
{
	/// <summary>
	/// Holds the dispatcher of a LogManager (local, or the remote one its configuration names) and
	/// turns each Append into a LoggingEntry published there. Without a level, an entry with an
	/// exception is an Error and one without is Information.
	/// </summary>
	internal class DispatcherWrapper
	{
		/// <summary>
		/// Assigned only in the constructor; all publishing, publisher changes and flushing act on
		/// this one instance.
		/// </summary>
		private Dispatcher dispatcher;

		public DispatcherWrapper(string dispatcherConfiguration)
		{
			// Entries and publisher changes made later through this wrapper all go to the
			// dispatcher returned here.
			this.dispatcher = DispatcherHost.InitializeDispatcher(dispatcherConfiguration);
		}

		#region Append
		/// <summary>
		/// Each overload passes null for what it does not take; for example, Append(src, "m",
		/// "cat") becomes Publish(src, Information, null, "m", "cat", null).
		/// </summary>
		public void Append(string source, string message) { Publish(source, LogLevel.Information, null, message, null, null); }
		public void Append(string source, string message, StringDictionary attributes) { Publish(source, LogLevel.Information, null, message, null, attributes); }
		public void Append(string source, string message, string category) { Publish(source, LogLevel.Information, null, message, category, null); }
		public void Append(string source, string message, string category, StringDictionary attributes) { Publish(source, LogLevel.Information, null, message, category, attributes); }
		public void Append(string source, LogLevel level, string message) { Publish(source, level, null, message, null, null); }
		public void Append(string source, LogLevel level, string message, StringDictionary attributes) { Publish(source, level, null, message, null, attributes); }
		public void Append(string source, LogLevel level, string message, string category) { Publish(source, level, null, message, category, null); }
		public void Append(string source, LogLevel level, string message, string category, StringDictionary attributes) { Publish(source, level, null, message, category, attributes); }
		public void Append(string source, Exception exception) { Publish(source, LogLevel.Error, exception, null, null, null); }
		public void Append(string source, Exception exception, StringDictionary attributes) { Publish(source, LogLevel.Error, exception, null, null, attributes); }
		public void Append(string source, Exception exception, string message) { Publish(source, LogLevel.Error, exception, message, null, null); }
		public void Append(string source, Exception exception, string message, StringDictionary attributes) { Publish(source, LogLevel.Error, exception, message, null, attributes); }
		public void Append(string source, Exception exception, string message, string category) { Publish(source, LogLevel.Error, exception, message, category, null); }
		public void Append(string source, Exception exception, string message, string category, StringDictionary attributes) { Publish(source, LogLevel.Error, exception, message, category, attributes); }
		/// <summary>
		/// A given level wins over the Error default: Append(src, LogLevel.Warning, ex) gives a
		/// Warning entry whose message is ex.Message.
		/// </summary>
		public void Append(string source, LogLevel level, Exception exception) { Publish(source, level, exception, null, null, null); }
		public void Append(string source, LogLevel level, Exception exception, StringDictionary attributes) { Publish(source, level, exception, null, null, attributes); }
		public void Append(string source, LogLevel level, Exception exception, string message, string category) { Publish(source, level, exception, message, category, null); }
		public void Append(string source, LogLevel level, Exception exception, string message, string category, StringDictionary attributes) { Publish(source, level, exception, message, category, attributes); }
		#endregion

		/// <summary>
		/// An entry given only an exception takes the exception's message as its own.
		/// </summary>
		private void Publish(string source, LogLevel level, Exception exception, string message, string category, StringDictionary attributes)
		{
			// A given message is kept even with an exception; with neither a message nor an
			// exception, the message stays null.
			if (message == null && exception != null)
				message = exception.Message;

			// Category and attributes are passed as received, so they may be null.
			LoggingEntry entry = new LoggingEntry(source, level, message, category, attributes);
			// The wrapper is attached only when there is an exception, so entries without one
			// leave ExceptionWrapper as the constructor set it.
			if (exception != null)
				entry.ExceptionWrapper = new ExceptionWrapper(exception);

			dispatcher.Publish(entry);
		}

		/// <summary>
		/// The publisher is added to this wrapper's dispatcher, under the identifier that
		/// RemovePublisher later takes.
		/// </summary>
		public void AddPublisher(string identifier, string typeName, string assemblyName, string configuration)
		{
			DispatcherHost.AddPublisher(dispatcher, identifier, typeName, assemblyName, configuration);
		}

		/// <summary>
		/// Same as the overload above, plus a path that DispatcherHost receives along with the
		/// assembly name.
		/// </summary>
		public void AddPublisher(string identifier, string typeName, string path, string assemblyName, string configuration)
		{
			DispatcherHost.AddPublisher(dispatcher, identifier, typeName, path, assemblyName, configuration);
		}

		public void RemovePublisher(string identifier)
		{
			DispatcherHost.RemovePublisher(dispatcher, identifier);
		}

		public void Flush()
		{
			dispatcher.Flush();
		}
	}
}
