/*
 * Records the value type of an expression element as name strings for a type and for its
 * underlying base type. SetType(object) is the public entry point. Null clears everything. An
 * AisType is mapped to a wrapper class such as AisInt, with System.Int32 as its base. A Type is
 * stored as given, and its base is derived when it is one of those wrappers. AisValueTypeCompare
 * later matches the stored state against an AisType, mostly through the base type's full name.
 * Clone re-applies the stored type to the copy.
 */
using System;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;

namespace LANSANIA.Transformation.Data {
  [Serializable]
  public class ExpressionInfoBase : DocumentBase {
    #region Constructor
    /// <summary>
    /// The type field stays null and the base names stay null; AisValueTypeCompare returns false
    /// before reading them.
    /// </summary>
    public ExpressionInfoBase() { typeAssemblyQualifiedName = string.Empty; }
    public ExpressionInfoBase(Type type) {
      typeAssemblyQualifiedName = string.Empty;
      SetType(type);
    }
    #endregion

    #region Properties
    /// <summary>
    /// The actual Type object kept beside the strings. AisValueTypeCompare answers false while it
    /// is null, and Clone re-derives every string from it.
    /// </summary>
    private Type type;

    private string typeAssemblyQualifiedName;
    public string TypeAssemblyQualifiedName {
      get { return typeAssemblyQualifiedName; }
      set { typeAssemblyQualifiedName = value; }
    }

    private string baseTypeAssemblyQualifiedName;
    public string BaseTypeAssemblyQualifiedName {
      get { return baseTypeAssemblyQualifiedName; }
      set { baseTypeAssemblyQualifiedName = value; }
    }

    private string baseTypeFullName;
    public string BaseTypeFullName {
      get { return baseTypeFullName; }
      set { baseTypeFullName = value; }
    } 
    #endregion

    #region Methods
    /// <summary>
    /// Matches by base type name: after SetType(AisType.Int) or SetType(typeof(AisInt)),
    /// BaseTypeFullName is "System.Int32", so Int matches. A plain typeof(int) also leaves
    /// "System.Int32" and matches Int as well.
    /// </summary>
    public bool AisValueTypeCompare(AisType aisType) {
      if (type == null) {
        return false;
      }

      if (type.Equals(aisType)) {
        return true;
      }

      // Each check pairs one AisType with the full name of its CLR type: Single with float and
      // Binary with byte[].
      if (aisType.Equals(AisType.String) && baseTypeFullName.Equals(typeof(string).FullName)) {
        return true;
      }
      if (aisType.Equals(AisType.Boolean) && baseTypeFullName.Equals(typeof(bool).FullName)) {
        return true;
      }
      if (aisType.Equals(AisType.Byte) && baseTypeFullName.Equals(typeof(byte).FullName)) {
        return true;
      }
      if (aisType.Equals(AisType.DateTime) && baseTypeFullName.Equals(typeof(DateTime).FullName)) {
        return true;
      }
      if (aisType.Equals(AisType.Decimal) && baseTypeFullName.Equals(typeof(decimal).FullName)) {
        return true;
      }
      if (aisType.Equals(AisType.Double) && baseTypeFullName.Equals(typeof(double).FullName)) {
        return true;
      }
      if (aisType.Equals(AisType.Guid) && baseTypeFullName.Equals(typeof(Guid).FullName)) {
        return true;
      }
      if (aisType.Equals(AisType.Short) && baseTypeFullName.Equals(typeof(short).FullName)) {
        return true;
      }
      if (aisType.Equals(AisType.Int) && baseTypeFullName.Equals(typeof(int).FullName)) {
        return true;
      }
      if (aisType.Equals(AisType.Long) && baseTypeFullName.Equals(typeof(long).FullName)) {
        return true;
      }
      if (aisType.Equals(AisType.Single) && baseTypeFullName.Equals(typeof(float).FullName)) {
        return true;
      }
      if (aisType.Equals(AisType.Binary) && baseTypeFullName.Equals(typeof(Byte[]).FullName)) {
        return true;
      }
      // AisType values with no check above, such as Document, always end here.
      return false;
    }

    /// <summary>
    /// Chosen by SetType(object) for an AisType. It starts from System.String, and each test can
    /// replace that. An AisType outside the twelve listed keeps System.String and leaves the base
    /// names unchanged. Example: AisType.Decimal gives type AisDecimal with base System.Decimal.
    /// </summary>
    private void SetType(AisType aisType) {
      type = typeof(string);
      if (aisType.Equals(AisType.String)) {
        type = typeof(AisString);
        SetBaseType(typeof(string));
      }
      if (aisType.Equals(AisType.Boolean)) {
        type = typeof(AisBoolean);
        SetBaseType(typeof(bool));
      }
      if (aisType.Equals(AisType.Byte)) {
        type = typeof(AisByte);
        SetBaseType(typeof(byte));
      }
      if (aisType.Equals(AisType.DateTime)) {
        type = typeof(AisDateTime);
        SetBaseType(typeof(DateTime));
      }
      if (aisType.Equals(AisType.Decimal)) {
        type = typeof(AisDecimal);
        SetBaseType(typeof(decimal));
      }
      if (aisType.Equals(AisType.Double)) {
        type = typeof(AisDouble);
        SetBaseType(typeof(double));
      }
      if (aisType.Equals(AisType.Guid)) {
        type = typeof(AisGuid);
        SetBaseType(typeof(Guid));
      }
      if (aisType.Equals(AisType.Short)) {
        type = typeof(AisShort);
        SetBaseType(typeof(short));
      }
      if (aisType.Equals(AisType.Int)) {
        type = typeof(AisInt);
        SetBaseType(typeof(int));
      }
      if (aisType.Equals(AisType.Long)) {
        type = typeof(AisLong);
        SetBaseType(typeof(long));
      }
      if (aisType.Equals(AisType.Single)) {
        type = typeof(AisSingle);
        SetBaseType(typeof(float));
      }
      if (aisType.Equals(AisType.Binary)) {
        type = typeof(AisBinary);
        SetBaseType(typeof(Byte[]));
      }
      TypeFullName = type.FullName;
      TypeAssemblyQualifiedName = type.AssemblyQualifiedName;
    }

