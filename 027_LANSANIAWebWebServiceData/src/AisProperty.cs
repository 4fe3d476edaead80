/*
 * Carries one named, typed property value inside a document for XML transfer.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  public class AisProperty {

    public String Name;
    /// <summary>
    /// Set separately from Value; nothing here checks that the two agree.
    /// </summary>
    public AisPropertyValueType Type;

    /// <summary>
    /// XmlSerializer writes the element whose type matches the runtime type of Value, so a Double
    /// is written as AisDouble; a value of any unlisted type makes serialization fail.
    /// </summary>
    [XmlElement("AisDocument", typeof(AisDocument))]
    [XmlElement("AisDocumentCollection", typeof(AisDocumentCollection))]
    [XmlElement("AisBinary", typeof(Byte[]), DataType = "base64Binary")]
    [XmlElement("AisBoolean", typeof(Boolean))]
    [XmlElement("AisByte", typeof(Byte))]
    [XmlElement("AisDateTime", typeof(DateTime))]
    [XmlElement("AisDecimal", typeof(Decimal))]
    [XmlElement("AisDouble", typeof(Double))]
    [XmlElement("AisGuid", typeof(Guid))]
    [XmlElement("AisInt", typeof(Int32))]
    [XmlElement("AisLong", typeof(Int64))]
    [XmlElement("AisShort", typeof(Int16))]
    [XmlElement("AisSingle", typeof(Single))]
    [XmlElement("AisString", typeof(String))]
    public Object Value;

    public AisProperty() {
    }
  }
}
