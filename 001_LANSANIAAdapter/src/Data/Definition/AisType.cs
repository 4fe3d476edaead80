namespace LANSANIA.Adapter.Data.Definition
{
	using System;

	/// <summary>
	/// Document kinds take 0 and 1; every scalar kind reuses its AisValueType number, so a cast
	/// between the two enums keeps the scalar value.
	/// </summary>
	[Serializable()]
	public enum AisType
	{
		AisDocument = 0,
		AisDocumentCollection = 1,

		/// <summary>
		/// Scalar members mirror AisValueType (0x10 to 0x1B), which never collides with the
		/// document codes 0 and 1.
		/// </summary>
		AisBoolean = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisBoolean,
		AisByte = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisByte,
		AisDateTime = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisDateTime,
		AisDecimal = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisDecimal,
		AisDouble = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisDouble,
		AisGuid = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisGuid,
		AisShort = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisShort,
		AisInt = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisInt,
		AisLong = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisLong,
		AisSingle = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisSingle,
		AisBinary = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisBinary,
		AisString = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisString,
	}
}
