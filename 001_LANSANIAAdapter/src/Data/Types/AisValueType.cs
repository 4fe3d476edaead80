namespace LANSANIA.Adapter.Data.Types
{
	using System;

	/// <summary>
	/// Values start at 0x10 so they stay clear of the document kinds 0 and 1 in AisType.
	/// </summary>
	[Serializable()]
	public enum AisValueType
	{
		AisBoolean = 0x010,
		AisByte = 0x011,
		AisDateTime = 0x012,
		AisDecimal = 0x013,
		AisDouble = 0x014,
		AisGuid = 0x015,
		AisShort = 0x016,
		AisInt = 0x017,
		AisLong = 0x018,
		AisSingle = 0x019,
		AisBinary = 0x01A,
		AisString = 0x01B
	}
}
