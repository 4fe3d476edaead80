/*
 * Contract for the integration methods of a component, located by application, entity, the parent
 * component's name and its ComponentType. Every call comes twice: the first set addresses a parent
 * under an entity, and the second adds an associationName to reach a parent under an association.
 * Reload and Get read methods of the parent, while add, update, rename and delete are the
 * Predefined calls.
 */
using LANSANIA.Adapter.Integration;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;

namespace LANSANIA.Server.Definition.Services
{
  public interface IIntegrationMethodInfoServices : LANSANIA.Server.Definition.Services.Common.IInfoServices
  {
    /// <summary>
    /// Four arguments here against five in the association overload, so the argument count picks
    /// the overload.
    /// </summary>
    IntegrationMethodInfos ReloadIntegrationMethodInfos( string applicationName, string entityName,
                                                            string parentName, ComponentType parentComponentType );
    /// <summary>
    /// Fetches one method by methodName; it takes five arguments here and six with associationName.
    /// </summary>
    IntegrationMethodInfo GetIntegrationMethod(  string applicationName, string entityName,
                                                  string parentName, ComponentType parentComponentType, string methodName );
    IntegrationMethodInfo AddPredefinedIntegrationMethod(  string applicationName, string entityName,
                                                            string parentName, ComponentType parentComponentType,IntegrationMethodInfo method );
    /// <summary>
    /// Unlike Get and Delete, no method name is passed; only the updated info is given.
    /// </summary>
    IntegrationMethodInfo UpdatePredefinedIntegrationMethod( string applicationName, string entityName,
                                                              string parentName, ComponentType parentComponentType, IntegrationMethodInfo updatedMethod );
    /// <summary>
    /// The two last strings are the old and then the new method name; both are strings, so the
    /// compiler does not catch them being swapped.
    /// </summary>
    IntegrationMethodInfo RenamePredefinedIntegrationMethod(  string applicationName, string entityName,
                                                         string parentName, ComponentType parentComponentType, string oldMethodName, string newMethodName );
    /// <summary>
    /// Returns nothing, unlike the other services' deletes, which return a collection.
    /// </summary>
    void DeletePredefinedIntegrationMethod(  string applicationName, string entityName,
                                                                string parentName, ComponentType parentComponentType, string methodName );


    /// <summary>
    /// Association-scoped set: associationName sits between entityName and parentName in every
    /// call.
    /// </summary>
    IntegrationMethodInfos ReloadIntegrationMethodInfos(  string applicationName, string entityName, string associationName,
                                                            string parentName, ComponentType parentComponentType );
    IntegrationMethodInfo GetIntegrationMethod(  string applicationName, string entityName, string associationName,
                                                  string parentName, ComponentType parentComponentType, string methodName );
    IntegrationMethodInfo AddPredefinedIntegrationMethod(  string applicationName, string entityName, string associationName,
                                                            string parentName, ComponentType parentComponentType,IntegrationMethodInfo method );
    IntegrationMethodInfo UpdatePredefinedIntegrationMethod( string applicationName, string entityName, string associationName,
                                                              string parentName, ComponentType parentComponentType, IntegrationMethodInfo updatedMethod );
    IntegrationMethodInfo RenamePredefinedIntegrationMethod(  string applicationName, string entityName, string associationName,
                                                         string parentName, ComponentType parentComponentType, string oldMethodName, string newMethodName );
    void DeletePredefinedIntegrationMethod(  string applicationName, string entityName, string associationName,
                                                                string parentName, ComponentType parentComponentType, string methodName );

	}
	
}
