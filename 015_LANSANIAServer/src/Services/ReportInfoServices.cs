using System;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Services.Common;
using System.Collections.Specialized;
using System.Reflection;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Services.Exceptions;


namespace LANSANIA.Server.Services
{
	/// <summary>
	/// Functionality of this server component.
	/// </summary>
	public class ReportInfoServices : MethodInfoServicesBase, IReportInfoServices, IInfoServices
	{
		/// <summary>
		/// Creates a new instance of the type.
		/// </summary>
		/// <param name="coreCollaborationServer">The <see cref="CoreCollaborationServer"/> containing this component.</param>
		public ReportInfoServices(CoreCollaborationServer coreCollaborationServer)
			: base(coreCollaborationServer) {}

		/// <summary>
		/// Do all modifications needed for reload, without saving things to configuration.
		/// </summary>
		/// <param name="documentBase">The <see cref="DocumentBase"/> to reload.</param>
		/// <param name="firstCreation">Indicates if this is the first time the document is created, or the document is reloaded.</param>
		/// <returns><see cref="DocumentBase"/> with reloads.</returns>
		internal override DocumentBase ReloadInfoWithoutSave(DocumentBase documentBase, bool firstCreation)
		{
			ReportInfo reportInfo = (ReportInfo)documentBase;

			// Integration methods are cleared before the base reload so that the base call starts
			// from an empty list and repopulates it, rather than appending to entries from the
			// previous load.
			reportInfo.IntegrationMethodInfos.Clear();

			// The base call may return a different document instance than the one passed in, so
			// the cast result is what gets returned, not the original reference.
			reportInfo = (ReportInfo)base.ReloadInfoWithoutSave(reportInfo, firstCreation);

			return reportInfo;
		}

		/// <summary>
		/// Validates if newDocumentBase is a valid configuration.
		/// </summary>
		/// <param name="documentCollectionBase">Container for documents to validate.</param>
		/// <param name="newDocumentBase">The <see cref="DocumentBase"/> to validate.</param>
		/// <returns />
		internal override void ValidateNewInfo(DocumentCollectionBase documentCollectionBase, LANSANIA.Server.Definition.Models.DocumentBase newDocumentBase)
		{
			ReportInfo reportInfo = (ReportInfo)newDocumentBase;

			// Base validation runs first, so its failures are reported before environment
			// references are checked.
			base.ValidateNewInfo(documentCollectionBase, newDocumentBase);

			string environmentApplicationName = reportInfo.EnvironmentApplicationName;
			string environmentEntityName = reportInfo.EnvironmentEntityName;

			CollaborationInfo collaborationInfo;

			// The environment application is looked up in the collaboration that owns the
			// collection, so a report can only reference applications defined alongside it.
			collaborationInfo = (CollaborationInfo)documentCollectionBase.GetParent(typeof(CollaborationInfo));

			// A name missing from the collection gives null here, which is turned into a
			// ConfigurationException naming the offending property.
			ApplicationInfo environmentApplicationInfo = collaborationInfo.ApplicationInfos[environmentApplicationName];
			if (environmentApplicationInfo == null)
				throw new ConfigurationException(ComponentType.ReportInfo, newDocumentBase.Name, "EnvironmentApplicationName", "Type environment application '" + environmentApplicationName + "' could not be resolved.");

			// The entity is resolved inside the environment application already found, so both
			// names must match as a pair.
			EntityInfo environmentEntityInfo = environmentApplicationInfo.EntityInfos[environmentEntityName];
			if (environmentEntityInfo == null)
				throw new ConfigurationException(ComponentType.ReportInfo, newDocumentBase.Name, "EnvironmentEntityName", "Type environment entity '" + environmentEntityName + "' could not be resolved.");
		}

		/// <summary>
		/// Validates if updatedDocumentBase is a valid configuration.
		/// </summary>
		/// <param name="documentBase">Original report config. </param>
		/// <param name="updatedDocumentBase">Udpated report config.</param>
		/// <returns />
		internal override void ValidateUpdateInfo(DocumentBase documentBase, DocumentBase updatedDocumentBase)
		{
			ReportInfo reportInfo = (ReportInfo)updatedDocumentBase;

			base.ValidateUpdateInfo(documentBase, updatedDocumentBase);

			string environmentApplicationName = reportInfo.EnvironmentApplicationName;
			string environmentEntityName = reportInfo.EnvironmentEntityName;

			CollaborationInfo collaborationInfo;

			// The collaboration is taken from the original document, because the updated copy may
			// not be attached to the configuration tree.
			collaborationInfo = (CollaborationInfo)documentBase.GetParent(typeof(CollaborationInfo));

			ApplicationInfo environmentApplicationInfo = collaborationInfo.ApplicationInfos[environmentApplicationName];
			if (environmentApplicationInfo == null)
				throw new ConfigurationException(ComponentType.ReportInfo, documentBase.GetPath(".", "Name"), "EnvironmentApplicationName", "Type environment application '" + environmentApplicationName + "' could not be resolved.");

			EntityInfo environmentEntityInfo = environmentApplicationInfo.EntityInfos[environmentEntityName];
			if (environmentEntityInfo == null)
				throw new ConfigurationException(ComponentType.ReportInfo, documentBase.GetPath(".", "Name"), "EnvironmentEntityName", "Type environment entity '" + environmentEntityName + "' could not be resolved.");
		}


