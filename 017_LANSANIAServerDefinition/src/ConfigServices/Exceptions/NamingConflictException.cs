using System;
using System.Runtime.Serialization;

namespace LANSANIA.Server.ConfigServices.Exceptions
{
  /// <summary>
  /// A name given to the config services is taken or not allowed; Name is the conflicting name.
  /// </summary>
  [Serializable]
  public class NamingConflictException : ApplicationException
  {
    private string name;

    public NamingConflictException(string name, string message, Exception inner) : base(message, inner)
    {
      this.name = name;
    }

    protected NamingConflictException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      name = info.GetString("name");
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("name", name);
    }

    public string Name
    {
      get { return name; }
    }
  }
}
