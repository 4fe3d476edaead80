using System;
using LANSANIA.Diagnostics.Logging;
using System.Collections.Specialized;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Services.Common;

namespace LANSANIA.Server.Services
{
	/// <summary>
	/// Provides management functionality related to schedule info components.
	/// </summary>
	public class ScheduleInfoServices : InfoServicesBase, IScheduleInfoServices, IInfoServices
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ScheduleInfoServices"/> class.
		/// </summary>
		/// <param name="coreCollaborationServer">Reference to the collaboration server.</param>
		public ScheduleInfoServices(CoreCollaborationServer coreCollaborationServer) : base(coreCollaborationServer)
		{
		}

		#endregion

		#region Functions (general)

		#region General service functions

		/// <summary>
		/// Adds a new info component to a collection.
		/// </summary>
		/// <param name="documentCollectionBase">Reference to the target collection.</param>
		/// <param name="newDocumentBase">The new info component.</param>
		/// <returns>A reference to the new info component.</returns>
		public override DocumentBase AddInfo(DocumentCollectionBase documentCollectionBase, DocumentBase newDocumentBase)
		{
			// The schema add happens under the lock, but registration with the scheduler happens
			// after the lock is released. If the base add throws, nothing has been registered.
			ScheduleInfo newScheduleInfo;
			// Add new schedule info component to schema
			lock (this)
			{
				newScheduleInfo = (ScheduleInfo) base.AddInfo(documentCollectionBase, newDocumentBase);
			}
			// Register the new schedule with the scheduler
			coreCollaborationServer.ScheduleServices.AddSchedule(newScheduleInfo);

			return newScheduleInfo;
		}

		/// <summary>
		/// Deletes an existing info component.
		/// </summary>
		/// <param name="documentBase">Reference to the component that must be deleted.</param>
		/// <returns>A collection with all remaining schedule infos.</returns>
		public override DocumentCollectionBase DeleteInfo(DocumentBase documentBase)
		{
			// Remove the schedule from the scheduler
			try
			{
				coreCollaborationServer.ScheduleServices.RemoveSchedule((ScheduleInfo) documentBase);
			}
			// Thrown only while the schedule is spooled; the end of that run finds it changed or gone.
			catch (ConfigurationException) {}
			DocumentCollectionBase documentCollectionBase;
			// Delete schedule info from schema
			lock (this)
			{
				documentCollectionBase = base.DeleteInfo(documentBase);
			}
			return documentCollectionBase;
		}

		/// <summary>
		/// Updates an existing info component with a new version.
		/// </summary>
		/// <param name="documentBase">Reference to the current component.</param>
		/// <param name="updatedDocumentBase">The new version of the component.</param>
		/// <returns>A reference to the updated info component.</returns>
		public override DocumentBase UpdateInfo(DocumentBase documentBase, DocumentBase updatedDocumentBase)
		{
			// Remove the current version of the schedule from the scheduler
			try
			{
				coreCollaborationServer.ScheduleServices.RemoveSchedule((ScheduleInfo) documentBase);
			}
			// Thrown only while the schedule is spooled; the end of that run finds it changed or gone.
			catch (ConfigurationException) {}
			ScheduleInfo updatedScheduleInfo;
			// Update schedule info in schema
			lock (this)
			{
				updatedScheduleInfo = (ScheduleInfo) base.UpdateInfo(documentBase, updatedDocumentBase);
			}
			// Register the schedule with the scheduler
			coreCollaborationServer.ScheduleServices.AddSchedule(updatedScheduleInfo);

			return updatedScheduleInfo;
		}

		/// <summary>
		/// Updates an existing info component with a new version.
		/// </summary>
		/// <param name="documentBase">Reference to the current component.</param>
		/// <param name="updatedDocumentBase">The new version of the component.</param>
		/// <returns>A reference to the updated info component.</returns>
		internal ScheduleInfo InternalUpdateInfo(DocumentBase documentBase, DocumentBase updatedDocumentBase)
		{
			// Unlike UpdateInfo, this version never unregisters or re-registers with the
			// scheduler. It is for changes that must not disturb the current registration.
			ScheduleInfo updatedScheduleInfo;
			// Update schedule info in schema
			lock (this)
			{
				updatedScheduleInfo = (ScheduleInfo) base.UpdateInfo(documentBase, updatedDocumentBase);
			}
			return updatedScheduleInfo;
		}
		#endregion

