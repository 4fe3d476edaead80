/*
 * Discards all log output. One shared instance, built by the static constructor and returned by
 * GetInstance, implements the publisher interface with Log overloads that do nothing.
 */
using System;

namespace LANSANIA.Web.WebServer.Server.Log
{
	/// <summary>
	/// Implementation of ILogPublisher that send all log messages to "/dev/null".
	/// </summary>
    public class NullLogPublisher : ILogPublisher
    {
        private static NullLogPublisher singleton;
        
        private string	name;

        static NullLogPublisher()
        {
            singleton = new NullLogPublisher();
        }

        private NullLogPublisher()
        {
            // Name is the runtime type name, so this instance reports NullLogPublisher.
            name = this.GetType().Name;
        }

        public static NullLogPublisher GetInstance()
        {
            return singleton;
        }

        /// <summary>
        /// Every overload ignores its arguments, so callers may pass any values.
        /// </summary>
        public void Log(DateTime logTime, string threadName, LogCategory category, string source, string message)
        {
        }
        
        public void Log(DateTime logTime, string threadName, LogCategory category, string source, Exception exception)
        {
        }
        
        public void Log(DateTime logTime, string threadName, LogCategory category, string source, string message, Exception exception)
        {
        }
        
        public string Name
		{
			get
			{
				return name;
			}
		}
    }
}
