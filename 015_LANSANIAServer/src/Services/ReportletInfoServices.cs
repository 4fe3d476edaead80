/*
 * Resolves reportlet metadata inside an application and entity by building a slash-separated path
 * from the caller's names and fetching the node with the inherited GetInfo. The explicit
 * IReportletInfoServices members pick one of two lookups: three names address a single reportlet,
 * two address its whole collection. They then hand the result to the matching base-class operation
 * and clone what comes back, except GetReportletInstance. The IInfoServices logging members only
 * convert their arguments and forward them to the inherited AppendLogEntry overloads.
 */
namespace LANSANIA.Server.Services
{
	using System;
	using LANSANIA.Diagnostics.Logging;
	using System.Collections.Specialized;
    using LANSANIA.Adapter.Integration;
    using LANSANIA.Server.Core;
	using LANSANIA.Server.Definition.Models;
	using LANSANIA.Server.Definition.Services;
	using LANSANIA.Server.Definition.Services.Common;
	using LANSANIA.Server.Services.Common;
	
    /// <summary>
    /// Business rules for working with adapters
    /// </summary>
    public class ReportletInfoServices : MethodInfoServicesBase, IReportletInfoServices, IInfoServices
    {
        public ReportletInfoServices(CoreCollaborationServer coreCollaborationServer) : 
            base(coreCollaborationServer)
        {
        }
		
        /// <summary>
        /// The count check comes first, so any call without exactly three names returns false
        /// without a lookup. A string[] passes to string.Format as its object[] argument list, so
        /// ("Sales", "Order", "Monthly") gives
        /// "ApplicationInfos/Sales/EntityInfos/Order/ReportletInfos/Monthly".
        /// </summary>
        internal override bool Contains(params string[] parameters)
		{
            string path = "ApplicationInfos/{0}/EntityInfos/{1}/ReportletInfos/{2}";
			return parameters.Length == 3 && Contains(string.Format(path, parameters));
		}

        /// <summary>
        /// Addresses one reportlet and needs exactly three names: application, entity, reportlet.
        /// </summary>
        internal ReportletInfo GetReportletInfo(params string[] parameters)
		{
			string path = "ApplicationInfos/{0}/EntityInfos/{1}/ReportletInfos/{2}";
			// With any other count the method throws ArgumentException instead of looking anything
			// up.
			if (parameters.Length == 3)
				return (ReportletInfo) GetInfo(string.Format(path, parameters));

            throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
		}

        /// <summary>
        /// Addresses the reportlet collection of one entity and needs exactly two names; any other
        /// count throws ArgumentException.
        /// </summary>
        internal ReportletInfos GetReportletInfos(params string[] parameters)
		{
            string path = "ApplicationInfos/{0}/EntityInfos/{1}/ReportletInfos";
			if (parameters.Length == 2)
                return (ReportletInfos) GetInfo(string.Format(path, parameters));

            throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
		}

		/// <summary>
		/// Returns true only when the type is AisDocument or a type derived from it.
		/// </summary>
		internal override bool ValidateReturnValue(Type parameterType)
		{
			if (!typeof(LANSANIA.Adapter.Data.AisDocument).IsAssignableFrom(parameterType))
				return false;
			return true;
		}

        /// <summary>
        /// Adding resolves the parent collection from two names, while update, reload, rename,
        /// unload and delete resolve the single reportlet from three.
        /// </summary>
        ReportletInfo IReportletInfoServices.AddReportletInfo(string applicationName, string entityName, ReportletInfo newReportletInfo)
		{
			return (ReportletInfo) AddInfo(GetReportletInfos(applicationName, entityName), newReportletInfo).Clone();
		}

        ReportletInfo IReportletInfoServices.UpdateReportletInfo(string applicationName, string entityName, string name, ReportletInfo updatedReportletInfo)
		{
			return (ReportletInfo) UpdateInfo(GetReportletInfo(applicationName, entityName, name), updatedReportletInfo).Clone();
		}

