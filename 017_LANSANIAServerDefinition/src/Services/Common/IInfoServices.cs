/*
 * Declares six AppendLogEntry overloads. An entry can be given in three ways: a type and a
 * message, a type and a message with an exception, or an exception and a message. Each way comes
 * with or without a StringDictionary of extra attributes, and every overload takes a path.
 */
namespace LANSANIA.Server.Definition.Services.Common
{    
    using System;
    using System.Collections.Specialized;
    using LANSANIA.Adapter.Integration;

    public interface IInfoServices
    {
        void AppendLogEntry(LogEntryType logEntryType, string message, string path);
        void AppendLogEntry(LogEntryType logEntryType, string message, string path, StringDictionary attributes);
        
        void AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path);
        void AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path, StringDictionary attributes);

        /// <summary>
        /// In these two overloads no LogEntryType is passed.
        /// </summary>
        void AppendLogEntry(Exception exception, string message, string path);
        void AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes);
    }
}    
