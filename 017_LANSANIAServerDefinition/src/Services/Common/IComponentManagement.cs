/*
 * Declares the management view of one component: read-only descriptive, assembly, reference,
 * configuration and timestamp properties, plus operations that change it. Each change operation
 * returns an IContext, except Delete, which returns IContexts, so one delete can report several
 * affected contexts.
 */
namespace LANSANIA.Server.Definition.Services.Common
{
    using System;
    using System.Collections.Specialized;
    using LANSANIA.Adapter.Integration.Runtime;
    using LANSANIA.Adapter.Integration.Runtime.Context;
    using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

    public interface IComponentManagement
    {
        string Name { get; }

        string DisplayName { get; }

        string Description { get; }

        string Category { get; }

        bool HasChanged { get; }

        NameValueCollection Changes { get; }

        string ComponentName { get; }

        string ComponentParent { get; }

        ComponentBase Component { get; }

        bool HasConfiguration { get; }

        bool IsConfigured { get; }

        string Configuration { get; }

        string TypeFullName { get; }

        string AssemblyName { get; }

        string AssemblyType { get; }

        bool HasReference { get; }

        bool IsReferencing { get; }

        DateTime DateCreated { get; }

        DateTime DateModified { get; }

        /// <summary>
        /// Update takes name-value pairs in the same collection type that Changes exposes.
        /// </summary>
        IContext Update(NameValueCollection updatedValues);

        IContext Reload();

        IContext Rename(string newName);

        /// <summary>
        /// Delete is the only operation here that returns the plural IContexts.
        /// </summary>
        IContexts Delete();

        IContext Unload();

        AssemblyComponentProxy GetAssemblyComponentProxy();
    }
}