		#region Specific service functions

		/// <summary>
		/// Executes the schedule info.
		/// </summary>
		/// <param name="name">Name of the schedule info to execute.</param>
		internal void ExecuteScheduleInfo(string name)
		{
			// An unknown name fails in the lookup before anything reaches the spooler. The spooler
			// is sent the stored instance, not a copy.
			ScheduleInfo scheduleInfo = GetScheduleInfo(name);
			coreCollaborationServer.ScheduleServices.SendToSpooler(scheduleInfo);
		}

		/// <summary>
		/// Breaks the schedule info.
		/// </summary>
		/// <param name="name">Name of the schedule info to break.</param>
		/// <returns>A reference to the updated schedule info.</returns>
		internal ScheduleInfo BreakScheduleInfo(string name)
		{
			// Remove the schedule from the scheduler
			try
			{
				// The lookup and unregistration run outside the lock. A schedule that was never
				// registered makes RemoveSchedule throw ConfigurationException, which is swallowed
				// because unregistered is exactly the end state this method wants.
				coreCollaborationServer.ScheduleServices.RemoveSchedule(GetScheduleInfo(name));
			}
			// Will be thrown if no schedule settings exist for the schedule info. But we can ignore it,
			// because the error is caused by a missing schedule settings object...which is the state
			// we want to see after this call has completed.
			catch (ConfigurationException) {}

			// The schedule is fetched again under the lock so the stored instance is modified even
			// if it was replaced between unregistering and this point.
			ScheduleInfo scheduleInfo;
			// Update schedule info in schema
			lock (this)
			{
				scheduleInfo = GetScheduleInfo(name);
				// Disabling it, clearing both execution times to DateTime.MinValue and saving mean
				// the stored schedule no longer claims a pending run. The scheduler registration
				// has already been removed above.
				scheduleInfo.Enabled = false;
				scheduleInfo.NextExecution = DateTime.MinValue;
				scheduleInfo.NextExecutionEnd = DateTime.MinValue;
				scheduleInfo.DateModified = DateTime.UtcNow;
				// Save runs inside the lock so no other locked change to the schema can interleave
				// with persisting this one.
				coreCollaborationServer.Save();
			}
			return scheduleInfo;
		}

		/// <summary>
		/// Updates the execution results of a particular schedule info.
		/// </summary>
		/// <param name="name">Name of the schedule info instance or warehouse pathname that specifies the instance.</param>
		/// <param name="lastExecution">Timestamp of the most recent execution of the schedule.</param>
		/// <param name="executionResult">Total execution result of the schedule as an integer.</param>
		/// <param name="processesExecuted">Number of process that were executed (only valid after the schedule has actually run).</param>
		/// <param name="processesNotExecuted">Number of processes that were not executed (only valid after the schedule has actually run).</param>
		/// <param name="processesFailed">Number of processes that could not be executed (only valid after the schedule has actually run).</param>
		/// <returns>A reference to the updated schedule info.</returns>
		internal ScheduleInfo UpdateExecutionResults(string name, DateTime lastExecution, int executionResult, int processesExecuted, int processesNotExecuted, int processesFailed)
		{
			ScheduleInfo updatedScheduleInfo;
			// Update schedule info in schema
			lock (this)
			{
				// Apply changes
				updatedScheduleInfo = GetScheduleInfo(name);
				// Only LastExecution and the counters come from the caller. NextExecution is left
				// untouched here.
				updatedScheduleInfo.LastExecution = lastExecution;
				// A schedule with Once recurrence has no further runs after this result, so it is
				// disabled. Any other recurrence keeps its Enabled state.
				if(updatedScheduleInfo.Recurrence == LANSANIA.Server.Definition.Models.ScheduleRecurrence.Once)				
				{
					updatedScheduleInfo.Enabled = false;
				}
				
				// regardless of the result, we still need to know how many executed
				updatedScheduleInfo.ExecutionResult = executionResult;
				updatedScheduleInfo.ProcessesNotExecuted = processesNotExecuted;
				updatedScheduleInfo.ProcessesExecuted = processesExecuted;
				updatedScheduleInfo.ProcessesFailed = processesFailed;
				updatedScheduleInfo.DateModified = DateTime.UtcNow;
				coreCollaborationServer.Save();
			}

			return updatedScheduleInfo;
		}

        #endregion
		#endregion

		#region Functions (overridden)

