/*
 * Flags for parameter direction. In equals IsIn (1), and IsIn | IsOut (3) sets both.
 */
namespace LANSANIA.Adapter.Integration.Generic
{
	using System;

	[Flags()]
	public enum ParameterDirection
	{
		In = IsIn,
		IsIn = 0x01,
		IsOut = 0x02
	}
}
