/*
 * Wraps a short with a presence flag that gates Value, ordering, hashing and the boxed
 * SystemValue. Both directions with plain short need explicit casts, and the cast out throws on
 * Null. Each other wrapper converts in implicitly through Convert.ToInt16 after an IsNull check,
 * so an ordinary assignment from a wider type can still throw.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable short value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisShort : IAisValueType, IComparable
	{
		public static readonly AisShort Null = new AisShort();

		private short value;
		/// <summary>
		/// Clear in the default instance, so default(AisShort) is Null; only the constructor sets
		/// it.
		/// </summary>
		private bool notNull;

		public AisShort(short value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public short Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisShort; } }
		Type IAisValueType.SystemType { get { return typeof(short); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisShort other)
		{
			if (notNull && other.notNull)
				return value.CompareTo(other.value);
			// Only reached when a side is Null. For example, -32768 against Null gives 1 - 0 = 1.
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		int IComparable.CompareTo(object obj) { return CompareTo((AisShort)obj); }
		public override bool Equals(object obj) { return obj is AisShort && CompareTo((AisShort)obj) == 0; }
		/// <summary>
		/// Null and 0 both hash to 0, which is allowed because they compare unequal.
		/// </summary>
		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }
		public override string ToString() { return notNull ? value.ToString() : "Null"; }

		public static bool operator ==(AisShort x, AisShort y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisShort x, AisShort y) { return x.CompareTo(y) != 0; }
		public static explicit operator AisShort(short x) { return new AisShort(x); }
		public static explicit operator short(AisShort x) { return x.Value; }
		public static explicit operator AisShort(AisProperty p) { return p.Value == null ? Null : new AisShort(Convert.ToInt16(p.Value)); }
		/// <summary>
		/// true becomes 1 and false becomes 0.
		/// </summary>
		public static implicit operator AisShort(AisBoolean x) { return x.IsNull ? Null : new AisShort(Convert.ToInt16(x.Value)); }
		public static implicit operator AisShort(AisByte x) { return x.IsNull ? Null : new AisShort(Convert.ToInt16(x.Value)); }
		/// <summary>
		/// These implicit narrowings throw OverflowException outside -32768..32767. For example, an
		/// AisInt of 40000 throws.
		/// </summary>
		public static implicit operator AisShort(AisInt x) { return x.IsNull ? Null : new AisShort(Convert.ToInt16(x.Value)); }
		public static implicit operator AisShort(AisLong x) { return x.IsNull ? Null : new AisShort(Convert.ToInt16(x.Value)); }
		public static implicit operator AisShort(AisSingle x) { return x.IsNull ? Null : new AisShort(Convert.ToInt16(x.Value)); }
		/// <summary>
		/// Rounds to the nearest even integer (1.5 gives 2, 2.5 gives 2) and throws
		/// OverflowException for NaN or out-of-range values.
		/// </summary>
		public static implicit operator AisShort(AisDouble x) { return x.IsNull ? Null : new AisShort(Convert.ToInt16(x.Value)); }
		public static implicit operator AisShort(AisDecimal x) { return x.IsNull ? Null : new AisShort(Convert.ToInt16(x.Value)); }
		/// <summary>
		/// "40000" throws OverflowException, and non-numeric or fractional text throws
		/// FormatException.
		/// </summary>
		public static implicit operator AisShort(AisString x) { return x.IsNull ? Null : new AisShort(Convert.ToInt16(x.Value)); }
	}
}
