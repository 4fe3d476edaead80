/*
 * Configuration classes inherit GetConfiguration, which hands the runtime instance, subclass
 * fields included, to an XML serialization helper and returns the resulting string.
 */
using System;

using LANSANIA.Diagnostics.Helpers;

namespace LANSANIA.Diagnostics
{
    [Serializable]
    public abstract class ConfigurationBase
    {
        protected ConfigurationBase()
        {
        }

        public virtual string GetConfiguration()
        {
            return ObjectXmlSerialization.SerializeObjectToXml(this);
        }
    }
}
