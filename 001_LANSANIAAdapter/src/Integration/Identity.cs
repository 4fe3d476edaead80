#region Using

   using System;
   using System.Xml.Serialization;

   using LANSANIA.Adapter.Integration;

   using LANSANIA.Adapter.Integration.Resources;




#endregion



namespace LANSANIA.Adapter.Integration
{
  /// <summary>
  /// This class provides the identity of a <see cref="IIdentifiableObject"/>
  /// within the scope of its <see cref="IIdentityProvider">provider</see>.
  /// </summary>
  [Serializable()]
  public sealed class Identity : 
    System.ICloneable
  {
    /// <summary>
    /// Create a new <see cref="Identity"/> with the passed parameters.
    /// </summary>
    /// <param name="identityProvider">The <see cref="IIdentityProvider">provider</see> instance determining the scope of the passed identity value.</param>
    /// <param name="identityValue">The actual identity value within the scope of the passed <paramref name="identityProvider">provider</paramref>, either as an instance of <see cref="IdentityValue"/> or boxed value type.</param>
    public Identity(IIdentityProvider identityProvider, object identityValue) : 
      this(identityProvider, 
           (identityValue is IdentityValue)?(identityValue as IdentityValue):(new IdentityValue(identityValue)))
    {
    }

    /// <summary>
    /// Creat a new instance with the given parameters
    /// </summary>
    /// <param name="identityProvider">The identity provider used by this Identity object.</param>
    /// <param name="identityValue">The primitive identity value of this object.</param>
    public Identity(IIdentityProvider identityProvider, IdentityValue identityValue)
    {
      // Provider checks come first so its name and value type can be read below. A provider
      // missing either is a configuration problem and raises ApplicationException rather than an
      // argument exception.
      if (identityProvider == null)
      {
        throw new System.ArgumentNullException("identityProvider");
      }
      if (identityProvider.IdentityProviderName == null)
      {
        throw new System.ApplicationException(Resource_IdentityProviderNameNull.GetString());
      }
      if (identityProvider.IdentityValueType == null)
      {
        throw new System.ApplicationException(Resource_IdentityProviderTypeNull.GetString());
      }

      if (identityValue == null)
      {
        throw new ArgumentNullException("identityValue");
      }
      // Types must match exactly. A value holds only Int32 or String, so a provider declaring a
      // base type such as Object rejects every value.
      if (!identityProvider.IdentityValueType.Equals(identityValue.ValueType))
      {
        string message = Resource_IncompatibleIdentityValueType.GetString(identityProvider.IdentityValueType.FullName, identityValue.ValueType.FullName);
        throw new System.ArgumentException(message);
      }
      this.identityProvider = identityProvider;
      this.identityValue = identityValue;
    }

    /// <summary>
    /// Return the attached identity provider.
    /// </summary>
    public IIdentityProvider Provider
    { get { return identityProvider; } }


    /// <summary>
    /// Returns the attached identity value.
    /// </summary>
    public IdentityValue Value
    { get { return identityValue; } }


    /// <summary>
    /// Compose a meaningfull string representation of this <see cref="Identity"/> object for debugging purposes.
    /// </summary>
    /// <returns>The composed <see cref="System.String"/>.</returns>
    public override string ToString()
    {
      // A provider name "Orders" with value 42 prints "Orders:42".
      return identityProvider.IdentityProviderName.ToString() + ":" + identityValue.ToString();
    }


    /// <summary>
    /// Overrides base implementation
    /// </summary>
    /// <returns>Composed hashcode</returns>
    public override int GetHashCode()
    {
      // Both parts that Equals compares are combined by XOR, so equal identities hash alike.
      return identityProvider.GetHashCode() ^ identityValue.GetHashCode();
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
      // An exact type match also guarantees that the cast below yields a non-null instance.
      if (!GetType().Equals(obj.GetType()))
      {
        return false;
      }
      Identity i = obj as Identity;
      if (!object.Equals(identityProvider, i.identityProvider))
      {
        return false;
      }
      // Integer 1 and text "1" are unequal, since the boxed value types differ.
      if (!identityValue.Equals(i.identityValue))
      {
        return false;
      }

      return true;
    }



    /// <summary>
    /// Null equals only null. Otherwise Equals decides, and it returns false for a null right side.
    /// </summary>
    public static bool operator == (Identity o1, Identity o2)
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
    public static bool operator != (Identity o1, Identity o2)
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
      // The provider instance is shared while the value gets a new wrapper. The wrapped int or
      // string is immutable, so the copies do not affect each other.
      return new Identity(identityProvider, (IdentityValue)identityValue.Clone());
    }

    #endregion

    private IIdentityProvider identityProvider;
    private IdentityValue identityValue;

  }
}
