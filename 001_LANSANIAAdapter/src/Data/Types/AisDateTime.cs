/*
 * Wraps a DateTime with a presence flag so that a missing date can be passed around as a value.
 * IsNull, Value, the comparisons, hashing and the boxed SystemValue all branch on that flag, and a
 * present value defers to DateTime itself. Unlike the numeric wrappers, it converts in only from
 * plain DateTime, AisProperty and AisString, and its string route parses text rather than
 * narrowing a number.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable DateTime value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisDateTime : IAisValueType, IComparable
	{
		public static readonly AisDateTime Null = new AisDateTime();

		private DateTime value;
		/// <summary>
		/// Clear in the default instance, so Null needs no setup; only the constructor sets it.
		/// </summary>
		private bool notNull;

		public AisDateTime(DateTime value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public DateTime Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisDateTime; } }
		Type IAisValueType.SystemType { get { return typeof(DateTime); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisDateTime other)
		{
			if (notNull && other.notNull)
				return value.CompareTo(other.value);
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		int IComparable.CompareTo(object obj) { return CompareTo((AisDateTime)obj); }
		public override bool Equals(object obj) { return obj is AisDateTime && CompareTo((AisDateTime)obj) == 0; }
		/// <summary>
		/// A Null instance never equals any DateTime, not even DateTime.MinValue, which is what its
		/// unset field holds.
		/// </summary>
		public bool Equals(DateTime dateTime) { return notNull && value == dateTime; }
		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }
		public override string ToString() { return notNull ? value.ToString() : "Null"; }

		public static bool operator ==(AisDateTime x, AisDateTime y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisDateTime x, AisDateTime y) { return x.CompareTo(y) != 0; }
		public static implicit operator AisDateTime(DateTime x) { return new AisDateTime(x); }
		public static explicit operator DateTime(AisDateTime x) { return x.Value; }
		/// <summary>
		/// Convert.ToDateTime accepts a boxed DateTime or parsable text. Other boxed types, such as
		/// an int, throw InvalidCastException.
		/// </summary>
		public static explicit operator AisDateTime(AisProperty p) { return p.Value == null ? Null : new AisDateTime(Convert.ToDateTime(p.Value)); }
		/// <summary>
		/// Parsing follows the current culture, so the same day-and-month text can read as
		/// different dates under different cultures.
		/// </summary>
		public static explicit operator AisDateTime(AisString x) { return x.IsNull ? Null : new AisDateTime(Convert.ToDateTime(x.Value)); }
	}
}