		/// <summary>
		/// Copy all properties from sourceDocument to targetDocument.
		/// </summary>
		/// <param name="targetDocument"><see cref="DocumentBase"/> to update with.</param>
		/// <param name="sourceDocument">Udpated <see cref="DocumentBase"/>.</param>
		/// <returns />
		internal override void MergeNewInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
		{
			ReportInfo reportInfo = (ReportInfo)targetDocument;
			ReportInfo updatedReportInfo = (ReportInfo)sourceDocument;

			base.MergeNewInfo(targetDocument, sourceDocument);

			reportInfo.EnvironmentApplicationName = updatedReportInfo.EnvironmentApplicationName;
			reportInfo.EnvironmentEntityName = updatedReportInfo.EnvironmentEntityName;
		}

		/// <summary>
		/// Copy all properties from sourceDocument to targetDocument.
		/// </summary>
		/// <param name="targetDocument"><see cref="DocumentBase"/> to update with.</param>
		/// <param name="sourceDocument">Udpated <see cref="DocumentBase"/>.</param>
		/// <returns />
		internal override void MergeUpdateInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
		{
			ReportInfo reportInfo = (ReportInfo)targetDocument;
			ReportInfo updatedReportInfo = (ReportInfo)sourceDocument;

			base.MergeUpdateInfo(targetDocument, sourceDocument);

			// The old value is recorded in Changes before it is overwritten, so Changes holds
			// previous values keyed by property name.
			if (reportInfo.EnvironmentApplicationName != updatedReportInfo.EnvironmentApplicationName)
			{
				reportInfo.HasChanged = true;
				// Changes.Add is reached at most once per property per merge, because each
				// property has a single inequality check.
				reportInfo.Changes.Add("EnvironmentApplicationName", reportInfo.EnvironmentApplicationName);
				reportInfo.EnvironmentApplicationName = updatedReportInfo.EnvironmentApplicationName;
			}

			if (reportInfo.EnvironmentEntityName != updatedReportInfo.EnvironmentEntityName)
			{
				reportInfo.HasChanged = true;
				reportInfo.Changes.Add("EnvironmentEntityName", reportInfo.EnvironmentEntityName);
				reportInfo.EnvironmentEntityName = updatedReportInfo.EnvironmentEntityName;
			}
		}
		#region Validation

		/// <summary>
		/// Checks if the component info for the reportInfos exists
		/// </summary>
		/// <param name="parameters">The array of parameters to check against the xpath. [0] is for the ReportInfo</param>
		/// <returns>True if the component info exists</returns>
		internal override bool Contains(params string[] parameters)
		{
			string xPath = "ReportInfos/{0}";
			// Exactly one name is required; any other count returns false without querying, so the
			// format placeholder is never left unfilled.
			return parameters.Length == 1 && Contains(String.Format(xPath, parameters));
		}

		#endregion // Validation

		#region Get information

		/// <summary>
		/// Gets the component info for the reportInfos
		/// </summary>
		/// <param name="parameters">The array of parameters to check against the xpath. [0] is for the ReportInfo</param>
		/// <returns>The ReportInfo class</returns>
		internal ReportInfo GetReportInfo(params string[] parameters)
		{
			string xPath = "ReportInfos/{0}";
			// Exactly one name selects a single report, for example "Sales" gives the path
			// "ReportInfos/Sales"; any other count throws.
			if (parameters.Length == 1)
				return (ReportInfo)GetInfo(String.Format(xPath, parameters));
			else
				throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
		}

		/// <summary>
		/// Gets the component info for the reportInfos
		/// </summary>
		/// <param name="parameters">The array of parameters to check against the xpath. [0] is for the ReportInfo</param>
		/// <returns>The ReportInfos class</returns>
		internal ReportInfos GetReportInfos(params string[] parameters)
		{
			string xPath = "ReportInfos";
			// The collection path has no placeholder, so formatting leaves it as "ReportInfos" and
			// callers must pass no parameters.
			if (parameters.Length == 0)
				return (ReportInfos)GetInfo(String.Format(xPath, parameters));
			else
				throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
		}

		#endregion // Information

		/// <summary>
		/// Only types assignable to AisDocument are accepted as return values, including subclasses
		/// and implementing types.
		/// </summary>
		internal override bool ValidateReturnValue(Type parameterType)
		{
			// Check if the return value is this class or an interface that it implements or a lower level class
			if (!(typeof(LANSANIA.Adapter.Data.AisDocument).IsAssignableFrom(parameterType)))
				return false;

			else
				return true;

		}

