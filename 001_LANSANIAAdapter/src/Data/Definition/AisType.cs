namespace LANSANIA.Adapter.Data.Definition
{
	using System;

	/// <summary>
	/// Document kinds take 0 and 1; every scalar kind reuses its AisValueType number, so a cast
	/// between the two enums keeps the scalar value.
	/// The other names callers use are aliases. Mono's ToString finds a name by binary search over
	/// the values in declaration order, so each alias stands where that search still lands on the
	/// Ais* name; keep the order when adding a name.
	/// </summary>
	[Serializable()]
	public enum AisType
	{
		Document = AisDocument,
		aisTypeObject = AisDocument,
		Complex = AisDocument,
		AisDocument = 0,
		Collection = AisDocumentCollection,
		AisDocumentCollection = 1,
		DocumentCollection = AisDocumentCollection,
		aisTypeCollection = AisDocumentCollection,

		/// <summary>
		/// Scalar members mirror AisValueType (0x10 to 0x1B), which never collides with the
		/// document codes 0 and 1.
		/// </summary>
		AisBoolean = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisBoolean,
		Boolean = AisBoolean,
		boolean = AisBoolean,
		aisTypeBool = AisBoolean,
		Byte = AisByte,
		AisByte = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisByte,
		@byte = AisByte,
		uint8 = AisByte,
		aisTypeByte = AisByte,
		DateTime = AisDateTime,
		AisDateTime = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisDateTime,
		dateTime = AisDateTime,
		datetime = AisDateTime,
		Date = AisDateTime,
		aisTypeDateTime = AisDateTime,
		Decimal = AisDecimal,
		@decimal = AisDecimal,
		decimal128 = AisDecimal,
		aisTypeDecimal = AisDecimal,
		AisDecimal = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisDecimal,
		Double = AisDouble,
		@double = AisDouble,
		number64 = AisDouble,
		aisTypeDouble = AisDouble,
		AisDouble = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisDouble,
		Guid = AisGuid,
		AisGuid = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisGuid,
		guid = AisGuid,
		aisTypeGuid = AisGuid,
		AisShort = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisShort,
		Short = AisShort,
		Int16 = AisShort,
		int16 = AisShort,
		@short = AisShort,
		aisTypeInt16 = AisShort,
		Int = AisInt,
		Int32 = AisInt,
		int32 = AisInt,
		AisInt = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisInt,
		@int = AisInt,
		aisTypeInt32 = AisInt,
		Long = AisLong,
		Int64 = AisLong,
		AisLong = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisLong,
		int64 = AisLong,
		@long = AisLong,
		aisTypeInt64 = AisLong,
		Single = AisSingle,
		AisSingle = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisSingle,
		single = AisSingle,
		number = AisSingle,
		aisTypeFloat = AisSingle,
		AisBinary = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisBinary,
		Binary = AisBinary,
		binary = AisBinary,
		bin_hex = AisBinary,
		aisTypeBinary = AisBinary,
		AisString = (int)LANSANIA.Adapter.Data.Types.AisValueType.AisString,
		String = AisString,
		@string = AisString,
		StringType = AisString,
		@object = AisString,
		aisTypeString = AisString,
		/// <summary>
		/// AisFloat and AisAnyString meet AisSingle and AisString in one switch, so they keep values of
		/// their own; AisUndefined (Unknown) is a value no property has.
		/// </summary>
		AisFloat = 0x1C,
		AisAnyString = 0x1D,
		AisUndefined = 0xFF,
		Unknown = AisUndefined,
	}
}
