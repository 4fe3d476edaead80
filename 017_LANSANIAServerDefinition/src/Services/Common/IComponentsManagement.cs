/*
 * Declares component management at collection level. Add builds one entry from a name, a display
 * name, an assembly proxy and extra values, and returns one IContext. Reload, Delete and Unload
 * act on the whole set and return IContexts.
 */
namespace LANSANIA.Server.Definition.Services.Common
{
    using System.Collections.Specialized;
    using LANSANIA.Adapter.Integration.Runtime.Context;
    using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

    public interface IComponentsManagement
    {
        IContext Add(string name, string displayName, AssemblyComponentProxy assemblyComponentProxy, NameValueCollection additionalValues);

        IContexts Reload();

        IContexts Delete();

        IContexts Unload();
    }
}
