/*
 * Wraps a failure raised while running a TransformationComponent. The message is built when read,
 * from the component's target path plus the inner exception's message. The component is written to
 * serialization info and read back under the key "component".
 */
using System;
using System.Runtime.Serialization;
using LANSANIA.Transformation.Data;


namespace LANSANIA.Transformation {
  [Serializable()]
  public class TransformationExecutionException : ApplicationException {
    public override string Message {
      get {
        // Needs component to be set; after the parameterless constructor it is null, and reading
        // Message throws. Example: inner message "x" gives "Error in transformation for " followed
        // by the path and then "(x)", with no space before the parenthesis.
        string ret = "Error in transformation for " + component.Target.Path;
        if (this.InnerException != null) {
          ret += "(" + this.InnerException.Message + ")";
        }
        return ret;
      }
    }

    public TransformationComponent component;

    public TransformationComponent Component {
      get {
        return component;
      }
    }

    public TransformationExecutionException() { }

    public TransformationExecutionException(TransformationComponent component, Exception inner)
      : base(String.Empty, inner) {
      this.component = component;
    }

    public TransformationExecutionException(SerializationInfo info, StreamingContext context)
      : base(info, context) {
      // Must use the same key as GetObjectData, or deserialization cannot find the component.
      component = (TransformationComponent)info.GetValue("component", typeof(TransformationComponent));
    }
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
      info.AddValue("component", component);
    }
  }
}
