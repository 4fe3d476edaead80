/*
 * Wraps a filtered diagnostics log-file enumerator so that callers see each raw event as an
 * ILoggingEntry. Each successful MoveNext builds a new LoggingEntry from the inner enumerator's
 * current event. Reset clears the cached entry, and Dispose drops the inner reference; after that,
 * every member throws ObjectDisposedException.
 */
using System;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics.Logging.Reader;
using LANSANIA.Adapter.Integration.Logging;
using System.Collections;
using System.Collections.Generic;

namespace LANSANIA.Server.Logging
{
	public class LoggingEntryEnumerator: ILogEntriesEnumerator, IEnumerator<ILoggingEntry>, IDisposable, IEnumerator
	{
		private FilteredEventFileEnumerator diagnosticsEntryEnumerator;
		private LoggingEntry current;

		public LoggingEntryEnumerator(FilteredEventFileEnumerator diagnosticsEnumerator)
		{
			if (diagnosticsEnumerator == null)
			{
				throw new ArgumentNullException("diagnosticsEnumerator");
			}
			this.diagnosticsEntryEnumerator = diagnosticsEnumerator;
			this.current = null;
		}

		#region IEnumerator Members

		/// <summary>
		/// Throws InvalidOperationException before the first MoveNext, after MoveNext has returned
		/// false, and after Reset, because in each of those states current is null.
		/// </summary>
		public ILoggingEntry Current
		{
			get
			{
				if (this.diagnosticsEntryEnumerator == null)
				{
					throw new ObjectDisposedException("LoggingEntryEnumerator");
				}
				if (this.current == null)
				{
					throw new InvalidOperationException();
				}
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			get { return this.Current; }
		}

		public bool MoveNext()
		{
			if(this.diagnosticsEntryEnumerator == null)
			{
				throw new ObjectDisposedException("LoggingEntryEnumerator");
			}

			bool result = this.diagnosticsEntryEnumerator.MoveNext();
			if (result)
			{
				// The current event is read through the inner enumerator's EventFileEnumerator
				// type and wrapped in a new LoggingEntry on every step.
				this.current = new LoggingEntry(((EventFileEnumerator) this.diagnosticsEntryEnumerator).Current);
			}
			else
			{
				this.current = null;
			}
			return result;
		}

		public void Reset()
		{
			if (this.diagnosticsEntryEnumerator == null)
			{
				throw new ObjectDisposedException("LoggingEntryEnumerator");
			}

			((EventFileEnumerator) this.diagnosticsEntryEnumerator).Reset();
			this.current = null;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Only the reference is cleared. A second Dispose call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (this.diagnosticsEntryEnumerator != null)
			{
				this.diagnosticsEntryEnumerator = null;
			}
		}

		#endregion
	}
}
