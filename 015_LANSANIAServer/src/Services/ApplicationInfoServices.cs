/*
 * Manages application documents on the collaboration server, adding application-specific steps to
 * the generic document handling of InfoServicesBase. Adding or importing an application appends
 * its assembly folder to the current AppDomain's private search path. Functoids are registered
 * with the collaboration info services only when that folder was newly appended. Each application
 * owns identity and entity sub-documents: add auto-installs them from the assembly component
 * proxy, reload, unload and delete cascade to them, and dynamic ones are merged by name. Rename
 * and delete also rewrite or remove transformations, composite reportlets and reports that refer
 * to the application by name, and the explicit IApplicationInfoServices members look applications
 * up by name and return Clone() of each result.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Resources;
using System.Text;

using LANSANIA.Server.Core;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Adapter;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Generic;
using LANSANIA.Remoting;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics.Base;
using LANSANIA.Server.Resources;
using LANSANIA.Server.Services.Common;
using LANSANIA.Transformation;
using LANSANIA.Library;

namespace LANSANIA.Server.Services
{
	/// <summary>
	/// Services for ApplicationInfo documents and their ApplicationInfos collection, which hold
	/// IdentityInfos and EntityInfos and are referenced by name from transformations, reports and
	/// composite reportlets.
	/// </summary>
	public class ApplicationInfoServices: InfoServicesBase, IApplicationInfoServices, IInfoServices
	{
		#region IInfoServices

		/// <summary>
		/// The server passed to the base is the coreCollaborationServer used below for context
		/// paths, assembly proxies and the sibling info services.
		/// </summary>
		public ApplicationInfoServices(CoreCollaborationServer coreCollaborationServer) :base(coreCollaborationServer){}

		#region Configuration

		/// <summary>
		/// The base import yields either one ApplicationInfo or an ApplicationInfos collection. For
		/// each application, its assembly folder is appended to the AppDomain, and functoids are
		/// registered only when that append returned true. So two imported applications sharing one
		/// assembly path register functoids once.
		/// </summary>
		protected override ConfigurationModelBase DoImport(DocumentCollectionBase documentCollectionBase, string importFileName)
		{
			ConfigurationModelBase configurationModelBase = base.DoImport(documentCollectionBase, importFileName);
			if (configurationModelBase is ApplicationInfo)
			{
				ApplicationInfo applicationInfo = (ApplicationInfo)configurationModelBase;
				if (AppendAssemblyPathToAppDomain(applicationInfo.AssemblyPath))
				{
					coreCollaborationServer.CollaborationInfoServices.AppendApplicationFunctoids(applicationInfo.AssemblyPath);
				}
			}
			else
			{
				// Any result that is not a single ApplicationInfo is handled as a collection.
				ApplicationInfos applicationInfos = (ApplicationInfos)configurationModelBase;
				foreach (ApplicationInfo applicationInfo in applicationInfos)
				{
					//Uppdatera appdomänens "sökväg"
					if (AppendAssemblyPathToAppDomain(applicationInfo.AssemblyPath))
					{
						coreCollaborationServer.CollaborationInfoServices.AppendApplicationFunctoids(applicationInfo.AssemblyPath);
					}
				}
			}

			return configurationModelBase;
		}

		/// <summary>
		/// Parses the file with base.DoImport rather than this class's override, so validation
		/// neither touches the AppDomain search path nor registers functoids. A missing file throws
		/// FileNotFoundException because the check sits outside the try. A null parse result or any
		/// parsing exception returns false instead. A file holding applications with display names
		/// "A" and "B" yields {"A", "B"}.
		/// </summary>
		internal override bool ValidateImportFile(DocumentCollectionBase documentCollectionBase, string importFileName, out string[] topLevelDisplayNames)
		{
			// An out parameter must be assigned on every path, so the empty array is set first and
			// is what callers get on the false returns.
			topLevelDisplayNames = new string[0];

			if (File.Exists(importFileName) == false)
			{
				throw new FileNotFoundException();
			}

			try
			{
				// The parsed result is used only to collect display names and is not returned.
				ConfigurationModelBase configurationModelBase = base.DoImport(documentCollectionBase, importFileName);
				if (configurationModelBase == null)
				{
					return false;
				}

				if (configurationModelBase is ApplicationInfo)
				{
					ApplicationInfo documentInfo = (ApplicationInfo)configurationModelBase;
					topLevelDisplayNames = new string[] {documentInfo.DisplayName};
				}
				else
				{
					ApplicationInfos documentInfoCollection = (ApplicationInfos)configurationModelBase;
					ArrayList topLevelDisplayNamesArrayList = new ArrayList();
					foreach(ApplicationInfo documentInfo in documentInfoCollection)
					{
						topLevelDisplayNamesArrayList.Add(documentInfo.DisplayName);
					}	
					// ArrayList.ToArray with typeof(string) produces a typed string array, so the
					// cast to string[] succeeds.
					topLevelDisplayNames = (string[])topLevelDisplayNamesArrayList.ToArray(typeof(string));
				}
			}
			catch
			{
				//ignore
				return false;
			}
		
			return true;
		}

		/// <summary>
		/// Looks for applicationInfo.AssemblyName as a file search pattern in each immediate
		/// subdirectory of the applications assembly-source folder, not recursively. It returns the
		/// first directory with a match and null when none matches.
		/// </summary>
		private string FindAssemblyPath(ApplicationInfo applicationInfo)
		{
			//Söker efter komponenter för integrationsbasens kontext
			string rootDirectory;
			string assemblyName = applicationInfo.AssemblyName;

			//Rotkatalogen för sökning är assemblykällområdet för applikationskontexten
			rootDirectory = coreCollaborationServer.CoreContext.AssemblySourcesApplicationsPath();

			//Söker först efter komponenter i underkataloger till rotkatalogen
			rootDirectory = coreCollaborationServer.CoreContext.AssemblySourcesApplicationsPath();

			// The first matching directory in Directory.GetDirectories order wins, and that order
			// is not guaranteed to be sorted.
			foreach (string directory in Directory.GetDirectories(rootDirectory))
			{
				if (Directory.GetFiles(directory, assemblyName).Length > 0)
				{
					return directory;
				}
			}
			return null;
		}

		/// <summary>
		/// Converts the assembly path to a folder path relative to the application base and appends
		/// it to the private search path only when RelativeSearchPath does not already contain it
		/// as a substring. The first call for a path returns true, and a repeat call for the same
		/// path returns false. Callers use this result to register functoids once per folder.
		/// </summary>
		private bool AppendAssemblyPathToAppDomain(string assemblyPath)
		{
			string path = coreCollaborationServer.CoreContext.AssemblyApplicationFolderRelativePath(assemblyPath);
			// IndexOf returns -1 when absent, so "<= -1" means the path is not yet present.
			if (AppDomain.CurrentDomain.RelativeSearchPath.IndexOf(path) <= -1)
			{
				//Uppdatera appdomänens "sökväg"
				AppDomain.CurrentDomain.AppendPrivatePath(path);
				return true;
			}
			return false;
		}

		#endregion Configuration

		#endregion IInfoServices

		#region DocumentInfo methods

		/// <summary>
		/// The assembly folder is appended before saving and before the component proxy is
		/// requested. Its result is held until the end so functoids are registered only for a newly
		/// appended folder.
		/// </summary>
		public override DocumentBase AddInfo(DocumentCollectionBase documentCollectionBase, DocumentBase newDocumentBase)
		{
			ApplicationInfo newApplicationInfo = (ApplicationInfo)newDocumentBase;
			bool assemblyPathChanged = this.AppendAssemblyPathToAppDomain(newApplicationInfo.AssemblyPath);

			// Spara applikation först, identity-belllacken matas in med samlingen som parameter
			ApplicationInfo applicationInfo = (ApplicationInfo)base.AddInfo(documentCollectionBase, newDocumentBase);

			// En applikation skapades, annars skulle coreCollaborationServer.InstanceServices.AddInfo ovan kastat
			// ett validerings exception. Försök skapa identiteter och entiteter.
			AssemblyComponentProxy assemblyComponentProxy = coreCollaborationServer.Assemblies.GetAssemblyComponentProxy(AssemblyType.Internal, applicationInfo.AssemblyPath, newDocumentBase.AssemblyName, ComponentType.Application, newDocumentBase.ComponentName, newDocumentBase.ComponentParent);
			if (assemblyComponentProxy.AssemblyComponents != null)
			{
				// Only child components flagged AutoInstall are created, each named after its
				// proxy. Identity and Entity types are added to the matching collection of the new
				// application, and other types fall through the switch unchanged.
				foreach (AssemblyComponentProxy itemAssemblyComponentProxy in assemblyComponentProxy.AssemblyComponents)
				{
					if (itemAssemblyComponentProxy.AutoInstall == true)
					{
						// The type name is parsed case-insensitively, so "entity" and "Entity"
						// both match. An unknown name makes Enum.Parse throw after the application
						// itself has already been added.
						ComponentType itemComponentType = (ComponentType)Enum.Parse(typeof(ComponentType), itemAssemblyComponentProxy.ComponentType, true);
						switch (itemComponentType)
						{
							case ComponentType.Identity:
							{
								coreCollaborationServer.IdentityInfoServices.AddInfo(applicationInfo.IdentityInfos, itemAssemblyComponentProxy.Name, itemAssemblyComponentProxy);
								break;
							}
							case ComponentType.Entity:
							{
								coreCollaborationServer.EntityInfoServices.AddInfo(applicationInfo.EntityInfos, itemAssemblyComponentProxy.Name, itemAssemblyComponentProxy);
								break;
							}
						}
					}
				}
			}

			if (assemblyPathChanged)
			{
				coreCollaborationServer.CollaborationInfoServices.AppendApplicationFunctoids(newApplicationInfo.AssemblyPath);
			}

			return applicationInfo;
		}

		/// <summary>
		/// After the base reload, sub-documents are reloaded only for a referencing application
		/// whose configuration is not pending. A referencing application with HasConfiguration true
		/// and IsConfigured false returns before its identities and entities are touched.
		/// </summary>
		internal override DocumentBase ReloadInfoWithoutSave(DocumentBase documentBase, bool firstCreation)
		{
			ApplicationInfo applicationInfo = (ApplicationInfo)base.ReloadInfoWithoutSave(documentBase, firstCreation);
			if ((applicationInfo.IsReferencing == false) || ((applicationInfo.HasConfiguration == true) && (applicationInfo.IsConfigured == false)))
			{
				return applicationInfo;
			}

			if (applicationInfo.IdentityInfos != null)
			{
				coreCollaborationServer.IdentityInfoServices.ReloadInfosWithoutSave(applicationInfo.IdentityInfos);
			}

			if (applicationInfo.EntityInfos != null)
			{
				coreCollaborationServer.EntityInfoServices.ReloadInfosWithoutSave(applicationInfo.EntityInfos);
			}

			return applicationInfo;
		}

		/// <summary>
		/// Merges freshly discovered sub-components into the application's dynamic identities and
		/// entities by name. The conversion returns a Hashtable keyed by ComponentType whose values
		/// are Hashtables keyed by component name.
		/// </summary>
		protected override void MergeDynamicSubComponents(DocumentBase parentDocument, SubComponentInfo[] subComponents)
		{
			Hashtable subComponentInfoDocuments = ConvertSubComponentsToInfoDocuments(parentDocument, subComponents);

			ApplicationInfo applicationInfo = (ApplicationInfo)parentDocument;

			// Each recognised type is taken out of the table, so whatever remains afterwards is a
			// type an application cannot hold.
			Hashtable identityInfos = (Hashtable)subComponentInfoDocuments[ComponentType.Identity];
			subComponentInfoDocuments.Remove(ComponentType.Identity);

			Hashtable entityInfos = (Hashtable)subComponentInfoDocuments[ComponentType.Entity];
			subComponentInfoDocuments.Remove(ComponentType.Entity);

			// Kolla efter överblivna poster.
			if (subComponentInfoDocuments.Count > 0)
			{
				// Builds a comma-separated list of the leftover types for the error message. Two
				// leftovers produce "T1, T2" with a count of 2.
				StringBuilder sb = new StringBuilder();
				foreach(ComponentType componentType in subComponentInfoDocuments.Keys)
				{
					sb.Append(componentType);
					sb.Append(", ");
				}
				// Removes the trailing ", " left after the final type.
				sb.Remove(sb.Length - 2, 2);

				string exception = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoUnsupportedSubComponents");
				string exceptionMessage = String.Format(exception, ComponentType.Application.ToString(), subComponentInfoDocuments.Count, sb.ToString());

				throw new ArgumentException("subComponents", exceptionMessage);
			}

			try
			{
				#region Dynamiska Identity-infoposter
				// Only dynamic identities take part. For example, existing dynamic {A, B} merged
				// with new {B, C} deletes A, updates B, and adds C, while non-dynamic identities
				// are left as they are.
				if (applicationInfo.IdentityInfos != null)
				{
					if (identityInfos == null)
					{
						// With no new identities the table is empty, so every existing dynamic
						// identity is deleted and nothing is added.
						identityInfos = new Hashtable();
					}

					int count = applicationInfo.IdentityInfos.Count;
					// Iterating from the end keeps the remaining indices valid if DeleteInfo
					// removes the entry from IdentityInfos.
					for (int i=count-1; i>=0; i--)
					{
						IdentityInfo identityInfo = applicationInfo.IdentityInfos[i];
						if (identityInfo.IsDynamic)
						{
							IdentityInfo newIdentityInfo = (IdentityInfo)identityInfos[identityInfo.Name];
							if (newIdentityInfo == null)
							{
								//Denna post matchar ingen ny underkomponent och skall alltså borttagas
								coreCollaborationServer.IdentityInfoServices.DeleteInfo(identityInfo);
							}
							else
							{
								// Komponenterna skall slås ihop. Vissa egenskaper måste sättas till null så att de ärvs korrekt av uppdateringsmetoden.
								// Egenskaper som ärvs: DisplayName
								if (newIdentityInfo.DisplayName == null) newIdentityInfo.DisplayName = identityInfo.DisplayName;

								// Konfiguration: Normal konfiguration sker vid generisk inmatning via klienten
								if (newIdentityInfo.Configuration == null) newIdentityInfo.Configuration = identityInfo.Configuration;

								//Uppdatera till ny information
								newIdentityInfo.Category = identityInfo.Category;
								// The stored entry's Category and DateModified always override the
								// incoming values before UpdateInfo compares old and new.
								newIdentityInfo.DateModified = identityInfo.DateModified;
								coreCollaborationServer.IdentityInfoServices.UpdateInfo(identityInfo, newIdentityInfo);

								//Hashen innehåller nu enbart nya poster
								identityInfos.Remove(identityInfo.Name);
							}
						}
					}

					//Lägg till kvarvarande poster
					foreach(IdentityInfo identityInfo in identityInfos.Values)
					{
						// What is left in the table matched no existing dynamic identity, so each
						// entry is added as new.
						coreCollaborationServer.IdentityInfoServices.AddInfo(applicationInfo.IdentityInfos, identityInfo);
					}
				}
				#endregion Dynamiska Identity-infoposter
				#region Dynamiska Entity-infoposter
				// Same merge as for identities; for entities, Description is kept from the old
				// entry as well as DisplayName and Configuration.
				if (applicationInfo.EntityInfos != null)
				{
					if (entityInfos == null)
					{
						entityInfos = new Hashtable();
					}

					int count = applicationInfo.EntityInfos.Count;
					for (int i=count-1; i>=0; i--)
					{
						// Iterating from the end keeps the remaining indices valid if DeleteInfo
						// removes the entry from EntityInfos.
						EntityInfo entityInfo = applicationInfo.EntityInfos[i];
						if (entityInfo.IsDynamic)
						{
							EntityInfo newEntityInfo = (EntityInfo)entityInfos[entityInfo.Name];
							if (newEntityInfo == null)
							{
								//Denna post matchar ingen ny underkomponent och skall alltså borttagas
								coreCollaborationServer.EntityInfoServices.DeleteInfo(entityInfo);
							}
							else
							{
								// Komponenterna skall slås ihop. Vissa egenskaper måste sättas till null så att de ärvs korrekt av uppdateringsmetoden.
								// Egenskaper som ärvs: DisplayName, Description
								if (newEntityInfo.DisplayName == null) newEntityInfo.DisplayName = entityInfo.DisplayName;
								if (newEntityInfo.Description == null) newEntityInfo.Description = entityInfo.Description;

								// Konfiguration: Normal konfiguration sker vid generisk inmatning via klienten
								if (newEntityInfo.Configuration == null) newEntityInfo.Configuration = entityInfo.Configuration;

								//Uppdatera till ny information
								newEntityInfo.Category = entityInfo.Category;
								// The stored entry's Category and DateModified always override the
								// incoming values before UpdateInfo compares old and new.
								newEntityInfo.DateModified = entityInfo.DateModified;
								coreCollaborationServer.EntityInfoServices.UpdateInfo(entityInfo, newEntityInfo);

								//Hashen innehåller nu enbart nya poster
								entityInfos.Remove(entityInfo.Name);
							}
						}
					}
					
					//Lägg till kvarvarande poster
					foreach(EntityInfo entityInfo in entityInfos.Values)
					{
						// What is left in the table matched no existing dynamic entity, so each
						// entry is added as new.
						coreCollaborationServer.EntityInfoServices.AddInfo(applicationInfo.EntityInfos, entityInfo);
					}
				}
				#endregion Dynamiska Entity-infoposter
			}
			catch
			{
				// On any failure during the merge, every dynamic identity and entity is deleted,
				// including those that existed before the call. A failed deletion is logged as a
				// warning, and cleanup carries on with the next entry.
				if (applicationInfo.IdentityInfos != null)
				{
					int count = applicationInfo.IdentityInfos.Count;
					for (int i=count-1; i>=0; i--)
					{
						IdentityInfo identityInfo = applicationInfo.IdentityInfos[i];
						if (identityInfo.IsDynamic)
						{
							try
							{
								coreCollaborationServer.IdentityInfoServices.DeleteInfo(identityInfo);
							}
							catch
							{
								AppendLogEntry(LogLevel.Warning, "Exception when cleaning up after error", "");
							}
						}
					}
				}
				if (applicationInfo.EntityInfos != null)
				{
					int count = applicationInfo.EntityInfos.Count;
					for (int i=count-1; i>=0; i--)
					{
						EntityInfo entityInfo = applicationInfo.EntityInfos[i];
						if (entityInfo.IsDynamic)
						{
							try
							{
								coreCollaborationServer.EntityInfoServices.DeleteInfo(entityInfo);
							}
							catch
							{
								AppendLogEntry(LogLevel.Warning, "Exception when cleaning up after error", "");
							}
						}
					}
				}
				// A bare throw rethrows the original merge exception with its stack trace, not any
				// cleanup error.
				throw;
			}
		}

		/// <summary>
		/// The application and its sub-documents are unloaded first. Every reference that matches
		/// the old name is then updated, and the document itself is renamed last, by the base.
		/// Matching uses applicationInfo.Name, which still holds the old name until base.RenameInfo
		/// runs.
		/// </summary>
		public override DocumentBase RenameInfo(DocumentBase documentBase, string newName)
		{
			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
			ApplicationInfo applicationInfo = (ApplicationInfo)documentBase;

			this.UnloadInfo(documentBase);

			foreach (TransformationInfo transformationInfo in collaborationInfo.TransformationInfos)
			{
				// A transformation whose source and target are both this application has both
				// fields changed in a single update.
				if (transformationInfo.SourceApplication == applicationInfo.Name || transformationInfo.TargetApplication == applicationInfo.Name)
				{
					// The clone is edited and passed to UpdateInfo with the stored transformation
					// as the original, so the update sees old and new side by side.
					TransformationInfo updatedTransformationInfo = transformationInfo.Clone();
					if (transformationInfo.SourceApplication == applicationInfo.Name)
					{
						updatedTransformationInfo.SourceApplication = newName;
					}
					if (transformationInfo.TargetApplication == applicationInfo.Name)
					{
						updatedTransformationInfo.TargetApplication = newName;
					}
					coreCollaborationServer.TransformationInfoServices.UpdateInfo(transformationInfo, updatedTransformationInfo);
				}
			}

			foreach (CompositeReportletInfo compositeReportletInfo in collaborationInfo.CompositeReportletInfos)
			{
				if (compositeReportletInfo.EnvironmentApplicationName == applicationInfo.Name)
				{
					CompositeReportletInfo updatedCompositeReportletInfo = compositeReportletInfo.Clone();
					updatedCompositeReportletInfo.EnvironmentApplicationName = newName;
					coreCollaborationServer.CompositeReportletInfoServices.UpdateInfo(compositeReportletInfo, updatedCompositeReportletInfo);
				}
			}

			foreach (ReportInfo reportInfo in collaborationInfo.ReportInfos)
			{
				if (reportInfo.EnvironmentApplicationName == applicationInfo.Name)
				{
					ReportInfo updatedReportInfo = reportInfo.Clone();
					updatedReportInfo.EnvironmentApplicationName = newName;
					coreCollaborationServer.ReportInfoServices.UpdateInfo(reportInfo, updatedReportInfo);
				}
			}

			applicationInfo = (ApplicationInfo)base.RenameInfo(documentBase, newName);

			return applicationInfo;
		}

		/// <summary>
		/// Deletes the identities, entities and transformations tied to the application before the
		/// base removes the application from the collection. Returns the collection produced by the
		/// base delete.
		/// </summary>
		public override DocumentCollectionBase DeleteInfo(DocumentBase documentBase)
		{
			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
			ApplicationInfo applicationInfo = (ApplicationInfo)documentBase;

			int appInfoCount = 0;

			//Ta bort alla relaterade identiteter
			if (applicationInfo.IdentityInfos != null)
			{
				coreCollaborationServer.IdentityInfoServices.DeleteInfos(applicationInfo.IdentityInfos);
			}

			//Ta bort alla relaterade entiteter
			if (applicationInfo.EntityInfos != null)
			{
				coreCollaborationServer.EntityInfoServices.DeleteInfos(applicationInfo.EntityInfos);
			}

			//Ta bort alla relaterade transformationer
			for (int i=collaborationInfo.TransformationInfos.Count-1; i>=0; i--)
			{
				TransformationInfo transformationInfo = collaborationInfo.TransformationInfos[i];
				if (transformationInfo.SourceApplication == documentBase.Name || transformationInfo.TargetApplication == documentBase.Name)
				{
					coreCollaborationServer.TransformationInfoServices.DeleteInfo(transformationInfo);
				}
			}

			//Kolla uttnyttjade applikationer
			foreach (ApplicationInfo applicationInfoItem in collaborationInfo.ApplicationInfos)
			{
				// The count runs before base.DeleteInfo, so it still includes this application.
				// Two applications sharing one assembly path give 2, and the functoids stay for
				// the other one.
				if (applicationInfoItem.AssemblyPath.Equals(applicationInfo.AssemblyPath))
				{
					appInfoCount++;
				}
			}

			// Only the last application using this assembly path removes its functoids.
			if (appInfoCount == 1)
			{
				//Ta bort applikationens monikers
				coreCollaborationServer.CollaborationInfoServices.RemoveApplicationFunctoids(applicationInfo.AssemblyPath);
			}

			ApplicationInfos applicationInfos = (ApplicationInfos)base.DeleteInfo(documentBase);

			return applicationInfos;
		}

		/// <summary>
		/// Identities and entities are unloaded before the application, which RenameInfo relies on
		/// when it calls this first.
		/// </summary>
		public override DocumentBase UnloadInfo(DocumentBase documentBase)
		{
			//Försäkra oss först om att subentiteter är unloadede
			ApplicationInfo applicationInfo = documentBase as ApplicationInfo;
			if (applicationInfo.IdentityInfos != null)
			{
				coreCollaborationServer.IdentityInfoServices.UnloadInfos(applicationInfo.IdentityInfos);
			}

            if (applicationInfo.EntityInfos != null)
            {
			    coreCollaborationServer.EntityInfoServices.UnloadInfos(applicationInfo.EntityInfos);
            }

			applicationInfo = (ApplicationInfo)base.UnloadInfo(documentBase);

			return applicationInfo;
		}

		#endregion DocumentInfo methods

		#region InfoBase methods

		/// <summary>
		/// After the base merge for a new document, Email is copied straight from the source.
		/// </summary>
		internal override void MergeNewInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
		{
			base.MergeNewInfo(targetDocument, sourceDocument);

			ApplicationInfo targetApplicationInfo = (ApplicationInfo)targetDocument;
			ApplicationInfo sourceApplicationInfo = (ApplicationInfo)sourceDocument;

			targetApplicationInfo.Email = sourceApplicationInfo.Email;
		}

		/// <summary>
		/// When Email differs, the target is marked changed and the previous value is stored under
		/// "Email" in Changes before being overwritten. Equal values leave HasChanged and Changes
		/// untouched.
		/// </summary>
		internal override void MergeUpdateInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
		{
			base.MergeUpdateInfo(targetDocument, sourceDocument);

			ApplicationInfo targetApplicationInfo = (ApplicationInfo)targetDocument;
			ApplicationInfo sourceApplicationInfo = (ApplicationInfo)sourceDocument;

			if(targetApplicationInfo.Email != sourceApplicationInfo.Email)
			{
				targetApplicationInfo.HasChanged = true;
				targetApplicationInfo.Changes.Add("Email", targetApplicationInfo.Email);
				targetApplicationInfo.Email = sourceApplicationInfo.Email;
			}
		}

		#endregion InfoBase methods

		#region Access methods

		/// <summary>
		/// Exactly one parameter is read as an application name: "X" becomes "ApplicationInfos/X"
		/// and is passed to the single-path Contains. Any other count returns false.
		/// </summary>
		internal override bool Contains(params string[] parameters)
		{
			string path = "ApplicationInfos/{0}";

			if (parameters.Length == 1)
			{
				return Contains(string.Format(path, parameters));
			}
			return false;
		}

		/// <summary>
		/// Exactly one name resolves to "ApplicationInfos/name". Any other count throws
		/// ArgumentException.
		/// </summary>
		internal ApplicationInfo GetApplicationInfo(params string[] parameters)
		{
			string path = "ApplicationInfos/{0}";

			if (parameters.Length == 1)
			{
				return (ApplicationInfo)GetInfo(string.Format(path, parameters));
			}
			throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
		}

		/// <summary>
		/// Only a call with no parameters is accepted; it returns the root ApplicationInfos
		/// collection. The format string has no placeholders, so it passes through unchanged.
		/// </summary>
		internal ApplicationInfos GetApplicationInfos(params string[] parameters)
		{
			const string path = "ApplicationInfos";

			if (parameters.Length == 0)
			{
				return (ApplicationInfos)GetInfo(string.Format(path, parameters));
			}
			else
			{
				throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
			}
		}

		#endregion Access methods

		#region IApplicationInfoServices

		/// <summary>
		/// New applications always go into the root collection, and the caller receives Clone() of
		/// the stored document.
		/// </summary>
		ApplicationInfo  IApplicationInfoServices.AddApplicationInfo(ApplicationInfo newApplicationInfo)
		{
			//Return a copy with updated properties
			return (ApplicationInfo)AddInfo((DocumentCollectionBase)this.GetApplicationInfos(), newApplicationInfo).Clone();
		}

		ApplicationInfo IApplicationInfoServices.UpdateApplicationInfo(string name, ApplicationInfo updatedApplicationInfo)
		{
			//Return a copy with updated properties
			return (ApplicationInfo)UpdateInfo(GetApplicationInfo(name), updatedApplicationInfo).Clone();
		}

		ApplicationInfo IApplicationInfoServices.ReloadApplicationInfo(string name)
		{
			//Return a clone with updated properties
			return (ApplicationInfo)ReloadInfo(GetApplicationInfo(name)).Clone();
		}

		ApplicationInfos IApplicationInfoServices.ReloadApplicationInfos()
		{
			//Return a clone with updated properties
			return (ApplicationInfos)ReloadInfos(GetApplicationInfos()).Clone();
		}

		ApplicationInfo IApplicationInfoServices.RenameApplicationInfo(string name, string newName)
		{
			//Return a clone with updated properties
			return (ApplicationInfo)RenameInfo(GetApplicationInfo(name), newName).Clone();
		}

		/// <summary>
		/// Returns Clone() of the collection produced by the base delete, after the cascades above.
		/// </summary>
		ApplicationInfos IApplicationInfoServices.DeleteApplicationInfo(string name)
		{
			return (ApplicationInfos)(DeleteInfo(GetApplicationInfo(name))).Clone();
		}

		ApplicationInfo IApplicationInfoServices.GetApplicationInfo(string name)
		{
			return this.GetApplicationInfo(name).Clone();
		}

		ApplicationInfos IApplicationInfoServices.GetApplicationInfos()
		{
			return GetApplicationInfos().Clone();
		}

		ApplicationInfo IApplicationInfoServices.UnloadApplicationInfo(string name)
		{
			return (ApplicationInfo)UnloadInfo(GetApplicationInfo(name)).Clone();
		}

		ApplicationInfos IApplicationInfoServices.UnloadApplicationInfos()
		{
			return (ApplicationInfos)UnloadInfos(GetApplicationInfos()).Clone();
		}
		
		/// <summary>
		/// The instance built for the named application is cast to AdapterBase, so any other
		/// instance type throws InvalidCastException.
		/// </summary>
		AdapterBase IApplicationInfoServices.GetApplicationInstance(string name)
		{
			return (AdapterBase)GetInstance(GetApplicationInfo(name));
		}

		/// <summary>
		/// Imports into the root collection. topLevelRenames is passed through to ImportInfos
		/// unchanged.
		/// </summary>
		void IApplicationInfoServices.ImportApplications(string importFileName, NameValueCollection topLevelRenames)
		{
			ImportInfos(GetApplicationInfos(), importFileName, topLevelRenames);
		}

		/// <summary>
		/// Validates against the root collection. A missing file still throws, as in the internal
		/// overload.
		/// </summary>
		bool IApplicationInfoServices.ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
		{
			return ValidateImportFile(GetApplicationInfos(), importFileName, out topLevelDisplayNames);
		}
		
		void IApplicationInfoServices.ExportApplications(string exportFileName)
		{
			ExportInfos(GetApplicationInfos(), exportFileName);
		}

		void IApplicationInfoServices.ExportApplication(string name, string exportFileName)
		{
			ExportInfo(GetApplicationInfo(name), exportFileName);
		}

		#endregion IApplicationInfoServices

		#region IInfoServices logging

		/// <summary>
		/// The cast maps by underlying numeric value, so LogEntryType and LogLevel must keep
		/// matching values.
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
		/// An explicit interface member cannot be called by simple name, so this call resolves to
		/// the inherited AppendLogEntry overload rather than recursing.
		/// </summary>
		void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
		{
			AppendLogEntry(exception, message, path);
		}

		void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
		{
			AppendLogEntry(exception, message, path, attributes);
		}

		#endregion IInfoServices logging
	}
}
