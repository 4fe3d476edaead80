/*
 * Declares a service with Start and Stop, a readable ExecutionState, and calls that return
 * assembly proxies, either all at once or for one reflected file.
 */
namespace LANSANIA.Server.Definition.Services.Common
{
    using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

    public interface IAssemblySourceService
    {
        void Start();
        void Stop();
        ExecutionState ExecutionState { get; }

        AssembliesProxy GetAssemblies();

        AssemblyProxy ReflectAssembly(string file, AssemblyType assemblyType);
    }
}
