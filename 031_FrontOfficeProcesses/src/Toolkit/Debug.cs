using System;
using LANSANIA.Adapter.Integration;

namespace FrontOffice.Processes.Toolkit
{
	/// <summary>
	/// Helper that reports errors by throwing exceptions.
	/// </summary>
	public class Debug
	{
		/// <summary>
		/// The level is accepted by Notify but does not change what it does.
		/// </summary>
		public enum ExceptionLevel { Information, Warning, Error}
				
		//---------------------------------------------------------------------
		public static void Notify(Exception e)
		{
			// Wraps the full text of the exception, stack trace included, in a new plain
			// Exception, so the original type is lost.
			throw new Exception(e.ToString());
		}

		/// <summary>
		/// Throws an exception with the given message.
		/// </summary>
		//---------------------------------------------------------------------
		public static void Notify(string message, ExceptionLevel level)
		{
			// Always throws, whatever the level.
			throw new Exception(message);
		}

	}

}
