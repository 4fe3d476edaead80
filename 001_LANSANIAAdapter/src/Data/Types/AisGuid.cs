/*
 * Wraps a Guid with a presence flag that gates Value, ordering, hashing and the boxed SystemValue.
 * Values enter from a plain Guid, from text through the string constructor or the AisString cast,
 * from AisBinary, or from an AisProperty. Unlike the numeric wrappers, none of these routes uses
 * System.Convert. Each builds the Guid with its constructors or an unboxing cast.
 */
namespace LANSANIA.Adapter.Data.Types
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Resources;

	/// <summary>
	/// A nullable Guid value. Null (also the default value) holds no value, sorts before every
	/// value and equals only Null; conversions keep Null and convert values with System.Convert.
	/// </summary>
	[Serializable]
	public struct AisGuid : IAisValueType, IComparable
	{
		public static readonly AisGuid Null = new AisGuid();

		private Guid value;
		/// <summary>
		/// Clear in the default instance, so default(AisGuid) is Null even though its field holds
		/// Guid.Empty.
		/// </summary>
		private bool notNull;

		public AisGuid(Guid value)
		{
			this.value = value;
			this.notNull = true;
		}

		/// <summary>
		/// new Guid(string) throws ArgumentNullException for null and FormatException for text in
		/// no recognised Guid format. Text it accepts always yields a present value.
		/// </summary>
		public AisGuid(string value) : this(new Guid(value))
		{
		}

		public bool IsNull { get { return !notNull; } }

		/// <summary>
		/// Reading the value of Null throws InvalidOperationException.
		/// </summary>
		public Guid Value
		{
			get
			{
				if (!notNull)
					throw new InvalidOperationException(AisRes.GetString("AisValueType.NullValue"));
				return value;
			}
		}

		AisValueType IAisValueType.AisValueType { get { return AisValueType.AisGuid; } }
		Type IAisValueType.SystemType { get { return typeof(Guid); } }
		object IAisValueType.SystemValue { get { return notNull ? (object)value : null; } }

		public int CompareTo(AisGuid other)
		{
			if (notNull && other.notNull)
				return value.CompareTo(other.value);
			// Null against Guid.Empty gives -1, so the all-zero Guid still counts as a present
			// value distinct from Null.
			return (notNull ? 1 : 0) - (other.notNull ? 1 : 0);
		}

		int IComparable.CompareTo(object obj) { return CompareTo((AisGuid)obj); }
		public override bool Equals(object obj) { return obj is AisGuid && CompareTo((AisGuid)obj) == 0; }
		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }
		/// <summary>
		/// Guid.ToString() uses the hyphenated 8-4-4-4-12 form in lowercase hex.
		/// </summary>
		public override string ToString() { return notNull ? value.ToString() : "Null"; }

		public static bool operator ==(AisGuid x, AisGuid y) { return x.CompareTo(y) == 0; }
		public static bool operator !=(AisGuid x, AisGuid y) { return x.CompareTo(y) != 0; }
		public static explicit operator AisGuid(Guid x) { return new AisGuid(x); }
		public static explicit operator Guid(AisGuid x) { return x.Value; }
		/// <summary>
		/// This is an unboxing cast rather than a conversion. p.Value must hold a boxed Guid, and a
		/// string or any other type throws InvalidCastException instead of being parsed.
		/// </summary>
		public static explicit operator AisGuid(AisProperty p) { return p.Value == null ? Null : new AisGuid((Guid)p.Value); }
		/// <summary>
		/// Implicit, although the Guid constructor throws on content it cannot read as a Guid.
		/// </summary>
		public static implicit operator AisGuid(AisBinary x) { return x.IsNull ? Null : new AisGuid(new Guid(x.Value)); }
		/// <summary>
		/// Uses the same parsing rules as the string constructor.
		/// </summary>
		public static explicit operator AisGuid(AisString x) { return x.IsNull ? Null : new AisGuid(new Guid(x.Value)); }
	}
}
