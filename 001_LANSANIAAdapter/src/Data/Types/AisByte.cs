/*
 * Wraps a byte with a separate presence flag, so a missing value can travel as data alongside real
 * ones. Every member checks that flag first: Value and the byte cast throw when it is clear,
 * CompareTo and the equality operators order on it, and the interface members box the byte or
 * yield null. Conversions from the other wrappers check IsNull before reading Value, then narrow
 * with Convert.ToByte.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable byte value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisByte : IAisValueType, IComparable
	{
		public static readonly AisByte Null = new AisByte();

		private byte value;
		/// <summary>
		/// Clear in the default instance, which is why default(AisByte) and Null are the same
		/// value; only the constructor sets it.
		/// </summary>
		private bool notNull;

		public AisByte(byte value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public byte Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisByte; } }
		Type IAisValueType.SystemType { get { return typeof(byte); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisByte other)
		{
			if (notNull && other.notNull)
				return value.CompareTo(other.value);
			// When either side is Null, the difference of the presence flags decides. A value
			// against Null gives 1 - 0 = 1, Null against a value gives 0 - 1 = -1, and two Nulls
			// give 0.
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		/// <summary>
		/// Unboxing a null reference or a boxed value of another type throws instead of returning
		/// an order.
		/// </summary>
		int IComparable.CompareTo(object obj) { return CompareTo((AisByte)obj); }
		public override bool Equals(object obj) { return obj is AisByte && CompareTo((AisByte)obj) == 0; }
		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }
		public override string ToString() { return notNull ? value.ToString() : "Null"; }

		public static bool operator ==(AisByte x, AisByte y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisByte x, AisByte y) { return x.CompareTo(y) != 0; }
		public static explicit operator AisByte(byte x) { return new AisByte(x); }
		public static explicit operator byte(AisByte x) { return x.Value; }
		public static explicit operator AisByte(AisProperty p) { return p.Value == null ? Null : new AisByte(Convert.ToByte(p.Value)); }
		/// <summary>
		/// Convert.ToByte turns true into 1 and false into 0.
		/// </summary>
		public static implicit operator AisByte(AisBoolean x) { return x.IsNull ? Null : new AisByte(Convert.ToByte(x.Value)); }
		/// <summary>
		/// These implicit narrowings can throw OverflowException. For example, an AisShort or
		/// AisInt of 300 or -1 does not fit 0..255.
		/// </summary>
		public static implicit operator AisByte(AisShort x) { return x.IsNull ? Null : new AisByte(Convert.ToByte(x.Value)); }
		public static implicit operator AisByte(AisInt x) { return x.IsNull ? Null : new AisByte(Convert.ToByte(x.Value)); }
		public static implicit operator AisByte(AisLong x) { return x.IsNull ? Null : new AisByte(Convert.ToByte(x.Value)); }
		/// <summary>
		/// Fractional sources are rounded to the nearest even integer, so 2.5 becomes 2 and 3.5
		/// becomes 4.
		/// </summary>
		public static implicit operator AisByte(AisSingle x) { return x.IsNull ? Null : new AisByte(Convert.ToByte(x.Value)); }
		public static implicit operator AisByte(AisDouble x) { return x.IsNull ? Null : new AisByte(Convert.ToByte(x.Value)); }
		public static implicit operator AisByte(AisDecimal x) { return x.IsNull ? Null : new AisByte(Convert.ToByte(x.Value)); }
		/// <summary>
		/// Text is parsed with the current culture, and non-numeric text throws FormatException.
		/// </summary>
		public static implicit operator AisByte(AisString x) { return x.IsNull ? Null : new AisByte(Convert.ToByte(x.Value)); }
	}
}
