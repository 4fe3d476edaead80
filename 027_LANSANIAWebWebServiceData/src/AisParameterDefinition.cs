/*
 * Pairs a parameter name with its parameter type; the empty constructor lets XmlSerializer create
 * and fill instances.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  public class AisParameterDefinition {

    public String Name;
    public AisParameterType Type;

    public AisParameterDefinition() {
    }    
  }
}
