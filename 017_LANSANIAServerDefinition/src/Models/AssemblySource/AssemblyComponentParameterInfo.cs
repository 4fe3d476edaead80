/*
 * Describes one parameter of an assembly component as a settable record: direction flags, a
 * position, display text, and the parameter type in three name forms. Each string setter passes
 * its value through the inherited Intern before storing it, while the bool and int setters store
 * values as given, so a new string property should follow the same pattern.
 */
using System;

namespace LANSANIA.Server.Definition.Models.AssemblySource;

[Serializable]
public class AssemblyComponentParameterInfo : ElementBase
{
    private string displayName;
    private string description;
    private bool isIn;
    private bool isOut;
    private bool isRetval;
    private int position;
    private string typeName;
    private string typeFullName;
    private string typeAssemblyQualifiedName;

    /// <summary>
    /// Strings start as empty rather than null, so a freshly built instance reads as empty text
    /// until a setter runs.
    /// </summary>
    public AssemblyComponentParameterInfo()
    {
        displayName = string.Empty;
        description = string.Empty;
        isIn = false;
        isOut = false;
        isRetval = false;
        position = 0;
        typeName = string.Empty;
        typeFullName = string.Empty;
        typeAssemblyQualifiedName = string.Empty;
    }

    public string DisplayName
    {
        get => displayName;
        set => displayName = Intern(value);
    }

    public string Description
    {
        get => description;
        set => description = Intern(value);
    }

    public bool IsIn
    {
        get => isIn;
        set => isIn = value;
    }

    public bool IsOut
    {
        get => isOut;
        set => isOut = value;
    }

    public bool IsRetval
    {
        get => isRetval;
        set => isRetval = value;
    }

    public int Position
    {
        get => position;
        set => position = value;
    }

    public string TypeName
    {
        get => typeName;
        set => typeName = Intern(value);
    }

    public string TypeFullName
    {
        get => typeFullName;
        set => typeFullName = Intern(value);
    }

    public string TypeAssemblyQualifiedName
    {
        get => typeAssemblyQualifiedName;
        set => typeAssemblyQualifiedName = Intern(value);
    }

    /// <summary>
    /// Hides the base Clone and casts its result, which relies on base.Clone returning an object of
    /// this runtime type; otherwise the cast throws InvalidCastException.
    /// </summary>
    public new AssemblyComponentParameterInfo Clone() => (AssemblyComponentParameterInfo)base.Clone();
}
