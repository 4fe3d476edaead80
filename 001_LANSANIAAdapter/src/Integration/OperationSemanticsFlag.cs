/*
 * Bit flags for what an operation does: Add 1, Update 2, Delete 4, Other 8, with upper-case,
 * journal and read names as aliases. All is 15, and InsertUpdateDeleteJournal is 7, which leaves
 * out Other.
 */
namespace LANSANIA.Adapter.Integration
{
	using System;

	[Flags()]
	public enum OperationSemanticsFlag
	{
		Undefined = 0x00,
		None = Undefined,
		ADD = Add,
		Insert = Add,
		InsertJournal = Add,
		Add = 0x01,
		UPDATE = Update,
		UpdateJournal = Update,
		Update = 0x02,
		DELETE = Delete,
		Delete = 0x04,
		OTHER = Other,
		Read = Other,
		PlainRead = Other,
		Other = 0x08,
		All = Add | Update | Delete | Other,
		InsertUpdateDeleteJournal = Add | Update | Delete
	}
}
