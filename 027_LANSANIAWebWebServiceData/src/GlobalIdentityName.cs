/*
 * Names an identity with the same parts as an entity name and adds no state; every constructor
 * forwards unchanged. The inherited exact-type test keeps an identity name from ever equaling an
 * entity name with identical parts.
 */
using System;
using System.Xml.Serialization;

using LANSANIA.Web.WebService.Data;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  public class GlobalIdentityName : GlobalEntityName {

    public GlobalIdentityName() {
    }

    public GlobalIdentityName(GlobalEntityName entityName) : base(entityName) {
    }

    public GlobalIdentityName(GlobalApplicationName applicationName, String entityName) 
        : base(applicationName, entityName) {
    }

    public GlobalIdentityName(String applicationName, String entityName) : base(applicationName, entityName) {
    }

    public GlobalIdentityName(String applicationName, String entityName, String displayName) 
        : base(applicationName, entityName, displayName) {
    }
  }
}