		/// <summary>
		/// Method to validate a new info component.
		/// </summary>
		/// <param name="documentCollectionBase">Reference to the target collection the new component will be added to.</param>
		/// <param name="newDocumentBase">Reference to the new component.</param>
		internal override void ValidateNewInfo(DocumentCollectionBase documentCollectionBase, DocumentBase newDocumentBase)
		{
			// Validations that are performed in the base info service class
			base.ValidateNewInfo(documentCollectionBase, newDocumentBase);
		}

		/// <summary>
		/// Method to validate an update of an existing info component.
		/// </summary>
		/// <param name="documentBase">Reference to the existing component.</param>
		/// <param name="updatedDocumentBase">Reference to the new version of the component.</param>
		internal override void ValidateUpdateInfo(DocumentBase documentBase, DocumentBase updatedDocumentBase)
		{
			// Validations that are performed in the base info service class
			base.ValidateUpdateInfo(documentBase, updatedDocumentBase);
		}

		/// <summary>
		/// Method to merge schedule info objects.
		/// </summary>
		/// <param name="targetDocument">Reference to the object the source should be merged into.</param>
		/// <param name="sourceDocument">Reference to the object that should be merged into the target.</param>
		internal override void MergeNewInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
		{
			// Cast document objects to their respective types
			ScheduleInfo targetScheduleInfo = (ScheduleInfo) targetDocument;
			// Both casts run before any merging, so a document of the wrong type throws
			// InvalidCastException while the target is still untouched.
			ScheduleInfo sourceScheduleInfo = (ScheduleInfo) sourceDocument;
			// Perform merging functionality performed by the base info service class
			base.MergeNewInfo(targetDocument, sourceDocument);
			// Copy schedule info specific settings from the source to the target (e.g. recurrence, processes list, schedule options)
			targetScheduleInfo.Recurrence = sourceScheduleInfo.Recurrence;
			targetScheduleInfo.Enabled = sourceScheduleInfo.Enabled;
			targetScheduleInfo.RunOnDays = sourceScheduleInfo.RunOnDays;
			targetScheduleInfo.StartTime = sourceScheduleInfo.StartTime;
			targetScheduleInfo.EndTime = sourceScheduleInfo.EndTime;
			targetScheduleInfo.PauseBetween = sourceScheduleInfo.PauseBetween;
			targetScheduleInfo.ContinueOnError = sourceScheduleInfo.ContinueOnError;
			targetScheduleInfo.RepeatOnError = sourceScheduleInfo.RepeatOnError;
			targetScheduleInfo.ScheduledManual = sourceScheduleInfo.ScheduledManual;
			// This assigns the source's ProcessesList to the target as a single value, so whatever
			// the property holds is shared rather than merged entry by entry.
			targetScheduleInfo.ProcessesList = sourceScheduleInfo.ProcessesList;
		}

