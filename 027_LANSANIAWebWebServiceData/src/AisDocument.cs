/*
 * Holds a named document whose properties sit in a typed collection; the constructor creates that
 * collection empty, so Properties starts non-null.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using LANSANIA.Web.WebService.Data;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  [TypeConverter(typeof(AisDocumentTypeConverter))]
  public class AisDocument {

    public String Name;
    public AisPropertyCollection Properties;

    public AisDocument() {
      Properties = new AisPropertyCollection();
    }
  }
}
