/*
 * Holds an arbitrary value together with its CLR type behind the IAisNodeType interface. Every
 * other member returns a fixed false, null, empty or Unknown answer, and its setters discard what
 * they are given. Name can only be read through the interface and is assigned through SetName.
 */
using System;
using LANSANIA.Adapter.Data.Definition;

namespace LANSANIA.Transformation.Data {
  public class ConstantValueType : IAisNodeType {
    #region Implementation of IAisNodeType
    private object _value;
    private Type _valueType;

    public bool HasChildNodes {
      get { return false; }
    }

    public AisNodeTypeCollection ChildNodes {
      get { return null; }
    }

    public string Description {
      get { return string.Empty;}
      set {return;}
    }

    public AisExtensionCollection GetExtensions() {
      return null;
    }

    public object Tag {
      get { return null; }
      set { return; }
    }

    public string Caption {
      get { return null; }
      set { return; }
    }

    private string name;
    public string Name {
      get { return name; }
    }

    public void SetName(string name) {
      this.name = name;
    }

    public AisNodeType Type {
      get { return AisNodeType.Unknown; }
    }

    public object Value {
      get { return _value; }
      set { _value = value; }
    }

    public Type ValueType {
      get { return _valueType; }
      set { _valueType = value; }
    }

    /// <summary>
    /// The explicit interface member always reports AisType.Unknown, while the public ValueType
    /// property above returns the stored CLR Type, so the answer depends on whether the caller
    /// holds the class or the interface.
    /// </summary>
    AisType IAisNodeType.ValueType {
      get { return AisType.Unknown; }
    }

    #endregion
  }
}
