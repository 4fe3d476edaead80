/*
 * Wraps a decimal with a presence flag that gates Value, ordering, hashing and the boxed
 * SystemValue. Conversions come in from every numeric wrapper, AisBoolean and AisString; each
 * checks IsNull before reading Value and converts with Convert.ToDecimal. The ToAisDouble,
 * ToAisInt and ToAisString helpers have no logic of their own. They return this and let the target
 * type's implicit conversion from AisDecimal do the work.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable decimal value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisDecimal : IAisValueType, IComparable
	{
		public static readonly AisDecimal Null = new AisDecimal();

		private decimal value;
		/// <summary>
		/// Clear in the default instance, which makes default(AisDecimal) equal to Null; only the
		/// constructor sets it.
		/// </summary>
		private bool notNull;

		public AisDecimal(decimal value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public decimal Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisDecimal; } }
		Type IAisValueType.SystemType { get { return typeof(decimal); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisDecimal other)
		{
			if (notNull && other.notNull)
				return value.CompareTo(other.value);
			// Only reached when at least one side is Null. Null against 0m gives 0 - 1 = -1, so
			// Null sorts below even the smallest decimal.
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		int IComparable.CompareTo(object obj) { return CompareTo((AisDecimal)obj); }
		public override bool Equals(object obj) { return obj is AisDecimal && CompareTo((AisDecimal)obj) == 0; }
		/// <summary>
		/// 1.0m and 1.00m compare equal and also hash alike. Null hashes to 0, the same as 0m,
		/// which is allowed because the two compare unequal.
		/// </summary>
		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }
		/// <summary>
		/// decimal.ToString keeps trailing zeros and uses the current culture, so 1.50m prints as
		/// "1.50" or "1,50".
		/// </summary>
		public override string ToString() { return notNull ? value.ToString() : "Null"; }

		public static bool operator ==(AisDecimal x, AisDecimal y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisDecimal x, AisDecimal y) { return x.CompareTo(y) != 0; }
		public static explicit operator AisDecimal(decimal x) { return new AisDecimal(x); }
		public static explicit operator decimal(AisDecimal x) { return x.Value; }
		public static explicit operator AisDecimal(AisProperty p) { return p.Value == null ? Null : new AisDecimal(Convert.ToDecimal(p.Value)); }
		/// <summary>
		/// true becomes 1m and false becomes 0m.
		/// </summary>
		public static implicit operator AisDecimal(AisBoolean x) { return x.IsNull ? Null : new AisDecimal(Convert.ToDecimal(x.Value)); }
		public static implicit operator AisDecimal(AisByte x) { return x.IsNull ? Null : new AisDecimal(Convert.ToDecimal(x.Value)); }
		public static implicit operator AisDecimal(AisShort x) { return x.IsNull ? Null : new AisDecimal(Convert.ToDecimal(x.Value)); }
		public static implicit operator AisDecimal(AisInt x) { return x.IsNull ? Null : new AisDecimal(Convert.ToDecimal(x.Value)); }
		public static implicit operator AisDecimal(AisLong x) { return x.IsNull ? Null : new AisDecimal(Convert.ToDecimal(x.Value)); }
		/// <summary>
		/// Single and double sources that are NaN, infinite or beyond the decimal range throw
		/// OverflowException here.
		/// </summary>
		public static implicit operator AisDecimal(AisSingle x) { return x.IsNull ? Null : new AisDecimal(Convert.ToDecimal(x.Value)); }
		public static implicit operator AisDecimal(AisDouble x) { return x.IsNull ? Null : new AisDecimal(Convert.ToDecimal(x.Value)); }
		/// <summary>
		/// Text is parsed under the current culture, and non-numeric text throws FormatException.
		/// </summary>
		public static implicit operator AisDecimal(AisString x) { return x.IsNull ? Null : new AisDecimal(Convert.ToDecimal(x.Value)); }
		/// <summary>
		/// Goes through AisDouble's implicit conversion from AisDecimal, so Null stays Null.
		/// </summary>
		public AisDouble ToAisDouble() { return this; }
		/// <summary>
		/// Goes through AisInt's conversion, which rounds to the nearest even integer (2.5m gives
		/// 2, 3.5m gives 4) and throws OverflowException outside the int range.
		/// </summary>
		public AisInt ToAisInt() { return this; }
		public AisString ToAisString() { return this; }
	}
}
