/*
 * Wraps a bool as a value type that can also be Null, ordered and compared the same way as
 * AisBinary, with conversions from AisProperty and from the numeric and string Ais types.
 * Conversions from other Ais types are implicit, but conversion from a plain bool is explicit.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable bool value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisBoolean : IAisValueType, IComparable
	{
		public static readonly AisBoolean Null = new AisBoolean();
		public static readonly AisBoolean True = new AisBoolean(true);
		public static readonly AisBoolean False = new AisBoolean(false);

		private bool value;
		private bool notNull;

		public AisBoolean(bool value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public bool Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		/// <summary>
		/// IsTrue and IsFalse are both false for Null, so a three-way test needs no IsNull check
		/// and never throws.
		/// </summary>
		public bool IsTrue { get { return notNull && value; } }
		public bool IsFalse { get { return notNull && !value; } }

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisBoolean; } }
		Type IAisValueType.SystemType { get { return typeof(bool); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisBoolean other)
		{
			if (notNull && other.notNull)
				return value.CompareTo(other.value);
			// With one side Null this gives -1 or 1, and with both Null it gives 0; with two
			// values, bool ordering puts False before True.
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		/// <summary>
		/// Casts the boxed argument, so an object of another type throws InvalidCastException
		/// instead of giving a result.
		/// </summary>
		int IComparable.CompareTo(object obj) { return CompareTo((AisBoolean)obj); }
		public override bool Equals(object obj) { return obj is AisBoolean && CompareTo((AisBoolean)obj) == 0; }
		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }
		public override string ToString() { return notNull ? value.ToString() : "Null"; }

		public static bool operator ==(AisBoolean x, AisBoolean y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisBoolean x, AisBoolean y) { return x.CompareTo(y) != 0; }
		public static explicit operator AisBoolean(bool x) { return new AisBoolean(x); }
		/// <summary>
		/// Goes through Value, so converting Null to bool throws InvalidOperationException.
		/// </summary>
		public static explicit operator bool(AisBoolean x) { return x.Value; }
		/// <summary>
		/// A null property value maps to Null; any other value goes through Convert.ToBoolean,
		/// which gives false for a zero number and true for any other number.
		/// </summary>
		public static explicit operator AisBoolean(AisProperty p) { return p.Value == null ? Null : new AisBoolean(Convert.ToBoolean(p.Value)); }
		public static implicit operator AisBoolean(AisByte x) { return x.IsNull ? Null : new AisBoolean(Convert.ToBoolean(x.Value)); }
		public static implicit operator AisBoolean(AisShort x) { return x.IsNull ? Null : new AisBoolean(Convert.ToBoolean(x.Value)); }
		public static implicit operator AisBoolean(AisInt x) { return x.IsNull ? Null : new AisBoolean(Convert.ToBoolean(x.Value)); }
		public static implicit operator AisBoolean(AisLong x) { return x.IsNull ? Null : new AisBoolean(Convert.ToBoolean(x.Value)); }
		public static implicit operator AisBoolean(AisSingle x) { return x.IsNull ? Null : new AisBoolean(Convert.ToBoolean(x.Value)); }
		public static implicit operator AisBoolean(AisDouble x) { return x.IsNull ? Null : new AisBoolean(Convert.ToBoolean(x.Value)); }
		public static implicit operator AisBoolean(AisDecimal x) { return x.IsNull ? Null : new AisBoolean(Convert.ToBoolean(x.Value)); }
		/// <summary>
		/// If the value is text, Convert.ToBoolean accepts only "True" or "False", ignoring case,
		/// and throws FormatException for any other string.
		/// </summary>
		public static implicit operator AisBoolean(AisString x) { return x.IsNull ? Null : new AisBoolean(Convert.ToBoolean(x.Value)); }
		/// <summary>
		/// Returning this as an AisString relies on an implicit conversion from AisBoolean that
		/// AisString declares, since this struct declares none.
		/// </summary>
		public AisString ToAisString() { return this; }
	}
}
