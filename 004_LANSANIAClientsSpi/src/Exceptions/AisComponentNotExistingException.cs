using System;

using LANSANIA.Clients.Spi.Resources;

namespace LANSANIA.Clients.Spi.Exceptions
{
  /// <summary>
  /// Indicates that a service or query provider is not installed.
  /// </summary>
  /// <includefilter><file path="doc/classes.xml" path2="LANSANIA.Clients.Spi.Exceptions.AisComponentNotExistingException"/></includefilter>
  [Serializable]
  public class AisComponentNotExistingException : AisException
  {
    #region fields

    /// <summary>
    /// Null unless a constructor that takes a name was used or the setter was called.
    /// </summary>
    private string _name;

    /// <summary>
    /// The full name of the not installed service or query provider.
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
    public AisComponentNotExistingException() {}


    /// <summary>
    /// Creates a exception with a given message a component name.
    /// </summary>
    /// <param name="message">A message.</param>
    /// <param name="name">The name of the component.</param>
    public AisComponentNotExistingException(string message, string name) : base(message) 
    {
      // The name is kept apart from the message so callers can read which component is missing.
      _name = name;
    }


    /// <summary>
    /// Creates a exception with a inner exception and component name.
    /// </summary>
    /// <param name="innerException">The inner exception.</param>
    /// <param name="name">The name of the component.</param>
    public AisComponentNotExistingException(Exception innerException, string name) : base("", innerException) 
    {
      // The message is empty; the inner exception and the Name carry the details.
      _name = name;
    }


    /// <summary>
    /// Creates a exception with a given message, inner exception and a component name.
    /// </summary>
    /// <param name="message">A message.</param>
    /// <param name="innerException">The inner exception.</param>
    /// <param name="name">The name of the component.</param>
    public AisComponentNotExistingException(string message, Exception innerException, string name) : base(message, innerException) 
    {
      // Message, cause and component name are all kept for the caller.
      _name = name;
    }

    #endregion

  }
}
