/*
 * Journal infos are looked up by building a slash-separated path from an application name, an
 * entity name and, optionally, an association name, and then handing the resolved info or
 * collection to operations inherited from the base class. Those operations add, update, reload,
 * rename, delete, unload, import, export and create instances. The entity-level and
 * association-level interface members differ only in how many names go into the path, and most of
 * them return the Clone() of the base call's result. Integration methods pass validation when
 * their return type is assignable to IteratorBaseJournal and each parameter is either an
 * IJournalToken or accepted by the base rules. A method with no token parameter is logged as a
 * warning but not rejected. The IInfoServices logging members cast LogEntryType to LogLevel and
 * forward to the class's own logging.
 */
using System;
using System.Globalization;
using System.Collections.Specialized;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;

using LANSANIA.Server.Core;
using LANSANIA.Server.Services.Common;

using LANSANIA.Adapter.Integration;
using LANSANIA.Diagnostics.Logging;

namespace LANSANIA.Server.Services
{
	/// <summary>
	/// The JournalInfoServices class implements the services for managing journal infos of entities and associations.
	/// </summary>
	public class JournalInfoServices : MethodInfoServicesBase, IJournalInfoServices, IInfoServices
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the JournalInfoServices class.
		/// </summary>
		/// <param name="coreCollaborationServer">The reference to the underlying CoreCollaborationServer.</param>
		public JournalInfoServices(CoreCollaborationServer coreCollaborationServer)
			: base(coreCollaborationServer)
		{
		}
		#endregion


		/// <summary>
		/// The number of names picks the template: 3 names give an entity journal path, 4 names
		/// give an association journal path, and any other count returns false without a lookup.
		/// For example, ("App","Customer","Audit") becomes
		/// "ApplicationInfos/App/EntityInfos/Customer/JournalInfos/Audit".
		/// </summary>
		internal override bool Contains(params string[] parameters)
		{
			// Despite their names, these are composite format templates, not regular expressions;
			// each {n} is filled by position from parameters.
			const string regexp1 = "ApplicationInfos/{0}/EntityInfos/{1}/JournalInfos/{2}";
			const string regexp2 = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/JournalInfos/{3}";

			// The string[] converts to object[] through array covariance, so its elements fill the
			// placeholders in order.
			if (parameters.Length == 3) return Contains(string.Format(regexp1, parameters));
			if (parameters.Length == 4) return Contains(string.Format(regexp2, parameters));
			return false;
		}

		/// <summary>
		/// Uses the same templates as Contains, but any count other than 3 or 4 throws an
		/// ArgumentException whose message joins the names with "/", so ("App","Order") reports
		/// 'App/Order'. The result of GetInfo is cast to JournalInfo and returned without Clone;
		/// the interface members below clone it where needed.
		/// </summary>
		internal JournalInfo GetJournalInfo(params string[] parameters)
		{
			const string regexp1 = "ApplicationInfos/{0}/EntityInfos/{1}/JournalInfos/{2}";
			const string regexp2 = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/JournalInfos/{3}";


			if (parameters.Length == 3) return (JournalInfo)GetInfo(string.Format(regexp1, parameters));
			if (parameters.Length == 4) return (JournalInfo)GetInfo(string.Format(regexp2, parameters));
			throw new ArgumentException("Component could not be found at '" + string.Join("/", parameters) + "'.", "path");
		}

		/// <summary>
		/// The collection paths end at "JournalInfos", so each count here is one less than in
		/// GetJournalInfo: 2 names select an entity's journals and 3 select an association's
		/// journals. For example, ("App","Customer","Orders") becomes
		/// "ApplicationInfos/App/EntityInfos/Customer/AssociationInfos/Orders/JournalInfos".
		/// </summary>
		internal JournalInfos GetJournalInfos(params string[] parameters)
		{
			const string regexp1 = "ApplicationInfos/{0}/EntityInfos/{1}/JournalInfos";
			const string regexp2 = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/JournalInfos";

			if (parameters.Length == 2) return (JournalInfos)GetInfo(string.Format(regexp1, parameters));
			if (parameters.Length == 3) return (JournalInfos)GetInfo(string.Format(regexp2, parameters));
			throw new ArgumentException("Component could not be found at '" + string.Join("/", parameters) + "'.", "path");
		}

