/*
 * Wraps a long with a presence flag that gates Value, ordering, hashing and the boxed SystemValue.
 * A plain long converts in implicitly, but getting a long back needs an explicit cast, which
 * throws on Null. Each other wrapper converts in implicitly: it checks IsNull, then converts Value
 * with Convert.ToInt64. An AisProperty goes the same way after a null check on its boxed value.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable long value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisLong : IAisValueType, IComparable
	{
		public static readonly AisLong Null = new AisLong();

		private long value;
		/// <summary>
		/// Clear in the default instance, so default(AisLong) is Null; only the constructor sets
		/// it.
		/// </summary>
		private bool notNull;

		public AisLong(long value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public long Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisLong; } }
		Type IAisValueType.SystemType { get { return typeof(long); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisLong other)
		{
			if (notNull && other.notNull)
				return value.CompareTo(other.value);
			// Only reached when a side is Null. Null against long.MinValue gives 0 - 1 = -1, so
			// Null sorts lowest.
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		int IComparable.CompareTo(object obj) { return CompareTo((AisLong)obj); }
		public override bool Equals(object obj) { return obj is AisLong && CompareTo((AisLong)obj) == 0; }
		/// <summary>
		/// Null and 0L both hash to 0, which is allowed because they compare unequal.
		/// </summary>
		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }
		public override string ToString() { return notNull ? value.ToString() : "Null"; }

		public static bool operator ==(AisLong x, AisLong y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisLong x, AisLong y) { return x.CompareTo(y) != 0; }
		public static implicit operator AisLong(long x) { return new AisLong(x); }
		public static explicit operator long(AisLong x) { return x.Value; }
		/// <summary>
		/// Only a null boxed value maps to Null. Any other boxed value goes to Convert.ToInt64,
		/// which throws InvalidCastException for types it cannot convert.
		/// </summary>
		public static explicit operator AisLong(AisProperty p) { return p.Value == null ? Null : new AisLong(Convert.ToInt64(p.Value)); }
		/// <summary>
		/// true becomes 1 and false becomes 0.
		/// </summary>
		public static implicit operator AisLong(AisBoolean x) { return x.IsNull ? Null : new AisLong(Convert.ToInt64(x.Value)); }
		public static implicit operator AisLong(AisByte x) { return x.IsNull ? Null : new AisLong(Convert.ToInt64(x.Value)); }
		public static implicit operator AisLong(AisShort x) { return x.IsNull ? Null : new AisLong(Convert.ToInt64(x.Value)); }
		public static implicit operator AisLong(AisInt x) { return x.IsNull ? Null : new AisLong(Convert.ToInt64(x.Value)); }
		/// <summary>
		/// Floats hold about 7 significant digits, so large values arrive already rounded before
		/// the integer conversion.
		/// </summary>
		public static implicit operator AisLong(AisSingle x) { return x.IsNull ? Null : new AisLong(Convert.ToInt64(x.Value)); }
		/// <summary>
		/// Rounds to the nearest even integer (2.5 gives 2, 3.5 gives 4) and throws
		/// OverflowException for NaN or values outside the long range.
		/// </summary>
		public static implicit operator AisLong(AisDouble x) { return x.IsNull ? Null : new AisLong(Convert.ToInt64(x.Value)); }
		/// <summary>
		/// Applies the same round-to-even rule: 2.5m gives 2.
		/// </summary>
		public static implicit operator AisLong(AisDecimal x) { return x.IsNull ? Null : new AisLong(Convert.ToInt64(x.Value)); }
		/// <summary>
		/// Parses integer text under the current culture. Fractional or non-numeric text throws
		/// FormatException.
		/// </summary>
		public static implicit operator AisLong(AisString x) { return x.IsNull ? Null : new AisLong(Convert.ToInt64(x.Value)); }
	}
}
