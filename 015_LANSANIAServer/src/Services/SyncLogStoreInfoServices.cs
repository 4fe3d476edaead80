/*
 * Manages the sync log store entries held in the server info through InfoServicesBase. Each entry
 * is addressed as "SyncLogStoreInfos/<name>" and the collection as "SyncLogStoreInfos". The
 * internal getters resolve those paths with GetInfo. Every ISyncLogStoreInfoServices member looks
 * up its target that way, runs the matching base operation and returns the result through Clone().
 * GetSyncLogStoreInstance is the exception: it returns the live store. The sync log data copy
 * reaches a destination store that way by name, falling back to "Default" when a sync log names
 * none. The IInfoServices logging members forward to the base.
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
  public class SyncLogStoreInfoServices : InfoServicesBase, ISyncLogStoreInfoServices, IInfoServices
  {
    #region Constructor

    public SyncLogStoreInfoServices(Core.CoreCollaborationServer coreCollaborationServer)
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
      // A base result that is not a SyncLogStoreInfo makes this cast throw InvalidCastException.
      SyncLogStoreInfo syncLogStoreInfo = (SyncLogStoreInfo)base.RenameInfo(documentBase, newName);
       return syncLogStoreInfo;
    }

    #endregion

    #region ISyncLogStoreInfoServices internal

    internal override bool Contains(params string[] parameters)
    {
      // String.Format receives the params array as its arguments, so {0} becomes the first name:
      // Contains("Main") looks up "SyncLogStoreInfos/Main".
      string xPathQuery = "SyncLogStoreInfos/{0}";

      // Zero names or more than one give false without touching the base.
      if (parameters.Length == 1)
        return Contains(String.Format(xPathQuery, parameters));
      else
        return false;
    }

    /// <summary>
    /// Gets all <see cref="SyncLogStoreInfo"/> informations of a <see cref="SyncLogStore"/> from the collection of <see cref="SyncLogStore"/> information in a <see cref="Definition.Models.ServerInfo"/> instance.
    /// </summary>
    /// <param name="parameters">[0] the name of the <see cref="SyncLogStoreInfo"/> information.</param>
    /// <exception cref="ArgumentException">The path to the <see cref="Definition.Models.ComponentBase"/> cannot be found or is not valid.</exception>
    /// <returns>The <see cref="SyncLogStoreInfo"/> information.</returns>
    internal SyncLogStoreInfo GetSyncLogStoreInfo(params string[] parameters)
    {
      string xPathQuery = "SyncLogStoreInfos/{0}";
      // Any count other than exactly one name throws ArgumentException.
      if (parameters.Length == 1)
        return (SyncLogStoreInfo)GetInfo(string.Format(xPathQuery, parameters));
      else
        throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
    }

    /// <summary>
    /// Gets the collection of <see cref="SyncLogStore"/> information from a <see cref="Definition.Models.ServerInfo"/> instance.
    /// </summary>
    /// <param name="parameters">currently not in use.</param>
    /// <exception cref="ArgumentException">The path to the <see cref="Definition.Models.ComponentBase"/> cannot be found or is not valid.</exception>
    internal SyncLogStoreInfos GetSyncLogStoreInfos(params string[] parameters)
    {
      string xPathQuery = "SyncLogStoreInfos";
      // Only the no-argument form is valid; the query has no placeholder, so the path resolved is
      // always "SyncLogStoreInfos".
      if (parameters.Length == 0)
        return (SyncLogStoreInfos)GetInfo(string.Format(xPathQuery, parameters));
      else
        throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
    }

    #endregion

    #region ISyncLogStoreInfoServices Members

    SyncLogStoreInfo ISyncLogStoreInfoServices.AddSyncLogStoreInfo(SyncLogStoreInfo newSyncLogStoreInfo)
    {
      // The new entry goes into the collection fetched here.
      return (SyncLogStoreInfo)AddInfo(GetSyncLogStoreInfos(), newSyncLogStoreInfo).Clone();
    }

    SyncLogStoreInfo ISyncLogStoreInfoServices.UpdateSyncLogStoreInfo(string name, SyncLogStoreInfo updatedSyncLogStoreInfo)
    {
      // Each by-name member resolves the entry at "SyncLogStoreInfos/<name>" first, so the base
      // operation acts on the stored entry and only its result is cloned.
      return (SyncLogStoreInfo)UpdateInfo(GetSyncLogStoreInfo(name), updatedSyncLogStoreInfo).Clone();
    }

    SyncLogStoreInfo ISyncLogStoreInfoServices.ReloadSyncLogStoreInfo(string name)
    {
      return (SyncLogStoreInfo)ReloadInfo(GetSyncLogStoreInfo(name)).Clone();
    }

    SyncLogStoreInfos ISyncLogStoreInfoServices.ReloadSyncLogStoreInfos()
    {
      return (SyncLogStoreInfos)ReloadInfos(GetSyncLogStoreInfos()).Clone();
    }

    SyncLogStoreInfo ISyncLogStoreInfoServices.RenameSyncLogStoreInfo(string name, string newName)
    {
      return (SyncLogStoreInfo)RenameInfo(GetSyncLogStoreInfo(name), newName).Clone();
    }

    SyncLogStoreInfos ISyncLogStoreInfoServices.DeleteSyncLogStoreInfo(string name)
    {
      // Delete returns its result as the collection type, not as the removed entry.
      return (SyncLogStoreInfos)DeleteInfo(GetSyncLogStoreInfo(name)).Clone();
    }

    SyncLogStoreInfo ISyncLogStoreInfoServices.GetSyncLogStoreInfo(string name)
    {
      return GetSyncLogStoreInfo(name).Clone();
    }

    SyncLogStoreInfos ISyncLogStoreInfoServices.GetSyncLogStoreInfos()
    {
      return GetSyncLogStoreInfos().Clone();
    }

    SyncLogStoreInfo ISyncLogStoreInfoServices.UnloadSyncLogStoreInfo(string name)
    {
      return (SyncLogStoreInfo)UnloadInfo(GetSyncLogStoreInfo(name)).Clone();
    }

    SyncLogStoreInfos ISyncLogStoreInfoServices.UnloadSyncLogStoreInfos()
    {
      return (SyncLogStoreInfos)UnloadInfos(GetSyncLogStoreInfos()).Clone();
    }

    SyncLogStoreBase ISyncLogStoreInfoServices.GetSyncLogStoreInstance(string name)
    {
      // Returned without Clone, because callers such as the sync log data copy need the actual
      // store object to read or write data through it.
      return (SyncLogStoreBase)GetInstance(GetSyncLogStoreInfo(name));
    }

    #endregion

    #region IInfoServices explicit

    void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
    {
      // The cast to LogLevel goes by underlying numeric value, so the two enums must stay aligned
      // value for value.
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
    /// These overloads carry no entry type and forward unchanged.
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
