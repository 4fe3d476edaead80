using System;

using LANSANIA.Clients.Spi.Resources;

namespace LANSANIA.Clients.Spi.Exceptions
{
  /// <summary>
  /// Indicates a error during server connection.
  /// </summary>
  /// <includefilter><file path="doc/classes.xml" path2="LANSANIA.Clients.Spi.Exceptions.AisConnectException"/></includefilter>
  [Serializable]
  public class AisConnectException : AisException
  {
    #region constructors
    /// <summary>
    /// Constructor.
    /// </summary>
    public AisConnectException() {}


    /// <summary>
    /// Creates a exception with a given message and connection state.
    /// </summary>
    /// <param name="message">A message.</param>
    /// <param name="connectionState">The connection state.</param>
    public AisConnectException(string message, ConnectionState connectionState) : base(message) 
    {
      // The state stays readable after the throw, which lets callers tell connection failures
      // apart.
      this.connectionState = connectionState;
    }


    /// <summary>
    /// Creates a exception with a inner exception and connection state.
    /// </summary>
    /// <param name="innerException">The inner exception.</param>
    /// <param name="connectionState">The connection state.</param>
    public AisConnectException(Exception innerException, ConnectionState connectionState) : base("", innerException)
    {
      // The message is empty; the inner exception and the state describe the failure.
      this.connectionState = connectionState;
    }
    

    /// <summary>
    /// Creates a exception with a given message, inner exception and a connection state.
    /// </summary>
    /// <param name="message">A message.</param>
    /// <param name="innerException">The inner exception.</param>
    /// <param name="connectionState">The connection state.</param>
    public AisConnectException(string message, Exception innerException, ConnectionState connectionState) : base(message, innerException)
    {
      // All three values are kept; no constructor changes the state afterwards.
      this.connectionState = connectionState;
    }

    #endregion


    #region fields

    /// <summary>
    /// The parameterless constructor leaves this at Unknown; there is no setter, so only the
    /// constructors set it.
    /// </summary>
    private ConnectionState connectionState = ConnectionState.Unknown;

    /// <summary>
    /// The state of the connection.
    /// </summary>
    public ConnectionState ConnectionState
    {
      get { return connectionState; }
    }
    #endregion

  }
}