		/// <summary>
		/// Method to merge schedule info object updates.
		/// </summary>
		/// <param name="targetDocument">Reference to the object the source should be merged into.</param>
		/// <param name="sourceDocument">Reference to the object that should be merged into the target.</param>
		internal override void MergeUpdateInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
		{
			// Cast document objects to their respective types
			ScheduleInfo targetScheduleInfo = (ScheduleInfo) targetDocument;
			// Both casts happen before the base merge, so a document of the wrong type fails
			// before the target has been changed.
			ScheduleInfo sourceScheduleInfo = (ScheduleInfo) sourceDocument;
			// Perform merging functionality performed by the base info service class
			base.MergeUpdateInfo(targetDocument, sourceDocument);
			// Perform checks for changes to schedule settings and update schedule setting info objects accordingly
			if (targetScheduleInfo.Recurrence != sourceScheduleInfo.Recurrence)
			{
				// HasChanged is only ever set to true here, never cleared, so a merge with no
				// differing settings leaves whatever state the base merge produced.
				targetScheduleInfo.HasChanged = true;
				targetScheduleInfo.Changes.Add("Recurrence", Convert.ToString(targetScheduleInfo.Recurrence));
				targetScheduleInfo.Recurrence = sourceScheduleInfo.Recurrence;
			}
			if (targetScheduleInfo.Enabled != sourceScheduleInfo.Enabled)
			{
				targetScheduleInfo.HasChanged = true;
				targetScheduleInfo.Changes.Add("Enabled", Convert.ToString(targetScheduleInfo.Enabled));
				targetScheduleInfo.Enabled = sourceScheduleInfo.Enabled;
			} 
			if (targetScheduleInfo.RunOnDays != sourceScheduleInfo.RunOnDays)
			{
				targetScheduleInfo.HasChanged = true;
				targetScheduleInfo.Changes.Add("RunOnDays", Convert.ToString(targetScheduleInfo.RunOnDays));
				targetScheduleInfo.RunOnDays = sourceScheduleInfo.RunOnDays;
			}
			if (targetScheduleInfo.StartTime != sourceScheduleInfo.StartTime)
			{
				targetScheduleInfo.HasChanged = true;
				targetScheduleInfo.Changes.Add("StartTime", Convert.ToString(targetScheduleInfo.StartTime));
				targetScheduleInfo.StartTime = sourceScheduleInfo.StartTime;
			}
			if (targetScheduleInfo.EndTime != sourceScheduleInfo.EndTime)
			{
				targetScheduleInfo.HasChanged = true;
				targetScheduleInfo.Changes.Add("EndTime", Convert.ToString(targetScheduleInfo.EndTime));
				targetScheduleInfo.EndTime = sourceScheduleInfo.EndTime;
			}
			if (targetScheduleInfo.PauseBetween != sourceScheduleInfo.PauseBetween)
			{
				targetScheduleInfo.HasChanged = true;
				targetScheduleInfo.Changes.Add("PauseBetween", Convert.ToString(targetScheduleInfo.PauseBetween));
				targetScheduleInfo.PauseBetween = sourceScheduleInfo.PauseBetween;
			}
			if (targetScheduleInfo.ContinueOnError != sourceScheduleInfo.ContinueOnError)
			{
				targetScheduleInfo.HasChanged = true;
				targetScheduleInfo.Changes.Add("ContinueOnError", Convert.ToString(targetScheduleInfo.ContinueOnError));
				targetScheduleInfo.ContinueOnError = sourceScheduleInfo.ContinueOnError;
			}
			if (targetScheduleInfo.RepeatOnError != sourceScheduleInfo.RepeatOnError)
			{
				targetScheduleInfo.HasChanged = true;
				targetScheduleInfo.Changes.Add("RepeatOnError", Convert.ToString(targetScheduleInfo.RepeatOnError));
				targetScheduleInfo.RepeatOnError = sourceScheduleInfo.RepeatOnError;
			}
			if (targetScheduleInfo.ScheduledManual != sourceScheduleInfo.ScheduledManual)
			{
				targetScheduleInfo.HasChanged = true;
				targetScheduleInfo.Changes.Add("ScheduledManual", Convert.ToString(targetScheduleInfo.ScheduledManual));
				targetScheduleInfo.ScheduledManual = sourceScheduleInfo.ScheduledManual;
			}
			// The != on ProcessesList is the type's own equality operator. Unlike the other
			// settings, the old value is stored as is, without Convert.ToString.
			if (targetScheduleInfo.ProcessesList != sourceScheduleInfo.ProcessesList)
			{
				targetScheduleInfo.HasChanged = true;
				targetScheduleInfo.Changes.Add("ProcessesList", targetScheduleInfo.ProcessesList);
				targetScheduleInfo.ProcessesList = sourceScheduleInfo.ProcessesList;
			}
		}

		#endregion
		#region Functions (overridden with names specific for type)

		/// <summary>
		/// Determines whether schedule info components are available at a specified path.
		/// </summary>
		/// <param name="parameters">An array with path query string parameters.</param>
		/// <returns>True of false depending on whether the schedule infos could be found.</returns>
		internal override bool Contains(params string[] parameters)
		{
			// The string[] is passed to string.Format as its object[] argument list, so {0} takes
			// the first element. For example, { "Nightly" } gives "ScheduleInfos/Nightly". Any
			// other count returns false without a lookup.
			string path = "ScheduleInfos/{0}";
			return (parameters.Length == 1 && Contains(string.Format(path, parameters)));
		}

		/// <summary>
		/// Retrieves a particular schedule info component by its path.
		/// </summary>
		/// <param name="parameters">An array with path query string parameters.</param>
		/// <returns>A reference to schedule info component.</returns>
		internal ScheduleInfo GetScheduleInfo(params string[] parameters)
		{
			// Exactly one parameter is accepted. Zero or more than one throws ArgumentException
			// rather than returning null.
			string path = "ScheduleInfos/{0}";
			if (parameters.Length == 1)
			{
				return (ScheduleInfo) GetInfo(string.Format(path, parameters));
			}
			throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
		}

