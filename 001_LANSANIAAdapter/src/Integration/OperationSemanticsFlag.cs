namespace LANSANIA.Adapter.Integration
{
	using System;

	/// <summary>
	/// Undefined is 0, so it is the value when no semantic bit is set.
	/// </summary>
	[Flags()]
	public enum OperationSemanticsFlag
	{
		Undefined = 0x00,
		Add = 0x01,
		Update = 0x02,
		Delete = 0x04,
		Other = 0x08,
		/// <summary>
		/// All is 0x0F, the union of Add, Update, Delete and Other.
		/// </summary>
		All = Add | Update | Delete | Other
	}
}
