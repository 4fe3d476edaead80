/*
 * Writes log entries to standard output, with each entry formatted from a localized template
 * chosen by its kind: message, exception, or both. The three Log overloads pass the entry's fields
 * to one shared AisRes instance through Res, each with its own static key, and print the returned
 * text.
 */
using System;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Log
{
    public class ConsoleLogPublisher : ILogPublisher
    {

        #region Class constructor

        /// <summary>
        /// Runs once for the type, before the first instance is created or any static member is
        /// used.
        /// </summary>
        static ConsoleLogPublisher()
        {
            L10nKey.InitializeLocalizationKeys(typeof(ConsoleLogPublisher));
        }

        #endregion // Class constructor


        #region Instance constructor

        public ConsoleLogPublisher(string name)
        {
            this.name = name;
        }

        #endregion // Instance constructor



        #region ILogPublisher

        public void Log(DateTime logTime, string threadName, LogCategory category, string source, string message)
        {
            // The time is passed as Ticks, a count of 100-nanosecond intervals, so the template
            // receives a long value rather than a DateTime.
            Console.WriteLine(Res.GetMessage(L10nKeyMessage, logTime.Ticks, threadName, category, source, message));
        }

        public void Log(DateTime logTime, string threadName, LogCategory category, string source, Exception exception)
        {
            // ToString on the exception gives its type, message and stack trace; a null exception
            // throws here.
            Console.WriteLine(Res.GetMessage(L10nKeyException, logTime.Ticks, threadName, category, source, exception.ToString()));
        }

        public void Log(DateTime logTime, string threadName, LogCategory category, string source, string message, Exception exception)
        {
            Console.WriteLine(Res.GetMessage(L10nKeyMessageAndException, logTime.Ticks, threadName, category, source, message, exception.ToString()));
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        #endregion // ILogPublisher



        #region Private methods

        private AisRes Res
        {
            get
            {
                return res;
            }
        }

        #endregion // Private methods



        #region Private fields

        private static readonly L10nKey L10nKeyMessage = L10nKeys.L10nKeyMessage; 
        private static readonly L10nKey L10nKeyException = L10nKeys.L10nKeyException; 
        private static readonly L10nKey L10nKeyMessageAndException = L10nKeys.L10nKeyMessageAndException; 

        /// <summary>
        /// Static, so every publisher instance shares this one resource lookup.
        /// </summary>
        private static AisRes res = AisRes.GetInstance();

        string name;

        #endregion // Private fields

    }
}