		/// <summary>
		/// Retrieves a collection of all schedule infos.
		/// </summary>
		/// <param name="parameters">An array with path query string parameters.</param>
		/// <returns>A reference to a collection with all schedule info components.</returns>
		internal ScheduleInfos GetScheduleInfos(params string[] parameters)
		{
			// The path has no placeholder, so string.Format returns "ScheduleInfos" unchanged. Any
			// parameter at all is rejected.
			string path = "ScheduleInfos";
			if (parameters.Length == 0)
			{
				return (ScheduleInfos) GetInfo(string.Format(path, parameters));
			}
			throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
		}

		#endregion

		#region Functions (interface implementations)

		#region IScheduleInfoServices Members

		/// <summary>
		/// Adds a new schedule info to the schedule info collection in the schema.
		/// </summary>
		/// <param name="newScheduleInfo">Reference to the new schedule info to add.</param>
		/// <returns>A reference to the new schedule info as registered in the schema.</returns>
		ScheduleInfo IScheduleInfoServices.AddScheduleInfo(ScheduleInfo newScheduleInfo)
		{
			ScheduleInfo scheduleInfo;
			// Add new schedule info to the schema
			lock (this)
			{
				// The Monitor lock is reentrant, so AddInfo taking lock(this) again on the same
				// thread does not block. Returning a Clone keeps remote callers from holding the
				// stored instance.
				scheduleInfo = (ScheduleInfo) AddInfo(GetScheduleInfos(), newScheduleInfo).Clone();
			}
			return scheduleInfo;
		}

		/// <summary>
		/// Updates an existing schedule info in the schema.
		/// </summary>
		/// <param name="name">Name of the existing schedule info that should be updated.</param>
		/// <param name="updatedScheduleInfo">Reference to an updated version of the schedule info.</param>
		/// <returns>A reference to the updated schedule info as registered in the schema.</returns>
		ScheduleInfo IScheduleInfoServices.UpdateScheduleInfo(string name, ScheduleInfo updatedScheduleInfo)
		{
			ScheduleInfo scheduleInfo;
			// Update schedule info in the schema
			lock (this)
			{
				// The existing schedule is looked up inside the same lock as the update, so the
				// name resolves against the current schema state.
				scheduleInfo = (ScheduleInfo) UpdateInfo(GetScheduleInfo(name), updatedScheduleInfo).Clone();
			}
			return scheduleInfo;
		}

		/// <summary>
		/// Reloads a particular schedule info.
		/// </summary>
		/// <param name="name">Name of the schedule info that should be reloaded.</param>
		/// <returns>A reference to the reloaded schedule info.</returns>
		ScheduleInfo IScheduleInfoServices.ReloadScheduleInfo(string name)
		{
			ScheduleInfo scheduleInfo;
			// Reload schedule info instance
			lock (this)
			{
				// A clone is returned so the caller cannot change the reloaded instance held by
				// the schema.
				scheduleInfo = (ScheduleInfo) ReloadInfo(GetScheduleInfo(name)).Clone();
			}
			return scheduleInfo;
		}

		/// <summary>
		/// Reloads the schedule info collection.
		/// </summary>
		/// <returns>A reference to the reloaded schedule info collection.</returns>
		ScheduleInfos IScheduleInfoServices.ReloadScheduleInfos()
		{
			ScheduleInfos scheduleInfos;
			// Reload schedule info instance collection
			lock (this)
			{
				scheduleInfos = (ScheduleInfos) ReloadInfos(GetScheduleInfos()).Clone();
			}
			return scheduleInfos;
		}

		/// <summary>
		/// Renames an existing schedule info.
		/// </summary>
		/// <param name="name">Current name of the schedule info.</param>
		/// <param name="newName">New name of the schedule info.</param>
		/// <returns>A reference to the renamed schedule info.</returns>
		ScheduleInfo IScheduleInfoServices.RenameScheduleInfo(string name, string newName)
		{
			ScheduleInfo scheduleInfo;
			// Update schedule info name		
			lock (this)
			{
				// The renamed component is cloned while still under the lock, so the copy reflects
				// the state right after the rename.
				scheduleInfo = (ScheduleInfo) RenameInfo(GetScheduleInfo(name), newName).Clone();
			}
			return scheduleInfo;
		}

