/*
 * Lets a log publisher be called across .NET Remoting boundaries: a MarshalByRefObject that
 * carries a name and forwards each Log overload to the ILogPublisher assigned later through
 * LogPublisher.
 */
using System;
using System.Net.Sockets;

using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Log
{
	public class RemoteableLogPublisherWrapper : MarshalByRefObject, ILogPublisher
	{
		static RemoteableLogPublisherWrapper()
		{
			L10nKey.InitializeLocalizationKeys(typeof(RemoteableLogPublisherWrapper));
		}

		string name;
		ILogPublisher logPublisher;
		
		public RemoteableLogPublisherWrapper(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Must be set before any Log call, since each overload calls the stored publisher
		/// directly; the setter rejects null, so once assigned it stays non-null.
		/// </summary>
		public ILogPublisher LogPublisher
		{
			get
			{
				return logPublisher;
			}

			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				logPublisher = value;
			}
		}

		#region ILogPublisher Members

		public void Log(DateTime logTime, string threadName, LogCategory category, string source, string message)
		{
			logPublisher.Log(logTime, threadName, category, source, message);
		}

		public void Log(DateTime logTime, string threadName, LogCategory category, string source, Exception exception)
		{
			logPublisher.Log(logTime, threadName, category, source, exception);
		}

		public void Log(DateTime logTime, string threadName, LogCategory category, string source, string message, Exception exception)
		{
			logPublisher.Log(logTime, threadName, category, source, message, exception);
		}
		#endregion

		#region ISupportsLogPublishing Members

		public string Name
		{
			get
			{
				return name;
			}
		}

		#endregion

		/// <summary>
		/// Returning null gives the remoted object an unlimited lease, so clients can keep reaching
		/// it however long they go without calling.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
