/*
 * Builds exception messages from resource strings. Each constructor prefixes the key with
 * "ConfigurationModelException.", looks it up through Res.GetString and fills its placeholders
 * from parameters with string.Format, optionally using a given format provider and keeping an
 * inner exception.
 */
using System;
using LANSANIA.Server.Definition.Resources;

namespace LANSANIA.Server.Definition.Models.Base;

[Serializable]
public class ConfigurationModelException : ApplicationException
{
    /// <summary>
    /// For example, resKey "X" reads the resource "ConfigurationModelException.X". A placeholder
    /// index beyond the supplied parameters makes string.Format throw FormatException while the
    /// exception is being built.
    /// </summary>
    public ConfigurationModelException(string resKey, params object[] parameters)
        : base(string.Format(Res.GetString("ConfigurationModelException." + resKey), parameters))
    {
    }

    public ConfigurationModelException(IFormatProvider provider, string resKey, params object[] parameters)
        : base(string.Format(provider, Res.GetString("ConfigurationModelException." + resKey), parameters))
    {
    }

    public ConfigurationModelException(Exception innerException, string resKey, params object[] parameters)
        : base(string.Format(Res.GetString("ConfigurationModelException." + resKey), parameters), innerException)
    {
    }

    public ConfigurationModelException(Exception innerException, IFormatProvider provider, string resKey, params object[] parameters)
        : base(string.Format(provider, Res.GetString("ConfigurationModelException." + resKey), parameters), innerException)
    {
    }
}
