/*
 * Manages the correlation store entries held in the server info through InfoServicesBase. Each
 * entry is addressed by the path "CorrelationStoreInfos/<name>" and the collection by
 * "CorrelationStoreInfos". The internal getters build those paths and resolve them with GetInfo.
 * Every ICorrelationStoreInfoServices member first looks up its entry or collection that way,
 * hands it to the matching base operation, and passes the result through Clone() before returning
 * it. GetCorrelationStoreInstance is the one member that skips Clone and returns the runtime store
 * as GetInstance gives it. The IInfoServices logging members forward to the base, converting the
 * entry type to a log level where one is given.
 */
using System;
using LANSANIA.Diagnostics.Logging;
using System.Collections.Specialized;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Services.Common;

namespace LANSANIA.Server.Services
{
  public class CorrelationStoreInfoServices : InfoServicesBase, ICorrelationStoreInfoServices, IInfoServices
  {
    #region Constructor

    public CorrelationStoreInfoServices(Core.CoreCollaborationServer coreCollaborationServer)
      : base(coreCollaborationServer)
    {
    }

    #endregion

    #region Overridden

    /// <summary>
    /// Renames the <see cref="DocumentBase"/> information in a <see cref="DocumentCollectionBase">DocumentCollection</see>.
    /// </summary>
    /// <param name="documentBase">The <see cref="DocumentBase"/> to rename.</param>
    /// <param name="newName">The new name of the <see cref="DocumentBase"/>.</param>
    public override DocumentBase RenameInfo(DocumentBase documentBase, string newName)
    {
      // The cast narrows the base result to CorrelationStoreInfo; a result of any other type
      // throws InvalidCastException.
      CorrelationStoreInfo correlationStoreInfo = (CorrelationStoreInfo)base.RenameInfo(documentBase, newName);
       return correlationStoreInfo;
    }

    #endregion

    #region ICorrelationStoreInfoServices internal

    internal override bool Contains(params string[] parameters)
    {
      // The params array is passed as String.Format's argument array, so {0} takes parameters[0]:
      // Contains("Orders") checks "CorrelationStoreInfos/Orders".
      string xPathQuery = "CorrelationStoreInfos/{0}";

      // Any count other than one returns false without a lookup.
      if (parameters.Length == 1)
        return Contains(String.Format(xPathQuery, parameters));
      else
        return false;
    }

    /// <summary>
    /// Gets all <see cref="CorrelationStoreInfo"/> informations of a <see cref="CorrelationStore"/> from the collection of <see cref="CorrelationStore"/> information in a <see cref="Definition.Models.ServerInfo"/> instance.
    /// </summary>
    /// <param name="parameters">[0] the name of the <see cref="CorrelationStoreInfo"/> information.</param>
    /// <exception cref="ArgumentException">The path to the <see cref="Definition.Models.ComponentBase"/> cannot be found or is not valid.</exception>
    /// <returns>The <see cref="CorrelationStoreInfo"/> information.</returns>
    internal CorrelationStoreInfo GetCorrelationStoreInfo(params string[] parameters)
    {
      string xPathQuery = "CorrelationStoreInfos/{0}";
      // Exactly one name is required; any other count throws ArgumentException instead of
      // querying.
      if (parameters.Length == 1)
        return (CorrelationStoreInfo)GetInfo(string.Format(xPathQuery, parameters));
      else
        throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
    }

    /// <summary>
    /// Gets the collection of <see cref="CorrelationStore"/> information from a <see cref="Definition.Models.ServerInfo"/> instance.
    /// </summary>
    /// <param name="parameters">currently not in use.</param>
    /// <exception cref="ArgumentException">The path to the <see cref="Definition.Models.ComponentBase"/> cannot be found or is not valid.</exception>
    internal CorrelationStoreInfos GetCorrelationStoreInfos(params string[] parameters)
    {
      string xPathQuery = "CorrelationStoreInfos";
      // No arguments are accepted, and since the query has no placeholder the formatted path stays
      // "CorrelationStoreInfos".
      if (parameters.Length == 0)
        return (CorrelationStoreInfos)GetInfo(string.Format(xPathQuery, parameters));
      else
        throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
    }

