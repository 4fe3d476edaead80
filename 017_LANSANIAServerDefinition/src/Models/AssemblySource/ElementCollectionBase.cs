/*
 * Base for element collections that pairs each instance with a proxy collection found by naming
 * convention when one exists. It also gives typed subclasses a name lookup that ignores case.
 */
namespace LANSANIA.Server.Definition.Models.AssemblySource
{
    using LANSANIA.Server.Definition.Models.Base;
    using System;

    [Serializable]
    public class ElementCollectionBase : NamedConfigurationModelCollectionBase
    {
        private object proxyCollection;

        public object ProxyCollection
        {
            get
            {
                return proxyCollection;
            }
        }

        protected ElementCollectionBase() : base()
        {
            InitProxyCollection();
        }

        protected ElementCollectionBase(string typeCaption) : base(typeCaption)
        {
            InitProxyCollection();
        }

        private void InitProxyCollection()
        {
            if (proxyCollection == null)
            {
                // The proxy type name is the GetTypeName result with every "Infos" removed, plus
                // "Proxies": for "AssemblyInfos" the lookup is "...Proxies.AssemblyProxies".
                // Type.GetType with a name that is not assembly-qualified searches only the
                // calling assembly and mscorlib, and returns null when nothing matches.
                Type proxyType = System.Type.GetType("LANSANIA.Server.Definition.Models.AssemblySource.Proxies." + GetTypeName().Replace("Infos", string.Empty) + "Proxies");
                if (proxyType != null)
                {
                    // The proxy gets this collection as its only constructor argument; when no
                    // proxy type is found, ProxyCollection stays null.
                    proxyCollection = Activator.CreateInstance(proxyType, this);
                }
            }
        }

        public void Add(ElementBase elementBase)
        {
            base.Add(elementBase);
        }

        protected ElementBase FindDocumentWithName(string name)
        {
            foreach (ElementBase elementBase in this)
            {
                // Matching ignores case under the invariant culture, so "Orders" and "ORDERS" both
                // match; the first match in enumeration order is returned.
                if (string.Compare(elementBase.Name, name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return elementBase;
                }
            }
            // Returns null when no element has the name, so typed indexers built on this method
            // also yield null.
            return null;
        }

        public new ElementCollectionBase Clone()
        {
            return (ElementCollectionBase)base.Clone();
        }
    }
}
