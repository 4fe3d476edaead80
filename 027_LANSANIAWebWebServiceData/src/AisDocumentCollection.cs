/*
 * Holds a named array of documents for XML serialization; the constructor starts with an empty
 * array, so a new instance yields zero items, not null.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using LANSANIA.Web.WebService.Data;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  [TypeConverter(typeof(AisDocumentCollectionTypeConverter))]
  public class AisDocumentCollection {

    public String Name;
    public AisDocument[] Documents;

    public AisDocumentCollection() {
      Documents = new AisDocument[0];
    }
  }
}
