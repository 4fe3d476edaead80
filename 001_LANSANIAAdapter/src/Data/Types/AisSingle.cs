/*
 * Wraps a float with a presence flag that gates Value, ordering, hashing and the boxed
 * SystemValue. Getting a float in or out needs an explicit cast, and the cast out throws on Null.
 * Each other wrapper converts in implicitly through Convert.ToSingle after an IsNull check. That
 * can silently lose precision, because these conversions round rather than throw for the numeric
 * sources.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable float value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisSingle : IAisValueType, IComparable
	{
		public static readonly AisSingle Null = new AisSingle();

		private float value;
		/// <summary>
		/// Clear in the default instance, so default(AisSingle) is Null; only the constructor sets
		/// it.
		/// </summary>
		private bool notNull;

		public AisSingle(float value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public float Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisSingle; } }
		Type IAisValueType.SystemType { get { return typeof(float); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisSingle other)
		{
			if (notNull && other.notNull)
				return value.CompareTo(other.value);
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		int IComparable.CompareTo(object obj) { return CompareTo((AisSingle)obj); }
		public override bool Equals(object obj) { return obj is AisSingle && CompareTo((AisSingle)obj) == 0; }
		/// <summary>
		/// Null and 0f both hash to 0, which is allowed because they compare unequal.
		/// </summary>
		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }
		/// <summary>
		/// Formatting uses the current culture, so 0.5f may print as "0,5".
		/// </summary>
		public override string ToString() { return notNull ? value.ToString() : "Null"; }

		public static bool operator ==(AisSingle x, AisSingle y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisSingle x, AisSingle y) { return x.CompareTo(y) != 0; }
		public static explicit operator AisSingle(float x) { return new AisSingle(x); }
		public static explicit operator float(AisSingle x) { return x.Value; }
		public static explicit operator AisSingle(AisProperty p) { return p.Value == null ? Null : new AisSingle(Convert.ToSingle(p.Value)); }
		/// <summary>
		/// true becomes 1f and false becomes 0f.
		/// </summary>
		public static implicit operator AisSingle(AisBoolean x) { return x.IsNull ? Null : new AisSingle(Convert.ToSingle(x.Value)); }
		public static implicit operator AisSingle(AisByte x) { return x.IsNull ? Null : new AisSingle(Convert.ToSingle(x.Value)); }
		public static implicit operator AisSingle(AisShort x) { return x.IsNull ? Null : new AisSingle(Convert.ToSingle(x.Value)); }
		public static implicit operator AisSingle(AisInt x) { return x.IsNull ? Null : new AisSingle(Convert.ToSingle(x.Value)); }
		/// <summary>
		/// A float keeps about 7 significant digits, so 16777217 arrives as 16777216.
		/// </summary>
		public static implicit operator AisSingle(AisLong x) { return x.IsNull ? Null : new AisSingle(Convert.ToSingle(x.Value)); }
		/// <summary>
		/// Doubles beyond the float range become infinity rather than throwing, and other doubles
		/// are rounded to the nearest float.
		/// </summary>
		public static implicit operator AisSingle(AisDouble x) { return x.IsNull ? Null : new AisSingle(Convert.ToSingle(x.Value)); }
		public static implicit operator AisSingle(AisDecimal x) { return x.IsNull ? Null : new AisSingle(Convert.ToSingle(x.Value)); }
		/// <summary>
		/// Text is parsed under the current culture, and non-numeric text throws FormatException.
		/// </summary>
		public static implicit operator AisSingle(AisString x) { return x.IsNull ? Null : new AisSingle(Convert.ToSingle(x.Value)); }
	}
}
