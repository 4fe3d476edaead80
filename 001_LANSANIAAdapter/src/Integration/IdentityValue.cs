#region Using

   using System;
   using System.Xml.Serialization;
   using System.Text;
   using System.Globalization;

   using LANSANIA.Adapter.Integration;

   using LANSANIA.Adapter.Integration.Resources;




#endregion



namespace LANSANIA.Adapter.Integration
{
  /// <summary>
  /// This class provides the actual identity value of an <see cref="IIdentifiableObject"/>.
  /// In addition to basic typed values, the class allows a conversion to simple obect identification tokens.
  /// </summary>
  [Serializable()]
  public class IdentityValue : 
    System.ICloneable,
    System.IConvertible
  {

    /// <summary>
    /// Create a new identity value for the given value of a primitive type.
    /// </summary>
    /// <param name="value">The primitive type value to use as the identity.</param>
    public IdentityValue(object value) 
    {
      // A null or unsupported value throws here, so every instance holds a non-null Int32 or
      // String.
      SetValue(value);
    }


    /// <summary>
    /// Return the type of this identity value.
    /// </summary>
    public Type ValueType
    { get { return val.GetType();}}
      

    /// <summary>
    /// Return the actual value of this identity for configuration purposes.
    /// </summary>
    public object Value
    { 
      get { return val; }
      // The setter runs the same checks as the constructor.
      set { SetValue(value); }
    }
               


    /// <summary>
    /// Compose a meaningfull string representation of this <see cref="IdentityValue"/> object.
    /// </summary>
    /// <returns>The composed <see cref="System.String"/>.</returns>
    public override string ToString()
    {
      // Invariant culture keeps the text independent of the machine's regional settings.
      return Convert.ToString(val, CultureInfo.InvariantCulture);
    }


    /// <summary>
    /// Overrides base implementation
    /// </summary>
    /// <returns>Composed hashcode</returns>
    public override int GetHashCode()
    {
      return val.GetHashCode();
    }


    /// <summary>
    /// Overrides base implementation
    /// </summary>
    /// <returns>True if objects are the same</returns>
    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }
      // With an exact type match, an instance of a derived class never equals a base instance,
      // even when both hold the same value.
      if (!GetType().Equals(obj.GetType()))
      {
        return false;
      }
      IdentityValue i = obj as IdentityValue;
      // object.Equals compares content, so two separate string instances with the same characters
      // are equal.
      if (!object.Equals(val, i.val))
      {
        return false;
      }
      return true;
    }


    /// <summary>
    /// Null equals only null. Otherwise Equals decides.
    /// </summary>
    public static bool operator == (IdentityValue o1, IdentityValue o2)
    {
      if (object.ReferenceEquals(o1, null) && object.ReferenceEquals(o2, null))
      {
        return true;
      }
      if (object.ReferenceEquals(o1, null))
      {
        return false;
      }
      return o1.Equals(o2);
    }
    public static bool operator != (IdentityValue o1, IdentityValue o2)
    {
      return (!(o1 == o2));
    }


    #region ICloneable Members

    /// <summary>
    /// This method returns a copy of this class object.
    /// </summary>
    /// <returns>This instances</returns>
    public object Clone()
    {
      // No deep copy is needed because int and string are immutable.
      return new IdentityValue(val);
    }

    #endregion


    #region Type conversions

    /// <summary>
    /// Helper to cast an int value
    /// </summary>
    public static explicit operator int (IdentityValue v)
    {
      // Unboxing throws InvalidCastException when the held value is a string.
      return (int)v.Value;
    }


    /// <summary>
    /// Helper to cast a string value
    /// </summary>
    public static explicit operator string (IdentityValue v)
    {
      // Throws InvalidCastException when the held value is an int, since no number-to-text
      // conversion happens here.
      return (string)v.Value;
    }


    #endregion

    #region IConvertible members
    ulong IConvertible.ToUInt64(IFormatProvider provider)
    {
      return Convert.ToUInt64(val, provider);
    }

    sbyte IConvertible.ToSByte(IFormatProvider provider)
    {
      return Convert.ToSByte(val, provider);
    }

    double IConvertible.ToDouble(IFormatProvider provider)
    {
      return Convert.ToDouble(val, provider);
    }

    DateTime IConvertible.ToDateTime(IFormatProvider provider)
    {
      return Convert.ToDateTime(val, provider);
    }

    float IConvertible.ToSingle(IFormatProvider provider)
    {
      return Convert.ToSingle(val, provider);
    }

    bool IConvertible.ToBoolean(IFormatProvider provider)
    {
      return Convert.ToBoolean(val, provider);
    }

    int IConvertible.ToInt32(IFormatProvider provider)
    {
      // A string value is parsed with the given provider, so "42" gives 42 and non-numeric text
      // throws FormatException.
      return Convert.ToInt32(val, provider);
    }

    ushort IConvertible.ToUInt16(IFormatProvider provider)
    {
      return Convert.ToUInt16(val, provider);
    }

    short IConvertible.ToInt16(IFormatProvider provider)
    {
      return Convert.ToInt16(val, provider);
    }

    string IConvertible.ToString(IFormatProvider provider)
    {
      return Convert.ToString(val, provider);
    }

    byte IConvertible.ToByte(IFormatProvider provider)
    {
      return Convert.ToByte(val, provider);
    }

    char IConvertible.ToChar(IFormatProvider provider)
    {
      return Convert.ToChar(val, provider);
    }

    long IConvertible.ToInt64(IFormatProvider provider)
    {
      return Convert.ToInt64(val, provider);
    }

    TypeCode IConvertible.GetTypeCode()
    {
      // Always Int32 or String, matching the types SetValue admits.
      return Convert.GetTypeCode(val);
    }

    decimal IConvertible.ToDecimal(IFormatProvider provider)
    {
      return Convert.ToDecimal(val, provider);
    }

    object IConvertible.ToType(Type conversionType, IFormatProvider provider)
    {
      return Convert.ChangeType(val, conversionType, provider);
    }

    uint IConvertible.ToUInt32(IFormatProvider provider)
    {
      return Convert.ToUInt32(val, provider);
    }

    #endregion

    private object val;



    private void SetValue(object value)
    {
      if (value == null)
      {
        throw new ArgumentNullException("value");
      }
      // Only these exact types are accepted, so a long 42L or a short is rejected rather than
      // converted.
      if ((value.GetType().Equals(typeof(int))) || (value.GetType().Equals(typeof(string))))
      {
        val = value;
        return;
      }
      else
      {
        string s = Resource_UnsupportedIdentityValueType.GetString(value.GetType().FullName, "System.Int32, System.String");
        throw new ArgumentException(s, "value");
      }      
    }


  }
}
