/*
 * Keeps an entity's info document in step with two groups of related infos. The first group is its
 * child association, journal, query, reportlet and service infos. The second is the
 * transformation, correlation, composite reportlet and report infos that point at the entity by
 * application name and entity name. Adding an entity also creates the sub-components its assembly
 * marks for auto-install. Reloading re-evaluates whether the entity acts as an identity provider,
 * rewrites correlations when the provider name changes, and then reloads children and dependents.
 * Rename, delete and unload first adjust dependents or children and only then call the base class.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Resources;
using LANSANIA.Server.Services.Common;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Generic;
using IIdentityProvider=LANSANIA.Adapter.Integration.IIdentityProvider;

namespace LANSANIA.Server.Services
{
	/// <summary>
	///		Maintains the Entity infos for the AIS Management Workbench.
	/// </summary>
	/// <pathable>ManagementClient.EntityInfos</pathable>
	public class EntityInfoServices : InfoServicesBase, IEntityInfoServices, IInfoServices
	{
		/// <summary>
		///		Initializes the entity info service.
		/// </summary>
		public EntityInfoServices(Core.CoreCollaborationServer coreCollaborationServer) :
			base(coreCollaborationServer)
		{
			return;
		}

		/// <summary>
		/// Adds the entity through the base class, then looks up the entity's component proxy in
		/// the assembly registry and creates each child flagged AutoInstall under the new entity.
		/// The value returned is the entity produced by the base class, not newDocumentBase.
		/// </summary>
		public override DocumentBase AddInfo(DocumentCollectionBase documentCollectionBase, DocumentBase newDocumentBase)
		{
			EntityInfo addedEntityInfo = (EntityInfo)base.AddInfo(documentCollectionBase, newDocumentBase);

			// The application ancestor supplies the assembly path for the lookup below, so the
			// added entity must sit under an ApplicationInfo for this cast to succeed.
			ApplicationInfo parentApplicationInfo = (ApplicationInfo)addedEntityInfo.GetParent(typeof(ApplicationInfo));

			// Automatically add components of assembly, autoInstall = true

			ComponentType createSubComponentType;
			// The lookup combines the parent application's assembly path with the new document's
			// assembly name, component name and component parent. The component type is fixed to
			// Entity.
			AssemblyComponentProxy assemblyProxy = coreCollaborationServer.Assemblies.GetAssemblyComponentProxy(
				AssemblyType.DotNet,
				parentApplicationInfo.AssemblyPath,
				newDocumentBase.AssemblyName,
				ComponentType.Entity,
				newDocumentBase.ComponentName,
				newDocumentBase.ComponentParent);

			// A null AssemblyComponents means the assembly declares no sub-components for this
			// entity, so nothing beyond the entity itself is added.
			if (assemblyProxy.AssemblyComponents != null)
			{
				foreach (AssemblyComponentProxy assemblyComponentProxy in assemblyProxy.AssemblyComponents)
				{
					// Components without AutoInstall are skipped here; only flagged ones are
					// created together with the entity.
					if (assemblyComponentProxy.AutoInstall)
					{
                        // The proxy carries its type as a string, and parsing ignores case, so
                        // "query" and "Query" both give ComponentType.Query. A name that matches
                        // no member makes Enum.Parse throw ArgumentException, which ends AddInfo
                        // after the entity has already been added by the base class.
                        createSubComponentType = (ComponentType)Enum.Parse(typeof(ComponentType), assemblyComponentProxy.ComponentType, true);

                        // Each supported type goes to its own info service, together with the
                        // matching child collection of the new entity and the proxy's name. Any
                        // other parsed type, such as Entity, matches no case and is ignored.
                        switch (createSubComponentType)
                        {
                            case ComponentType.Association:
                                coreCollaborationServer.AssociationInfoServices.AddInfo(addedEntityInfo.AssociationInfos, assemblyComponentProxy.Name, assemblyComponentProxy);
                                break;
                            case ComponentType.Journal:
                                coreCollaborationServer.JournalInfoServices.AddInfo(addedEntityInfo.JournalInfos, assemblyComponentProxy.Name, assemblyComponentProxy);
                                break;
                            case ComponentType.Query:
                                coreCollaborationServer.QueryInfoServices.AddInfo(addedEntityInfo.QueryInfos, assemblyComponentProxy.Name, assemblyComponentProxy);
                                break;
                            case ComponentType.Reportlet:
                                coreCollaborationServer.ReportletInfoServices.AddInfo(addedEntityInfo.ReportletInfos, assemblyComponentProxy.Name, assemblyComponentProxy);
                                break;
                            case ComponentType.Service:
                                coreCollaborationServer.ServiceInfoServices.AddInfo(addedEntityInfo.ServiceInfos, assemblyComponentProxy.Name, assemblyComponentProxy);
                                break;
                        }
					}
				}
			}

			return addedEntityInfo;
		}

		/// <summary>
		///		Reload the information from its meta data, without saving it. Will not 
		///		reload the assembly that contains the component type.
		/// </summary>
		internal override DocumentBase ReloadInfoWithoutSave(DocumentBase documentBase, bool firstCreation)
		{
			// The base class reloads the document first, and everything below works on the entity
			// it returns.
			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
			EntityInfo entityInfo = (EntityInfo)base.ReloadInfoWithoutSave(documentBase, firstCreation);
			CorrelationInfo correlationInfo;

			ApplicationInfo applicationInfo = (ApplicationInfo)entityInfo.GetParent(typeof(ApplicationInfo));
			
			// The scratch name will hold the name reported by the live instance, and the transfer
			// name the name stored on the entity before this reload. The flag records that both
			// were read without an exception, and it gates every identity-provider update below.
			string scratchIdentityProviderName = null;
			string transferIdentityProviderName = null;

			bool performedIdentityResolvingEvaluation = false;


			//
			// Stop the process if this component isn't referenceable or configured.
			//

			if (
				entityInfo.IsReferencing == false ||
				
				(
					entityInfo.HasConfiguration == true && 
					entityInfo.IsConfigured == false
				)
			)
			{
				// An entity with no live reference, or one that needs configuration it lacks, is
				// marked as no identity provider. It is returned without reloading its children or
				// any dependents.
				entityInfo.IsIdentityProvider = false;
				entityInfo.IdentityProviderName = string.Empty;

				return entityInfo;
			}


			//
			// Identity Provider
			//

			IIdentityProvider iIdentityProvider = entityInfo.Reference as EntityBase as IIdentityProvider;

			// The chained as-casts yield null when the reference is not an EntityBase or does not
			// implement IIdentityProvider, and the else branch then clears the provider state.
			if (iIdentityProvider != null)
			{
				try
				{
					scratchIdentityProviderName = iIdentityProvider.IdentityProviderName.ToString();
					transferIdentityProviderName = entityInfo.IdentityProviderName;
					performedIdentityResolvingEvaluation = true;
				}
				catch (NotImplementedException)
				{
					// An entity that implements the interface but throws NotImplementedException
					// is treated as no provider without a log entry. Any other exception is also
					// logged under the entity's path before the same clearing.
					entityInfo.IsIdentityProvider = false;
					entityInfo.IdentityProviderName = string.Empty;
				}
				catch (Exception exception)
				{
					AppendLogEntry(exception,
						string.Format(
							AisRes.GetString("IdentityProviderIsInvalid"),
							entityInfo.GetTypeName(),
							entityInfo.DisplayName
						),
						entityInfo.GetPath(".", "Name")
						);

					entityInfo.IsIdentityProvider = false;
					entityInfo.IdentityProviderName = string.Empty;
				}


				// This block is reached only when both names were read. An entity whose read
				// failed keeps the cleared values set in the catch blocks above.
				if (performedIdentityResolvingEvaluation == true)
				{
					//
					// Update Correlation Infos referencing old Identity Provider Name
					//

					if (
						entityInfo.IsIdentityProvider == true &&
						transferIdentityProviderName != null &&
						transferIdentityProviderName.Length > 0 &&
						transferIdentityProviderName != scratchIdentityProviderName
						)
					{
						// References are rewritten only when the entity is flagged as a provider
						// on entering this block and has a non-empty stored name that differs from
						// the reported one. The flag is read here before it is set to true below.
						// Example: stored "P1", reported "P2", and a correlation with source "P1"
						// and target "P3". That correlation is cloned, its source is set to "P2",
						// and its target stays "P3".
						foreach (CorrelationInfo tempCorrelationInfo in collaborationInfo.CorrelationInfos)
						{
							if (
								tempCorrelationInfo.SourceIdentityProviderName == transferIdentityProviderName ||
								tempCorrelationInfo.TargetIdentityProviderName == transferIdentityProviderName
								)
							{
								// The changes go onto a clone so that UpdateInfo receives both the
								// stored correlation and its replacement. A correlation naming the
								// old provider on both sides has both ends renamed.
								correlationInfo = tempCorrelationInfo.Clone();

								if (tempCorrelationInfo.SourceIdentityProviderName == transferIdentityProviderName)
								{
									correlationInfo.SourceIdentityProviderName = scratchIdentityProviderName;
								}

								if (tempCorrelationInfo.TargetIdentityProviderName == transferIdentityProviderName)
								{
									correlationInfo.TargetIdentityProviderName = scratchIdentityProviderName;
								}

								coreCollaborationServer.CorrelationInfoServices.UpdateInfo(tempCorrelationInfo, correlationInfo);
							}
						}
					}


					//
					// Set new values
					//

					entityInfo.IsIdentityProvider = true;
					// From here on IdentityProviderName holds the name reported by the instance,
					// which the correlation reload further down matches against.
					entityInfo.IdentityProviderName = scratchIdentityProviderName;
				}
			}
			else
			{
				entityInfo.IsIdentityProvider = false;
				entityInfo.IdentityProviderName = string.Empty;
			}


			//
			// Perform the same evaluation for our sub components in order to reload
			//
			
			if (entityInfo.AssociationInfos != null)
			{
				// Children are reloaded only after the entity's own provider state is settled. A
				// null collection means that kind of child is absent and is skipped.
				coreCollaborationServer.AssociationInfoServices.ReloadInfosWithoutSave(entityInfo.AssociationInfos);
			}
			
			if (entityInfo.JournalInfos != null)
			{
				coreCollaborationServer.JournalInfoServices.ReloadInfosWithoutSave(entityInfo.JournalInfos);
			}
			
			if (entityInfo.QueryInfos != null)
			{
				coreCollaborationServer.QueryInfoServices.ReloadInfosWithoutSave(entityInfo.QueryInfos);
			}
			
			if (entityInfo.ReportletInfos != null)
			{
				coreCollaborationServer.ReportletInfoServices.ReloadInfosWithoutSave(entityInfo.ReportletInfos);
			}
			
			if (entityInfo.ServiceInfos != null)
			{
				coreCollaborationServer.ServiceInfoServices.ReloadInfosWithoutSave(entityInfo.ServiceInfos);
			}


			//
			// Reload other things that rely on my own reload
			//

			if (entityInfo.IsIdentityProvider == true)
			{
				// Correlations are matched on the new provider name, so any rewritten above are
				// among those reloaded here.
				foreach (CorrelationInfo tempCorrelationInfo in collaborationInfo.CorrelationInfos)
				{
					if (
						tempCorrelationInfo.SourceIdentityProviderName == entityInfo.IdentityProviderName ||
						tempCorrelationInfo.TargetIdentityProviderName == entityInfo.IdentityProviderName
						)
					{
						coreCollaborationServer.CorrelationInfoServices.ReloadInfoWithoutSave(tempCorrelationInfo);
					}
				}
			}
			
			// Transformations identify source and target by application name plus entity name. One
			// that uses this entity on either side is reloaded, and one that uses it on both sides
			// is still reloaded only once.
			foreach (TransformationInfo transformationInfo in collaborationInfo.TransformationInfos)
			{
				if (
					(
						transformationInfo.SourceApplication == applicationInfo.Name &&
						transformationInfo.SourceEntity == entityInfo.Name
					) 
					||
					(
						transformationInfo.TargetApplication == applicationInfo.Name &&
						transformationInfo.TargetEntity == entityInfo.Name
					)
				)
				{
					coreCollaborationServer.TransformationInfoServices.ReloadInfoWithoutSave(transformationInfo);
				}
			}
			
			return entityInfo;
		}

		/// <summary>
		/// Merges sub-components reported at run time into the entity's dynamic children. The
		/// converted result is read as a table keyed by ComponentType whose values are tables of
		/// info documents keyed by component name.
		/// </summary>
		protected override void MergeDynamicSubComponents(DocumentBase parentDocument, SubComponentInfo[] subComponents)
		{
			Hashtable dictionaryOfComponents = ConvertSubComponentsToInfoDocuments(parentDocument, subComponents);
			EntityInfo parentEntityInfo = (EntityInfo) parentDocument;

			// Each supported type is taken out of the table so that whatever remains afterwards is
			// unsupported. A type with no incoming components yields null here.
			Hashtable associationComponents = (Hashtable) dictionaryOfComponents[ComponentType.Association];
			dictionaryOfComponents.Remove(ComponentType.Association);
			Hashtable journalComponents = (Hashtable) dictionaryOfComponents[ComponentType.Journal];
			dictionaryOfComponents.Remove(ComponentType.Journal);
			Hashtable queryComponents = (Hashtable) dictionaryOfComponents[ComponentType.Query];
			dictionaryOfComponents.Remove(ComponentType.Query);
			Hashtable reportletComponents = (Hashtable) dictionaryOfComponents[ComponentType.Reportlet];
			dictionaryOfComponents.Remove(ComponentType.Reportlet);
			Hashtable serviceComponents = (Hashtable) dictionaryOfComponents[ComponentType.Service];
			dictionaryOfComponents.Remove(ComponentType.Service);

			// Any leftover type fails the whole merge before a single child is changed. The type
			// names are joined with ", " and the trailing separator is cut, so a lone leftover
			// Entity gives "Entity, " trimmed to "Entity". The message is then formatted with
			// "Entity", the leftover count and that list.
			if (dictionaryOfComponents.Count > 0)
			{
				StringBuilder unsupportedSubComponents = new StringBuilder();
				foreach (ComponentType componentType in dictionaryOfComponents.Keys)
				{
					unsupportedSubComponents.Append(componentType);
					unsupportedSubComponents.Append(", ");
				}
				unsupportedSubComponents.Remove(unsupportedSubComponents.Length - 2, 2);

				string exceptionMessage = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoUnsupportedSubComponents");
				string exceptionMessageFormatted = string.Format(exceptionMessage, ComponentType.Entity.ToString(), dictionaryOfComponents.Count, unsupportedSubComponents.ToString());
				throw new ArgumentException(exceptionMessageFormatted, "subComponents");
			}

			// An exception in any of the five merges below is handled by the catch, which deletes
			// the entity's dynamic children and rethrows.
			try
			{
				// Association Infos
				if (parentEntityInfo.AssociationInfos != null)
				{
					// A null table means no incoming associations, so every stored dynamic
					// association is deleted by the loop below.
					if (associationComponents == null)
					{
						associationComponents = new Hashtable();
					}
					// Counting down keeps the indices still to be visited valid if DeleteInfo
					// removes the entry from the collection. Non-dynamic entries are never
					// touched. Example: stored dynamic A and B, incoming A and C. B is deleted, A
					// is updated and removed from the table, and C remains to be added.
					for (int i = parentEntityInfo.AssociationInfos.Count - 1; i >= 0; i--)
					{
						AssociationInfo dynamicInfo = parentEntityInfo.AssociationInfos[i];
						if (dynamicInfo.IsDynamic == true)
						{
							AssociationInfo updatedInfo = (AssociationInfo) associationComponents[dynamicInfo.Name];
							if (updatedInfo == null)
							{
								coreCollaborationServer.AssociationInfoServices.DeleteInfo(dynamicInfo);
							} 
							else
							{
								// Incoming values win except where they are null, in which case
								// DisplayName and Configuration fall back to the stored ones.
								// Category and DateModified are always carried over from the
								// stored info.
								if (updatedInfo.DisplayName == null)
								{
									updatedInfo.DisplayName = dynamicInfo.DisplayName;
								}
								if (updatedInfo.Configuration == null)
								{
									updatedInfo.Configuration = dynamicInfo.Configuration;
								}
								updatedInfo.Category = dynamicInfo.Category;
								updatedInfo.DateModified = dynamicInfo.DateModified;

								coreCollaborationServer.AssociationInfoServices.UpdateInfo(dynamicInfo, updatedInfo);
								// Removing the matched name leaves only components without a
								// stored counterpart in the table for the add loop.
								associationComponents.Remove(dynamicInfo.Name);
							}
						}
					}
					// Everything still in the table had no stored dynamic counterpart and is added
					// as a new child of the entity.
					foreach (AssociationInfo remainingInfo in associationComponents.Values)
					{
						coreCollaborationServer.AssociationInfoServices.AddInfo(parentEntityInfo.AssociationInfos, remainingInfo);
					}
				}

				// Journal Infos
				if (parentEntityInfo.JournalInfos != null)
				{
					// Journals follow the same delete, update and add rules as associations above.
					if (journalComponents == null)
					{
						journalComponents = new Hashtable();
					}
					for (int i = parentEntityInfo.JournalInfos.Count - 1; i >= 0; i--)
					{
						JournalInfo dynamicInfo = parentEntityInfo.JournalInfos[i];
						if (dynamicInfo.IsDynamic == true)
						{
							JournalInfo updatedInfo = (JournalInfo) journalComponents[dynamicInfo.Name];
							if (updatedInfo == null)
							{
								coreCollaborationServer.JournalInfoServices.DeleteInfo(dynamicInfo);
							} 
							else
							{
								if (updatedInfo.DisplayName == null)
								{
									updatedInfo.DisplayName = dynamicInfo.DisplayName;
								}
								if (updatedInfo.Configuration == null)
								{
									updatedInfo.Configuration = dynamicInfo.Configuration;
								}
								updatedInfo.Category = dynamicInfo.Category;
								updatedInfo.DateModified = dynamicInfo.DateModified;

								coreCollaborationServer.JournalInfoServices.UpdateInfo(dynamicInfo, updatedInfo);
								journalComponents.Remove(dynamicInfo.Name);
							}
						}
					}
					foreach (JournalInfo remainingInfo in journalComponents.Values)
					{
						coreCollaborationServer.JournalInfoServices.AddInfo(parentEntityInfo.JournalInfos, remainingInfo);
					}
				}

				// Query Infos
				if (parentEntityInfo.QueryInfos != null)
				{
					// Queries follow the same rules, with Description also falling back to the
					// stored value when the incoming one is null.
					if (queryComponents == null)
					{
						queryComponents = new Hashtable();
					}
					for (int i = parentEntityInfo.QueryInfos.Count - 1; i >= 0; i--)
					{
						QueryInfo dynamicInfo = parentEntityInfo.QueryInfos[i];
						if (dynamicInfo.IsDynamic == true)
						{
							QueryInfo updatedInfo = (QueryInfo) queryComponents[dynamicInfo.Name];
							if (updatedInfo == null)
							{
								coreCollaborationServer.QueryInfoServices.DeleteInfo(dynamicInfo);
							} 
							else
							{
								if (updatedInfo.DisplayName == null)
								{
									updatedInfo.DisplayName = dynamicInfo.DisplayName;
								}
								if (updatedInfo.Description == null)
								{
									updatedInfo.Description = dynamicInfo.Description;
								}
								if (updatedInfo.Configuration == null)
								{
									updatedInfo.Configuration = dynamicInfo.Configuration;
								}
								updatedInfo.Category = dynamicInfo.Category;
								updatedInfo.DateModified = dynamicInfo.DateModified;

								coreCollaborationServer.QueryInfoServices.UpdateInfo(dynamicInfo, updatedInfo);
								queryComponents.Remove(dynamicInfo.Name);
							}
						}
					}
					foreach (QueryInfo remainingInfo in queryComponents.Values)
					{
						coreCollaborationServer.QueryInfoServices.AddInfo(parentEntityInfo.QueryInfos, remainingInfo);
					}
				}

				// Reportlet Infos
				if (parentEntityInfo.ReportletInfos != null)
				{
					// Reportlets follow the association rules, with no Description fallback.
					if (reportletComponents == null)
					{
						reportletComponents = new Hashtable();
					}
					for (int i = parentEntityInfo.ReportletInfos.Count - 1; i >= 0; i--)
					{
						ReportletInfo dynamicInfo = parentEntityInfo.ReportletInfos[i];
						if (dynamicInfo.IsDynamic == true)
						{
							ReportletInfo updatedInfo = (ReportletInfo) reportletComponents[dynamicInfo.Name];
							if (updatedInfo == null)
							{
								coreCollaborationServer.ReportletInfoServices.DeleteInfo(dynamicInfo);
							} 
							else
							{
								if (updatedInfo.DisplayName == null)
								{
									updatedInfo.DisplayName = dynamicInfo.DisplayName;
								}
								if (updatedInfo.Configuration == null)
								{
									updatedInfo.Configuration = dynamicInfo.Configuration;
								}
								updatedInfo.Category = dynamicInfo.Category;
								updatedInfo.DateModified = dynamicInfo.DateModified;

								coreCollaborationServer.ReportletInfoServices.UpdateInfo(dynamicInfo, updatedInfo);
								reportletComponents.Remove(dynamicInfo.Name);
							}
						}
					}
					foreach (ReportletInfo remainingInfo in reportletComponents.Values)
					{
						coreCollaborationServer.ReportletInfoServices.AddInfo(parentEntityInfo.ReportletInfos, remainingInfo);
					}
				}

				// Service Infos
				if (parentEntityInfo.ServiceInfos != null)
				{
					// Services follow the query rules, including the Description fallback.
					if (serviceComponents == null)
					{
						serviceComponents = new Hashtable();
					}
					for (int i = parentEntityInfo.ServiceInfos.Count - 1; i >= 0; i--)
					{
						ServiceInfo dynamicInfo = parentEntityInfo.ServiceInfos[i];
						if (dynamicInfo.IsDynamic == true)
						{
							ServiceInfo updatedInfo = (ServiceInfo) serviceComponents[dynamicInfo.Name];
							if (updatedInfo == null)
							{
								coreCollaborationServer.ServiceInfoServices.DeleteInfo(dynamicInfo);
							} 
							else
							{
								if (updatedInfo.DisplayName == null)
								{
									updatedInfo.DisplayName = dynamicInfo.DisplayName;
								}
								if (updatedInfo.Description == null)
								{
									updatedInfo.Description = dynamicInfo.Description;
								}
								if (updatedInfo.Configuration == null)
								{
									updatedInfo.Configuration = dynamicInfo.Configuration;
								}
								updatedInfo.Category = dynamicInfo.Category;
								updatedInfo.DateModified = dynamicInfo.DateModified;

								coreCollaborationServer.ServiceInfoServices.UpdateInfo(dynamicInfo, updatedInfo);
								serviceComponents.Remove(dynamicInfo.Name);
							}
						}
					}
					foreach (ServiceInfo remainingInfo in serviceComponents.Values)
					{
						coreCollaborationServer.ServiceInfoServices.AddInfo(parentEntityInfo.ServiceInfos, remainingInfo);
					}
				}
			}
			catch 
			{
				// Clean up
				for (int i = parentEntityInfo.AssociationInfos.Count - 1; i >= 0; i--)
				{
					// Cleanup deletes every dynamic child of all five kinds, including those that
					// existed before this merge. A delete that fails is logged and the loops carry
					// on, so only children whose own deletion failed stay behind.
					AssociationInfo dynamicInfo = parentEntityInfo.AssociationInfos[i];
					if (dynamicInfo.IsDynamic == true)
					{
						try
						{
							coreCollaborationServer.AssociationInfoServices.DeleteInfo(dynamicInfo);
						}
						catch
						{
							AppendLogEntry(LogLevel.Error, "Exception when cleaning up after error", "");
						}
					}
				}
				for (int i = parentEntityInfo.JournalInfos.Count - 1; i >= 0; i--)
				{
					JournalInfo dynamicInfo = parentEntityInfo.JournalInfos[i];
					if (dynamicInfo.IsDynamic == true)
					{
						try
						{
							coreCollaborationServer.JournalInfoServices.DeleteInfo(dynamicInfo);
						}
						catch
						{
							AppendLogEntry(LogLevel.Error, "Exception when cleaning up after error", "");
						}
					}
				}
				for (int i = parentEntityInfo.QueryInfos.Count - 1; i >= 0; i--)
				{
					QueryInfo dynamicInfo = parentEntityInfo.QueryInfos[i];
					if (dynamicInfo.IsDynamic == true)
					{
						try
						{
							coreCollaborationServer.QueryInfoServices.DeleteInfo(dynamicInfo);
						}
						catch
						{
							AppendLogEntry(LogLevel.Error, "Exception when cleaning up after error", "");
						}
					}
				}
				for (int i = parentEntityInfo.ReportletInfos.Count - 1; i >= 0; i--)
				{
					ReportletInfo dynamicInfo = parentEntityInfo.ReportletInfos[i];
					if (dynamicInfo.IsDynamic == true)
					{
						try
						{
							coreCollaborationServer.ReportletInfoServices.DeleteInfo(dynamicInfo);
						}
						catch
						{
							AppendLogEntry(LogLevel.Error, "Exception when cleaning up after error", "");
						}
					}
				}
				for (int i = parentEntityInfo.ServiceInfos.Count - 1; i >= 0; i--)
				{
					ServiceInfo dynamicInfo = parentEntityInfo.ServiceInfos[i];
					if (dynamicInfo.IsDynamic == true)
					{
						try
						{
							coreCollaborationServer.ServiceInfoServices.DeleteInfo(dynamicInfo);
						}
						catch
						{
							AppendLogEntry(LogLevel.Error, "Exception when cleaning up after error", "");
						}
					}
				}
				// A bare throw passes the caught exception, with its stack trace, on to the caller
				// once cleanup is done.
				throw;
			}
			return;
		}

		/// <summary>
		///		Renames an entity info and updates the transformation, composite reportlet 
		///		and report infos that refer to it.
		/// </summary>
		/// <param name="documentBase">Entity info document to rename.</param>
		/// <param name="newName">The new name of the info.</param>
		public override DocumentBase RenameInfo(DocumentBase documentBase, string newName)
		{
			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
			EntityInfo entityInfo = (EntityInfo)documentBase;

			ApplicationInfo applicationInfo = (ApplicationInfo)entityInfo.GetParent(typeof(ApplicationInfo));

			// UnloadInfo unloads the entity's children and then the entity itself before any
			// dependent reference is rewritten.
			UnloadInfo(documentBase);
			
			// Dependents are matched on entityInfo.Name, which still holds the old name because
			// base.RenameInfo runs last; calling it earlier would make these matches find nothing.
			// Example: renaming "A" under application "App" to "B", with a transformation whose
			// source is App/A and target Other/A. Only the source changes to "B", because the
			// target's application differs.
			foreach (TransformationInfo transformationInfo in collaborationInfo.TransformationInfos)
			{
				if (
					(
						transformationInfo.SourceApplication == applicationInfo.Name &&
						transformationInfo.SourceEntity == entityInfo.Name
					) 
					||
					(
						transformationInfo.TargetApplication == applicationInfo.Name &&
						transformationInfo.TargetEntity == entityInfo.Name
					)
				)
				{
					TransformationInfo updatedTransformationInfo = transformationInfo.Clone();

					if (transformationInfo.SourceApplication == applicationInfo.Name && transformationInfo.SourceEntity == entityInfo.Name)
					{
						updatedTransformationInfo.SourceEntity = newName;
					}
					
					if (transformationInfo.TargetApplication == applicationInfo.Name && transformationInfo.TargetEntity == entityInfo.Name)
					{
						updatedTransformationInfo.TargetEntity = newName;
					}

					coreCollaborationServer.TransformationInfoServices.UpdateInfo(transformationInfo, updatedTransformationInfo);
				}
			}

			// Composite reportlets and reports name one environment entity. When that entity is
			// this one, a clone carrying the new entity name replaces the stored info, and the
			// application name stays as it was.
			foreach (CompositeReportletInfo compositeReportletInfo in collaborationInfo.CompositeReportletInfos)
			{
				if (
					compositeReportletInfo.EnvironmentApplicationName == applicationInfo.Name &&
					compositeReportletInfo.EnvironmentEntityName == entityInfo.Name
					)
				{
					CompositeReportletInfo updatedCompositeReportletInfo = compositeReportletInfo.Clone();

					updatedCompositeReportletInfo.EnvironmentEntityName = newName;

					coreCollaborationServer.CompositeReportletInfoServices.UpdateInfo(compositeReportletInfo, updatedCompositeReportletInfo);
				}
			}

			foreach (ReportInfo reportInfo in collaborationInfo.ReportInfos)
			{
				if (
					reportInfo.EnvironmentApplicationName == applicationInfo.Name &&
					reportInfo.EnvironmentEntityName == entityInfo.Name
					)
				{
					ReportInfo updatedReportInfo = reportInfo.Clone();

					updatedReportInfo.EnvironmentEntityName = newName;

					coreCollaborationServer.ReportInfoServices.UpdateInfo(reportInfo, updatedReportInfo);
				}
			}

			entityInfo = (EntityInfo)base.RenameInfo(documentBase, newName);

			return entityInfo;
		}

		/// <summary>
		///		Deletes an entity info together with the transformation and correlation infos that refer to it.
		/// </summary>
		/// <param name="documentBase">Component document to delete.</param>
		/// <returns>The components that were immediately deleted.</returns>
		public override DocumentCollectionBase DeleteInfo(DocumentBase documentBase)
		{
			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
			EntityInfo entityInfo = (EntityInfo)documentBase;
			ApplicationInfo applicationInfo = (ApplicationInfo)entityInfo.GetParent(typeof(ApplicationInfo));

			// Transformations that use the entity on either side are deleted rather than updated,
			// before the entity itself is removed.
			foreach (TransformationInfo transformationInfo in collaborationInfo.TransformationInfos)
			{
				if (
					(
						transformationInfo.SourceApplication == applicationInfo.Name &&
						transformationInfo.SourceEntity == entityInfo.Name
						) 
					||
					(
						transformationInfo.TargetApplication == applicationInfo.Name &&
						transformationInfo.TargetEntity == entityInfo.Name
						)
					)
				{
					coreCollaborationServer.TransformationInfoServices.DeleteInfo(transformationInfo);
				}
			}

			// Correlations are tied to an entity only through its provider name, so they are
			// removed only while the entity is flagged as a provider. The name can still be read
			// because base.DeleteInfo runs last.
			if (entityInfo.IsIdentityProvider == true)
			{
				foreach (CorrelationInfo correlationInfo in collaborationInfo.CorrelationInfos)
				{
					if (
						correlationInfo.SourceIdentityProviderName == entityInfo.IdentityProviderName ||
						correlationInfo.TargetIdentityProviderName == entityInfo.IdentityProviderName
					)
					{
						coreCollaborationServer.CorrelationInfoServices.DeleteInfo(correlationInfo);
					}
				}
			}
			EntityInfos deletedInfos = (EntityInfos)base.DeleteInfo(documentBase);
			return deletedInfos;
		}

		/// <summary>
		/// Unloads each non-null child collection through its own service, then unloads the entity
		/// through the base class. RenameInfo relies on this before renaming.
		/// </summary>
		public override DocumentBase UnloadInfo(DocumentBase documentBase)
		{
			EntityInfo entityInfo = documentBase as EntityInfo;

			if (entityInfo.AssociationInfos != null)
			{
				coreCollaborationServer.AssociationInfoServices.UnloadInfos(entityInfo.AssociationInfos);
			}

			if (entityInfo.JournalInfos != null)
			{
				coreCollaborationServer.JournalInfoServices.UnloadInfos(entityInfo.JournalInfos);
			}

			if (entityInfo.QueryInfos != null)
			{
				coreCollaborationServer.QueryInfoServices.UnloadInfos(entityInfo.QueryInfos);
			}

			if (entityInfo.ReportletInfos != null)
			{
				coreCollaborationServer.ReportletInfoServices.UnloadInfos(entityInfo.ReportletInfos);
			}

			if (entityInfo.ServiceInfos != null)
			{
				coreCollaborationServer.ServiceInfoServices.UnloadInfos(entityInfo.ServiceInfos);
			}
	
			return (EntityInfo)base.UnloadInfo(documentBase);
		}
		
		#region Path resolution
		
		/// <summary>
		/// Accepts exactly two parameters, the application name and then the entity name. For
		/// example, ("App", "Customer") checks "ApplicationInfos/App/EntityInfos/Customer" through
		/// the string overload of Contains. Any other count returns false without a lookup.
		/// </summary>
		internal override bool Contains(params string[] parameters)
		{
			string path = "ApplicationInfos/{0}/EntityInfos/{1}";
			if (parameters.Length == 2 && Contains(String.Format(path, parameters)))
			{
				return true;
			} 
			return false;
		}

		/// <summary>
		/// Builds the same two-part path and casts the result of GetInfo. Unlike Contains, a wrong
		/// count throws ArgumentException whose message joins the parameters with "/", so a lone
		/// "App" gives "Component could not be found at 'App'.".
		/// </summary>
		internal EntityInfo GetEntityInfo(params string[] parameters)
		{
			string path = "ApplicationInfos/{0}/EntityInfos/{1}";
			if (parameters.Length == 2)
			{
				return (EntityInfo) GetInfo(String.Format(path, parameters));
			}
			throw new ArgumentException("Component could not be found at '" + String.Join("/", parameters) + "'.", "path");
		}
		
		/// <summary>
		/// Takes a single parameter, the application name, and resolves that application's
		/// EntityInfos collection. Any other count throws the same kind of ArgumentException.
		/// </summary>
		internal EntityInfos GetEntityInfos(params string[] parameters)
		{
			string path = "ApplicationInfos/{0}/EntityInfos";
			if (parameters.Length == 1)
			{
				return (EntityInfos) GetInfo(String.Format(path, parameters));
			}
			throw new ArgumentException("Component could not be found at '" + String.Join("/", parameters) + "'.", "path");
		}

		#endregion

		#region IEntityInfoServices Members

		/// <summary>
		/// Each explicit member resolves the application and entity names to the stored document or
		/// collection, runs the matching override, and passes the result through Clone before
		/// returning it. Adding here therefore includes the auto-install step of AddInfo.
		/// </summary>
		EntityInfo IEntityInfoServices.AddEntityInfo(string applicationName, EntityInfo newEntityInfo)
		{
			return (EntityInfo) AddInfo(GetEntityInfos(applicationName), newEntityInfo).Clone();
		}

		EntityInfo IEntityInfoServices.UpdateEntityInfo(string applicationName, string name, EntityInfo updatedEntityInfo)
		{
			return (EntityInfo) UpdateInfo(GetEntityInfo(applicationName, name), updatedEntityInfo).Clone();
		}

		EntityInfo IEntityInfoServices.ReloadEntityInfo(string applicationName, string name)
		{
			return (EntityInfo) ReloadInfo(GetEntityInfo(applicationName, name)).Clone();
		}

		EntityInfos IEntityInfoServices.ReloadEntityInfos(string applicationName)
		{
			return (EntityInfos) ReloadInfos(GetEntityInfos(applicationName)).Clone();
		}

		EntityInfo IEntityInfoServices.RenameEntityInfo(string applicationName, string name, string newName)
		{
			return (EntityInfo) RenameInfo(GetEntityInfo(applicationName, name), newName).Clone();
		}

		EntityInfos IEntityInfoServices.DeleteEntityInfo(string applicationName, string name)
		{
			return (EntityInfos) DeleteInfo(GetEntityInfo(applicationName, name)).Clone();
		}

		EntityInfo IEntityInfoServices.GetEntityInfo(string applicationName, string name)
		{
			return GetEntityInfo(applicationName, name).Clone();
		}

		EntityInfos IEntityInfoServices.GetEntityInfos(string applicationName)
		{
			return GetEntityInfos(applicationName).Clone();
		}

		EntityInfo IEntityInfoServices.UnloadEntityInfo(string applicationName, string name)
		{
			return (EntityInfo) UnloadInfo(GetEntityInfo(applicationName, name)).Clone();
		}
		
		EntityInfos IEntityInfoServices.UnloadEntityInfos(string applicationName)
		{
			return (EntityInfos) UnloadInfos(GetEntityInfos(applicationName)).Clone();
		}

		EntityBase IEntityInfoServices.GetEntityInstance(string applicationName, string name)
		{
			// Unlike the other members, the instance from GetInstance is returned as it is,
			// without Clone.
			return (EntityBase) GetInstance(GetEntityInfo(applicationName, name));
		}

		/// <summary>
		/// Import, validation and export all operate on the named application's EntityInfos
		/// collection, and topLevelRenames is handed to ImportInfos as received.
		/// </summary>
		void IEntityInfoServices.ImportEntities(string applicationName, string importFileName, NameValueCollection topLevelRenames)
		{
			ImportInfos(GetEntityInfos(applicationName), importFileName, topLevelRenames);
		}

		bool IEntityInfoServices.ValidateImportFile(string applicationName, string importFileName, out string[] topLevelDisplayNames)
		{
			return ValidateImportFile(GetEntityInfos(applicationName), importFileName, out topLevelDisplayNames);
		}

		void IEntityInfoServices.ExportEntities(string applicationName, string exportFileName)
		{
			ExportInfos(GetEntityInfos(applicationName), exportFileName);
		}

		void IEntityInfoServices.ExportEntity(string applicationName, string name, string exportFileName)
		{
			ExportInfo(GetEntityInfo(applicationName, name), exportFileName);
		}

		#endregion

		#region IInfoServices Members

		/// <summary>
		/// Casting LogEntryType to LogLevel maps by underlying numeric value, so the two enums must
		/// keep matching values for each entry to land at the intended level.
		/// </summary>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path, StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, System.Exception exception, string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, System.Exception exception, string path, StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
		}

		/// <summary>
		/// The exception-first overloads need no conversion and forward their arguments straight to
		/// the base AppendLogEntry.
		/// </summary>
		void IInfoServices.AppendLogEntry(System.Exception exception, string message, string path)
		{
			AppendLogEntry(exception, message, path);
		}

		void IInfoServices.AppendLogEntry(System.Exception exception, string message, string path, StringDictionary attributes)
		{
			AppendLogEntry(exception, message, path, attributes);
		}

		#endregion
	}
}
