using System;

namespace LANSANIA.Diagnostics.Base
{
	/// <summary>
	///		Options used to apply diagnostics level filtering. All diagnostic logging
	///		is implicitly disabled by setting the level to 'None'.
	/// </summary>
	[Flags]
	public enum DiagnosticOptions
	{
		/// <summary>
		/// The values are flags, but only None and All exist, so filtering is all or nothing.
		/// </summary>
		None = 0,
		All  = 1
	}
}
