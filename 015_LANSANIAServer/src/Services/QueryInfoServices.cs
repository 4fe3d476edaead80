/*
 * Serves query definitions stored under an application and entity, either directly on the entity
 * or under one of its associations, through IQueryInfoServices. Each interface member turns its
 * names into a slash-separated path and resolves the stored QueryInfo or QueryInfos through the
 * inherited GetInfo. It then hands the result to the matching base operation, such as AddInfo,
 * RenameInfo or ExportInfos. Every operation comes in two overloads: application and entity for
 * entity-level queries, or application, entity and association for association-level ones. Model
 * results pass through Clone before they are returned, while GetQueryInstance returns the base's
 * instance cast to QueryBase.
 */
using System;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Core;

namespace LANSANIA.Server.Services
{
	public class QueryInfoServices : Common.MethodInfoServicesBase, Definition.Services.IQueryInfoServices, Definition.Services.Common.IInfoServices
	{
		public QueryInfoServices(CoreCollaborationServer coreCollaborationServer) : base(coreCollaborationServer) { }

		/// <summary>
		/// Picks the path template by argument count: three names address an entity query and four
		/// address an association query. Example: ("Crm", "Customer", "ByName") checks
		/// ApplicationInfos/Crm/EntityInfos/Customer/QueryInfos/ByName. Any other count yields
		/// false with no lookup, because &amp;&amp; short-circuits.
		/// </summary>
		internal override bool Contains(params string[] parameters)
		{
			string queryInfo = "ApplicationInfos/{0}/EntityInfos/{1}/QueryInfos/{2}";
			string associationQueryInfo = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/QueryInfos/{3}";

			return (parameters.Length == 3 && Contains(string.Format(queryInfo, parameters))) ||
				(parameters.Length == 4 && Contains(string.Format(associationQueryInfo, parameters)));
		}

		/// <summary>
		/// Uses the same templates and counts as Contains, but resolves the node and casts it to
		/// QueryInfo, so a node of another type makes the cast throw. Counts other than three or
		/// four throw ArgumentException naming the parameter "path".
		/// </summary>
		internal Definition.Models.QueryInfo GetQueryInfo(params string[] parameters)
		{
			string queryInfo = "ApplicationInfos/{0}/EntityInfos/{1}/QueryInfos/{2}";
			string associationQueryInfo = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/QueryInfos/{3}";

			if (parameters.Length == 3)
			{
				return (Definition.Models.QueryInfo)GetInfo(string.Format(queryInfo, parameters));
			}
			else if (parameters.Length == 4)
			{
				return (Definition.Models.QueryInfo)GetInfo(string.Format(associationQueryInfo, parameters));
			}
			else
			{
				throw new ArgumentException(string.Concat("Component could not be found at '", parameters, "'."), "path");
			}
		}

		/// <summary>
		/// Resolves the collection one level above GetQueryInfo: two names give the entity's
		/// QueryInfos and three give the association's. Example: ("Crm", "Customer", "Orders")
		/// gives ApplicationInfos/Crm/EntityInfos/Customer/AssociationInfos/Orders/QueryInfos.
		/// </summary>
		internal Definition.Models.QueryInfos GetQueryInfos(params string[] parameters)
		{
			string queryInfos = "ApplicationInfos/{0}/EntityInfos/{1}/QueryInfos";
			string associationQueryInfos = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/QueryInfos";

			if (parameters.Length == 2)
			{
				return (Definition.Models.QueryInfos)GetInfo(string.Format(queryInfos, parameters));
			}
			else if (parameters.Length == 3)
			{
				return (Definition.Models.QueryInfos)GetInfo(string.Format(associationQueryInfos, parameters));
			}
			else
			{
				throw new ArgumentException(string.Concat("Component could not be found at '", parameters, "'."), "path");
			}
		}