		/// <summary>
		/// Deletes an existing schedule info from the schema.
		/// </summary>
		/// <param name="name">Name of the schedule info to delete.</param>
		/// <returns>A collection with all remaining schedule info collections.</returns>
		ScheduleInfos IScheduleInfoServices.DeleteScheduleInfo(string name)
		{
			ScheduleInfos scheduleInfos;
			// Delete schedule info from the schema
			lock (this)
			{
				// DeleteInfo unregisters the schedule and removes it. The caller receives a copy
				// of the remaining collection.
				scheduleInfos = (ScheduleInfos) DeleteInfo(GetScheduleInfo(name)).Clone();
			}
			return scheduleInfos;
		}

		/// <summary>
		/// Retrieves a particular schedule info.
		/// </summary>
		/// <param name="name">Name of the schedule info to retrieve.</param>
		/// <returns>A reference to the schedule info.</returns>
		ScheduleInfo IScheduleInfoServices.GetScheduleInfo(string name)
		{
			ScheduleInfo scheduleInfo;
			// Retrieve schedule info from the schema
			lock (this)
			{
				// Reads also take the lock so the clone is never made while another locked method
				// is halfway through modifying the schedule.
				scheduleInfo = GetScheduleInfo(name).Clone();
			}
			return scheduleInfo;
		}

		/// <summary>
		/// Retrieves the schedule info collection.
		/// </summary>
		/// <returns>A reference to a collection with all available schedule infos.</returns>
		ScheduleInfos IScheduleInfoServices.GetScheduleInfos()
		{
			ScheduleInfos scheduleInfos;
			// Retrieve schedule info collection from the schema
			lock (this)
			{
				scheduleInfos = GetScheduleInfos().Clone();
			}
			return scheduleInfos;
		}

		/// <summary>
		/// Unloads a schedule info instance from memory.
		/// </summary>
		/// <param name="name">Name of the schedule info instance that should be unloaded.</param>
		/// <returns>A reference to the unloaded schedule info.</returns>
		ScheduleInfo IScheduleInfoServices.UnloadScheduleInfo(string name)
		{
			ScheduleInfo scheduleInfo;
			// Unload schedule info instance
			lock (this)
			{
				scheduleInfo = (ScheduleInfo) UnloadInfo(GetScheduleInfo(name)).Clone();
			}
			return scheduleInfo;
		}

		/// <summary>
		/// Unloads the schedule info collection from memory.
		/// </summary>
		/// <returns>A reference to the unloaded schedule info collection.</returns>
		ScheduleInfos IScheduleInfoServices.UnloadScheduleInfos()
		{
			ScheduleInfos scheduleInfos;
			// Unload schedule info instance
			lock (this)
			{
				scheduleInfos = (ScheduleInfos) UnloadInfos(GetScheduleInfos()).Clone();
			}
			return scheduleInfos;
		}

		/// <summary>
		/// Executes a particular schedule info.
		/// </summary>
		/// <param name="name">Name of the schedule info to execute.</param>
		void IScheduleInfoServices.ExecuteScheduleInfo(string name)
		{
			// Execute schedule info
			lock (this)
			{
				// ExecuteScheduleInfo is called under the lock, so the lookup and the hand-off to
				// the spooler happen without other locked changes interleaving.
				ExecuteScheduleInfo(name);
			}
		}

		/// <summary>
		/// Breaks the schedule info.
		/// </summary>
		/// <param name="name">Name of the schedule info to break.</param>
		/// <returns>A reference to the updated schedule info.</returns>
		ScheduleInfo IScheduleInfoServices.BreakScheduleInfo(string name)
		{
			ScheduleInfo scheduleInfo;
			// Break schedule info
			lock (this)
			{
				// BreakScheduleInfo takes the same lock again internally, which is allowed because
				// Monitor locks are reentrant.
				scheduleInfo = BreakScheduleInfo(name).Clone();
			}
			return scheduleInfo;
		}

		/// <summary>
		/// Imports a zipped set of info components.
		/// </summary>
		/// <param name="importFileName">Name of the file to import schedule infos from.</param>
		/// <param name="topLevelRenames">The renames of the top-level objects.</param>
		void IScheduleInfoServices.ImportSchedules(string importFileName, NameValueCollection topLevelRenames)
		{
			// Import runs without taking lock(this) here. Any synchronization is up to
			// ImportInfos.
			ImportInfos(GetScheduleInfos(), importFileName, topLevelRenames);
		}

