using System;
using LANSANIA.Diagnostics.Logging;
using System.Collections.Specialized;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Services.Common;

namespace LANSANIA.Server.Services
{
	/// <summary>
	/// Provides management functionality related to process info components.
	/// </summary>
	public class ProcessInfoServices : InfoServicesBase, IProcessInfoServices, IInfoServices
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ProcessInfoServices"/> class.
		/// </summary>
		/// <param name="coreCollaborationServer">Reference to the collaboration server.</param>
		public ProcessInfoServices(CoreCollaborationServer coreCollaborationServer) : base(coreCollaborationServer)
		{
		}

		#endregion

		#region Functions (overridden with names specific for type)

		/// <summary>
		/// Determines whether process info components are available at a specified path.
		/// </summary>
		/// <param name="parameters">An array with path query string parameters.</param>
		/// <returns>True of false depending on whether the process infos could be found.</returns>
		internal override bool Contains(params string[] parameters)
		{
			// The string[] becomes string.Format's argument array, so { "Load" } yields
			// "ProcessInfos/Load". A count other than one returns false without any lookup.
			string path = "ProcessInfos/{0}";
			return (parameters.Length == 1 && Contains(string.Format(path, parameters)));
		}

		/// <summary>
		/// Retrieves a particular process info component by its path.
		/// </summary>
		/// <param name="parameters">An array with path query string parameters.</param>
		/// <returns>A reference to process info component.</returns>
		internal ProcessInfo GetProcessInfo(params string[] parameters)
		{
			// Only a single name is accepted. Any other count throws ArgumentException instead of
			// returning null.
			string path = "ProcessInfos/{0}";
			if (parameters.Length == 1)
			{
				return (ProcessInfo) GetInfo(string.Format(path, parameters));
			}
			throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
		}

		/// <summary>
		/// Retrieves a collection of all process infos.
		/// </summary>
		/// <param name="parameters">An array with path query string parameters.</param>
		/// <returns>A reference to a collection with all process info components.</returns>
		internal ProcessInfos GetProcessInfos(params string[] parameters)
		{
			// There is no placeholder, so the formatted path is always "ProcessInfos", and any
			// parameter is rejected.
			string path = "ProcessInfos";
			if (parameters.Length == 0)
			{
				return (ProcessInfos) GetInfo(string.Format(path, parameters));
			}
			throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
		}

		#endregion

		#region Functions (overridden)

		/// <summary>
		/// Gets a process info integration method info services object that are part of the current process info services collection.
		/// </summary>
		/// <returns>The child process info integration method info services object.</returns>
		protected override IntegrationMethodInfoServices GetIntegrationMethodInfoServices()
		{
			// Process infos use the server's process-specific integration method services rather
			// than a shared instance.
			return coreCollaborationServer.ProcessIntegrationMethodInfoServices;
		}

		#endregion

		#region Functions (interface implementations)

		#region IProcessInfoServices Members

		/// <summary>
		/// Adds a new process info to the process info collection in the schema.
		/// </summary>
		/// <param name="newProcessInfo">Reference to the new process info to add.</param>
		/// <returns>A reference to the new process info as registered in the schema.</returns>
		ProcessInfo IProcessInfoServices.AddProcessInfo(ProcessInfo newProcessInfo)
		{
			// Unlike the schedule services, these members take no lock(this) and call the base
			// operations directly. There is also no scheduler to register with.
			return (ProcessInfo) AddInfo(GetProcessInfos(), newProcessInfo).Clone();
		}

		/// <summary>
		/// Updates an existing process info in the schema.
		/// </summary>
		/// <param name="name">Name of the existing process info that should be updated.</param>
		/// <param name="updatedProcessInfo">Reference to an updated version of the process info.</param>
		/// <returns>A reference to the updated process info as registered in the schema.</returns>
		ProcessInfo IProcessInfoServices.UpdateProcessInfo(string name, ProcessInfo updatedProcessInfo)
		{
			// The existing process is resolved by name first, so an unknown name fails before the
			// update runs.
			return (ProcessInfo) UpdateInfo(GetProcessInfo(name), updatedProcessInfo).Clone();
		}

		/// <summary>
		/// Reloads a particular process info.
		/// </summary>
		/// <param name="name">Name of the process info that should be reloaded.</param>
		/// <returns>A reference to the reloaded process info.</returns>
		ProcessInfo IProcessInfoServices.ReloadProcessInfo(string name)
		{
			return (ProcessInfo) ReloadInfo(GetProcessInfo(name)).Clone();
		}

		/// <summary>
		/// Reloads the process info collection.
		/// </summary>
		/// <returns>A reference to the reloaded process info collection.</returns>
		ProcessInfos IProcessInfoServices.ReloadProcessInfos()
		{
			return (ProcessInfos) ReloadInfos(GetProcessInfos()).Clone();
		}