    #endregion

    #region ICorrelationStoreInfoServices Members

    CorrelationStoreInfo ICorrelationStoreInfoServices.AddCorrelationStoreInfo(CorrelationStoreInfo newCorrelationStoreInfo)
    {
      // A new entry is added to the whole collection fetched here, not placed under an existing
      // name.
      return (CorrelationStoreInfo)AddInfo(GetCorrelationStoreInfos(), newCorrelationStoreInfo).Clone();
    }

    CorrelationStoreInfo ICorrelationStoreInfoServices.UpdateCorrelationStoreInfo(string name, CorrelationStoreInfo updatedCorrelationStoreInfo)
    {
      // Update, reload, rename, delete and unload all resolve the entry at
      // "CorrelationStoreInfos/<name>" first and pass that stored object, not a copy, to the base
      // operation.
      return (CorrelationStoreInfo)UpdateInfo(GetCorrelationStoreInfo(name), updatedCorrelationStoreInfo).Clone();
    }

    CorrelationStoreInfo ICorrelationStoreInfoServices.ReloadCorrelationStoreInfo(string name)
    {
      return (CorrelationStoreInfo)ReloadInfo(GetCorrelationStoreInfo(name)).Clone();
    }

    CorrelationStoreInfos ICorrelationStoreInfoServices.ReloadCorrelationStoreInfos()
    {
      return (CorrelationStoreInfos)ReloadInfos(GetCorrelationStoreInfos()).Clone();
    }

    CorrelationStoreInfo ICorrelationStoreInfoServices.RenameCorrelationStoreInfo(string name, string newName)
    {
      return (CorrelationStoreInfo)RenameInfo(GetCorrelationStoreInfo(name), newName).Clone();
    }

    CorrelationStoreInfos ICorrelationStoreInfoServices.DeleteCorrelationStoreInfo(string name)
    {
      // Delete hands back its result as the collection type rather than as a single entry.
      return (CorrelationStoreInfos)DeleteInfo(GetCorrelationStoreInfo(name)).Clone();
    }

    CorrelationStoreInfo ICorrelationStoreInfoServices.GetCorrelationStoreInfo(string name)
    {
      return GetCorrelationStoreInfo(name).Clone();
    }

    CorrelationStoreInfos ICorrelationStoreInfoServices.GetCorrelationStoreInfos()
    {
      return GetCorrelationStoreInfos().Clone();
    }

    CorrelationStoreInfo ICorrelationStoreInfoServices.UnloadCorrelationStoreInfo(string name)
    {
      return (CorrelationStoreInfo)UnloadInfo(GetCorrelationStoreInfo(name)).Clone();
    }

    CorrelationStoreInfos ICorrelationStoreInfoServices.UnloadCorrelationStoreInfos()
    {
      return (CorrelationStoreInfos)UnloadInfos(GetCorrelationStoreInfos()).Clone();
    }

    CorrelationStoreBase ICorrelationStoreInfoServices.GetCorrelationStoreInstance(string name)
    {
      // No Clone here: the caller receives the store instance exactly as GetInstance returns it,
      // cast to CorrelationStoreBase.
      return (CorrelationStoreBase)GetInstance(GetCorrelationStoreInfo(name));
    }

    #endregion

    #region IInfoServices explicit

    void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
    {
      // An enum cast converts by underlying value, so LogEntryType and LogLevel must keep matching
      // numeric values for the right level to be logged.
      AppendLogEntry((LogLevel)logEntryType, message, path);
    }

    void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path, StringDictionary attributes)
    {
      AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
    }

    void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path)
    {
      AppendLogEntry((LogLevel)logEntryType, message, exception, path);
    }

    void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path, StringDictionary attributes)
    {
      AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
    }

    /// <summary>
    /// The exception-first overloads pass straight through, with no level conversion.
    /// </summary>
    void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
    {
      AppendLogEntry(exception, message, path);
    }

    void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
    {
      AppendLogEntry(exception, message, path, attributes);
    }

    #endregion
  }
}