		/// <summary>
		/// Validates the top-level object collection of an import file.
		/// </summary>
		/// <param name="importFileName">Name of the file to import schedule infos from.</param>
		/// <param name="topLevelDisplayNames">Array of the display names of the top-level objects.</param>
		/// <returns>True, if there are no conflicts, false if there are.</returns>
		bool IScheduleInfoServices.ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
		{
			bool result;
			// Validate the import file against the schedule info collection
			lock (this)
			{
				// Validation runs against the current collection under the lock, so the conflict
				// check sees one consistent state.
				result = ValidateImportFile(GetScheduleInfos(), importFileName, out topLevelDisplayNames);
			}
			return result;
		}

		/// <summary>
		/// Exports the schedule info definitions to an external file as XML.
		/// </summary>
		/// <param name="exportFileName">Name of the file to export schedule infos to.</param>
		void IScheduleInfoServices.ExportSchedules(string exportFileName)
		{
			// Export all schedule infos and zip them for download as XML
			lock (this)
			{
				// The whole collection is exported under the lock so no schedule changes partway
				// through the export.
				ExportInfos(GetScheduleInfos(), exportFileName);
			}
		}

		/// <summary>
		/// Exports a schedule info definition to an external file as XML.
		/// </summary>
		/// <param name="name">Name of the schedule info to export.</param>
		/// <param name="exportFileName">Name of the file to export the schedule info to.</param>
		void IScheduleInfoServices.ExportSchedule(string name, string exportFileName)
		{
			// Export selected schedule info and zip it for download as XML
			lock (this)
			{
				ExportInfo(GetScheduleInfo(name), exportFileName);
			}
		}
			
		#endregion

		#region IInfoServices Members

		/// <summary>
		/// Appends an entry to the Log provider with a specified log entry type, message and path.
		/// </summary>
		/// <param name="logEntryType">The type of the log entry to append.</param>
		/// <param name="message">The message of the log entry to append.</param>
		/// <param name="path">The path parameter of the log entry to append.</param>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
		{
			// The explicit interface members forward to the inherited overloads of the same
			// signature.
			AppendLogEntry((LogLevel)logEntryType, message, path);
		}

		/// <summary>
		/// Appends an entry to the Log provider with a specified log entry type, message, path and attribute collection.
		/// </summary>
		/// <param name="logEntryType">The type of the log entry to append.</param>
		/// <param name="message">The message of the log entry to append.</param>
		/// <param name="path">The path parameter of the log entry to append.</param>
		/// <param name="attributes">The attribute collection to append.</param>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path, StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
		}

		/// <summary>
		/// Appends an entry to the Log provider with a specified log entry type, message, exception and path.
		/// </summary>
		/// <param name="logEntryType">The type of the log entry to append.</param>
		/// <param name="message">The message of the log entry to append.</param>
		/// <param name="exception">An exception to log.</param>
		/// <param name="path">The path parameter of the log entry to append.</param>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path);
		}

		/// <summary>
		/// Appends an entry to the Log provider with a specified log entry type, message, path and attribute collection.
		/// </summary>
		/// <param name="logEntryType">The type of the log entry to append.</param>
		/// <param name="message">The message of the log entry to append.</param>
		/// <param name="exception">An exception to log.</param>
		/// <param name="path">The path parameter of the log entry to append.</param>
		/// <param name="attributes">The attribute collection to append.</param>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path, StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
		}

		/// <summary>
		/// Appends an entry to the Log provider with an error log entry type.
		/// </summary>
		/// <param name="exception">An exception to log.</param>
		/// <param name="message">The message of the log entry to append.</param>
		/// <param name="path">The path parameter of the log entry to append.</param>
		void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
		{
			AppendLogEntry(exception, message, path);
		}

		/// <summary>
		/// Appends an entry to the Log provider with an error log entry type.
		/// </summary>
		/// <param name="exception">An exception to log.</param>
		/// <param name="message">The message of the log entry to append.</param>
		/// <param name="path">The path parameter of the log entry to append.</param>
		/// <param name="attributes">The attribute collection to append.</param>
		void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
		{
			AppendLogEntry(exception, message, path, attributes);
		}

		#endregion

		#endregion

	}
}
