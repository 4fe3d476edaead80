/*
 * Numbers the scalar value kinds from 0x10 to 0x1B, and each short alias shares its Ais* member's
 * value. AisType reuses these numbers, so scalars cast between the two enums unchanged.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;

	[Serializable()]
	public enum AisValueType
	{
		AisBoolean = 0x010,
		Boolean = AisBoolean,
		AisByte = 0x011,
		Byte = AisByte,
		DateTime = AisDateTime,
		AisDateTime = 0x012,
		Date = AisDateTime,
		Decimal = AisDecimal,
		AisDecimal = 0x013,
		Double = AisDouble,
		AisDouble = 0x014,
		Guid = AisGuid,
		AisGuid = 0x015,
		AisShort = 0x016,
		Short = AisShort,
		AisInt = 0x017,
		Int = AisInt,
		Integer = AisInt,
		Long = AisLong,
		AisLong = 0x018,
		AisSingle = 0x019,
		Single = AisSingle,
		AisBinary = 0x01A,
		Binary = AisBinary,
		/// <summary>
		/// AisType's AisFloat (0x1C) and AisAnyString (0x1D) start just above AisString, so a new
		/// kind at 0x1C would share a value with AisFloat.
		/// </summary>
		AisString = 0x01B,
		String = AisString,
	}
}
