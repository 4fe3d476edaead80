/*
 * Exposes a value's Ais kind, its .NET type and its boxed value, plus IsNull.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;

	public interface IAisValueType : INullable
	{
		AisValueType AisValueType { get; }
		System.Type SystemType { get; }
		object SystemValue { get; }
	}
}