		#region IReportInfoServices Members
		

		/// <summary>
		/// Add a report to a collaboration.	
		/// </summary>
		ReportInfo IReportInfoServices.AddReportInfo(ReportInfo newReportInfo)
		{
			// Each interface method returns a clone, so callers never hold the live configuration
			// object and cannot change it without going through these services.
			return (ReportInfo)AddInfo(GetReportInfos(), (DocumentBase)newReportInfo).Clone();
		}
		

		/// <summary>
		/// Update a report in a collaboration
		/// </summary>
		ReportInfo IReportInfoServices.UpdateReportInfo(string name, ReportInfo updatedReportInfo)
		{
			return (ReportInfo)UpdateInfo(GetReportInfo(name), updatedReportInfo).Clone();
		}
		

		/// <summary>
		/// Reloads a report from the configuration store.	
		/// </summary>
		ReportInfo IReportInfoServices.ReloadReportInfo(string name)
		{
			return (ReportInfo)ReloadInfo(GetReportInfo(name)).Clone();
		}


		/// <summary>
		/// Reloads reports from the configuration store.	
		/// </summary>
		ReportInfos IReportInfoServices.ReloadReportInfos()
		{
			return (ReportInfos)ReloadInfos(GetReportInfos()).Clone();
		}
		

		/// <summary>
		/// Rename a report.	
		/// </summary>
		ReportInfo IReportInfoServices.RenameReportInfo(string name, string newName)
		{
			return (ReportInfo)RenameInfo(GetReportInfo(name), newName).Clone();
		}
		

		/// <summary>
		/// Remove a report and its integration methods.
		/// </summary>
		ReportInfos IReportInfoServices.DeleteReportInfo(string name)
		{
			// Delete returns the remaining collection rather than the removed report.
			return (ReportInfos)DeleteInfo(GetReportInfo(name)).Clone();
		}


		/// <summary>
		/// Gets a <see cref="ReportInfo"/>.
		/// </summary>
		ReportInfo IReportInfoServices.GetReportInfo(string name)
		{
			return GetReportInfo(name).Clone();
		}


		/// <summary>
		/// Gets <see cref="ReportInfos"/> from the configuration.
		/// </summary>
		ReportInfos IReportInfoServices.GetReportInfos()
		{
			return GetReportInfos().Clone();
		}


		/// <summary>
		/// Unload a <see cref="ReportInfo"/> from the configuration.
		/// </summary>
		ReportInfo IReportInfoServices.UnloadReportInfo(string name)
		{
			return (ReportInfo)UnloadInfo(GetReportInfo(name)).Clone();
		}


		/// <summary>
		/// Unload <see cref="ReportInfos"/> from the configuration.
		/// </summary>
		/// <returns>List of unloaded ReportInfos.</returns>
		ReportInfos IReportInfoServices.UnloadReportInfos()
		{
			return (ReportInfos)UnloadInfos(GetReportInfos()).Clone();
		}

		#endregion // IReportInfoServices Members


		#region IReportServices Members

		/// <summary>
		/// Gets the instance.
		/// </summary>
		ReportBase IReportInfoServices.GetReportInstance(string name)
		{
			// The runtime instance is returned as is, without cloning, unlike the configuration
			// objects.
			return (ReportBase)GetInstance(GetReportInfo(name));
		}

		#endregion // IReportServices Members


		#region IConfigurationExportServices Members

		/// <summary>
		/// Import ReportInfos from file.
		/// </summary>
		void IReportInfoServices.ImportReports(string importFileName, NameValueCollection topLevelRenames)
		{
			// Imports go into the report collection; topLevelRenames supplies new names for
			// top-level items while they are imported.
			ImportInfos(GetReportInfos(), importFileName, topLevelRenames);
		}

		/// <summary>
		/// Validate if ReportInfos can be imported from file.
		/// </summary>
		bool IReportInfoServices.ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
		{
			return ValidateImportFile(GetReportInfos(), importFileName, out topLevelDisplayNames);
		}

		/// <summary>
		/// Export ReportInfos to file.
		/// </summary>
		void IReportInfoServices.ExportReports(string exportFileName)
		{
			ExportInfos(GetReportInfos(), exportFileName);
		}

		/// <summary>
		/// Export ReportInfo to file.
		/// </summary>
		void IReportInfoServices.ExportReport(string name, string exportFileName)
		{
			ExportInfo(GetReportInfo(name), exportFileName);
		}

		#endregion // IConfigurationExportServices Members

		#region IInfoServices Members

		/// <summary>
		/// The explicit IInfoServices members forward to the inherited logging overloads of the
		/// same shape, so callers reaching this class through the interface get the base behaviour.
		/// </summary>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
		{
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

		void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
		{
			AppendLogEntry(exception, message, path);
		}

		void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
		{
			AppendLogEntry(exception, message, path, attributes);
		}

		#endregion // IInfoServices Members
	}
}
