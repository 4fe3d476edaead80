/*
 * Declares one call that updates an integration method within a named process and returns a
 * ProcessIntegrationMethodInfo.
 */
namespace LANSANIA.Server.Definition.Services
{
    using LANSANIA.Server.Definition.Models;
    
    public interface IProcessIntegrationMethodInfoServices
    {
        ProcessIntegrationMethodInfo UpdateIntegrationMethod(string processName, ProcessIntegrationMethodInfo updatedMethod);
    }
}
