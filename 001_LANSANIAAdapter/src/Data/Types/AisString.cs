/*
 * Wraps a string with a presence flag, but unlike the other wrappers the flag follows the
 * reference: the constructor marks a null string as Null. A null string, default(AisString) and
 * Null are therefore all the same value. Ordering is ordinal, and concatenation yields Null
 * whenever either side is Null. Conversions in from the other wrappers format through
 * Convert.ToString under the current culture, and the To… helpers parse back through the target
 * types' implicit conversions from AisString.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable string value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisString : IAisValueType, IComparable
	{
		public static readonly AisString Null = new AisString();
		/// <summary>
		/// Present and distinct from Null. Comparing Empty to Null gives 1, so Empty sorts after
		/// Null.
		/// </summary>
		public static readonly AisString Empty = new AisString(string.Empty);

		private string value;
		private bool notNull;

		public AisString(string value)
		{
			this.value = value;
			// Makes new AisString(null) and the implicit conversion from a null string produce
			// Null.
			this.notNull = value != null;
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public string Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		/// <summary>
		/// Goes through Value, so reading Length on Null throws.
		/// </summary>
		public int Length { get { return Value.Length; } }

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisString; } }
		Type IAisValueType.SystemType { get { return typeof(string); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisString other)
		{
			if (notNull && other.notNull)
				return string.CompareOrdinal(value, other.value);
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		int IComparable.CompareTo(object obj) { return CompareTo((AisString)obj); }
		public override bool Equals(object obj) { return obj is AisString && CompareTo((AisString)obj) == 0; }
		/// <summary>
		/// string.GetHashCode agrees with ordinal equality, and Null hashes to 0.
		/// </summary>
		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }
		/// <summary>
		/// A Null value and the text "Null" print the same, so use IsNull to tell them apart.
		/// </summary>
		public override string ToString() { return notNull ? value : "Null"; }

		public static bool operator ==(AisString x, AisString y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisString x, AisString y) { return x.CompareTo(y) != 0; }
		/// <summary>
		/// "a" + Null gives Null, while "a" + Empty gives "a".
		/// </summary>
		public static AisString operator +(AisString x, AisString y) { return x.notNull && y.notNull ? new AisString(x.value + y.value) : Null; }
		public static implicit operator AisString(string x) { return new AisString(x); }
		public static explicit operator string(AisString x) { return x.Value; }
		public static explicit operator AisString(AisProperty p) { return p.Value == null ? Null : new AisString(Convert.ToString(p.Value)); }
		/// <summary>
		/// Produces "True" or "False".
		/// </summary>
		public static implicit operator AisString(AisBoolean x) { return x.IsNull ? Null : new AisString(Convert.ToString(x.Value)); }
		public static implicit operator AisString(AisByte x) { return x.IsNull ? Null : new AisString(Convert.ToString(x.Value)); }
		public static implicit operator AisString(AisShort x) { return x.IsNull ? Null : new AisString(Convert.ToString(x.Value)); }
		public static implicit operator AisString(AisInt x) { return x.IsNull ? Null : new AisString(Convert.ToString(x.Value)); }
		public static implicit operator AisString(AisLong x) { return x.IsNull ? Null : new AisString(Convert.ToString(x.Value)); }
		public static implicit operator AisString(AisSingle x) { return x.IsNull ? Null : new AisString(Convert.ToString(x.Value)); }
		/// <summary>
		/// A double formatted here and parsed back through ToAisDouble survives only under the same
		/// culture, since 1.5 may become "1,5".
		/// </summary>
		public static implicit operator AisString(AisDouble x) { return x.IsNull ? Null : new AisString(Convert.ToString(x.Value)); }
		public static implicit operator AisString(AisDecimal x) { return x.IsNull ? Null : new AisString(Convert.ToString(x.Value)); }
		public static explicit operator AisString(AisDateTime x) { return x.IsNull ? Null : new AisString(Convert.ToString(x.Value)); }
		/// <summary>
		/// Uses Guid.ToString(), the lowercase hyphenated form.
		/// </summary>
		public static explicit operator AisString(AisGuid x) { return x.IsNull ? Null : new AisString(x.Value.ToString()); }
		/// <summary>
		/// Parses through AisInt, so fractional or non-numeric text throws FormatException.
		/// </summary>
		public AisInt ToAisInt() { return this; }
		public AisDecimal ToAisDecimal() { return this; }
		public AisDouble ToAisDouble() { return this; }
	}
}
