using System;
using System.Runtime.Serialization;

namespace LANSANIA.Transformation {
  /// <summary>
  /// Raised when a transformation cannot be loaded, validated or committed.
  /// </summary>
  [Serializable()]
  public class TransformationException : ApplicationException {
    public TransformationException(string message) : base(message) { }

    public TransformationException(string message, Exception inner) : base(message, inner) { }

    protected TransformationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