		/// <summary>
		/// Renames an existing process info.
		/// </summary>
		/// <param name="name">Current name of the process info.</param>
		/// <param name="newName">New name of the process info.</param>
		/// <returns>A reference to the renamed process info.</returns>
		ProcessInfo IProcessInfoServices.RenameProcessInfo(string name, string newName)
		{
			return (ProcessInfo) RenameInfo(GetProcessInfo(name), newName).Clone();
		}

		/// <summary>
		/// Deletes an existing process info from the schema.
		/// </summary>
		/// <param name="name">Name of the process info to delete.</param>
		/// <returns>A collection with all remaining process info collections.</returns>
		ProcessInfos IProcessInfoServices.DeleteProcessInfo(string name)
		{
			// The remaining collection is cloned, so the caller gets a copy rather than the stored
			// collection.
			return (ProcessInfos) DeleteInfo(GetProcessInfo(name)).Clone();
		}
			
		/// <summary>
		/// Retrieves a particular process info.
		/// </summary>
		/// <param name="name">Name of the process info to retrieve.</param>
		/// <returns>A reference to the process info.</returns>
		ProcessInfo IProcessInfoServices.GetProcessInfo(string name)
		{
			// A clone is returned so callers cannot change the process held in the schema.
			return GetProcessInfo(name).Clone();
		}

		/// <summary>
		/// Retrieves the process info collection.
		/// </summary>
		/// <returns>A reference to a collection with all available process infos.</returns>
		ProcessInfos IProcessInfoServices.GetProcessInfos()
		{
			return GetProcessInfos().Clone();
		}

		/// <summary>
		/// Unloads a process info instance from memory.
		/// </summary>
		/// <param name="name">Name of the process info instance that should be unloaded.</param>
		/// <returns>A reference to the unloaded process info.</returns>
		ProcessInfo IProcessInfoServices.UnloadProcessInfo(string name)
		{
			return (ProcessInfo)UnloadInfo(GetProcessInfo(name)).Clone();
		}

		/// <summary>
		/// Unloads the process info collection from memory.
		/// </summary>
		/// <returns>A reference to the unloaded process info collection.</returns>
		ProcessInfos IProcessInfoServices.UnloadProcessInfos()
		{
			return (ProcessInfos)UnloadInfos(GetProcessInfos()).Clone();
		}

		/// <summary>
		/// Gets an instance of an implementation of a process.
		/// </summary>
		/// <param name="name">Name of the process to get an instance of.</param>
		/// <returns>The requested process instance.</returns>
		ProcessBase IProcessInfoServices.GetProcessInstance(string name)
		{
			// The instance comes straight from GetInstance and is returned without cloning, unlike
			// the info objects.
			return (ProcessBase) GetInstance(GetProcessInfo(name));
		}

		/// <summary>
		/// Imports a zipped set of info components.
		/// </summary>
		/// <param name="importFileName">Name of the file to import process infos from.</param>
		/// <param name="topLevelRenames">The renames of the top-level objects.</param>
		void IProcessInfoServices.ImportProcesses(string importFileName, NameValueCollection topLevelRenames)
		{
			// The topLevelRenames collection is passed through unchanged to the base import.
			ImportInfos(GetProcessInfos(), importFileName, topLevelRenames);
		}

		/// <summary>
		/// Validates the top-level object collection of an import file.
		/// </summary>
		/// <param name="importFileName">Name of the file to import process infos from.</param>
		/// <param name="topLevelDisplayNames">Array of the display names of the top-level objects.</param>
		bool IProcessInfoServices.ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
		{
			// The out parameter is filled by the base validation. The return value is true only
			// when no conflicts are found.
			return ValidateImportFile(GetProcessInfos(), importFileName, out topLevelDisplayNames);
		}

		/// <summary>
		/// Exports the process info definitions to an external file as XML.
		/// </summary>
		/// <param name="exportFileName">Name of the file to export process infos to.</param>
		void IProcessInfoServices.ExportProcesses(string exportFileName)
		{
			ExportInfos(GetProcessInfos(), exportFileName);
		}

		/// <summary>
		/// Exports a process info definition to an external file as XML.
		/// </summary>
		/// <param name="name">Name of the process info to export.</param>
		/// <param name="exportFileName">Name of the file to export the process info to.</param>
		void IProcessInfoServices.ExportProcess(string name, string exportFileName)
		{
			// An unknown name fails in the lookup before any export file is written.
			ExportInfo(GetProcessInfo(name), exportFileName);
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
			// The explicit IInfoServices members forward to the inherited overloads with identical
			// arguments.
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