		/// <summary>
		/// Accepts a type only when it is assignable to IteratorBase, meaning IteratorBase itself
		/// or a type derived from it. Any other type returns false.
		/// </summary>
		internal override bool ValidateReturnValue(Type parameterType)
		{
			if (!typeof(Adapter.Integration.IteratorBase).IsAssignableFrom(parameterType))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// A new query is added to the collection rather than to a single node, so the lookup uses
		/// GetQueryInfos. The info returned by AddInfo is cloned before it goes back to the caller.
		/// </summary>
		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.AddQueryInfo(string applicationName, string entityName, Definition.Models.QueryInfo newQueryInfo)
		{
			return (Definition.Models.QueryInfo)AddInfo(GetQueryInfos(applicationName, entityName), newQueryInfo).Clone();
		}

		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.UpdateQueryInfo(string applicationName, string entityName, string name, Definition.Models.QueryInfo updatedQueryInfo)
		{
			// The existing node is looked up by its current name first, so an unknown name fails
			// inside GetQueryInfo before UpdateInfo runs.
			return (Definition.Models.QueryInfo)UpdateInfo(GetQueryInfo(applicationName, entityName, name), updatedQueryInfo).Clone();
		}

		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.ReloadQueryInfo(string applicationName, string entityName, string name)
		{
			return (Definition.Models.QueryInfo)ReloadInfo(GetQueryInfo(applicationName, entityName, name)).Clone();
		}

		Definition.Models.QueryInfos Definition.Services.IQueryInfoServices.ReloadQueryInfos(string applicationName, string entityName)
		{
			return (Definition.Models.QueryInfos)ReloadInfos(GetQueryInfos(applicationName, entityName)).Clone();
		}

		/// <summary>
		/// The node is found under its old name, and newName is passed only to RenameInfo.
		/// </summary>
		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.RenameQueryInfo(string applicationName, string entityName, string name, string newName)
		{
			return (Definition.Models.QueryInfo)RenameInfo(GetQueryInfo(applicationName, entityName, name), newName).Clone();
		}

		/// <summary>
		/// Deleting returns the parent QueryInfos rather than the removed item, hence the cast to
		/// the collection type.
		/// </summary>
		Definition.Models.QueryInfos Definition.Services.IQueryInfoServices.DeleteQueryInfo(string applicationName, string entityName, string name)
		{
			return (Definition.Models.QueryInfos)DeleteInfo(GetQueryInfo(applicationName, entityName, name)).Clone();
		}

		/// <summary>
		/// No cast is needed here because the internal GetQueryInfo is already typed and its Clone
		/// result is returned as a QueryInfo.
		/// </summary>
		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.GetQueryInfo(string applicationName, string entityName, string name)
		{
			return GetQueryInfo(applicationName, entityName, name).Clone();
		}

		Definition.Models.QueryInfos Definition.Services.IQueryInfoServices.GetQueryInfos(string applicationName, string entityName)
		{
			return GetQueryInfos(applicationName, entityName).Clone();
		}

		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.UnloadQueryInfo(string applicationName, string entityName, string name)
		{
			return (Definition.Models.QueryInfo)UnloadInfo(GetQueryInfo(applicationName, entityName, name)).Clone();
		}

		Definition.Models.QueryInfos Definition.Services.IQueryInfoServices.UnloadQueryInfos(string applicationName, string entityName)
		{
			return (Definition.Models.QueryInfos)UnloadInfos(GetQueryInfos(applicationName, entityName)).Clone();
		}

		/// <summary>
		/// The instance comes straight from GetInstance and, unlike the model results, is not
		/// passed through Clone.
		/// </summary>
		QueryBase Definition.Services.IQueryInfoServices.GetQueryInstance(string applicationName, string entityName, string name)
		{
			return (QueryBase)GetInstance(GetQueryInfo(applicationName, entityName, name));
		}

		/// <summary>
		/// Imports into the entity-level collection; topLevelRenames goes to ImportInfos unchanged.
		/// </summary>
		void Definition.Services.IQueryInfoServices.ImportQueries(string applicationName, string entityName, string importFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
		{
			ImportInfos(GetQueryInfos(applicationName, entityName), importFileName, topLevelRenames);
		}

		/// <summary>
		/// Validates against the same collection that ImportQueries would use; the top-level
		/// display names found in the file come back through the out parameter.
		/// </summary>
		bool Definition.Services.IQueryInfoServices.ValidateImportFile(string applicationName, string entityName, string importFileName, out string[] topLevelDisplayNames)
		{
			return ValidateImportFile(GetQueryInfos(applicationName, entityName), importFileName, out topLevelDisplayNames);
		}

		void Definition.Services.IQueryInfoServices.ExportQueries(string applicationName, string entityName, string exportFileName)
		{
			ExportInfos(GetQueryInfos(applicationName, entityName), exportFileName);
		}

		void Definition.Services.IQueryInfoServices.ExportQuery(string applicationName, string entityName, string name, string exportFileName)
		{
			ExportInfo(GetQueryInfo(applicationName, entityName, name), exportFileName);
		}

		/// <summary>
		/// The association-level overloads from here on mirror the entity-level ones above. The
		/// extra associationName moves every lookup to the four-name and three-name templates.
		/// </summary>
		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.AddQueryInfo(string applicationName, string entityName, string associationName, Definition.Models.QueryInfo newQueryInfo)
		{
			return (Definition.Models.QueryInfo)AddInfo(GetQueryInfos(applicationName, entityName, associationName), newQueryInfo).Clone();
		}

		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.UpdateQueryInfo(string applicationName, string entityName, string associationName, string name, Definition.Models.QueryInfo updatedQueryInfo)
		{
			return (Definition.Models.QueryInfo)UpdateInfo(GetQueryInfo(applicationName, entityName, associationName, name), updatedQueryInfo).Clone();
		}

		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.ReloadQueryInfo(string applicationName, string entityName, string associationName, string name)
		{
			return (Definition.Models.QueryInfo)ReloadInfo(GetQueryInfo(applicationName, entityName, associationName, name)).Clone();
		}

		Definition.Models.QueryInfos Definition.Services.IQueryInfoServices.ReloadQueryInfos(string applicationName, string entityName, string associationName)
		{
			return (Definition.Models.QueryInfos)ReloadInfos(GetQueryInfos(applicationName, entityName, associationName)).Clone();
		}

		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.RenameQueryInfo(string applicationName, string entityName, string associationName, string name, string newName)
		{
			return (Definition.Models.QueryInfo)RenameInfo(GetQueryInfo(applicationName, entityName, associationName, name), newName).Clone();
		}

		Definition.Models.QueryInfos Definition.Services.IQueryInfoServices.DeleteQueryInfo(string applicationName, string entityName, string associationName, string name)
		{
			return (Definition.Models.QueryInfos)DeleteInfo(GetQueryInfo(applicationName, entityName, associationName, name)).Clone();
		}

		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.GetQueryInfo(string applicationName, string entityName, string associationName, string name)
		{
			return GetQueryInfo(applicationName, entityName, associationName, name).Clone();
		}

		Definition.Models.QueryInfos Definition.Services.IQueryInfoServices.GetQueryInfos(string applicationName, string entityName, string associationName)
		{
			return GetQueryInfos(applicationName, entityName, associationName).Clone();
		}

		Definition.Models.QueryInfo Definition.Services.IQueryInfoServices.UnloadQueryInfo(string applicationName, string entityName, string associationName, string name)
		{
			return (Definition.Models.QueryInfo)UnloadInfo(GetQueryInfo(applicationName, entityName, associationName, name)).Clone();
		}

		Definition.Models.QueryInfos Definition.Services.IQueryInfoServices.UnloadQueryInfos(string applicationName, string entityName, string associationName)
		{
			return (Definition.Models.QueryInfos)UnloadInfos(GetQueryInfos(applicationName, entityName, associationName)).Clone();
		}

		QueryBase Definition.Services.IQueryInfoServices.GetQueryInstance(string applicationName, string entityName, string associationName, string name)
		{
			// As in the entity-level overload, the instance is cast to QueryBase and not cloned.
			return (QueryBase)GetInstance(GetQueryInfo(applicationName, entityName, associationName, name));
		}

		void Definition.Services.IQueryInfoServices.ImportQueries(string applicationName, string entityName, string associationName, string importFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
		{
			ImportInfos(GetQueryInfos(applicationName, entityName, associationName), importFileName, topLevelRenames);
		}

		bool Definition.Services.IQueryInfoServices.ValidateImportFile(string applicationName, string entityName, string associationName, string importFileName, out string[] topLevelDisplayNames)
		{
			return ValidateImportFile(GetQueryInfos(applicationName, entityName, associationName), importFileName, out topLevelDisplayNames);
		}

		void Definition.Services.IQueryInfoServices.ExportQueries(string applicationName, string entityName, string associationName, string exportFileName)
		{
			ExportInfos(GetQueryInfos(applicationName, entityName, associationName), exportFileName);
		}

		void Definition.Services.IQueryInfoServices.ExportQuery(string applicationName, string entityName, string associationName, string name, string exportFileName)
		{
			ExportInfo(GetQueryInfo(applicationName, entityName, associationName, name), exportFileName);
		}

		#region IInfoServices サブセット メンバ

		/// <summary>
		/// LogEntryType is converted to LogLevel by a plain numeric cast, so each level is chosen
		/// by matching underlying value rather than by name. The two enums therefore have to keep
		/// the same numbers.
		/// </summary>
		void Definition.Services.Common.IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path);
		}

		void Definition.Services.Common.IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path, System.Collections.Specialized.StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
		}

		void Definition.Services.Common.IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path);
		}

		void Definition.Services.Common.IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path, System.Collections.Specialized.StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
		}

		/// <summary>
		/// The exception-first overloads need no level conversion and pass straight to the base.
		/// </summary>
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
