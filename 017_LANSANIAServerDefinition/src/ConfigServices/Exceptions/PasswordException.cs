using System;
using System.Runtime.Serialization;

namespace LANSANIA.Server.ConfigServices.Exceptions
{
  /// <summary>
  /// A password given to the config services was not correct.
  /// </summary>
  [Serializable]
  public class PasswordException : ApplicationException
  {
    public PasswordException(string message) : base(message)
    {
    }

    protected PasswordException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
  }
}
