using System;

namespace LANSANIA.MMC.Library.Forms
{
    /// <summary>Provides an exception class for errors thrown by code using the 
    /// MMC Framework</summary>
    /// <seealso cref="System.ApplicationException" />
    public class PropertySheetException : ApplicationException
    {
        /// <summary>Constructs an MMC Framework exception with the specified
        /// exception message.</summary>
        /// <param name="message">A String containing the message describing the 
        /// exception.</param>
        public PropertySheetException(string message)
            : this(message, null)
        {
        }
                
        /// <summary>Constructs an MMC Framework exception with the specified
        /// exception message and wrapping the supplied exception.</summary>
        /// <param name="message">A String containing the message describing the 
        /// exception.</param>
        /// <param name="inner">The base exception.</param>
        public PropertySheetException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
