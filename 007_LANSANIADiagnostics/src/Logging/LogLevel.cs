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
		/// The other names that callers use are aliases. Each stands right before its own
		/// name, in rising order: then ToString (which 015 parses into LogEntryType by name)
		/// gives the own name, as the last one declared for a value wins.
		/// </summary>
		None			=  0,
		ERR				=  1,
		Exception		=  1,
		Fatal			=  1,
		Error			=  1,
		Warn			=  2,
		Warning			=  2,
		Info			=  4,
		Information		=  4,
		Stop			=  8,
		Trace			=  8,
		Statistics	 	= 16,
		Verbose			= 32,
		DEBUG			= 32,
		Debug			= 32,
		XMLDefault		= 63,
		All				= 63
	}
}
