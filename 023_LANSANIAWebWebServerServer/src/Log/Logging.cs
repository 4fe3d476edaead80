/*
 * Gives each component a logger that stamps messages with the current time, the thread's name and
 * a source string, and hands them with a category to an ILogPublisher. Every public logging method
 * carries ConditionalAttribute, so its calls are compiled into a calling assembly only when
 * LOG_ALL or that category's symbol is defined there. The private Log methods carry all seven
 * symbols, so this assembly must also be built with one of them for anything to reach the
 * publisher. Until DefaultLogPublisher is set, new loggers publish to NullLogPublisher.
 */
using System;
using System.Diagnostics;
using System.Threading;

using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Log
{
	public sealed class Logging : ISupportsLogPublishing
	{
		//----------------------------------------------------------
		// Constant

		private static readonly L10nKey L10nKeyEnter = L10nKeys.Enter;
		private static readonly L10nKey L10nKeyLeave = L10nKeys.Leave;

		//----------------------------------------------------------
		// Static Member

		private static AisRes res;
		/// <summary>
		/// Runs before first use, so res, the localization keys and the default publisher are set
		/// before any instance exists.
		/// </summary>
		static Logging()
		{
			res = AisRes.GetInstance();
			L10nKey.InitializeLocalizationKeys(typeof(Logging));

			Logging.defaultLogPublisher = NullLogPublisher.GetInstance();
		}

		//----------------------------------------------------------
		// Member

		private static ILogPublisher defaultLogPublisher;

		private String source;
		private ILogPublisher logPublisher;

		//----------------------------------------------------------
		// Construction

		private Logging(String source)
		{
			// The default is read when the logger is created, so setting DefaultLogPublisher later
			// does not change loggers that already exist.
			this.logPublisher = Logging.defaultLogPublisher;
			this.source = source;
		}

		//----------------------------------------------------------
		// Property

		public ILogPublisher LogPublisher
		{
			set
			{
				// Null is refused here and in DefaultLogPublisher because the Log methods call the
				// publisher without a null check.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				this.logPublisher = value;
			}
			get
			{
				return this.logPublisher;
			}
		}

		public static ILogPublisher DefaultLogPublisher
		{
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				Logging.defaultLogPublisher = value;
			}
			get
			{
				return Logging.defaultLogPublisher;
			}
		}

		//----------------------------------------------------------
		// Public Static Method

		public static Logging GetInstance(Type type, String componentName)
		{
			// Each call builds a new instance. The type argument is not used, and componentName
			// becomes the source.
			Logging logging = new Logging(componentName);
			return logging;
		}

		public static Logging GetInstance(Type type)
		{
			// The source is the type's full name, which Enter and Leave put into their messages.
			Logging logging = new Logging(type.FullName);
			return logging;
		}

		public static Logging GetInstance(String key)
		{
			Logging logging = new Logging(key);
			return logging;
		}

		//----------------------------------------------------------
		// Public Method
		//
		// ログを「吐き出す」メンバは、[Conditional]属性で切り替える。

		//----------------------------------------------------------
		// public Method : interface ILogger

		[Conditional("LOG_ALL")]
		[Conditional("LOG_CRITICAL")]
		public void Critical(String message)
		{
			// Several Conditional attributes combine with OR: defining either LOG_ALL or
			// LOG_CRITICAL where the call is compiled keeps the call.
			this.Log(LogCategory.Critical, message);
		}

		[Conditional("LOG_CRITICAL")]
		[Conditional("LOG_ALL")]
		public void Critical(Exception exception)
		{
			this.Log(LogCategory.Critical, exception);
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_CRITICAL")]
		public void Critical(Exception exception, String message)
		{
			// The public overload takes the exception first, while Log takes the message first.
			this.Log(LogCategory.Critical, message, exception);
		}

		[Conditional("LOG_ERROR")]
		[Conditional("LOG_ALL")]
		public void Error(String message)
		{
			this.Log(LogCategory.Error, message);
		}

		[Conditional("LOG_ERROR")]
		[Conditional("LOG_ALL")]
		public void Error(Exception exception)
		{
			this.Log(LogCategory.Error, exception);
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_ERROR")]
		public void Error(Exception exception, String message)
		{
			this.Log(LogCategory.Error, message, exception);
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_WARNING")]
		public void Warning(String message)
		{
			this.Log(LogCategory.Warning, message);
		}

		[Conditional("LOG_WARNING")]
		[Conditional("LOG_ALL")]
		public void Warning(Exception exception)
		{
			this.Log(LogCategory.Warning, exception);
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_WARNING")]
		public void Warning(Exception exception, String message)
		{
			this.Log(LogCategory.Warning, message, exception);
		}

		[Conditional("LOG_INFORMATION")]
		[Conditional("LOG_ALL")]
		public void Information(String message)
		{
			this.Log(LogCategory.Information, message);
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_INFORMATION")]
		public void Information(Exception exception)
		{
			this.Log(LogCategory.Information, exception);
		}

		[Conditional("LOG_INFORMATION")]
		[Conditional("LOG_ALL")]
		public void Information(Exception exception, String message)
		{
			this.Log(LogCategory.Information, message, exception);
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_DEBUG")]
		public void Debug(String message)
		{
			this.Log(LogCategory.Debug, message);
		}

		[Conditional("LOG_DEBUG")]
		[Conditional("LOG_ALL")]
		public void Debug(Exception exception)
		{
			this.Log(LogCategory.Debug, exception);
		}

		[Conditional("LOG_DEBUG")]
		[Conditional("LOG_ALL")]
		public void Debug(Exception exception, String message)
		{
			this.Log(LogCategory.Debug, message, exception);
		}

		[Conditional("LOG_TRACE")]
		[Conditional("LOG_ALL")]
		public void Enter(String method)
		{
			// Enter and Leave log at the Trace category, using localized format strings: Enter with
			// the class name as {0} and the method name as {1}, Leave the other way round.
			this.Log(LogCategory.Trace, Res.GetMessage(L10nKeyEnter, this.source, method));
		}

		[Conditional("LOG_TRACE")]
		[Conditional("LOG_ALL")]
		public void Leave(String method)
		{
			this.Log(LogCategory.Trace, Res.GetMessage(L10nKeyLeave, method, this.source));
		}

		//----------------------------------------------------------
		// public Method : private

		[Conditional("LOG_INFORMATION")]
		[Conditional("LOG_DEBUG")]
		[Conditional("LOG_TRACE")]
		[Conditional("LOG_ALL")]
		[Conditional("LOG_ERROR")]
		[Conditional("LOG_WARNING")]
		[Conditional("LOG_CRITICAL")]
		private void Log(LogCategory category, Exception exception)
		{
			// DateTime.Now is local time, and Thread.CurrentThread.Name is null for a thread that
			// was never named.
			this.logPublisher.Log(
				DateTime.Now,
				Thread.CurrentThread.Name,
				category,
				this.source,
				exception);
		}

		[Conditional("LOG_DEBUG")]
		[Conditional("LOG_CRITICAL")]
		[Conditional("LOG_TRACE")]
		[Conditional("LOG_ALL")]
		[Conditional("LOG_ERROR")]
		[Conditional("LOG_WARNING")]
		[Conditional("LOG_INFORMATION")]
		private void Log(LogCategory category, String message)
		{
			this.logPublisher.Log(
				DateTime.Now,
				Thread.CurrentThread.Name,
				category,
				this.source,
				message);
		}

		[Conditional("LOG_DEBUG")]
		[Conditional("LOG_CRITICAL")]
		[Conditional("LOG_TRACE")]
		[Conditional("LOG_WARNING")]
		[Conditional("LOG_INFORMATION")]
		[Conditional("LOG_ALL")]
		[Conditional("LOG_ERROR")]
		private void Log(LogCategory category, String message, Exception exception)
		{
			// The message and the exception reach the publisher together in one call, not as two
			// entries.
			this.logPublisher.Log(
				DateTime.Now,
				Thread.CurrentThread.Name,
				category,
				this.source,
				message,
				exception);
		}

		//----------------------------------------------------------
		// Private Method

		private AisRes Res
		{
			get
			{
				// All loggers share this one static resource instance for their localized
				// messages.
				return Logging.res;
			}
		}
		//----------------------------------------------------------
	}

}
