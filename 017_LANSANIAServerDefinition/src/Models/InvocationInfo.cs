using System;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models 
{
  /// <summary>
  /// An invocation information.
  /// </summary>
  [Serializable]
  public class InvocationInfo : DocumentBase
  {
    /// <summary>
    /// -1 means that no base parameter position has been assigned.
    /// </summary>
    private int baseParameterPosition = -1;

    /// <summary>
    /// The type is stored as an int so that it is persisted as a plain number. InvocationType is
    /// the typed view over it.
    /// </summary>
    private int invocationTypeValue;
    private string constValue;

    private string constantType;

    /// <summary>
    /// -1 means that no custom position has been assigned.
    /// </summary>
    private int customPosition = -1;

    private bool constValueActive = true;

    /// <summary>
    /// Creates a new instance of the <see cref="InvocationInfo">InvocationInfo</see> class.
    /// </summary>
		public InvocationInfo()
		{
      constValue = null;
      constantType = String.Empty;
      invocationTypeValue = (int)InvocationType.Normal;
      customPosition = -1;
      constValueActive = true;
    }

    /// <summary>
    /// Gets and sets the custom position of the invocation parameter.
    /// </summary>
    public int CustomPosition
    {
      get { return customPosition; }
      set { customPosition = value; }
    }

    /// <summary>
    /// Gets and sets the invocation type.
    /// </summary>
    public int InvocationTypeValue
    {
      get { return invocationTypeValue; }
      set { invocationTypeValue = value; }
    }

    /// <summary>
    /// Gets and sets the invocation type.
    /// </summary>
    [ConfigExclude]
    public InvocationType InvocationType
    {
      set 
      {
        // Switching to Normal discards any constant value. Every other enum value is stored as
        // Const, so only two states ever exist.
        if (InvocationType.Normal == value)
        {
          constValue = null;
          invocationTypeValue = (int)value;
        }
        else
        {
          invocationTypeValue = (int)InvocationType.Const;
        }
      }
      get 
      {
        // Any stored number other than Normal, including one set directly through
        // InvocationTypeValue, reads back as Const.
        if (invocationTypeValue == (int)InvocationType.Normal)
        {
          return InvocationType.Normal;
        }
        return InvocationType.Const;
      }
    }

    /// <summary>
    /// Gets and sets the const value of the const invocation type.
    /// </summary>
    public string ConstValue
    {
      // This value has meaning only for the Const type. Setting the type to Normal resets it to
      // null.
      get { return constValue; }
      set { constValue = value; }
    }
    /// <summary>
    /// Gets and sets the underlying constant type.
    /// </summary>
    public string ConstantType
    {
      get { return constantType; }
      set { constantType = value; }
    }

    /// <summary>
    /// Gets and sets the flag whether the const value is enabled.
    /// </summary>
    public bool ConstValueActive
    {
      // This flag is true by default, so a constant takes effect unless it is turned off.
      get { return constValueActive; }
      set { constValueActive = value; }
    }


    /// <summary>
    /// Gets and sets the base parameter position of the invocation parameter.
    /// </summary>
    public int BaseParameterPosition
    {
      get { return baseParameterPosition; }
      set { baseParameterPosition = value; }
    }


    /// <summary>
    /// Clones an invocation information instance.
    /// </summary>
    public InvocationInfo Clone()
    {
      return (InvocationInfo)base.Clone();
    }
  }
}
