/*
 * Wraps an int with a presence flag that gates Value, ordering, hashing and the boxed SystemValue.
 * A plain int converts in implicitly, so an int literal can be passed where AisInt is expected.
 * Getting an int back needs an explicit cast, which throws on Null. The other wrappers convert in
 * implicitly through Convert.ToInt32 after an IsNull check, and the To… helpers return this
 * through the target types' implicit conversions from AisInt.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable int value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisInt : IAisValueType, IComparable
	{
		public static readonly AisInt Null = new AisInt();

		private int value;
		/// <summary>
		/// Clear in the default instance, so default(AisInt) is Null; only the constructor sets it.
		/// </summary>
		private bool notNull;

		public AisInt(int value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public int Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisInt; } }
		Type IAisValueType.SystemType { get { return typeof(int); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisInt other)
		{
			if (notNull && other.notNull)
				return value.CompareTo(other.value);
			// Reached only when a side is Null. For example, 5 against Null gives 1 - 0 = 1, and
			// Null against Null gives 0.
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		int IComparable.CompareTo(object obj) { return CompareTo((AisInt)obj); }
		public override bool Equals(object obj) { return obj is AisInt && CompareTo((AisInt)obj) == 0; }
		/// <summary>
		/// Null and 0 both hash to 0, which is allowed because they compare unequal.
		/// </summary>
		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }
		public override string ToString() { return notNull ? value.ToString() : "Null"; }

		public static bool operator ==(AisInt x, AisInt y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisInt x, AisInt y) { return x.CompareTo(y) != 0; }
		public static implicit operator AisInt(int x) { return new AisInt(x); }
		public static explicit operator int(AisInt x) { return x.Value; }
		public static explicit operator AisInt(AisProperty p) { return p.Value == null ? Null : new AisInt(Convert.ToInt32(p.Value)); }
		/// <summary>
		/// true becomes 1 and false becomes 0.
		/// </summary>
		public static implicit operator AisInt(AisBoolean x) { return x.IsNull ? Null : new AisInt(Convert.ToInt32(x.Value)); }
		public static implicit operator AisInt(AisByte x) { return x.IsNull ? Null : new AisInt(Convert.ToInt32(x.Value)); }
		public static implicit operator AisInt(AisShort x) { return x.IsNull ? Null : new AisInt(Convert.ToInt32(x.Value)); }
		/// <summary>
		/// Values beyond the int range, such as 3000000000, throw OverflowException.
		/// </summary>
		public static implicit operator AisInt(AisLong x) { return x.IsNull ? Null : new AisInt(Convert.ToInt32(x.Value)); }
		public static implicit operator AisInt(AisSingle x) { return x.IsNull ? Null : new AisInt(Convert.ToInt32(x.Value)); }
		/// <summary>
		/// Rounds to the nearest even integer (2.5 gives 2, -1.5 gives -2) and throws
		/// OverflowException for NaN or values outside the int range.
		/// </summary>
		public static implicit operator AisInt(AisDouble x) { return x.IsNull ? Null : new AisInt(Convert.ToInt32(x.Value)); }
		public static implicit operator AisInt(AisDecimal x) { return x.IsNull ? Null : new AisInt(Convert.ToInt32(x.Value)); }
		/// <summary>
		/// Only integer text parses. "12.5" or non-numeric text throws FormatException, and text
		/// beyond the int range throws OverflowException.
		/// </summary>
		public static implicit operator AisInt(AisString x) { return x.IsNull ? Null : new AisInt(Convert.ToInt32(x.Value)); }
		public AisDecimal ToAisDecimal() { return this; }
		public AisDouble ToAisDouble() { return this; }
		/// <summary>
		/// The result is formatted under the current culture.
		/// </summary>
		public AisString ToAisString() { return this; }
	}
}
