using System;

using LANSANIA.Clients.Spi.Resources;

namespace LANSANIA.Clients.Spi.Exceptions
{
  /// <summary>
  /// Indicates a naming conflict.
  /// </summary>
  /// <includefilter><file path="doc/classes.xml" path2="LANSANIA.Clients.Spi.Exceptions.AisNamingConflictException"/></includefilter>
  [Serializable]
  public class AisNamingConflictException : AisException
  {
    #region fields

    /// <summary>
    /// Null unless set through a constructor or the public setter.
    /// </summary>
    private string _name;

    /// <summary>
    /// The name that is not unique.
    /// </summary>
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    #endregion

    #region constructors
    /// <summary>
    /// Constructor.
    /// </summary>
    public AisNamingConflictException() {}


    /// <summary>
    /// Creates a exception with a given message and name.
    /// </summary>
    /// <param name="message">A message.</param>
    /// <param name="name">The name that is not unique.</param>
    public AisNamingConflictException(string message, string name) : base(message) 
    {
      // The conflicting name is kept separately from the message for the caller to inspect.
      _name = name;
    }


    /// <summary>
    /// Creates a exception with a inner exception and name.
    /// </summary>
    /// <param name="innerException">The inner exception.</param>
    /// <param name="name">The name that is not unique.</param>
    public AisNamingConflictException(Exception innerException, string name) : base("", innerException)
    {
      // The message is empty; the inner exception and Name explain the conflict.
      _name = name;
    }


    /// <summary>
    /// Creates a exception with a given message, inner exception and a name.
    /// </summary>
    /// <param name="message">A message.</param>
    /// <param name="innerException">The inner exception.</param>
    /// <param name="name">The name that is not unique.</param>
    public AisNamingConflictException(string message, Exception innerException, string name) : base(message, innerException)
    {
      // Message, cause and the duplicate name are all kept.
      _name = name;
    }

    #endregion

  }
}
