/*
 * Exception type deriving from ApplicationException, carrying a message and an optional inner
 * cause.
 */
using System;
namespace LANSANIA.MMC.Library.Forms
{
	public class PropertySheetMessageException : ApplicationException
	{
		/// <summary>
		/// Chains to the two-argument constructor with a null inner exception.
		/// </summary>
		public PropertySheetMessageException(string message) : this(message, (Exception) null)
		{
		}
		
		public PropertySheetMessageException(string message, Exception inner) : base(message, inner)
		{
		}
		
	}
}
