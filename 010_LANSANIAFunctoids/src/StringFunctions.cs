/*
 * Provides string helpers over AisString for comparing, converting, trimming, slicing, casing,
 * splitting and formatting. Most unwrap to a CLR string, call the matching System.String method
 * and wrap the result, returning AisString.Null for null input. Length and Split return -1 for
 * null instead, and the conversions delegate to each Ais type's ToAisString.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data.Types;
using System;
using System.Text;

namespace LANSANIA.Functoids
{
	[Component("AISStringFunctions")]
	public class StringFunctions : FunctoidBase
	{
		public StringFunctions(CollaborationBase collaborationBase) : base(collaborationBase)
		{
		}

		[IntegrationMethod]
		public AisBoolean CompareString(AisString string1, AisString string2)
		{
			// CompareString and Compare both test for a CompareTo result of 0; this one wraps the
			// answer in AisBoolean, while Compare returns a plain bool.
			return (LANSANIA.Adapter.Data.Types.AisBoolean)(string1.CompareTo(string2) == 0);
		}

		[IntegrationMethod]
		public AisString IntToString(AisInt integer)
		{
			return integer.ToAisString();
		}

		[IntegrationMethod]
		public AisString DecimalToString(AisDecimal decimalValue)
		{
			return decimalValue.ToAisString();
		}

		[IntegrationMethod]
		public AisString DoubleToString(AisDouble doubleValue)
		{
			return doubleValue.ToAisString();
		}

		[IntegrationMethod]
		public AisString BooleanToString(AisBoolean booleanValue)
		{
			return booleanValue.ToAisString();
		}

		[IntegrationMethod]
		public AisString Concat(AisString firstString, AisString secondString)
		{
			if (firstString.IsNull || secondString.IsNull)
			{
				return AisString.Null;
			}

			return (LANSANIA.Adapter.Data.Types.AisString)((string)firstString + (string)secondString);
		}

		[IntegrationMethod]
		public AisString Trim(AisString str)
		{
			if (str.IsNull)
			{
				return AisString.Null;
			}

			return (LANSANIA.Adapter.Data.Types.AisString)((string)str).Trim();
		}

		[IntegrationMethod]
		public AisString LTrim(AisString str)
		{
			if (str.IsNull)
			{
				return AisString.Null;
			}

			return (LANSANIA.Adapter.Data.Types.AisString)((string)str).TrimStart();
		}

		[IntegrationMethod]
		public AisString RTrim(AisString str)
		{
			if (str.IsNull)
			{
				return AisString.Null;
			}

			return (LANSANIA.Adapter.Data.Types.AisString)((string)str).TrimEnd();
		}

		[IntegrationMethod]
		public AisString Left(AisString str, int count)
		{
			if (str.IsNull)
			{
				return AisString.Null;
			}

			// count must lie between 0 and the string's length, as Substring requires; Cut below
			// clamps to the length instead.
			return (LANSANIA.Adapter.Data.Types.AisString)((string)str).Substring(0, count);
		}

		[IntegrationMethod]
		public bool Compare(AisString strA, AisString strB)
		{
			return (strA.CompareTo(strB) == 0);
		}

		[IntegrationMethod]
		public AisString Reverse(AisString str)
		{
			if (str.IsNull)
			{
				return AisString.Null;
			}

			StringBuilder tempString = new StringBuilder();

			char[] tempCharArr = ((string)str).ToCharArray();
			Array.Reverse(tempCharArr);

			tempString.Append(tempCharArr);

			return (LANSANIA.Adapter.Data.Types.AisString)tempString.ToString();
		}

		[IntegrationMethod]
		public AisString LowerCase(AisString str)
		{
			if (str.IsNull)
			{
				return AisString.Null;
			}

			// ToLower and ToUpper follow the current culture's casing rules.
			return (LANSANIA.Adapter.Data.Types.AisString)((string)str).ToLower();
		}

		[IntegrationMethod]
		public AisString UpperCase(AisString str)
		{
			if (str.IsNull)
			{
				return AisString.Null;
			}

			return (LANSANIA.Adapter.Data.Types.AisString)((string)str).ToUpper();
		}

		[IntegrationMethod]
		public int Length(AisString str)
		{
			if (str.IsNull)
			{
				// -1 marks a null string, distinct from 0 for an empty one.
				return -1;
			}

			return ((string)str).Length;
		}

		[IntegrationMethod]
		public AisString Replace(AisString str, string oldString, string newString)
		{
			if (str.IsNull)
			{
				return AisString.Null;
			}

			return (LANSANIA.Adapter.Data.Types.AisString)((string)str).Replace(oldString, newString);
		}

		[IntegrationMethod]
		public int Split(AisString str, string seperator)
		{
			// Each character of seperator is its own delimiter, and empty pieces count: "a,b;;c"
			// split on ",;" gives 4.
			char[] chars = seperator.ToCharArray();

			if (str.IsNull)
			{
				return -1;
			}
			string[] res = ((string)str).Split(chars);

			return res.Length;
		}

		[IntegrationMethod]
		public AisString ToString(object obj)
		{
			return (LANSANIA.Adapter.Data.Types.AisString)obj.ToString();
		}

		[IntegrationMethod]
		public AisString Cut(AisString str, int length)
		{
			if(str.IsNull)
			{
				return AisString.Null;
			}

			string tempString = (string)str;

			// A string no longer than length comes back as the same instance: cutting "abcdef" to
			// 3 gives "abc", and cutting "ab" to 3 gives "ab".
			if (tempString.Length > length)
			{
				return new AisString(tempString.Substring(0, length));
			}

			return str;
		}

		[IntegrationMethod]
		public AisString MidString(AisString str, int index, int length)
		{
			if(str.IsNull)
			{
				return AisString.Null;
			}

			string tempString = (string)str;

			// index plus length must stay within the string, as Substring requires.
			return new AisString(tempString.Substring(index, length));
		}

		[IntegrationMethod]
		public AisString Eval(string format, params object[] properties)
		{
			for (int i = 0; i < properties.Length; i++)
			{
				// Each pass strips every "{n." marker for the n-th property, where n is i + 1,
				// then runs String.Format with that property as its only argument, so the text is
				// reformatted once per property, in order.
				format = format.Replace("{" + (i + 1).ToString() + ".", "");
				format = String.Format(format, properties[i]);
			}

			return new AisString(format);
		}

		[IntegrationMethod]
		public AisString Assign(AisString value)
		{
			// Returns the value unchanged, so a mapping can copy a value as it is.
			return value;
		}

		public override void Dispose()
		{
		}
	}
}