		#region Internal Methods

		/// <summary>
		/// Validates the specified integration method.
		/// </summary>
		/// <param name="integrationMethodInfo">The integration method which has to be validated.</param>
		internal override bool ValidateIntegrationMethod(IntegrationMethodInfo integrationMethodInfo)
		{
			// Set only by non-return parameters assignable to IJournalToken; it affects only the
			// warning after the loop, never the result.
			bool tokenFound = false;
			foreach (IntegrationParameterInfo integrationParameterInfo in integrationMethodInfo.IntegrationParameterInfos)
			{
				// Type.GetType can return null when the name cannot be resolved, and
				// IsAssignableFrom(null) is false, so an unresolved return type fails the check in
				// ValidateReturnValue.
				System.Type parameterType = System.Type.GetType(integrationParameterInfo.TypeAssemblyQualifiedName);
				// A negative Position marks the return value, and every other position is a real
				// parameter. The first entry that fails ends the loop with false, so later entries
				// are not checked.
				if (integrationParameterInfo.Position < 0)
				{
					if (!ValidateReturnValue(parameterType)) return false;
				}
				else
				{
					if (!ValidateParameter(parameterType)) return false;
					if (typeof(IJournalToken).IsAssignableFrom(parameterType))
					{
						tokenFound = true;
					}
				}
			}
			if (!tokenFound)
			{
				// A missing token only logs a warning, and the method still validates as true. The
				// log path comes from the method info's "."-separated Name path.
				AppendLogEntry(LogLevel.Warning, string.Format(CultureInfo.InvariantCulture, "The journal method '{0}' does not provide a token implemented by IJournalToken.", integrationMethodInfo.Name), integrationMethodInfo.GetPath(".", "Name"));
			}
			return true;
		}

		/// <summary>
		/// This replaces the base rule for return values entirely: only types assignable to
		/// IteratorBaseJournal pass, and the base class is never consulted.
		/// </summary>
		internal override bool ValidateReturnValue(System.Type parameterType)
		{
			if (!typeof(IteratorBaseJournal).IsAssignableFrom(parameterType)) return false;
			return true;
		}

		internal override bool ValidateParameter(System.Type parameterType)
		{
			// Token types are accepted here before the base rules run, so a token type passes even
			// when base.ValidateParameter would reject it.
			if (typeof(IJournalToken).IsAssignableFrom(parameterType)) return true;
			return base.ValidateParameter(parameterType);
		}

		#endregion

		#region IJournalInfoServices Members

		/// <summary>
		/// Entity-level members resolve two names to the journal collection, or three names to a
		/// single journal, and pass the result to the matching inherited operation. AddInfo
		/// receives the collection so the new journal is added under it.
		/// </summary>
		JournalInfo IJournalInfoServices.AddJournalInfo(string applicationName, string entityName, JournalInfo newJournalInfo)
		{
			return (JournalInfo)this.AddInfo(this.GetJournalInfos(applicationName, entityName), newJournalInfo).Clone();
		}

		JournalInfo IJournalInfoServices.UpdateJournalInfo(string applicationName, string entityName, string name, JournalInfo updatedJournalInfo)
		{
			return (JournalInfo)this.UpdateInfo(this.GetJournalInfo(applicationName, entityName, name), updatedJournalInfo).Clone();
		}

		JournalInfo IJournalInfoServices.ReloadJournalInfo(string applicationName, string entityName, string name)
		{
			return (JournalInfo)this.ReloadInfo(this.GetJournalInfo(applicationName, entityName, name)).Clone();
		}

		JournalInfos IJournalInfoServices.ReloadJournalInfos(string applicationName, string entityName)
		{
			return (JournalInfos)this.ReloadInfos(this.GetJournalInfos(applicationName, entityName)).Clone();
		}

