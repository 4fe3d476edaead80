namespace LANSANIA.Adapter.Integration
{
	using System;

	/// <summary>
	/// Bit flags, so a filter can combine several entry types.
	/// </summary>
	[Flags()]
	public enum LogEntryType
	{
		Error = 0x01,
		Warning = 0x02,
		Information = 0x04,
		Trace = 0x08,
		Statistics = 0x010,
		Debug = 0x020,
		/// <summary>
		/// All is 0x3F, the union of the six single bits.
		/// </summary>
		All = Error | Warning | Information | Trace | Statistics | Debug
	}
}