    /// <summary>
    /// Writes both base strings from one Type so that they cannot disagree.
    /// </summary>
    private void SetBaseType(Type type) {
      BaseTypeFullName = type.FullName;
      BaseTypeAssemblyQualifiedName = type.AssemblyQualifiedName;
    }

    /// <summary>
    /// The only public way to set the type; ExpressionFunctiodInfo overrides it. Null clears the
    /// field and all four strings. An argument that is neither an AisType nor a Type is ignored,
    /// and the previous state stays.
    /// </summary>
    public virtual void SetType(object type) {
      if (type == null) {
        this.type = null;
        TypeFullName = string.Empty;
        BaseTypeFullName = string.Empty;
        TypeAssemblyQualifiedName = string.Empty;
        BaseTypeAssemblyQualifiedName = string.Empty;
        return;
      }
      if (type is AisType) {
        // The cast selects the private AisType overload; with an object argument, the call would
        // resolve back to this method.
        SetType((AisType)type);
      }
      if (type is Type) {
        // The cast selects the private Type overload rather than recursing into this method.
        SetType(type as Type);
      }
    }

    /// <summary>
    /// Both names start as the type itself, so a type that is not a wrapper is its own base; for
    /// example, typeof(Guid) gets base System.Guid. A wrapper type then replaces the base with its
    /// primitive.
    /// </summary>
    private void SetType(Type type) {
      this.type = type;
      if (this.type == null) {
        TypeFullName = string.Empty;
        BaseTypeFullName = string.Empty;
        TypeAssemblyQualifiedName = string.Empty;
        BaseTypeAssemblyQualifiedName = string.Empty;
        return;
      }
      TypeFullName = this.type.FullName;
      BaseTypeFullName = this.type.FullName;
      TypeAssemblyQualifiedName = this.type.AssemblyQualifiedName;
      BaseTypeAssemblyQualifiedName = this.type.AssemblyQualifiedName;

      if (type.Equals(typeof(AisString))) {
        BaseTypeFullName = typeof(string).FullName;
        BaseTypeAssemblyQualifiedName = typeof(string).AssemblyQualifiedName;
      }
      if (type.Equals(typeof(AisBoolean))) {
        BaseTypeFullName = typeof(bool).FullName;
        BaseTypeAssemblyQualifiedName = typeof(bool).AssemblyQualifiedName;
      }
      if (type.Equals(typeof(AisByte))) {
        BaseTypeFullName = typeof(byte).FullName;
        BaseTypeAssemblyQualifiedName = typeof(byte).AssemblyQualifiedName;
      }
      if (type.Equals(typeof(AisDateTime))) {
        BaseTypeFullName = typeof(DateTime).FullName;
        BaseTypeAssemblyQualifiedName = typeof(DateTime).AssemblyQualifiedName;
      }
      if (type.Equals(typeof(AisDecimal))) {
        BaseTypeFullName = typeof(decimal).FullName;
        BaseTypeAssemblyQualifiedName = typeof(decimal).AssemblyQualifiedName;
      }
      if (type.Equals(typeof(AisDouble))) {
        BaseTypeFullName = typeof(double).FullName;
        BaseTypeAssemblyQualifiedName = typeof(double).AssemblyQualifiedName;
      }
      if (type.Equals(typeof(AisGuid))) {
        BaseTypeFullName = typeof(Guid).FullName;
        BaseTypeAssemblyQualifiedName = typeof(Guid).AssemblyQualifiedName;
      }
      if (type.Equals(typeof(AisShort))) {
        BaseTypeFullName = typeof(short).FullName;
        BaseTypeAssemblyQualifiedName = typeof(short).AssemblyQualifiedName;
      }
      if (type.Equals(typeof(AisInt))) {
        BaseTypeFullName = typeof(int).FullName;
        BaseTypeAssemblyQualifiedName = typeof(int).AssemblyQualifiedName;
      }
      if (type.Equals(typeof(AisLong))) {
        BaseTypeFullName = typeof(long).FullName;
        BaseTypeAssemblyQualifiedName = typeof(long).AssemblyQualifiedName;
      }
      if (type.Equals(typeof(AisSingle))) {
        BaseTypeFullName = typeof(float).FullName;
        BaseTypeAssemblyQualifiedName = typeof(float).AssemblyQualifiedName;
      }
      if (type.Equals(typeof(AisBinary))) {
        BaseTypeFullName = typeof(Byte[]).FullName;
        BaseTypeAssemblyQualifiedName = typeof(Byte[]).AssemblyQualifiedName;
      }
    }
    #endregion

    /// <summary>
    /// Copies through DocumentBase.Clone, then rebuilds the copy's four strings from the type
    /// field. The Type argument binds to the private overload, so no override of SetType(object)
    /// runs.
    /// </summary>
    public ExpressionInfoBase Clone() {
      ExpressionInfoBase returnValue = (ExpressionInfoBase)base.Clone();
      returnValue.SetType(type);
      return returnValue;
    }
  }
}