		JournalInfo IJournalInfoServices.RenameJournalInfo(string applicationName, string entityName, string name, string newName)
		{
			return (JournalInfo)this.RenameInfo(this.GetJournalInfo(applicationName, entityName, name), newName).Clone();
		}

		/// <summary>
		/// DeleteInfo's result is cast to JournalInfos, so the caller receives a collection rather
		/// than the deleted JournalInfo.
		/// </summary>
		JournalInfos IJournalInfoServices.DeleteJournalInfo(string applicationName, string entityName, string name)
		{
			return (JournalInfos)this.DeleteInfo(this.GetJournalInfo(applicationName, entityName, name)).Clone();
		}

		JournalInfo IJournalInfoServices.GetJournalInfo(string applicationName, string entityName, string name)
		{
			return this.GetJournalInfo(applicationName, entityName, name).Clone();
		}

		JournalInfos IJournalInfoServices.GetJournalInfos(string applicationName, string entityName)
		{
			return this.GetJournalInfos(applicationName, entityName).Clone();
		}

		JournalInfo IJournalInfoServices.UnloadJournalInfo(string applicationName, string entityName, string name)
		{
			return (JournalInfo)this.UnloadInfo(this.GetJournalInfo(applicationName, entityName, name)).Clone();
		}

		JournalInfos IJournalInfoServices.UnloadJournalInfos(string applicationName, string entityName)
		{
			return (JournalInfos)this.UnloadInfos(this.GetJournalInfos(applicationName, entityName)).Clone();
		}

		/// <summary>
		/// Unlike the lookup members, the journal instance from GetInstance is returned as is,
		/// without Clone.
		/// </summary>
		JournalBase IJournalInfoServices.GetJournalInstance(string applicationName, string entityName, string name)
		{
			return (JournalBase)this.GetInstance(this.GetJournalInfo(applicationName, entityName, name));
		}

		/// <summary>
		/// Import, import validation and export return nothing cloned. They pass the resolved
		/// collection or info together with a file name; validation returns its bool and the
		/// top-level display names through the out parameter.
		/// </summary>
		void IJournalInfoServices.ImportJournals(string applicationName, string entityName, string importFileName, NameValueCollection topLevelRenames)
		{
			this.ImportInfos(this.GetJournalInfos(applicationName, entityName), importFileName, topLevelRenames);
		}

		bool IJournalInfoServices.ValidateImportFile(string applicationName, string entityName, string importFileName, out string[] topLevelDisplayNames)
		{
			return this.ValidateImportFile(this.GetJournalInfos(applicationName, entityName), importFileName, out topLevelDisplayNames);
		}

		void IJournalInfoServices.ExportJournals(string applicationName, string entityName, string exportFileName)
		{
			this.ExportInfos(this.GetJournalInfos(applicationName, entityName), exportFileName);
		}

		void IJournalInfoServices.ExportJournal(string applicationName, string entityName, string name, string exportFileName)
		{
			this.ExportInfo(this.GetJournalInfo(applicationName, entityName, name), exportFileName);
		}

		#endregion

		#region IJournalInfoServices Members

		/// <summary>
		/// Association-level members add the association name, which makes GetJournalInfos receive
		/// three names and GetJournalInfo four, so both choose the AssociationInfos templates. For
		/// example, ("App","Customer","Orders","Audit") resolves to
		/// ".../AssociationInfos/Orders/JournalInfos/Audit".
		/// </summary>
		JournalInfo IJournalInfoServices.AddJournalInfo(string applicationName, string entityName, string associationName, JournalInfo newJournalInfo)
		{
			return (JournalInfo)this.AddInfo(this.GetJournalInfos(applicationName, entityName, associationName), newJournalInfo).Clone();
		}

		JournalInfo IJournalInfoServices.UpdateJournalInfo(string applicationName, string entityName, string associationName, string name, JournalInfo updatedJournalInfo)
		{
			return (JournalInfo)this.UpdateInfo(this.GetJournalInfo(applicationName, entityName, associationName, name), updatedJournalInfo).Clone();
		}

		JournalInfo IJournalInfoServices.ReloadJournalInfo(string applicationName, string entityName, string associationName, string name)
		{
			return (JournalInfo)this.ReloadInfo(this.GetJournalInfo(applicationName, entityName, associationName, name)).Clone();
		}

