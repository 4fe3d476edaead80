/*
 * Wraps one parameter value for XML transfer, accepting only types listed in the value map of
 * Type2AisParameterTypeMap.
 */
using System;
using System.Xml.Serialization;

using LANSANIA.Web.WebService.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  public class AisParameterValue {

    /// <summary>
    /// XmlSerializer picks the element by the runtime type of Value: an Int32 is written as Int,
    /// and a byte array as base64 Binary.
    /// </summary>
    [XmlElement("Int", typeof(Int32))]
    [XmlElement("Short", typeof(Int16))]
    [XmlElement("Identity", typeof(AisIdentity))]
    [XmlElement("Boolean", typeof(Boolean))]
    [XmlElement("Byte", typeof(Byte))]
    [XmlElement("Long", typeof(Int64))]
    [XmlElement("Decimal", typeof(Decimal))]
    [XmlElement("Single", typeof(Single))]
    [XmlElement("Double", typeof(Double))]
    [XmlElement("Binary", typeof(Byte[]), DataType="base64Binary")]
    [XmlElement("DateTime", typeof(DateTime))]
    [XmlElement("Guid", typeof(Guid))]
    [XmlElement("String", typeof(String))]
    [XmlElement("Document", typeof(AisDocument))]
    [XmlElement("DocumentCollection", typeof(AisDocumentCollection))]
    public Object Value;

    public void SetParameterValue(Object v) {
      if (v != null) {
        // Called only for its check: an unsupported type throws ArgumentException and Value keeps
        // its old content; the returned type is discarded.
        Type2AisParameterTypeMap.GetValueType(v);
        Value = v;
      }
      else { // Value is null
        Value = v;
      }
    }
  }
}
