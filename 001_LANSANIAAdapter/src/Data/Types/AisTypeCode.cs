/*
 * Gives each Ais scalar kind the System.TypeCode number of its .NET type, so casting these ten
 * members to TypeCode keeps their meaning.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;

	[Serializable()]
	public enum AisTypeCode
	{
		AisBoolean = (int)System.TypeCode.Boolean,
		AisByte = (int)System.TypeCode.Byte,
		AisShort = (int)System.TypeCode.Int16,
		AisInt = (int)System.TypeCode.Int32,
		AisLong = (int)System.TypeCode.Int64,
		AisSingle = (int)System.TypeCode.Single,
		AisDouble = (int)System.TypeCode.Double,
		AisDecimal = (int)System.TypeCode.Decimal,
		AisDateTime = (int)System.TypeCode.DateTime,
		AisString = (int)System.TypeCode.String,
		/// <summary>
		/// Guid and binary have no System.TypeCode, so they take 19 and 20, above TypeCode.String
		/// (18).
		/// </summary>
		AisGuid = 19,
		AisBinary = 20
	}
}