        ReportletInfo IReportletInfoServices.ReloadReportletInfo(string applicationName, string entityName, string name)
		{
			return (ReportletInfo) ReloadInfo(GetReportletInfo(applicationName, entityName, name)).Clone();
		}

        ReportletInfos IReportletInfoServices.ReloadReportletInfos(string applicationName, string entityName)
		{
			return (ReportletInfos) ReloadInfos(GetReportletInfos(applicationName, entityName)).Clone();
		}

        ReportletInfo IReportletInfoServices.RenameReportletInfo(string applicationName, string entityName, string name, string newName)
		{
			return (ReportletInfo) RenameInfo(GetReportletInfo(applicationName, entityName, name), newName).Clone();
		}

        /// <summary>
        /// Deleting resolves the single reportlet but returns the result cast to the collection
        /// type ReportletInfos.
        /// </summary>
        ReportletInfos IReportletInfoServices.DeleteReportletInfo(string applicationName, string entityName, string name)
		{
			return (ReportletInfos) DeleteInfo(GetReportletInfo(applicationName, entityName, name)).Clone();
		}

        ReportletInfo IReportletInfoServices.GetReportletInfo(string applicationName, string entityName, string name)
		{
			return GetReportletInfo(applicationName, entityName, name).Clone();
		}

        ReportletInfos IReportletInfoServices.GetReportletInfos(string applicationName, string entityName)
		{
			return GetReportletInfos(applicationName, entityName).Clone();
		}

        ReportletInfo IReportletInfoServices.UnloadReportletInfo(string applicationName, string entityName, string name)
		{
			return (ReportletInfo) UnloadInfo(GetReportletInfo(applicationName, entityName, name)).Clone();
		}

        ReportletInfos IReportletInfoServices.UnloadReportletInfos(string applicationName, string entityName)
		{
			return (ReportletInfos) UnloadInfos(GetReportletInfos(applicationName, entityName)).Clone();
		}

        /// <summary>
        /// Unlike the info getters, the instance returned by GetInstance is cast and handed back
        /// without Clone.
        /// </summary>
        ReportletBase IReportletInfoServices.GetReportletInstance(string applicationName, string entityName, string name)
        {
            return (ReportletBase) GetInstance(GetReportletInfo(applicationName, entityName, name));
        }

        /// <summary>
        /// The target collection is resolved from two names, so an import always lands in one
        /// entity's reportlets.
        /// </summary>
        void IReportletInfoServices.ImportReportlets(string applicationName, string entityName, string importFileName, NameValueCollection topLevelRenames)
		{
			ImportInfos(GetReportletInfos(applicationName, entityName), importFileName, topLevelRenames);
		}

        /// <summary>
        /// The validation runs against the same two-name collection that ImportReportlets would
        /// fill, and hands the display names back through the out array.
        /// </summary>
        bool IReportletInfoServices.ValidateImportFile(string applicationName, string entityName, string importFileName, out string[] topLevelDisplayNames)
		{
			return ValidateImportFile(GetReportletInfos(applicationName, entityName), importFileName, out topLevelDisplayNames);
		}

        void IReportletInfoServices.ExportReportlets(string applicationName, string entityName, string exportFileName)
		{
			ExportInfos(GetReportletInfos(applicationName, entityName), exportFileName);
		}

        void IReportletInfoServices.ExportReportlet(string applicationName, string entityName, string name, string exportFileName)
		{
			ExportInfo(GetReportletInfo(applicationName, entityName, name), exportFileName);
		}

		/// <summary>
		/// The cast keeps the numeric value of the LogEntryType, so each entry type maps to the
		/// LogLevel with the same underlying number.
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

		/// <summary>
		/// Overloads that take an Exception first need no conversion and forward their arguments
		/// unchanged.
		/// </summary>
		void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
		{
			AppendLogEntry(exception, message, path);
		}

		void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
		{
			AppendLogEntry(exception, message, path, attributes);
		}
    }

}