		JournalInfos IJournalInfoServices.ReloadJournalInfos(string applicationName, string entityName, string associationName)
		{
			return (JournalInfos)this.ReloadInfos(this.GetJournalInfos(applicationName, entityName, associationName)).Clone();
		}

		JournalInfo IJournalInfoServices.RenameJournalInfo(string applicationName, string entityName, string associationName, string name, string newName)
		{
			return (JournalInfo)this.RenameInfo(this.GetJournalInfo(applicationName, entityName, associationName, name), newName).Clone();
		}

		JournalInfos IJournalInfoServices.DeleteJournalInfo(string applicationName, string entityName, string associationName, string name)
		{
			// As in the entity-level delete, the result is cast to the JournalInfos collection,
			// not the removed item.
			return (JournalInfos)this.DeleteInfo(this.GetJournalInfo(applicationName, entityName, associationName, name)).Clone();
		}

		JournalInfo IJournalInfoServices.GetJournalInfo(string applicationName, string entityName, string associationName, string name)
		{
			return this.GetJournalInfo(applicationName, entityName, associationName, name).Clone();
		}

		JournalInfos IJournalInfoServices.GetJournalInfos(string applicationName, string entityName, string associationName)
		{
			return this.GetJournalInfos(applicationName, entityName, associationName).Clone();
		}

		JournalInfo IJournalInfoServices.UnloadJournalInfo(string applicationName, string entityName, string associationName, string name)
		{
			return (JournalInfo)this.UnloadInfo(this.GetJournalInfo(applicationName, entityName, associationName, name)).Clone();
		}

		JournalInfos IJournalInfoServices.UnloadJournalInfos(string applicationName, string entityName, string associationName)
		{
			return (JournalInfos)this.UnloadInfos(this.GetJournalInfos(applicationName, entityName, associationName)).Clone();
		}

		JournalBase IJournalInfoServices.GetJournalInstance(string applicationName, string entityName, string associationName, string name)
		{
			return (JournalBase)this.GetInstance(this.GetJournalInfo(applicationName, entityName, associationName, name));
		}

		void IJournalInfoServices.ImportJournals(string applicationName, string entityName, string associationName, string importFileName, NameValueCollection topLevelRenames)
		{
			this.ImportInfos(this.GetJournalInfos(applicationName, entityName, associationName), importFileName, topLevelRenames);
		}

		bool IJournalInfoServices.ValidateImportFile(string applicationName, string entityName, string associationName, string importFileName, out string[] topLevelDisplayNames)
		{
			return this.ValidateImportFile(this.GetJournalInfos(applicationName, entityName, associationName), importFileName, out topLevelDisplayNames);
		}

		void IJournalInfoServices.ExportJournals(string applicationName, string entityName, string associationName, string exportFileName)
		{
			this.ExportInfos(this.GetJournalInfos(applicationName, entityName, associationName), exportFileName);
		}

		void IJournalInfoServices.ExportJournal(string applicationName, string entityName, string associationName, string name, string exportFileName)
		{
			this.ExportInfo(this.GetJournalInfo(applicationName, entityName, associationName, name), exportFileName);
		}

		#endregion

		#region IInfoServices Members
		/// <summary>
		/// The enum cast maps by underlying integer value, so each LogEntryType member becomes the
		/// LogLevel with the same numeric value.
		/// </summary>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
		{
			this.AppendLogEntry((LogLevel)logEntryType, message, path);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path, StringDictionary attributes)
		{
			this.AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path)
		{
			this.AppendLogEntry((LogLevel)logEntryType, message, exception, path);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path, StringDictionary attributes)
		{
			this.AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
		}

		void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
		{
			// Explicit interface members cannot be reached through a class-typed this, so this
			// call binds to a logging method on the class itself rather than back into this
			// method.
			this.AppendLogEntry(exception, message, path);
		}

		void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
		{
			this.AppendLogEntry(exception, message, path, attributes);
		}
		#endregion
	}
}
