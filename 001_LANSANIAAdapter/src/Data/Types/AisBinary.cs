/*
 * Wraps a byte array as a value type that can also be Null, with ordering, equality and
 * conversions from byte[], AisProperty and AisGuid. Equality goes through CompareTo, and hashing
 * uses the array length, so both agree with the ordering.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable byte[] value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisBinary : IAisValueType, IComparable
	{
		public static readonly AisBinary Null = new AisBinary();

		private byte[] value;
		private bool notNull;

		public AisBinary(byte[] value)
		{
			this.value = value;
			// A null array gives a Null instance, so new AisBinary(null) equals AisBinary.Null.
			this.notNull = value != null;
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public byte[] Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisBinary; } }
		Type IAisValueType.SystemType { get { return typeof(byte[]); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisBinary other)
		{
			if (notNull && other.notNull)
				return CompareBytes(value, other.value);
			// Reached when at least one side is Null: Null against a value gives 0 - 1 = -1, a
			// value against Null gives 1, and two Nulls give 0.
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		/// <summary>
		/// Compares byte by byte and falls back to length: {1,2} against {1,3} gives -1 at the
		/// second byte, and {1,2} against {1,2,0} gives -1 because 2 &lt; 3.
		/// </summary>
		private static int CompareBytes(byte[] x, byte[] y)
		{
			for (int i = 0; i < x.Length && i < y.Length; i++)
				if (x[i] != y[i])
					return x[i].CompareTo(y[i]);
			return x.Length.CompareTo(y.Length);
		}

		int IComparable.CompareTo(object obj) { return CompareTo((AisBinary)obj); }
		public override bool Equals(object obj) { return obj is AisBinary && CompareTo((AisBinary)obj) == 0; }
		/// <summary>
		/// Equal arrays have equal lengths, so hashing by length keeps the hash in step with
		/// Equals.
		/// </summary>
		public override int GetHashCode() { return notNull ? value.Length : 0; }
		public override string ToString() { return notNull ? Convert.ToBase64String(value) : "Null"; }

		public static bool operator ==(AisBinary x, AisBinary y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisBinary x, AisBinary y) { return x.CompareTo(y) != 0; }
		public static explicit operator AisBinary(byte[] x) { return new AisBinary(x); }
		/// <summary>
		/// Null converts to a null array here rather than throwing as Value does.
		/// </summary>
		public static implicit operator byte[](AisBinary x) { return x.value; }
		public static explicit operator AisBinary(AisProperty p) { return p.Value == null ? Null : new AisBinary((byte[])p.Value); }
		public static implicit operator AisBinary(AisGuid x) { return x.IsNull ? Null : new AisBinary(x.Value.ToByteArray()); }
	}
}
