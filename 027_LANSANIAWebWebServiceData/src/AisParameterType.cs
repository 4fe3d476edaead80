/*
 * Lists the parameter kinds the web service exchanges. Document, TableList and Identity are
 * aliases that share the numeric values of AisDocument, AisDocumentCollection and AisIdentity.
 */
using System;

namespace LANSANIA.Web.WebService.Data
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://vendor.example/products/AIS/v2.0")]
    [System.SerializableAttribute()]
    public enum AisParameterType
    {
        AisDocument,
        AisDocumentCollection,
        Boolean,
        Byte,
        DateTime,
        Decimal,
        Double,
        Guid,
        Short,
        Int,
        Long,
        Single,
        Binary,
        String,
        AisIdentity,
        // Names the server and the web service use for the kinds above.
        Document = AisDocument,
        TableList = AisDocumentCollection,
        Identity = AisIdentity,
        /// <summary>
        /// Array follows Identity, whose value is 14, so Array is 15 and Stream is 16.
        /// </summary>
        Array,
        Stream,
    }
}
