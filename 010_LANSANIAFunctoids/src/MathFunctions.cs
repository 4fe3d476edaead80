/*
 * Provides comparison, type conversion, min/max and rounding helpers over the Ais numeric types.
 * Comparisons turn a CompareTo result into an AisBoolean, and conversions delegate to each type's
 * own To methods. The arithmetic methods return the type's Null when any input is null, then
 * unwrap to the CLR type and call System.Math.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using System;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace LANSANIA.Functoids
{
	[Component("AISMathFunctions")]
	public class MathFunctions : FunctoidBase
	{
		public MathFunctions(CollaborationBase collaborationBase) : base(collaborationBase)
		{
		}

		[IntegrationMethod]
		public AisBoolean CompareBoolean(AisBoolean bool1, AisBoolean bool2)
		{
			// Equal means CompareTo returned 0; how nulls compare is left to the Ais types.
			return (LANSANIA.Adapter.Data.Types.AisBoolean)(bool1.CompareTo(bool2) == 0);
		}

		[IntegrationMethod]
		public AisBoolean CompareDouble(AisDouble double1, AisDouble double2)
		{
			return (LANSANIA.Adapter.Data.Types.AisBoolean)(double1.CompareTo(double2) == 0);
		}

		[IntegrationMethod]
		public AisBoolean CompareDecimal(AisDecimal decimal1, AisDecimal decimal2)
		{
			return (LANSANIA.Adapter.Data.Types.AisBoolean)(decimal1.CompareTo(decimal2) == 0);
		}

		[IntegrationMethod]
		public AisBoolean CompareInt(AisInt int1, AisInt int2)
		{
			return (LANSANIA.Adapter.Data.Types.AisBoolean)(int1.CompareTo(int2) == 0);
		}

		[IntegrationMethod]
		public AisInt StringToInt(AisString stringValue)
		{
			// Parsing and range rules for this and the following conversions, including null or
			// malformed text, belong to the Ais types' own conversion methods.
			return stringValue.ToAisInt();
		}

		[IntegrationMethod]
		public AisInt DecimalToInt(AisDecimal decimalValue)
		{
			return decimalValue.ToAisInt();
		}

		[IntegrationMethod]
		public AisInt DoubleToInt(AisDouble doubleValue)
		{
			return doubleValue.ToAisInt();
		}

		[IntegrationMethod]
		public AisDecimal StringToDecimal(AisString stringValue)
		{
			return stringValue.ToAisDecimal();
		}
		[IntegrationMethod]
		public AisDecimal IntToDecimal(AisInt integer)
		{
			return integer.ToAisDecimal();
		}

		[IntegrationMethod]
		public AisDecimal DoubleToDecimal(AisDouble doubleValue)
		{
			return doubleValue.ToAisDecimal();
		}

		[IntegrationMethod]
		public AisDouble StringToDouble(AisString stringValue)
		{
			return stringValue.ToAisDouble();
		}

		[IntegrationMethod]
		public AisDouble IntToDouble(AisInt integer)
		{
			return integer.ToAisDouble();
		}

		[IntegrationMethod]
		public AisDouble DecimalToDouble(AisDecimal decimalValue)
		{
			return decimalValue.ToAisDouble();
		}

		[IntegrationMethod]
		public AisInt MaxInt(AisInt val1, AisInt val2)
		{
			// Both inputs must be non-null; a single null makes the whole result null instead of
			// picking the other value.
			if (val1.IsNull || val2.IsNull)
			{
				return AisInt.Null;
			}

			// The casts to int come after the null check, so Math.Max only sees real values.
			return (LANSANIA.Adapter.Data.Types.AisInt)Math.Max((int)val1, (int)val2);
		}

		[IntegrationMethod]
		public AisDecimal MaxDecimal(AisDecimal val1, AisDecimal val2)
		{
			if (val1.IsNull || val2.IsNull)
			{
				return AisDecimal.Null;
			}

			return (LANSANIA.Adapter.Data.Types.AisDecimal)Math.Max((decimal)val1, (decimal)val2);
		}

		[IntegrationMethod]
		public AisInt MinInt(AisInt val1, AisInt val2)
		{
			if (val1.IsNull || val2.IsNull)
			{
				return AisInt.Null;
			}

			return (LANSANIA.Adapter.Data.Types.AisInt)Math.Min((int)val1, (int)val2);
		}

		[IntegrationMethod]
		public AisDecimal MinDecimal(AisDecimal val1, AisDecimal val2)
		{
			if (val1.IsNull || val2.IsNull)
			{
				return AisDecimal.Null;
			}

			return (LANSANIA.Adapter.Data.Types.AisDecimal)Math.Min((decimal)val1, (decimal)val2);
		}

		[IntegrationMethod]
		public AisDouble Ceiling(AisDouble val)
		{
			if (val.IsNull)
			{
				return AisDouble.Null;
			}

			// Rounds toward positive infinity: 2.1 gives 3 and -2.1 gives -2.
			return (LANSANIA.Adapter.Data.Types.AisDouble)(double)Math.Ceiling((double)val);
		}

		[IntegrationMethod]
		public AisDouble Floor(AisDouble val)
		{
			if (val.IsNull)
			{
				return AisDouble.Null;
			}

			// Rounds toward negative infinity: 2.9 gives 2 and -2.1 gives -3.
			return (LANSANIA.Adapter.Data.Types.AisDouble)(double)Math.Floor((double)val);
		}

		[IntegrationMethod]
		public AisDecimal Round(AisDecimal val)
		{
			if (val.IsNull)
			{
				return AisDecimal.Null;
			}

			// Math.Round on a decimal rounds halves to the nearest even integer, so 2.5 gives 2
			// and 3.5 gives 4, and the result keeps the decimal type.
			return (LANSANIA.Adapter.Data.Types.AisDecimal)Math.Round((decimal)val);
		}

		public override void Dispose()
		{
		}
	}
}
