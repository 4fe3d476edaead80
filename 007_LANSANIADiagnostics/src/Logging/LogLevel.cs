using System;
using LANSANIA.Diagnostics.Base;

namespace LANSANIA.Diagnostics.Logging
{
	/// <summary>
	/// This enum is the base type for the levels of logging.
	/// </summary>
	[Flags]
	public enum LogLevel
	{
		/// <summary>
		/// Each level is a separate bit so that filters can combine them. All = 63 sets bits 1
		/// through 32.
		/// </summary>
		Error			=  1,
		Warning			=  2,
		Information		=  4,
		Trace			=  8,
		Statistics	 	= 16,
		Debug			= 32,
		All				= 63
	}
}
