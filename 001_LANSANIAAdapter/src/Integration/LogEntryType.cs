namespace LANSANIA.Adapter.Integration
{
	using System;

	/// <summary>
	/// Bit flags, so a filter can combine several entry types.
	/// </summary>
	[Flags()]
	public enum LogEntryType
	{
		Fail = Error,
		SnapinMessage = Error,
		Error = 0x01,
		Warning = 0x02,
		Message = Information,
		DetailedBusiness = Information,
		Information = 0x04,
		Trace = 0x08,
		Statistics = 0x010,
		Debug = 0x020,
		/// <summary>
		/// All is 0x3F, the union of the six single bits.
		/// </summary>
		All = Error | Warning | Information | Trace | Statistics | Debug,
		/// <summary>
		/// The audit kinds are bits of their own, outside All, as in the Windows event log. In this
		/// flags enum ToString gives the last name of a value, so aliases stand before their member.
		/// </summary>
		SuccessAudit = AuditSuccess,
		AuditSuccess = 0x040,
		FailureAudit = AuditFailure,
		AuditFailure = 0x080
	}
}
