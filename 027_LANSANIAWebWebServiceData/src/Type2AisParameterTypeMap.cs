/*
 * Maps runtime types to parameter type codes through two static tables keyed by Type.FullName.
 * GetParameterType looks up a Type in the first table, which covers the adapter's document,
 * collection and identity types, the CLR primitives and the wrapper types in Adapter.Data.Types.
 * GetValueType looks up an object's runtime type in the second table, which covers the web-side
 * document classes and the primitives. A type that isn't found gives ArgumentException, and null
 * gives ArgumentNullException.
 */
using System;
using System.Collections;

namespace LANSANIA.Web.WebService.Data {

  public class Type2AisParameterTypeMap {

    /// <summary>
    /// Keyed by FullName strings rather than Type objects, so a lookup matches only the exact type
    /// name; a subclass of a listed type is not found.
    /// </summary>
    static IDictionary type2AisParameterTypeMap;
    /// <summary>
    /// Has no entries for the Adapter.Data.Types wrappers, so GetValueType rejects wrapper objects
    /// while GetParameterType accepts their types.
    /// </summary>
    static IDictionary value2AisParameterTypeMap;

    /// <summary>
    /// Hashtable.Add throws on a repeated key, so each FullName may appear only once per table; a
    /// duplicate would fail type initialization and every later use of this class.
    /// </summary>
    static Type2AisParameterTypeMap() {
      
      // Fill dictionary with values
      type2AisParameterTypeMap = new Hashtable();
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.AisDocument).FullName, AisParameterType.AisDocument);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.AisDocumentCollection).FullName, AisParameterType.AisDocumentCollection);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Integration.Identity).FullName, AisParameterType.AisIdentity);
      // Both the plain array and the wrapper map to Binary; typeof(Byte[]).FullName is
      // "System.Byte[]".
      type2AisParameterTypeMap.Add(typeof(Byte[]).FullName, AisParameterType.Binary);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisBinary).FullName, AisParameterType.Binary);
      type2AisParameterTypeMap.Add(typeof(Boolean).FullName, AisParameterType.Boolean);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisBoolean).FullName, AisParameterType.Boolean);
      type2AisParameterTypeMap.Add(typeof(Byte).FullName, AisParameterType.Byte);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisByte).FullName, AisParameterType.Byte);
      type2AisParameterTypeMap.Add(typeof(DateTime).FullName, AisParameterType.DateTime);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisDateTime).FullName, AisParameterType.DateTime);
      type2AisParameterTypeMap.Add(typeof(Decimal).FullName, AisParameterType.Decimal);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisDecimal).FullName, AisParameterType.Decimal);
      type2AisParameterTypeMap.Add(typeof(Double).FullName, AisParameterType.Double);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisDouble).FullName, AisParameterType.Double);
      type2AisParameterTypeMap.Add(typeof(Guid).FullName, AisParameterType.Guid);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisGuid).FullName, AisParameterType.Guid);
      type2AisParameterTypeMap.Add(typeof(Int32).FullName, AisParameterType.Int);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisInt).FullName, AisParameterType.Int);
      type2AisParameterTypeMap.Add(typeof(Int64).FullName, AisParameterType.Long);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisLong).FullName, AisParameterType.Long);
      type2AisParameterTypeMap.Add(typeof(Int16).FullName, AisParameterType.Short);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisShort).FullName, AisParameterType.Short);
      type2AisParameterTypeMap.Add(typeof(Single).FullName, AisParameterType.Single);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisSingle).FullName, AisParameterType.Single);
      type2AisParameterTypeMap.Add(typeof(String).FullName, AisParameterType.String);
      type2AisParameterTypeMap.Add(typeof(LANSANIA.Adapter.Data.Types.AisString).FullName, AisParameterType.String);

      value2AisParameterTypeMap = new Hashtable();
      // The unqualified names here resolve to the web-side classes of this namespace, whose
      // FullNames differ from those of the adapter classes in the first table.
      value2AisParameterTypeMap.Add(typeof(AisDocument).FullName, AisParameterType.AisDocument);
      value2AisParameterTypeMap.Add(typeof(AisDocumentCollection).FullName, AisParameterType.AisDocumentCollection);
      value2AisParameterTypeMap.Add(typeof(AisIdentity).FullName, AisParameterType.AisIdentity);
      value2AisParameterTypeMap.Add(typeof(Byte[]).FullName, AisParameterType.Binary);
      value2AisParameterTypeMap.Add(typeof(Boolean).FullName, AisParameterType.Boolean);
      value2AisParameterTypeMap.Add(typeof(Byte).FullName, AisParameterType.Byte);
      value2AisParameterTypeMap.Add(typeof(DateTime).FullName, AisParameterType.DateTime);
      value2AisParameterTypeMap.Add(typeof(Decimal).FullName, AisParameterType.Decimal);
      value2AisParameterTypeMap.Add(typeof(Double).FullName, AisParameterType.Double);
      value2AisParameterTypeMap.Add(typeof(Guid).FullName, AisParameterType.Guid);
      value2AisParameterTypeMap.Add(typeof(Int32).FullName, AisParameterType.Int);
      value2AisParameterTypeMap.Add(typeof(Int64).FullName, AisParameterType.Long);
      value2AisParameterTypeMap.Add(typeof(Int16).FullName, AisParameterType.Short);
      value2AisParameterTypeMap.Add(typeof(Single).FullName, AisParameterType.Single);
      value2AisParameterTypeMap.Add(typeof(String).FullName, AisParameterType.String);
    }
    
    public static AisParameterType GetParameterType(Type type) {
      if (type == null)
        throw new ArgumentNullException("type");
      
      // The Hashtable indexer returns null for a missing key, which is turned into
      // ArgumentException. Example: typeof(Int32) has FullName "System.Int32" and yields
      // AisParameterType.Int.
      Object r = type2AisParameterTypeMap[type.FullName];
      if (r == null)
        throw new ArgumentException("Unsupported parameter type '" + type.FullName + "'");

      return (AisParameterType)r;
    }

    public static AisParameterType GetValueType(Object value) {
      if (value == null)
        throw new ArgumentNullException("value");

      // Uses the object's runtime type, so a boxed Int16 gives Short, while a null value or a
      // wrapper object throws.
      Object r = value2AisParameterTypeMap[value.GetType().FullName];
      if (r == null)
        throw new ArgumentException("Unsupported parameter type '" + value.GetType().FullName + "'");

      return (AisParameterType)r;
    }
  }
}
