/*
 * Bit flags that pick which attributes get written. Each real flag owns one of twelve bits, so All
 * (0xFFF) sets every one of them.
 */
namespace LANSANIA.Adapter.Data.Helpers
{
	using System;

	[Serializable()]
	[Flags()]
	public enum AisWriteAttributeFlags
	{
		None = 0x000,
		/// <summary>
		/// Compact and NodeAndArrayDimension equal None (0), so OR-ing them in adds nothing.
		/// </summary>
		Compact = None,
		NodeAndArrayDimension = None,
		AisWriteAttributeTypes = AisType,
		AisType = 0x001,
		XmlType = 0x002,
		ReadOnly = 0x004,
		Required = 0x008,
		MaxLength = 0x010,
		Documentation = Naming,
		Naming = 0x020,
		Default = 0x040,
		Nullable = 0x080,
		Added = 0x100,
		Updated = 0x200,
		Deleted = 0x400,
		Identity = 0x800,
		Extended = All,
		All = 0xFFF
	}
}
