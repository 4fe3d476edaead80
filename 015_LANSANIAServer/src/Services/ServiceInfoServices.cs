namespace LANSANIA.Server.Services
{
	using System;
	using LANSANIA.Diagnostics.Logging;
	using System.Collections.Specialized;

	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Types;
	using LANSANIA.Adapter.Integration;
	using LANSANIA.Server.Core;
	using LANSANIA.Server.Definition.Models;
	using LANSANIA.Server.Definition.Services;
	using LANSANIA.Server.Services.Common;
	using LANSANIA.Server.Definition.Services.Common;

	/// <summary>
	/// Implementation of the <see cref="IServiceInfoServices"/> interface.
	/// </summary>
	public class ServiceInfoServices : MethodInfoServicesBase, IServiceInfoServices, IInfoServices
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceInfoServices"/> class.
		/// </summary>
		/// <param name="coreCollaborationServer">The <see cref="CoreCollaborationServer"/> instance.</param>
		public ServiceInfoServices(CoreCollaborationServer coreCollaborationServer)
			: base(coreCollaborationServer)
		{
		}

		#region InfoServicesBase overrides

		/// <summary>
		/// Entity-level paths take three parts and association-level paths take four. Any other
		/// count returns false instead of throwing, so callers can probe without handling an
		/// exception.
		/// </summary>
		internal override bool Contains(params string[] parameters)
		{
			// localize patterns
			string servicePattern = @"ApplicationInfos/{0}/EntityInfos/{1}/ServiceInfos/{2}";
			// The entity and association patterns differ only by the AssociationInfos segment. The
			// number of parameters alone decides which one applies.
			string associationServicePattern = @"ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/ServiceInfos/{3}";

			// The string array fills the format placeholders in order. For example ("App", "Ent",
			// "Svc") becomes "ApplicationInfos/App/EntityInfos/Ent/ServiceInfos/Svc".
			if (parameters.Length == 3)
			{
				return
					Contains(
						string.Format(servicePattern, parameters));
			}
			else if (parameters.Length == 4)
			{
				// Four parts give the association form. For example ("App", "Ent", "Assoc", "Svc")
				// becomes
				// "ApplicationInfos/App/EntityInfos/Ent/AssociationInfos/Assoc/ServiceInfos/Svc".
				return
					Contains(
						string.Format(associationServicePattern, parameters));
			}
			// This return is reached for an empty array and for any count other than three or
			// four.
			return false;
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Return the <see cref="ServiceInfo"/> specified by the <paramref name="parameters"/> array.
		/// </summary>
		/// <param name="parameters">The parameter array containing identification information.</param>
		/// <returns>The <see cref="ServiceInfo"/> specified by the <paramref name="parameters"/> array.</returns>
		internal ServiceInfo GetServiceInfo(params string[] parameters)
		{
			// localize patterns
			string servicePattern = @"ApplicationInfos/{0}/EntityInfos/{1}/ServiceInfos/{2}";
			// These patterns must stay in step with the ones in Contains. Otherwise a path that
			// Contains reports as present could resolve to a different node here.
			string associationServicePattern = @"ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/ServiceInfos/{3}";

			// Three parts select a service directly under an entity.
			if (parameters.Length == 3)
			{
				// The cast throws if the node at this path is not a ServiceInfo, so the path must
				// end at a single service and not at a collection.
				return
					(ServiceInfo)GetInfo(
						string.Format(servicePattern, parameters));
			}
			else if (parameters.Length == 4)
			{
				// Four parts select a service under an association. The third part is the
				// association name.
				return
					(ServiceInfo)GetInfo(
						string.Format(associationServicePattern, parameters));
			}

			// Any other count throws instead of returning null. The message joins the given parts
			// with "/" and names "path" as the parameter, although the method has no parameter
			// with that name.
			throw new ArgumentException(@"Component could not be found at '" + string.Join("/", parameters) + @"'.", @"path");
		}

		/// <summary>
		/// Return the <see cref="ServiceInfos"/> specified by the <paramref name="parameters"/> array.
		/// </summary>
		/// <param name="parameters">The parameter array containing identification information.</param>
		/// <returns>The <see cref="ServiceInfos"/> specified by the <paramref name="parameters"/> array.</returns>
		internal ServiceInfos GetServiceInfos(params string[] parameters)
		{
			// localize patterns
			string servicePattern = @"ApplicationInfos/{0}/EntityInfos/{1}/ServiceInfos";
			// These collection paths stop at ServiceInfos, so they take one part fewer than the
			// single-service paths. That gives two parts for entity level and three for
			// association level.
			string associationServicePattern = @"ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/ServiceInfos";

			// Two parts (application, entity) address the collection of services on an entity.
			if (parameters.Length == 2)
			{
				// The cast requires the node at this path to be the ServiceInfos collection
				// itself.
				return
					(ServiceInfos)GetInfo(
						string.Format(servicePattern, parameters));
			}
			else if (parameters.Length == 3)
			{
				// Three parts (application, entity, association) address the collection of
				// services on an association.
				return
					(ServiceInfos)GetInfo(
						string.Format(associationServicePattern, parameters));
			}

			// Any other count, including an empty array, throws here with the same message form as
			// GetServiceInfo.
			throw new ArgumentException(@"Component could not be found at '" + string.Join("/", parameters) + @"'.", @"path");
		}

		#endregion

		#region MethodInfoServicesBase overrides
		
		/// <summary>
		/// Services may return nothing. Only this override accepts void, and every other return
		/// type still goes through the standard type check in the base class.
		/// </summary>
		internal override bool ValidateReturnValue(Type parameterType)
		{
			// check return type void
			if (typeof(void).Equals(parameterType))
			{
				// Type.GetType returns null for a type it cannot resolve, and
				// typeof(void).Equals(null) is false. An unresolved type therefore does not pass
				// here and still falls through to the base check.
				return true;
			}
			// Any return type other than void must be one of the standard AIS types or their plain
			// .NET counterparts.
			return base.ValidateReturnValue(parameterType);
		}

		#endregion

		#region IServiceInfoServices implementation

		/// <summary>
		/// Adds a <see cref="ServiceInfo"/> to the existing <see cref="ServiceInfos"/> in the specified
		/// <see cref="ApplicationInfo"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="newServiceInfo">The new <see cref="ServiceInfo"/>.</param>
		/// <returns>The new <see cref="ServiceInfo"/>.</returns>
		ServiceInfo IServiceInfoServices.AddServiceInfo(string applicationName, string entityName, ServiceInfo newServiceInfo)
		{
			// The new entry goes into the entity's collection. The caller receives the result of
			// Clone instead of the instance that AddInfo returns.
			return (ServiceInfo)
				AddInfo(GetServiceInfos(applicationName, entityName), newServiceInfo)
				.Clone();
		}

		/// <summary>
		/// Updates the specified <see cref="ServiceInfo"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to update.</param>
		/// <param name="updatedServiceInfo">The updated <see cref="ServiceInfo"/>.</param>
		/// <returns>The <see cref="ServiceInfo"/> that was passed as the <paramref name="updatedServiceInfo"/> parameter.</returns>
		ServiceInfo IServiceInfoServices.UpdateServiceInfo(string applicationName, string entityName, string name, ServiceInfo updatedServiceInfo)
		{
			// The entry is located by its current name before the update, so this call needs an
			// existing service at application/entity/name.
			return (ServiceInfo)
				UpdateInfo(
					GetServiceInfo(applicationName, entityName, name),
					updatedServiceInfo)
				.Clone();
		}

		/// <summary>
		/// Reloads the specified <see cref="ServiceInfo"/> and returns the reloaded <see cref="ServiceInfo"/> instance.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to reload.</param>
		/// <returns>The reloaded <see cref="ServiceInfo"/>.</returns>
		ServiceInfo IServiceInfoServices.ReloadServiceInfo(string applicationName, string entityName, string name)
		{
			// The lookup by name comes first, and the reload then works on the stored entry. The
			// caller gets the result of Clone.
			return (ServiceInfo)
				ReloadInfo(
					GetServiceInfo(applicationName, entityName, name))
				.Clone();
		}

		/// <summary>
		/// Reloads all <see cref="ServiceInfos"/> in the specified <see cref="ApplicationInfo"/> and returns the 
		/// reloaded <see cref="ServiceInfos"/> instance.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <returns>The reloaded <see cref="ServiceInfos"/>.</returns>
		ServiceInfos IServiceInfoServices.ReloadServiceInfos(string applicationName, string entityName)
		{
			// This reloads every service of the entity in one call, using the entity's whole
			// collection.
			return (ServiceInfos)
				ReloadInfos(
					GetServiceInfos(applicationName, entityName))
				.Clone();
		}

		/// <summary>
		/// Renames the specified <see cref="ServiceInfo"/> to another name.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="name">The current name of the <see cref="ServiceInfo"/>.</param>
		/// <param name="newName">The new name of the <see cref="ServiceInfo"/>.</param>
		/// <returns>The renamed <see cref="ServiceInfo"/> instance.</returns>
		ServiceInfo IServiceInfoServices.RenameServiceInfo(string applicationName, string entityName, string name, string newName)
		{
			// The service is found under its old name, and RenameInfo applies newName to it. The
			// caller gets the result of Clone of what RenameInfo returns.
			return (ServiceInfo)
				RenameInfo(
					GetServiceInfo(applicationName, entityName, name), 
					newName)
				.Clone();
		}

		/// <summary>
		/// Deletes the specified <see cref="ServiceInfo"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to delete.</param>
		/// <returns>The <see cref="ServiceInfos"/> where the <see cref="ServiceInfo"/> belongs to.</returns>
		ServiceInfos IServiceInfoServices.DeleteServiceInfo(string applicationName, string entityName, string name)
		{
			// This method returns the parent collection, not the deleted entry. The cast assumes
			// DeleteInfo hands back the ServiceInfos that held it.
			return (ServiceInfos)
				DeleteInfo(
					GetServiceInfo(applicationName, entityName, name))
				.Clone();
		}

		/// <summary>
		/// Returns the <see cref="ServiceInfo"/> having the specified name.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to return.</param>
		/// <returns>The <see cref="ServiceInfo"/> having the specified name.</returns>
		ServiceInfo IServiceInfoServices.GetServiceInfo(string applicationName, string entityName, string name)
		{
			// The caller receives the result of Clone and not the stored ServiceInfo returned by
			// the lookup.
			return GetServiceInfo(applicationName, entityName, name).Clone();
		}

		/// <summary>
		/// Returns all <see cref="ServiceInfos"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <returns>All <see cref="ServiceInfos"/>.</returns>
		ServiceInfos IServiceInfoServices.GetServiceInfos(string applicationName, string entityName)
		{
			// Like the single lookup, this returns the result of Clone instead of the stored
			// collection.
			return GetServiceInfos(applicationName, entityName).Clone();
		}

		/// <summary>
		/// Unloads the <see cref="ServiceBase"/> instance.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to unload.</param>
		/// <returns>The <see cref="ServiceBase"/> instance.</returns>
		ServiceInfo IServiceInfoServices.UnloadServiceInfo(string applicationName, string entityName, string name)
		{
			// The cast assumes UnloadInfo returns the ServiceInfo itself, even though the summary
			// speaks of the ServiceBase instance.
			return (ServiceInfo)
				UnloadInfo(
					GetServiceInfo(applicationName, entityName, name)
				).Clone();
		}

		/// <summary>
		/// Unloads all <see cref="ServiceBase"/> instances.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <returns>The <see cref="ServiceInfos"/> instance.</returns>
		ServiceInfos IServiceInfoServices.UnloadServiceInfos(string applicationName, string entityName)
		{
			// This unloads every service of the entity and returns the result of Clone of the
			// collection.
			return (ServiceInfos)
				UnloadInfos(
					GetServiceInfos(applicationName, entityName)
				).Clone();
		}

		/// <summary>
		/// Creates an instance of a service specified by the <paramref name="applicationName"/>,
		/// <paramref name="entityName"/> and <paramref name="name"/> parameters.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to instantiate.</param>
		/// <returns>The instance of the specified service..</returns>
		ServiceBase IServiceInfoServices.GetServiceInstance(string applicationName, string entityName, string name)
		{
			// Unlike the other operations, this result is not passed through Clone. The caller
			// gets exactly what GetInstance returns, cast to ServiceBase.
			return (ServiceBase)GetInstance(
				GetServiceInfo(applicationName, entityName, name));
		}

		/// <summary>
		/// Imports <see cref="ServiceInfos"/> from the configuration located in file <paramref name="importFileName"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="importFileName">Name of the file containing the service configurations to import.</param>
		/// <param name="topLevelRenames">A <see cref="NameValueCollection"/> describing all <see cref="ConfigurationModelBase"/> instances that should be explicitly renamed.</param>
		void IServiceInfoServices.ImportServices(string applicationName, string entityName, string importFileName, NameValueCollection topLevelRenames)
		{
			// The import targets the entity's existing ServiceInfos collection. topLevelRenames is
			// passed on unchanged, so the lookup must succeed before the file is read.
			ImportInfos(GetServiceInfos(applicationName, entityName), importFileName, topLevelRenames);
		}

		/// <summary>
		/// Validates an <see cref="ServiceInfos"/> import file.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="importFileName">Name of the file containing the service configurations to import.</param>
		/// <param name="topLevelDisplayNames">Names of all top level <see cref="ConfigurationModelBase"/> instances.</param>
		/// <returns>True of the import file can be loaded successfully, false, otherwise.</returns>
		bool IServiceInfoServices.ValidateImportFile(string applicationName, string entityName, string importFileName, out string[] topLevelDisplayNames)
		{
			// The out parameter is filled by the base ValidateImportFile for this entity's
			// collection.
			return ValidateImportFile(GetServiceInfos(applicationName, entityName), importFileName, out topLevelDisplayNames);
		}

		/// <summary>
		/// Exports <see cref="ServiceInfos"/> to a file located at the path specified by <paramref name="exportFileName"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="exportFileName">Name of the file to export all <see cref="ServiceInfos"/> to.</param>
		void IServiceInfoServices.ExportServices(string applicationName, string entityName, string exportFileName)
		{
			// All services of the entity are written to one file.
			ExportInfos(GetServiceInfos(applicationName, entityName), exportFileName);
		}

		/// <summary>
		/// Exports the specified <see cref="ServiceInfo"/> to a file located at the path specified by <paramref name="exportFileName"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to export.</param>
		/// <param name="exportFileName">Name of the file to export the specified <see cref="ServiceInfo"/> to.</param>
		void IServiceInfoServices.ExportService(string applicationName, string entityName, string name, string exportFileName)
		{
			// Only the named service is exported, and it must exist at application/entity/name.
			ExportInfo(GetServiceInfo(applicationName, entityName, name), exportFileName);
		}

		/// <summary>
		/// Adds a <see cref="ServiceInfo"/> to the existing <see cref="ServiceInfos"/> in the specified
		/// <see cref="AssociationInfo"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="newServiceInfo">The new <see cref="ServiceInfo"/>.</param>
		/// <returns>The new <see cref="ServiceInfo"/>.</returns>
		ServiceInfo IServiceInfoServices.AddServiceInfo(string applicationName, string entityName, string associationName, ServiceInfo newServiceInfo)
		{
			// This is the association-level overload. The three-name lookup selects the
			// association's ServiceInfos instead of the entity's.
			return (ServiceInfo)
				AddInfo(GetServiceInfos(applicationName, entityName, associationName), newServiceInfo)
				.Clone();
		}

		/// <summary>
		/// Updates the specified <see cref="ServiceInfo"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to update.</param>
		/// <param name="updatedServiceInfo">The updated <see cref="ServiceInfo"/>.</param>
		/// <returns>The <see cref="ServiceInfo"/> that was passed as the <paramref name="updatedServiceInfo"/> parameter.</returns>
		ServiceInfo IServiceInfoServices.UpdateServiceInfo(string applicationName, string entityName, string associationName, string name, ServiceInfo updatedServiceInfo)
		{
			// The four-name lookup selects a service under the association. The argument order
			// must match the association pattern (application, entity, association, name).
			return (ServiceInfo)
				UpdateInfo(
					GetServiceInfo(applicationName, entityName, associationName, name),
					updatedServiceInfo)
				.Clone();
		}

		/// <summary>
		/// Reloads the specified <see cref="ServiceInfo"/> and returns the reloaded <see cref="ServiceInfo"/> instance.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to reload.</param>
		/// <returns>The reloaded <see cref="ServiceInfo"/>.</returns>
		ServiceInfo IServiceInfoServices.ReloadServiceInfo(string applicationName, string entityName, string associationName, string name)
		{
			// This reloads one service under the association and returns the result of Clone.
			return (ServiceInfo)
				ReloadInfo(
					GetServiceInfo(applicationName, entityName, associationName, name))
				.Clone();
		}

		/// <summary>
		/// Reloads all <see cref="ServiceInfos"/> in the specified <see cref="AssociationInfo"/> and returns the 
		/// reloaded <see cref="ServiceInfos"/> instance.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <returns>The reloaded <see cref="ServiceInfos"/>.</returns>
		ServiceInfos IServiceInfoServices.ReloadServiceInfos(string applicationName, string entityName, string associationName)
		{
			// This reloads all services of the association as a whole.
			return (ServiceInfos)
				ReloadInfos(
					GetServiceInfos(applicationName, entityName, associationName))
				.Clone();
		}

		/// <summary>
		/// Renames the specified <see cref="ServiceInfo"/> to another name.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="name">The current name of the <see cref="ServiceInfo"/>.</param>
		/// <param name="newName">The new name of the <see cref="ServiceInfo"/>.</param>
		/// <returns>The renamed <see cref="ServiceInfo"/> instance.</returns>
		ServiceInfo IServiceInfoServices.RenameServiceInfo(string applicationName, string entityName, string associationName, string name, string newName)
		{
			// The old name is used for the lookup, and newName is applied by RenameInfo.
			return (ServiceInfo)
				RenameInfo(
					GetServiceInfo(applicationName, entityName, associationName, name), 
					newName)
				.Clone();
		}

		/// <summary>
		/// Deletes the specified <see cref="ServiceInfo"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to delete.</param>
		/// <returns>The <see cref="ServiceInfos"/> where the <see cref="ServiceInfo"/> belongs to.</returns>
		ServiceInfos IServiceInfoServices.DeleteServiceInfo(string applicationName, string entityName, string associationName, string name)
		{
			// As at entity level, this returns the parent collection cast to ServiceInfos, not the
			// deleted entry.
			return (ServiceInfos)
				DeleteInfo(
					GetServiceInfo(applicationName, entityName, associationName, name))
				.Clone();
		}

		/// <summary>
		/// Returns the <see cref="ServiceInfo"/> having the specified name.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to return.</param>
		/// <returns>The <see cref="ServiceInfo"/> having the specified name.</returns>
		ServiceInfo IServiceInfoServices.GetServiceInfo(string applicationName, string entityName, string associationName, string name)
		{
			// This returns the result of Clone of the association-level service.
			return GetServiceInfo(applicationName, entityName, associationName, name).Clone();
		}

		/// <summary>
		/// Returns all <see cref="ServiceInfos"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <returns>All <see cref="ServiceInfos"/>.</returns>
		ServiceInfos IServiceInfoServices.GetServiceInfos(string applicationName, string entityName, string associationName)
		{
			// This returns the result of Clone of the association's service collection.
			return GetServiceInfos(applicationName, entityName, associationName).Clone();
		}

		/// <summary>
		/// Unloads the <see cref="ServiceBase"/> instance.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to unload.</param>
		/// <returns>The <see cref="ServiceBase"/> instance.</returns>
		ServiceInfo IServiceInfoServices.UnloadServiceInfo(string applicationName, string entityName, string associationName, string name)
		{
			// The cast to ServiceInfo assumes UnloadInfo returns the entry it was given.
			return (ServiceInfo)
				UnloadInfo(
					GetServiceInfo(applicationName, entityName, associationName, name)
				).Clone();
		}

		/// <summary>
		/// Unloads all <see cref="ServiceBase"/> instances.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <returns>The <see cref="ServiceInfos"/> instance.</returns>
		ServiceInfos IServiceInfoServices.UnloadServiceInfos(string applicationName, string entityName, string associationName)
		{
			// This unloads every service of the association and returns the collection through
			// Clone.
			return (ServiceInfos)
				UnloadInfos(
					GetServiceInfos(applicationName, entityName, associationName)
				).Clone();
		}

		/// <summary>
		/// Creates an instance of a service specified by the <paramref name="applicationName"/>,
		/// <paramref name="entityName"/> and <paramref name="name"/> parameters.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to instantiate.</param>
		/// <returns>The instance of the specified service..</returns>
		ServiceBase IServiceInfoServices.GetServiceInstance(string applicationName, string entityName, string associationName, string name)
		{
			// This result is not passed through Clone, which matches the entity-level overload.
			return (ServiceBase)GetInstance(
				GetServiceInfo(applicationName, entityName, associationName, name));
		}

		/// <summary>
		/// Imports <see cref="ServiceInfos"/> from the configuration located in file <paramref name="importFileName"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="importFileName">Name of the file containing the service configurations to import.</param>
		/// <param name="topLevelRenames">A <see cref="NameValueCollection"/> describing all <see cref="ConfigurationModelBase"/> instances that should be explicitly renamed.</param>
		void IServiceInfoServices.ImportServices(string applicationName, string entityName, string associationName, string importFileName, NameValueCollection topLevelRenames)
		{
			// The import goes into the association's collection. A wrong association name throws
			// before the file is touched.
			ImportInfos(GetServiceInfos(applicationName, entityName, associationName), importFileName, topLevelRenames);
		}

		/// <summary>
		/// Validates an <see cref="ServiceInfos"/> import file.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="importFileName">Name of the file containing the service configurations to import.</param>
		/// <param name="topLevelDisplayNames">Names of all top level <see cref="ConfigurationModelBase"/> instances.</param>
		/// <returns>True of the import file can be loaded successfully, false, otherwise.</returns>
		bool IServiceInfoServices.ValidateImportFile(string applicationName, string entityName, string associationName, string importFileName, out string[] topLevelDisplayNames)
		{
			// This validates against the association's collection and fills topLevelDisplayNames
			// through the base method.
			return ValidateImportFile(GetServiceInfos(applicationName, entityName, associationName), importFileName, out topLevelDisplayNames);
		}

		/// <summary>
		/// Exports <see cref="ServiceInfos"/> to a file located at the path specified by <paramref name="exportFileName"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="exportFileName">Name of the file to export all <see cref="ServiceInfos"/> to.</param>
		void IServiceInfoServices.ExportServices(string applicationName, string entityName, string associationName, string exportFileName)
		{
			// All services of the association are exported to one file.
			ExportInfos(GetServiceInfos(applicationName, entityName, associationName), exportFileName);
		}

		/// <summary>
		/// Exports the specified <see cref="ServiceInfo"/> to a file located at the path specified by <paramref name="exportFileName"/>.
		/// </summary>
		/// <param name="applicationName">Name of the parent <see cref="ApplicationInfo"/>.</param>
		/// <param name="entityName">Name of the parent <see cref="EntityInfo"/>.</param>
		/// <param name="associationName">Name of the parent <see cref="AssociationInfo"/>.</param>
		/// <param name="name">The name of the <see cref="ServiceInfo"/> to export.</param>
		/// <param name="exportFileName">Name of the file to export the specified <see cref="ServiceInfo"/> to.</param>
		void IServiceInfoServices.ExportService(string applicationName, string entityName, string associationName, string name, string exportFileName)
		{
			// Only the named association service is exported.
			ExportInfo(GetServiceInfo(applicationName, entityName, associationName, name), exportFileName);
		}
		#endregion

		#region IInfoServices implementation

		/// <summary>
		/// Appends a <see cref="LogEntry"/> to the log.
		/// </summary>
		/// <param name="logEntryType">The log entry type.</param>
		/// <param name="message">Exception message.</param>
		/// <param name="path">Path, where exception occured (has connection to <see cref="LogEntry.Logger"/> to support logging with categories).</param>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
		{
			// The explicit interface member forwards to the inherited method with the same
			// arguments. Interface callers and internal callers therefore log the same way.
			AppendLogEntry((LogLevel)logEntryType, message, path);
		}

		/// <summary>
		/// Appends a <see cref="LogEntry"/> to the log.
		/// </summary>
		/// <param name="logEntryType">The log entry type.</param>
		/// <param name="message">Exception message.</param>
		/// <param name="path">Path, where exception occured (has connection to <see cref="LogEntry.Logger"/> to support logging with categories).</param>
		/// <param name="attributes">Attributes that should be forwarded to the <see cref="ILogger"/>.</param>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path, StringDictionary attributes)
		{
			// This forwards unchanged, including the attributes dictionary.
			AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
		}

		/// <summary>
		/// Appends a <see cref="LogEntry"/> to the log.
		/// </summary>
		/// <param name="logEntryType">The log entry type.</param>
		/// <param name="message">Exception message.</param>
		/// <param name="exception">Exception that should be logged.</param>
		/// <param name="path">Path, where exception occured (has connection to <see cref="LogEntry.Logger"/> to support logging with categories).</param>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path)
		{
			// In this overload the entry type comes before the message and the exception. The base
			// call keeps that same order.
			AppendLogEntry((LogLevel)logEntryType, message, exception, path);
		}

		/// <summary>
		/// Appends a <see cref="LogEntry"/> to the log.
		/// </summary>
		/// <param name="logEntryType">The log entry type.</param>
		/// <param name="message">Exception message.</param>
		/// <param name="exception">Exception that should be logged.</param>
		/// <param name="path">Path, where exception occured (has connection to <see cref="LogEntry.Logger"/> to support logging with categories).</param>
		/// <param name="attributes">Attributes that should be forwarded to the <see cref="ILogger"/>.</param>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path, StringDictionary attributes)
		{
			// This forwards unchanged, including both the exception and the attributes.
			AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
		}

		/// <summary>
		/// Appends a <see cref="LogEntry"/> to the log.
		/// </summary>
		/// <param name="exception">Exception that should be logged.</param>
		/// <param name="message">Exception message.</param>
		/// <param name="path">Path, where exception occured (has connection to <see cref="LogEntry.Logger"/> to support logging with categories).</param>
		void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
		{
			// In this overload the exception comes first and there is no entry type. The call goes
			// to the matching base overload.
			AppendLogEntry(exception, message, path);
		}

		/// <summary>
		/// Appends a <see cref="LogEntry"/> to the log.
		/// </summary>
		/// <param name="exception">Exception that should be logged.</param>
		/// <param name="message">Exception message.</param>
		/// <param name="path">Path, where exception occured (has connection to <see cref="LogEntry.Logger"/> to support logging with categories).</param>
		/// <param name="attributes">Attributes that should be forwarded to the <see cref="ILogger"/>.</param>
		void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
		{
			// This forwards unchanged to the base overload that takes the exception first and also
			// takes attributes.
			AppendLogEntry(exception, message, path, attributes);
		}
		#endregion
	}
}
