namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable double value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisDouble : IAisValueType, IComparable
	{
		public static readonly AisDouble Null = new AisDouble();

		private double value;
		/// <summary>
		/// Clear in the default instance, so default(AisDouble) is Null; only the constructor sets
		/// it.
		/// </summary>
		private bool notNull;

		public AisDouble(double value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public double Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisDouble; } }
		Type IAisValueType.SystemType { get { return typeof(double); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisDouble other)
		{
			if (notNull && other.notNull)
				return value.CompareTo(other.value);
			// Null against NaN gives -1, so Null sorts even below NaN.
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		int IComparable.CompareTo(object obj) { return CompareTo((AisDouble)obj); }
		public override bool Equals(object obj) { return obj is AisDouble && CompareTo((AisDouble)obj) == 0; }
		/// <summary>
		/// Null hashes to 0, like 0.0, which is allowed because the two compare unequal.
		/// </summary>
		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }
		/// <summary>
		/// Formatting uses the current culture, so 1.5 may print as "1,5".
		/// </summary>
		public override string ToString() { return notNull ? value.ToString() : "Null"; }

		public static bool operator ==(AisDouble x, AisDouble y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisDouble x, AisDouble y) { return x.CompareTo(y) != 0; }
		public static explicit operator AisDouble(double x) { return new AisDouble(x); }
		public static explicit operator double(AisDouble x) { return x.Value; }
		public static explicit operator AisDouble(AisProperty p) { return p.Value == null ? Null : new AisDouble(Convert.ToDouble(p.Value)); }
		public static implicit operator AisDouble(AisBoolean x) { return x.IsNull ? Null : new AisDouble(Convert.ToDouble(x.Value)); }
		public static implicit operator AisDouble(AisByte x) { return x.IsNull ? Null : new AisDouble(Convert.ToDouble(x.Value)); }
		public static implicit operator AisDouble(AisShort x) { return x.IsNull ? Null : new AisDouble(Convert.ToDouble(x.Value)); }
		public static implicit operator AisDouble(AisInt x) { return x.IsNull ? Null : new AisDouble(Convert.ToDouble(x.Value)); }
		public static implicit operator AisDouble(AisLong x) { return x.IsNull ? Null : new AisDouble(Convert.ToDouble(x.Value)); }
		/// <summary>
		/// Widening from float keeps the float's binary value, so 0.1f arrives as about
		/// 0.100000001490116, not 0.1.
		/// </summary>
		public static implicit operator AisDouble(AisSingle x) { return x.IsNull ? Null : new AisDouble(Convert.ToDouble(x.Value)); }
		/// <summary>
		/// A decimal with more significant digits than a double holds is rounded.
		/// </summary>
		public static implicit operator AisDouble(AisDecimal x) { return x.IsNull ? Null : new AisDouble(Convert.ToDouble(x.Value)); }
		/// <summary>
		/// Text is parsed under the current culture, and non-numeric text throws FormatException.
		/// </summary>
		public static implicit operator AisDouble(AisString x) { return x.IsNull ? Null : new AisDouble(Convert.ToDouble(x.Value)); }
		/// <summary>
		/// AisDecimal's conversion throws OverflowException for NaN, infinities and values beyond
		/// the decimal range.
		/// </summary>
		public AisDecimal ToAisDecimal() { return this; }
		/// <summary>
		/// AisInt's conversion rounds to even (2.5 gives 2, -1.5 gives -2) and throws
		/// OverflowException outside the int range.
		/// </summary>
		public AisInt ToAisInt() { return this; }
		public AisString ToAisString() { return this; }
	}
}
