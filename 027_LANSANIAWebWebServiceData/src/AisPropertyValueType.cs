/*
 * Lists the kinds a document property value can take. AisDocumentTypeConverter.ToCoreType maps the
 * twelve scalar names to adapter value types by name, so renaming one makes that parse fail.
 */
using LANSANIA.Adapter.Data.Definition;

namespace LANSANIA.Web.WebService.Data
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/products/AIS/v2.0")]
    [System.SerializableAttribute()]
    public enum AisPropertyValueType
    {
        AisDocument,
        AisDocumentCollection,
        AisBoolean,
        AisByte,
        AisDateTime,
        AisDecimal,
        AisDouble,
        AisGuid,
        AisShort,
        AisInt,
        AisLong,
        AisSingle,
        AisBinary,
        AisString
    }
}
