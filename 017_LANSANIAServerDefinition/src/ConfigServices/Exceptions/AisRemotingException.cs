using System;
using System.Runtime.Serialization;

namespace LANSANIA.Server.ConfigServices.Exceptions
{
  /// <summary>
  /// The connection to the config services could not be made or was lost.
  /// </summary>
  [Serializable]
  public class AisRemotingException : ApplicationException
  {
    public AisRemotingException(string message) : base(message)
    {
    }

    public AisRemotingException(string message, Exception inner) : base(message, inner)
    {
    }

    protected AisRemotingException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
  }
}
