/*
 * Names a service by application, entity, service group and service, with its own display name.
 * Every constructor with arguments funnels into the five-string one, which passes the application,
 * entity and display names to the base and rejects a null group or service name. Equality checks
 * group and service first, then the base test of entity, type and application; the hash XORs all
 * four names.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  public class GlobalServiceName : GlobalEntityName {

    String serviceGroupName;
    String serviceName;

    /// <summary>
    /// Leaves all names null until XmlSerializer or a caller sets them.
    /// </summary>
    public GlobalServiceName() {
    }

    /// <summary>
    /// Takes only the application and entity names from the given object; its display name is
    /// dropped, and the service name becomes the display name.
    /// </summary>
    public GlobalServiceName(GlobalEntityName entityName, String serviceGroupName, String serviceName) 
        : this(entityName.ApplicationName, entityName.EntityName, serviceGroupName, serviceName) {
    }

    public GlobalServiceName(GlobalEntityName entityName, String serviceGroupName, String serviceName, 
        String displayName) : this(entityName.ApplicationName, entityName.EntityName, 
        serviceGroupName, serviceName, displayName) {
    }

    /// <summary>
    /// Example: ("Sales", "Order", "Queries", "GetById") gives ToString
    /// "Sales.Order.Queries.GetById,GetById".
    /// </summary>
    public GlobalServiceName(String applicationName, String entityName, String serviceGroupName, 
        String serviceName) : this(applicationName, entityName, serviceGroupName, serviceName, serviceName) {
    }
    
    public GlobalServiceName(String applicationName, String entityName, String serviceGroupName, 
        String serviceName, String displayName) : base(applicationName, entityName, displayName) {
      if (serviceGroupName == null)
        throw new ArgumentNullException("serviceGroupName");

      if (serviceName == null)
        throw new ArgumentNullException("serviceName");

      this.serviceGroupName = serviceGroupName;
      this.serviceName = serviceName;
    }

    public String ServiceGroupName {
      get { return serviceGroupName; }
      set {
        if (value == null)
          throw new ArgumentNullException("ServiceGroupName");

        serviceGroupName = value;
      }
    }
    
    public String ServiceName {
      get { return serviceName; }
      set {
        if (value == null)
          throw new ArgumentNullException("ServiceName");

        serviceName = value;
      }
    }
    
    public override bool Equals(object obj) {
      GlobalServiceName o = obj as GlobalServiceName;
      if (o == null)
        return false;
    
      // The service parts are compared first; the display name stays out of the match.
      if (!serviceGroupName.Equals(o.serviceGroupName))
        return false;

      if (!serviceName.Equals(o.serviceName))
        return false;

      return  base.Equals(obj);
    }

    public override int GetHashCode() {
      return (base.GetHashCode() ^ serviceGroupName.GetHashCode() ^ serviceName.GetHashCode());
    }

    public override string ToString() {
      return ApplicationName + '.' + EntityName + '.' + ServiceGroupName + '.' + 
        ServiceName + ',' + DisplayName;
    }
  }
}
