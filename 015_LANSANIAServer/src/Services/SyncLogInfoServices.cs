/*
 * Serves sync log definitions kept in one flat SyncLogInfos collection and addressed by name
 * alone, through ISyncLogInfoServices. Names become paths under SyncLogInfos that are resolved
 * through the inherited GetInfo. Each interface member hands the resolved node to the matching
 * InfoServicesBase operation and passes model results through Clone. Unlike query definitions,
 * there is no application, entity or association level.
 */
using System;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Core;

namespace LANSANIA.Server.Services
{
	public class SyncLogInfoServices : Common.InfoServicesBase, Definition.Services.ISyncLogInfoServices, Definition.Services.Common.IInfoServices
	{
		public SyncLogInfoServices(CoreCollaborationServer coreCollaborationServer) : base(coreCollaborationServer) { }

		/// <summary>
		/// Exactly one name is accepted. Example: ("Nightly") checks SyncLogInfos/Nightly, while
		/// zero or several names return false with no lookup.
		/// </summary>
		internal override bool Contains(params string[] parameters)
		{
			string syncLogInfo = "SyncLogInfos/{0}";

			return (parameters.Length == 1 && Contains(string.Format(syncLogInfo, parameters)));
		}

		/// <summary>
		/// One name resolves to SyncLogInfos/{name}, and the result is cast to SyncLogInfo. Any
		/// other count throws ArgumentException naming the parameter "path".
		/// </summary>
		internal Definition.Models.SyncLogInfo GetSyncLogInfo(params string[] parameters)
		{
			string syncLogInfo = "SyncLogInfos/{0}";

			if (parameters.Length == 1)
			{
				return (Definition.Models.SyncLogInfo)GetInfo(string.Format(syncLogInfo, parameters));
			}
			else
			{
				throw new ArgumentException(string.Concat("Component could not be found at '", parameters, "'."), "path");
			}
		}

		/// <summary>
		/// The template has no placeholder, so string.Format returns "SyncLogInfos" unchanged. Only
		/// a call with no arguments is allowed, and passing any argument throws.
		/// </summary>
		internal Definition.Models.SyncLogInfos GetSyncLogInfos(params string[] parameters)
		{
			string syncLogInfos = "SyncLogInfos";

			if (parameters.Length == 0)
			{
				return (Definition.Models.SyncLogInfos)GetInfo(string.Format(syncLogInfos, parameters));
			}
			else
			{
				throw new ArgumentException(string.Concat("Component could not be found at '", parameters, "'."), "path");
			}
		}

		/// <summary>
		/// New entries are added to the single flat collection, which is found with an
		/// argument-free GetSyncLogInfos call.
		/// </summary>
		Definition.Models.SyncLogInfo Definition.Services.ISyncLogInfoServices.AddSyncLogInfo(Definition.Models.SyncLogInfo newSyncLogInfo)
		{
			return (Definition.Models.SyncLogInfo)AddInfo(GetSyncLogInfos(), newSyncLogInfo).Clone();
		}

		Definition.Models.SyncLogInfo Definition.Services.ISyncLogInfoServices.UpdateSyncLogInfo(string name, Definition.Models.SyncLogInfo updatedSyncLogInfo)
		{
			return (Definition.Models.SyncLogInfo)UpdateInfo(GetSyncLogInfo(name), updatedSyncLogInfo).Clone();
		}

		Definition.Models.SyncLogInfo Definition.Services.ISyncLogInfoServices.ReloadSyncLogInfo(string name)
		{
			return (Definition.Models.SyncLogInfo)ReloadInfo(GetSyncLogInfo(name)).Clone();
		}

		Definition.Models.SyncLogInfos Definition.Services.ISyncLogInfoServices.ReloadSyncLogInfos()
		{
			return (Definition.Models.SyncLogInfos)ReloadInfos(GetSyncLogInfos()).Clone();
		}

		Definition.Models.SyncLogInfo Definition.Services.ISyncLogInfoServices.RenameSyncLogInfo(string name, string newName)
		{
			return (Definition.Models.SyncLogInfo)RenameInfo(GetSyncLogInfo(name), newName).Clone();
		}

		/// <summary>
		/// Deleting returns the parent SyncLogInfos rather than the removed item, hence the cast to
		/// the collection type.
		/// </summary>
		Definition.Models.SyncLogInfos Definition.Services.ISyncLogInfoServices.DeleteSyncLogInfo(string name)
		{
			return (Definition.Models.SyncLogInfos)DeleteInfo(GetSyncLogInfo(name)).Clone();
		}

		Definition.Models.SyncLogInfo Definition.Services.ISyncLogInfoServices.GetSyncLogInfo(string name)
		{
			return GetSyncLogInfo(name).Clone();
		}

		Definition.Models.SyncLogInfos Definition.Services.ISyncLogInfoServices.GetSyncLogInfos()
		{
			return GetSyncLogInfos().Clone();
		}

		Definition.Models.SyncLogInfo Definition.Services.ISyncLogInfoServices.UnloadSyncLogInfo(string name)
		{
			return (Definition.Models.SyncLogInfo)UnloadInfo(GetSyncLogInfo(name)).Clone();
		}

		Definition.Models.SyncLogInfos Definition.Services.ISyncLogInfoServices.UnloadSyncLogInfos()
		{
			return (Definition.Models.SyncLogInfos)UnloadInfos(GetSyncLogInfos()).Clone();
		}

		/// <summary>
		/// The instance comes from GetInstance cast to SyncLogBase and, unlike the model results,
		/// is not passed through Clone.
		/// </summary>
		Adapter.Integration.Runtime.SyncLogBase Definition.Services.ISyncLogInfoServices.GetSyncLogInstance(string name)
		{
			return (Adapter.Integration.Runtime.SyncLogBase)GetInstance(GetSyncLogInfo(name));
		}

		#region IInfoServices サブセット メンバ

		/// <summary>
		/// Levels are converted by numeric cast, so LogEntryType and LogLevel have to share
		/// underlying values for the level to carry over correctly.
		/// </summary>
		void Definition.Services.Common.IInfoServices.AppendLogEntry(Adapter.Integration.LogEntryType logEntryType, string message, string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path);
		}

		void Definition.Services.Common.IInfoServices.AppendLogEntry(Adapter.Integration.LogEntryType logEntryType, string message, string path, System.Collections.Specialized.StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
		}

		void Definition.Services.Common.IInfoServices.AppendLogEntry(Adapter.Integration.LogEntryType logEntryType, string message, Exception exception, string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path);
		}

		void Definition.Services.Common.IInfoServices.AppendLogEntry(Adapter.Integration.LogEntryType logEntryType, string message, Exception exception, string path, System.Collections.Specialized.StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
		}

		void Definition.Services.Common.IInfoServices.AppendLogEntry(Exception exception, string message, string path)
		{
			AppendLogEntry(exception, message, path);
		}

		void Definition.Services.Common.IInfoServices.AppendLogEntry(Exception exception, string message, string path, System.Collections.Specialized.StringDictionary attributes)
		{
			AppendLogEntry(exception, message, path, attributes);
		}

		#endregion
	}
}
