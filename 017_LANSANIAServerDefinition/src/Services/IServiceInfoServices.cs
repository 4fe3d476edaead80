/*
 * Declares service management under an application and an entity, and inherits the logging
 * overloads of IInfoServices. Every operation appears twice: once addressed by application and
 * entity, and once with an associationName between the entity and the service name. Info calls
 * return ServiceInfo or ServiceInfos, GetServiceInstance returns a ServiceBase, and import and
 * export work through files.
 */
namespace LANSANIA.Server.Definition.Services
{
    using System.Collections.Specialized;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Adapter.Integration;
    
    public interface IServiceInfoServices
        : IInfoServices
    {
        /// <summary>
        /// Add takes the new ServiceInfo whole; Update, Reload, Rename, Get, Unload and Delete
        /// identify the service by name.
        /// </summary>
        ServiceInfo AddServiceInfo(string applicationName, string entityName, ServiceInfo newServiceInfo);
        ServiceInfo UpdateServiceInfo(string applicationName, string entityName, string name, ServiceInfo updatedServiceInfo);
        ServiceInfo ReloadServiceInfo(string applicationName, string entityName, string name);
        ServiceInfos ReloadServiceInfos(string applicationName, string entityName);
        ServiceInfo RenameServiceInfo(string applicationName, string entityName, string name, string newName);
        /// <summary>
        /// Delete returns the ServiceInfos collection, not a single ServiceInfo.
        /// </summary>
        ServiceInfos DeleteServiceInfo(string applicationName, string entityName, string name);
        ServiceInfo GetServiceInfo(string applicationName, string entityName, string name);
        ServiceInfos GetServiceInfos(string applicationName, string entityName);
        ServiceInfo UnloadServiceInfo(string applicationName, string entityName, string name);
        ServiceInfos UnloadServiceInfos(string applicationName, string entityName);

        /// <summary>
        /// Returns the ServiceBase instance type, distinct from the info types.
        /// </summary>
        ServiceBase GetServiceInstance(string applicationName, string entityName, string name);

        void ImportServices(string applicationName, string entityName, string importFileName, NameValueCollection topLevelRenames);
        /// <summary>
        /// The implementation must assign topLevelNames before every normal return, whichever bool
        /// it returns, as with any out parameter.
        /// </summary>
        bool ValidateImportFile(string applicationName, string entityName, string importFileName, out string[] topLevelNames);

        /// <summary>
        /// There are two exports: all services of the entity to one file, or one named service.
        /// </summary>
        void ExportServices(string applicationName, string entityName, string exportFileName);
        void ExportService(string applicationName, string entityName, string name, string exportFileName);

        /// <summary>
        /// This association set mirrors the set above one for one. Because only the number of
        /// string arguments tells the two sets apart, passing one string too many or too few
        /// compiles and reaches the other set.
        /// </summary>
        ServiceInfo AddServiceInfo(string applicationName, string entityName, string associationName, ServiceInfo newServiceInfo);
        ServiceInfo UpdateServiceInfo(string applicationName, string entityName, string associationName, string name, ServiceInfo updatedServiceInfo);
        ServiceInfo ReloadServiceInfo(string applicationName, string entityName, string associationName, string name);
        ServiceInfos ReloadServiceInfos(string applicationName, string entityName, string associationName);
        ServiceInfo RenameServiceInfo(string applicationName, string entityName, string associationName, string name, string newName);
        ServiceInfos DeleteServiceInfo(string applicationName, string entityName, string associationName, string name);
        ServiceInfo GetServiceInfo(string applicationName, string entityName, string associationName, string name);
        ServiceInfos GetServiceInfos(string applicationName, string entityName, string associationName);
        ServiceInfo UnloadServiceInfo(string applicationName, string entityName, string associationName, string name);
        ServiceInfos UnloadServiceInfos(string applicationName, string entityName, string associationName);

        ServiceBase GetServiceInstance(string applicationName, string entityName, string associationName, string name);

        void ImportServices(string applicationName, string entityName, string associationName, string importFileName, NameValueCollection topLevelRenames);
        bool ValidateImportFile(string applicationName, string entityName, string associationName, string importFileName, out string[] topLevelNames);
        
        void ExportServices(string applicationName, string entityName, string associationName, string exportFileName);
        void ExportService(string applicationName, string entityName, string associationName, string name, string exportFileName);
    }
}
