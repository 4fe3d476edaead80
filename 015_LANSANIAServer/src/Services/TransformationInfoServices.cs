/*
 * Manages transformation documents in the collaboration configuration on top of the generic
 * info-service base: adding, reloading, renaming, deleting and merging them. It keeps two
 * companion sync-log documents per transformation in step with it, named after the transformation
 * with _Source and _Target suffixes. For transformations whose assembly type is Dynamic,
 * GetAssemblyProxy compiles the mapping XML against the two entity assemblies into a DLL in the
 * collaboration's transformation folder. It then copies that DLL to a fresh temporary shadow
 * folder, reflects the copy, and caches the proxy and shadow path on the document. GetAssembly
 * loads that shadow file, and GetReference instantiates its type once all related documents are
 * configured and referencing.
 */
#region Using Directives

using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Services.Common;
using LANSANIA.Transformation.CodeGen;
using System.Collections.Generic;

#endregion

namespace LANSANIA.Server.Services
{
	/// <summary>
	/// Adapts the base document services to transformations. Most overrides do extra work before or
	/// after calling the base implementation, and that order matters because several steps read the
	/// document's Name before the base call changes or removes it.
	/// </summary>
	public class TransformationInfoServices : InfoServicesBase, ITransformationInfoServices, IInfoServices
	{
		#region Constructors (1)

		/// <summary>
		/// Passes the server to the base constructor; every method here reaches collaboration data
		/// through coreCollaborationServer.
		/// </summary>
		public TransformationInfoServices(CoreCollaborationServer coreCollaborationServer)
			: base(coreCollaborationServer)
		{
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Adds the transformation through the base, then registers two sync-log documents for it
		/// in the Default store. Example: adding a transformation named Orders creates sync logs
		/// Orders_Source and Orders_Target. MergeNewInfo writes the same suffixes into
		/// SourceSyncLogName and TargetSyncLogName, and reload, rename and delete find the logs
		/// through those names.
		/// </summary>
		public override DocumentBase AddInfo(
			DocumentCollectionBase documentCollectionBase,
			DocumentBase newDocumentBase)
		{
			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
			// The base call must come first, because its result supplies the Name that both
			// sync-log names are built from.
			TransformationInfo transformationInfo = (TransformationInfo) base.AddInfo(documentCollectionBase, newDocumentBase);

            SyncLogInfo syncLogInfo;

            syncLogInfo = new SyncLogInfo();
            syncLogInfo.ComponentName = "SyncLog";
            syncLogInfo.Name = transformationInfo.Name + "_Source";
            syncLogInfo.DisplayName = syncLogInfo.Name;
            syncLogInfo.AssemblyType = AssemblyType.Server.ToString();
            syncLogInfo.AssemblyName = "LANSANIA.Server.Extension.dll";
            syncLogInfo.SyncLogStoreName = "Default";
            // Goes through the sync-log services rather than adding to SyncLogInfos directly, so
            // their own add logic applies to the log.
            coreCollaborationServer.SyncLogInfoServices.AddInfo(collaborationInfo.SyncLogInfos, syncLogInfo);

            // The target log differs from the source log only by its _Target suffix.
            syncLogInfo = new SyncLogInfo();
            syncLogInfo.ComponentName = "SyncLog";
            syncLogInfo.Name = transformationInfo.Name + "_Target";
            syncLogInfo.DisplayName = syncLogInfo.Name;
            syncLogInfo.AssemblyType = AssemblyType.Server.ToString();
            syncLogInfo.AssemblyName = "LANSANIA.Server.Extension.dll";
            syncLogInfo.SyncLogStoreName = "Default";
            coreCollaborationServer.SyncLogInfoServices.AddInfo(collaborationInfo.SyncLogInfos, syncLogInfo);

			return transformationInfo;
		}

		/// <summary>
		/// Prepares the assembly proxy, reloads the document through the base, and then reloads the
		/// two sync logs when the transformation is usable.
		/// </summary>
		internal override DocumentBase ReloadInfoWithoutSave(
			DocumentBase documentBase,
			bool firstCreation)
		{
			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
			TransformationInfo transformationInfo = (TransformationInfo) documentBase;

			// Proxy failures are logged instead of thrown, so a transformation whose assembly
			// cannot be built or found still reloads. The log entry is tagged with the document's
			// dotted Name path.
			try
			{
				GetAssemblyProxy(collaborationInfo.TransformationInfos, transformationInfo);
			}
			catch (Exception exception)
			{
				AppendLogEntry(
					LogLevel.Exception,
					"Could not get assembly for '" + transformationInfo.Name + "'.",
					exception,
                    documentBase.GetPath(".", "Name"));
			}

			transformationInfo = (TransformationInfo) base.ReloadInfoWithoutSave(documentBase, firstCreation);

			// Operator precedence makes this !IsReferencing || (HasConfiguration &&
			// !IsConfigured). In either case the sync logs are left as they are and the reloaded
			// transformation is returned.
			if (!transformationInfo.IsReferencing || transformationInfo.HasConfiguration && !transformationInfo.IsConfigured)
			{
				return transformationInfo;
			}

            // Each log is reloaded only if its name is set and the collection indexer returns a
            // document for it; a missing log is skipped without any message.
            if (transformationInfo.SourceSyncLogName != null && collaborationInfo.SyncLogInfos[transformationInfo.SourceSyncLogName] != null)
			{
                coreCollaborationServer.SyncLogInfoServices.ReloadInfoWithoutSave(collaborationInfo.SyncLogInfos[transformationInfo.SourceSyncLogName]);
			}

            if (transformationInfo.TargetSyncLogName != null && collaborationInfo.SyncLogInfos[transformationInfo.TargetSyncLogName] != null)
            {
                coreCollaborationServer.SyncLogInfoServices.ReloadInfoWithoutSave(collaborationInfo.SyncLogInfos[transformationInfo.TargetSyncLogName]);
            }

			return transformationInfo;
		}

		/// <summary>
		/// Unloads the transformation and drops its cached proxy and compiled DLL, so the next
		/// GetAssemblyProxy rebuilds it under the new name. It then renames both sync logs, and
		/// only after that renames the document through the base.
		/// </summary>
		public override DocumentBase RenameInfo(DocumentBase documentBase, string newName)
		{
			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
			TransformationInfo transformationInfo = (TransformationInfo) documentBase;

			// Unloading runs before the proxy is cleared and the DLL is deleted below.
			UnloadInfo(documentBase);

			transformationInfo.AssemblyProxy = null;
			// The path uses the old Name because base.RenameInfo has not run yet. Example:
			// renaming Orders to Sales deletes Orders.dll. Only the .dll is removed here, not the
			// other generated files.
			string assemblyFileName =
				transformationInfo.Name + ".dll";
			string assemblyPath =
				coreCollaborationServer.CoreContext.CollaborationTransformationPath(collaborationInfo.Name);
			string assemblyFullName =
				Path.Combine(assemblyPath, assemblyFileName);

            if (File.Exists(assemblyFullName))
			{
                File.Delete(assemblyFullName);
			}

            // Renames each existing log to the new-name suffix; for example, Orders_Source becomes
            // Sales_Source.
            if (transformationInfo.SourceSyncLogName != null && collaborationInfo.SyncLogInfos[transformationInfo.SourceSyncLogName] != null)
			{
                coreCollaborationServer.SyncLogInfoServices.RenameInfo(
                    collaborationInfo.SyncLogInfos[transformationInfo.SourceSyncLogName],
                    newName + "_Source");
			}

            if (transformationInfo.TargetSyncLogName != null && collaborationInfo.SyncLogInfos[transformationInfo.TargetSyncLogName] != null)
            {
                coreCollaborationServer.SyncLogInfoServices.RenameInfo(
                    collaborationInfo.SyncLogInfos[transformationInfo.TargetSyncLogName],
                    newName + "_Target");
            }

            // These names are set even when a log was missing, so they always follow the new
            // transformation name.
            transformationInfo.SourceSyncLogName = newName + "_Source";
            transformationInfo.TargetSyncLogName = newName + "_Target";

			transformationInfo = (TransformationInfo) base.RenameInfo(documentBase, newName);

			return transformationInfo;
		}

		/// <summary>
		/// Deletes both sync logs and the generated files first, then removes the document through
		/// the base and returns the updated collection.
		/// </summary>
		public override DocumentCollectionBase DeleteInfo(DocumentBase documentBase)
		{
			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
			TransformationInfo transformationInfo = (TransformationInfo) documentBase;

            if (transformationInfo.SourceSyncLogName != null && collaborationInfo.SyncLogInfos[transformationInfo.SourceSyncLogName] != null)
            {
                coreCollaborationServer.SyncLogInfoServices.DeleteInfo(collaborationInfo.SyncLogInfos[transformationInfo.SourceSyncLogName]);
            }

            if (transformationInfo.TargetSyncLogName != null && collaborationInfo.SyncLogInfos[transformationInfo.TargetSyncLogName] != null)
            {
                coreCollaborationServer.SyncLogInfoServices.DeleteInfo(collaborationInfo.SyncLogInfos[transformationInfo.TargetSyncLogName]);
            }

            // Runs before the base delete, while the document's Name is still available to build
            // the file names.
            DeleteTransformationFiles(transformationInfo);

			TransformationInfos transformationInfos = (TransformationInfos) base.DeleteInfo(documentBase);

			return transformationInfos;
		}

		/// <summary>
		/// Removes the .dll, .pdb, .cs and .xml files named after the transformation from the
		/// collaboration's transformation folder. Each file is checked for existence first, so
		/// absent files are skipped and do not throw.
		/// </summary>
		private void DeleteTransformationFiles(TransformationInfo transformationInfo)
		{
			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;

			string transformationName = transformationInfo.Name;
			string transformationPath = coreCollaborationServer.CoreContext.CollaborationTransformationPath(collaborationInfo.Name);
			string transformationFileName = Path.Combine(transformationPath, transformationName);

            if (File.Exists(transformationFileName + ".dll"))
            {
                File.Delete(transformationFileName + ".dll");
            }

            if (File.Exists(transformationFileName + ".pdb"))
            {
                File.Delete(transformationFileName + ".pdb");
            }

            if (File.Exists(transformationFileName + ".cs"))
            {
                File.Delete(transformationFileName + ".cs");
            }

            if (File.Exists(transformationFileName + ".xml"))
            {
                File.Delete(transformationFileName + ".xml");
            }
		}

		/// <summary>
		/// Adds nothing to the base validation.
		/// </summary>
		internal override void ValidateNewInfo(
			DocumentCollectionBase documentCollectionBase,
			DocumentBase newDocumentBase)
		{
			base.ValidateNewInfo(documentCollectionBase, newDocumentBase);
		}

		/// <summary>
		/// Adds nothing to the base validation.
		/// </summary>
		internal override void ValidateUpdateInfo(
			DocumentBase documentBase,
			DocumentBase updatedDocumentBase)
		{
			base.ValidateUpdateInfo(documentBase, updatedDocumentBase);
		}

		/// <summary>
		/// Copies the transformation-specific fields from the incoming document after the base
		/// merge. The sync-log names come from the source document's Name: for example, Orders
		/// gives Orders_Source and Orders_Target, which matches what AddInfo registers. ShadowFile
		/// is blanked because no shadow copy exists for the new document yet.
		/// </summary>
		internal override void MergeNewInfo(
			DocumentBase targetDocument,
			DocumentBase sourceDocument)
		{
			TransformationInfo targetTransformationInfo = (TransformationInfo) targetDocument;
			TransformationInfo sourceTransformationInfo = (TransformationInfo) sourceDocument;

			base.MergeNewInfo(targetDocument, sourceDocument);

			targetTransformationInfo.SourceApplication = sourceTransformationInfo.SourceApplication;
			targetTransformationInfo.SourceEntity = sourceTransformationInfo.SourceEntity;
			targetTransformationInfo.SourceDocumentSchema = sourceTransformationInfo.SourceDocumentSchema;
			targetTransformationInfo.TargetApplication = sourceTransformationInfo.TargetApplication;
			targetTransformationInfo.TargetEntity = sourceTransformationInfo.TargetEntity;
			targetTransformationInfo.TargetDocumentSchema = sourceTransformationInfo.TargetDocumentSchema;
			targetTransformationInfo.TransformationXml = sourceTransformationInfo.TransformationXml;
			targetTransformationInfo.CodeLanguage = sourceTransformationInfo.CodeLanguage;
            targetTransformationInfo.SourceSyncLogName = sourceTransformationInfo.Name + "_Source";
            targetTransformationInfo.TargetSyncLogName = sourceTransformationInfo.Name + "_Target";
			targetTransformationInfo.ShadowFile = "";
		}

		/// <summary>
		/// Runs after the base merge. For each differing field it sets HasChanged, records the old
		/// value in Changes keyed by the field name, and then takes the new value. Example: if
		/// SourceEntity changes from A to B, Changes receives SourceEntity=A and the target ends up
		/// with B.
		/// </summary>
		internal override void MergeUpdateInfo(
			DocumentBase targetDocument,
			DocumentBase sourceDocument)
		{
			TransformationInfo targetTransformationInfo = (TransformationInfo) targetDocument;
			TransformationInfo sourceTransformationInfo = (TransformationInfo) sourceDocument;

			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;

			base.MergeUpdateInfo(targetDocument, sourceDocument);

			if (targetTransformationInfo.SourceApplication != sourceTransformationInfo.SourceApplication)
			{
				targetTransformationInfo.HasChanged = true;
				targetTransformationInfo.Changes.Add("SourceApplication", targetTransformationInfo.SourceApplication);
				targetTransformationInfo.SourceApplication = sourceTransformationInfo.SourceApplication;
			}

			if (targetTransformationInfo.SourceEntity != sourceTransformationInfo.SourceEntity)
			{
				targetTransformationInfo.HasChanged = true;
				targetTransformationInfo.Changes.Add("SourceEntity", targetTransformationInfo.SourceEntity);
				targetTransformationInfo.SourceEntity = sourceTransformationInfo.SourceEntity;
			}

			if (targetTransformationInfo.SourceDocumentSchema != sourceTransformationInfo.SourceDocumentSchema)
			{
				targetTransformationInfo.HasChanged = true;
				targetTransformationInfo.Changes.Add("SourceDocumentSchema", targetTransformationInfo.SourceDocumentSchema);
				targetTransformationInfo.SourceDocumentSchema = sourceTransformationInfo.SourceDocumentSchema;
			}

			if (targetTransformationInfo.TargetApplication != sourceTransformationInfo.TargetApplication)
			{
				targetTransformationInfo.HasChanged = true;
				targetTransformationInfo.Changes.Add("TargetApplication", targetTransformationInfo.TargetApplication);
				targetTransformationInfo.TargetApplication = sourceTransformationInfo.TargetApplication;
			}

			if (targetTransformationInfo.TargetEntity != sourceTransformationInfo.TargetEntity)
			{
				targetTransformationInfo.HasChanged = true;
				targetTransformationInfo.Changes.Add("TargetEntity", targetTransformationInfo.TargetEntity);
				targetTransformationInfo.TargetEntity = sourceTransformationInfo.TargetEntity;
			}

			if (targetTransformationInfo.TargetDocumentSchema != sourceTransformationInfo.TargetDocumentSchema)
			{
				targetTransformationInfo.HasChanged = true;
				targetTransformationInfo.Changes.Add("TargetDocumentSchema", targetTransformationInfo.TargetDocumentSchema);
				targetTransformationInfo.TargetDocumentSchema = sourceTransformationInfo.TargetDocumentSchema;
			}

			// A TransformationXml change is not recorded in Changes. Instead the compiled DLL is
			// deleted and the cached shadow path and proxy are cleared, so the next
			// GetAssemblyProxy finds no DLL and compiles it again from the new XML.
			if (targetTransformationInfo.TransformationXml != sourceTransformationInfo.TransformationXml)
			{
				// Delete transformation file on change of the XML file because the transformation is now older.
				string assemblyFileName =
					targetTransformationInfo.Name + ".dll";
				string assemblyPath =
					coreCollaborationServer.CoreContext.CollaborationTransformationPath(collaborationInfo.Name);
				string assemblyFullName =
					Path.Combine(assemblyPath, assemblyFileName);

                if (File.Exists(assemblyFullName))
				{
                    File.Delete(assemblyFullName);
				}

				targetTransformationInfo.TransformationXml = sourceTransformationInfo.TransformationXml;
				targetTransformationInfo.ShadowFile = "";
				// Clearing the proxy is required: GetAssemblyProxy returns any non-null cached
				// proxy before it looks at the DLL on disk.
				targetTransformationInfo.AssemblyProxy = null;
			}
		}

		/// <summary>
		/// Accepts exactly one name and checks the path TransformationInfos/{name}. Any other
		/// argument count returns false without a lookup, because &amp;&amp; short-circuits.
		/// Example: Contains("Orders") checks TransformationInfos/Orders.
		/// </summary>
		internal override bool Contains(params string[] parameters)
		{
			string assemblyPath = "TransformationInfos/{0}";
			return parameters.Length == 1 && Contains(string.Format(assemblyPath, parameters));
		}

		/// <summary>
		/// Resolves one name to its document through the base GetInfo; any other number of
		/// arguments throws ArgumentException.
		/// </summary>
		internal TransformationInfo GetTransformationInfo(params string[] parameters)
		{
			string assemblyPath = "TransformationInfos/{0}";

			if (parameters.Length == 1)
			{
				return (TransformationInfo) GetInfo(string.Format(assemblyPath, parameters));
			}
			else
			{
				throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
			}
		}

		/// <summary>
		/// Takes no arguments and returns the whole collection; passing any argument throws. The
		/// format string has no placeholder, so the path is always TransformationInfos.
		/// </summary>
		internal TransformationInfos GetTransformationInfos(params string[] parameters)
		{
			string assemblyPath = "TransformationInfos";

			if (parameters.Length == 0)
			{
				return (TransformationInfos) GetInfo(string.Format(assemblyPath, parameters));
			}
			else
			{
				throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
			}
		}

		/// <summary>
		/// Non-Dynamic transformations use the base lookup. For Dynamic ones, the method returns
		/// the cached proxy if one exists. Otherwise it compiles the DLL when it is absent, copies
		/// it to a new shadow folder, reflects the copy, and caches both the proxy and the shadow
		/// path on the document. It returns null when a schema or the XML is missing, or when
		/// compilation fails.
		/// </summary>
		internal override AssemblyProxy GetAssemblyProxy(
			DocumentCollectionBase documentCollectionBase,
			DocumentBase documentBase)
		{
			// Enum.Parse ignores case here and throws if AssemblyType is not a member name.
			AssemblyType assemblyType =
				(AssemblyType) Enum.Parse(typeof (AssemblyType), documentBase.AssemblyType, true);
			if (assemblyType != AssemblyType.Dynamic)
			{
				return base.GetAssemblyProxy(documentCollectionBase, documentBase);
			}

            // The cached proxy is returned even if the DLL has since been deleted. RenameInfo and
            // MergeUpdateInfo clear this cache whenever they delete the DLL.
            if ((documentBase as TransformationInfo).AssemblyProxy != null)
			{
			    return (documentBase as TransformationInfo).AssemblyProxy;
			}

			CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
			TransformationInfo transformationInfo = (TransformationInfo) documentBase;

			// AssemblyName is reset to Name plus .dll on every uncached call, replacing the value
			// a previous call copied from the proxy.
			transformationInfo.AssemblyName = transformationInfo.Name + ".dll";

			AssemblyProxy assemblyProxy;

            string assemblyFileName =
                documentBase.AssemblyName;
            string collaborationAssemblyPath =
                coreCollaborationServer.CoreContext.CollaborationTransformationPath(collaborationInfo.Name);
            string assemblyFullName =
                Path.Combine(collaborationAssemblyPath, assemblyFileName);

			// Compiles only when no DLL exists yet; an existing DLL is reused as it is.
			if (!File.Exists(assemblyFullName))
			{
				AisDocument sourceDocument = AisXmlSchemaHelper.CreateAisDocument(transformationInfo.SourceDocumentSchema);
				AisDocument targetDocument = AisXmlSchemaHelper.CreateAisDocument(transformationInfo.TargetDocumentSchema);

				// Returns null with nothing cached, so a later call tries again.
				if (sourceDocument == null || targetDocument == null || transformationInfo.TransformationXml == null)
				{
					return null;
				}

				Assembly[] references;

				// The two entity assemblies are passed to the compiler as references. If either
				// lookup throws, compilation goes ahead with an empty reference list.
				try
				{
					references =
						new Assembly[]
						{
							coreCollaborationServer.EntityInfoServices.
								GetAssembly(
								coreCollaborationServer.EntityInfoServices.GetEntityInfo(
													transformationInfo.SourceApplication,
													transformationInfo.SourceEntity)),
							coreCollaborationServer.EntityInfoServices.
								GetAssembly(
								coreCollaborationServer.EntityInfoServices.GetEntityInfo(
													transformationInfo.TargetApplication,
													transformationInfo.TargetEntity))
						};
				}
				catch
                {
					references = new Assembly[0];
				}

				// If the collaboration's Reference is a CollaborationBase it is handed to the
				// compiler; otherwise null is passed.
				CollaborationBase collaborationBase =
					((DocumentBase) collaborationInfo).Reference as CollaborationBase;

                // On a failed build the method returns null before any shadow folder is created or
                // any cache field is touched.
                if (!TransformationCompiler.BuildTransformationAssembly(
                    sourceDocument,
                    targetDocument,
                    transformationInfo.TransformationXml,
                    assemblyFullName,
                    references,
                    collaborationBase))
				{
					return null;
				}
			}

			// ShadowFile is blanked before the copy so that it never points at an older shadow
			// while the new one is being prepared.
			transformationInfo.ShadowFile = string.Empty;

            // A new GUID subfolder under TempRootPath/TransformationShadows is used on every call,
            // so each shadow copy goes to a new directory. A copy loaded by an earlier call is
            // therefore never overwritten.
            string id = Guid.NewGuid().ToString();
			string collaborationTransformationCacheDirectory =
				collaborationAssemblyPath;
			string transformationCacheDirectory =
				Path.Combine(
					coreCollaborationServer.CoreContext.TempRootPath(),
					"TransformationShadows", id);
			string transformationName = transformationInfo.Name;
			string shadowFileName =
				Path.Combine(
				transformationCacheDirectory,
					transformationName + ".dll");

			if (!Directory.Exists(transformationCacheDirectory))
			{
				Directory.CreateDirectory(transformationCacheDirectory);
			}

            // Copy all transformation files to temporary directory for shadowed reflection.
            try
            {
                // Each file is copied only if it exists. Any exception ends the copying silently
                // and skips the remaining files, and ReflectAssembly still runs on the shadow DLL
                // path afterwards.
                if (File.Exists(Path.Combine(collaborationTransformationCacheDirectory, transformationName + ".dll")))
                {
                    File.Copy(Path.Combine(collaborationTransformationCacheDirectory, transformationName + ".dll"),
                              Path.Combine(transformationCacheDirectory, transformationName + ".dll"));
                }
                if (File.Exists(Path.Combine(collaborationTransformationCacheDirectory, transformationName + ".pdb")))
                {
                    File.Copy(Path.Combine(collaborationTransformationCacheDirectory, transformationName + ".pdb"),
                              Path.Combine(transformationCacheDirectory, transformationName + ".pdb"));
                }
                if (File.Exists(Path.Combine(collaborationTransformationCacheDirectory, transformationName + ".cs")))
                {
                    File.Copy(Path.Combine(collaborationTransformationCacheDirectory, transformationName + ".cs"),
                              Path.Combine(transformationCacheDirectory, transformationName + ".cs"));
                }
                if (File.Exists(Path.Combine(collaborationTransformationCacheDirectory, transformationName + ".xml")))
                {
                    File.Copy(Path.Combine(collaborationTransformationCacheDirectory, transformationName + ".xml"),
                              Path.Combine(transformationCacheDirectory, transformationName + ".xml"));
                }
            }
            catch
            {
            }

			// Reflects the shadow copy, not the DLL in the collaboration folder. The shadow path
			// and proxy are stored even when the proxy is null; in that case the cache check above
			// fails, and the next call makes a fresh shadow copy.
			assemblyProxy = coreCollaborationServer.AssemblySourceService.ReflectAssembly(Path.Combine(transformationCacheDirectory, transformationName + ".dll"), AssemblyType.Dynamic);
			transformationInfo.ShadowFile = shadowFileName;
			transformationInfo.AssemblyProxy = assemblyProxy;

			if (assemblyProxy != null)
			{
				// Copies the assembly name, assembly type and component type name from the proxy
				// into the document. GetAssembly later reads AssemblyType, and GetReference reads
				// TypeFullName.
				AssemblyComponentProxy assemblyComponentProxy =
					assemblyProxy.GetAssemblyComponentProxy(
										ComponentType.Transformation,
										documentBase.ComponentName,
										documentBase.ComponentParent);
				documentBase.AssemblyName = assemblyProxy.Name;
				documentBase.AssemblyType = assemblyProxy.AssemblyType;
				documentBase.TypeFullName = assemblyComponentProxy.TypeFullName;
			}

			return assemblyProxy;
		}

		/// <summary>
		/// For Dynamic transformations, returns the assembly behind ShadowFile. An already loaded
		/// assembly whose CodeBase equals the shadow file's URI is reused; otherwise the file is
		/// loaded with Assembly.LoadFile. Returns null when the shadow file does not exist on disk.
		/// </summary>
		internal override Assembly GetAssembly(DocumentBase documentBase)
		{
			AssemblyType assemblyType =
				(AssemblyType) Enum.Parse(typeof (AssemblyType), documentBase.AssemblyType, true);
			if (assemblyType != AssemblyType.Dynamic)
			{
				return base.GetAssembly(documentBase);
			}

			string fileName;
			// Builds a file-scheme URI from ShadowFile. It is compared against each loaded
			// assembly's CodeBase by exact string equality, so both must be formatted the same way
			// to match.
			UriBuilder builder = new UriBuilder();
			builder.Scheme = Uri.UriSchemeFile;
			builder.Host = null;
			builder.Path = ((TransformationInfo) documentBase).ShadowFile;

			string codeBase = builder.Uri.ToString();

            if (!File.Exists(((TransformationInfo)documentBase).ShadowFile))
            {
                return null;
            }

			// Searching the loaded assemblies first means repeated calls for the same shadow file
			// share one loaded assembly instead of loading the file again.
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				// Dynamic modules (e.g. the XmlSerializer's) have no CodeBase and throw on it.
				string key = assembly.IsDynamic ? null : assembly.CodeBase;

				if (key == codeBase)
				{
					return assembly;
				}
			}

			fileName = ((TransformationInfo)documentBase).ShadowFile;
			return Assembly.LoadFile(fileName);
		}

		/// <summary>
		/// Creates the transformation instance only after a chain of guards, each of which returns
		/// null when it fails. The parent application must be configured and referencing, both
		/// entities must exist and be configured and referencing, and both sync-log names must be
		/// set and resolve to configured, referencing logs. The instance is built from the type
		/// named by TypeFullName, with the application's Reference as the constructor argument.
		/// </summary>
		internal override ComponentBase GetReference(DocumentBase documentBase)
		{
			TransformationInfo transformationInfo = (TransformationInfo) documentBase;
            // The application document sits two levels above the transformation in the document
            // tree.
            DocumentBase applicationInfo = (DocumentBase) transformationInfo.GetParent().GetParent();

            if (!applicationInfo.IsConfigured || !applicationInfo.IsReferencing)
			{
				return null;
			}

            // Existence is checked with Contains before GetEntityInfo is called for the same
            // application and entity pair.
            if (!coreCollaborationServer.EntityInfoServices.Contains(transformationInfo.SourceApplication, transformationInfo.SourceEntity))
			{
				return null;
			}

            if (!coreCollaborationServer.EntityInfoServices.Contains(transformationInfo.TargetApplication, transformationInfo.TargetEntity))
            {
                return null;
            }

			EntityInfo sourceEntityInfo = coreCollaborationServer.EntityInfoServices.GetEntityInfo(transformationInfo.SourceApplication, transformationInfo.SourceEntity);

			if (sourceEntityInfo.IsConfigured == false || sourceEntityInfo.IsReferencing == false)
			{
				return null;
			}

            EntityInfo targetEntityInfo = coreCollaborationServer.EntityInfoServices.GetEntityInfo(transformationInfo.TargetApplication, transformationInfo.TargetEntity);

            if (targetEntityInfo.IsConfigured == false || targetEntityInfo.IsReferencing == false)
            {
                return null;
            }

            SyncLogInfoServices syncLogInfoServices = coreCollaborationServer.SyncLogInfoServices;

			// A null name short-circuits before Contains is called.
			if (transformationInfo.SourceSyncLogName == null || !syncLogInfoServices.Contains(new string[] { transformationInfo.SourceSyncLogName }))
			{
				return null;
			}

            if (transformationInfo.TargetSyncLogName == null || !syncLogInfoServices.Contains(new string[] { transformationInfo.TargetSyncLogName }))
            {
                return null;
            }

            SyncLogInfo sourceSyncLogInfo = syncLogInfoServices.GetSyncLogInfo(transformationInfo.SourceSyncLogName);

            if (sourceSyncLogInfo.IsConfigured == false || sourceSyncLogInfo.IsReferencing == false)
            {
                return null;
            }

            SyncLogInfo targetSyncLogInfo = syncLogInfoServices.GetSyncLogInfo(transformationInfo.TargetSyncLogName);

            if (targetSyncLogInfo.IsConfigured == false || targetSyncLogInfo.IsReferencing == false)
            {
                return null;
            }

			ComponentBase instance = null;

			// Load and construction failures are logged and the method returns null. A null
			// assembly, meaning no shadow file exists, returns null without logging.
			try
			{
				Assembly assembly = GetAssembly(documentBase);

				if (assembly == null)
				{
					return null;
				}

				// If TypeFullName is not found, GetType returns null and CreateInstance then
				// throws, which lands in the catch below.
				Type t = assembly.GetType(documentBase.TypeFullName);
				instance = (ComponentBase) Activator.CreateInstance(t, applicationInfo.Reference);
			}
			catch (Exception exception)
			{
				AppendLogEntry(
					LogLevel.Exception,
					"Could not get reference on transformation instance '" + documentBase.Name + "'.",
					exception,
                    documentBase.GetPath(".", "Name"));
			}

			return instance;
		}

		#endregion Methods

		#region ITransformationInfoServices Members

		/// <summary>
		/// Registers the transformation specified by a XML data structure.
		/// </summary>
		/// <param name="newTransformationInfo">Transformation information containing a XML data structure.</param>
		/// <returns>The registered transformation.</returns>
		/// <example>
		/// This sample shows how to add a new transformation.
		/// <code>
		/// [C#]
		/// manager.AddTransformationInfo(transformationInfo);
		/// </code>
		/// </example>
		/// <remarks>
		/// The definition of the new transformation will be inserted into the configuration and initialized.
		/// </remarks>
		TransformationInfo ITransformationInfoServices.AddTransformationInfo(TransformationInfo newTransformationInfo)
		{
			// Adds the new document into the whole collection and returns a clone of the added
			// document.
			return
				((TransformationInfo)
				 AddInfo(GetTransformationInfos(), newTransformationInfo).Clone());
		}

		/// <summary>
		/// Updates the transformation defined by the specified name.
		/// </summary>
		/// <param name="name">Name of transformation.</param>
		/// <param name="updatedTransformationInfo">Transformation information containing an XML data structure.</param>
		/// <returns>The transformation.</returns>
		/// <example>
		/// This sample shows how to update an existing transformation.
		/// <code>
		/// [C#]
		/// manager.UpdateTransformationInfo("EntryProcessMapping", transformationInfo);
		/// </code>
		/// </example>
		TransformationInfo ITransformationInfoServices.UpdateTransformationInfo(
			string name,
			TransformationInfo updatedTransformationInfo)
		{
			// The document is looked up by name before UpdateInfo runs, and a clone of the result
			// is returned.
			return
				((TransformationInfo)
				 UpdateInfo(GetTransformationInfo(name), updatedTransformationInfo).
					 Clone());
		}

		/// <summary>
		/// Reloads the transformation defined by the specified name.
		/// </summary>
		/// <param name="name">Name of transformation.</param>
		/// <returns>The succesfully reloaded transformation.</returns>
		/// <example>
		/// This sample shows how to reload an existing transformation.
		/// <code>
		/// [C#]
		/// manager.ReloadTransformationInfo("EntryProcessMapping");
		/// </code>
		/// </example>
		TransformationInfo ITransformationInfoServices.ReloadTransformationInfo(string name)
		{
			return
				((TransformationInfo)
				 ReloadInfo(GetTransformationInfo(name)).
					 Clone());
		}

		/// <summary>
		/// Reloads all transformations.
		/// </summary>
		/// <returns>The successfully reloaded collection.</returns>
		/// <example>
		/// This sample shows how to reload all transformations.
		/// <code>
		/// [C#]
		/// manager.ReloadTransformationInfos();
		/// </code>
		/// </example>
		TransformationInfos ITransformationInfoServices.ReloadTransformationInfos()
		{
			// Reloads every transformation in the collection and returns a clone of the
			// collection.
			return
				((TransformationInfos)
				 ReloadInfos(GetTransformationInfos()).
					 Clone());
		}

		/// <summary>
		/// Renames the transformation specified by its name.
		/// </summary>
		/// <param name="name">Name of transformation.</param>
		/// <param name="newName">New name of transformation.</param>
		/// <returns>The renamed transformation.</returns>
		/// <example>
		/// This sample shows how to rename an existing transformation.
		/// <code>
		/// [C#]
		/// manager.RenameTransformationInfo("EntryProcessMapping", "EntryProcessAPOTransformation");
		/// </code>
		/// </example>
		TransformationInfo ITransformationInfoServices.RenameTransformationInfo(
			string name,
			string newName)
		{
			return
				((TransformationInfo)
				 RenameInfo(GetTransformationInfo(name), newName).Clone());
		}

		/// <summary>
		/// Deletes the transformation specified by its name.
		/// </summary>
		/// <param name="name">Name of transformation.</param>
		/// <returns>The updated collection of transformations.</returns>
		/// <example>
		/// This sample shows how to delete an existing transformation.
		/// <code>
		/// [C#]
		/// manager.DeleteTransformationInfo("EntryProcessMapping");
		/// </code>
		/// </example>
		TransformationInfos ITransformationInfoServices.DeleteTransformationInfo(string name)
		{
			// Returns a clone of the collection as it is after the delete, not of the deleted
			// document.
			return
				((TransformationInfos)
				 DeleteInfo(GetTransformationInfo(name)).Clone());
		}

		/// <summary>
		/// Gets the information for a transformation.
		/// </summary>
		/// <param name="name">Name of transformation.</param>
		/// <returns>The transformation information.</returns>
		/// <example>
		/// This sample shows how to get the transformation information of an existing transformation.
		/// <code>
		/// [C#]
		/// manager.GetTransformationInfo("EntryProcessMapping");
		/// </code>
		/// </example>
		TransformationInfo ITransformationInfoServices.GetTransformationInfo(string name)
		{
			return GetTransformationInfo(name).Clone();
		}

		/// <summary>
		/// Gets the collection of information objects for all transformations.
		/// </summary>
		/// <returns>The existing transformations collection.</returns>
		/// <example>
		/// This sample shows how to get a the collection of transformation information.
		/// <code>
		/// [C#]
		/// manager.GetTransformationInfos();
		/// </code>
		/// </example>
		TransformationInfos ITransformationInfoServices.GetTransformationInfos()
		{
			return GetTransformationInfos().Clone();
		}

		/// <summary>
		/// Unloads a transformation's assembly and type instance from the currently running domain.
		/// </summary>
		/// <param name="name">Name of transformation.</param>
		/// <returns>The update collection of transformations.</returns>
		/// <example>
		/// This sample shows how to unload an existing transformation.
		/// <code>
		/// [C#]
		/// manager.UnloadTransformationInfo("EntryProcessMapping");
		/// </code>
		/// </example>
		TransformationInfo ITransformationInfoServices.UnloadTransformationInfo(string name)
		{
			return
				((TransformationInfo)
				 UnloadInfo(GetTransformationInfo(name)).Clone());
		}

		/// <summary>
		/// Unloads all transformation's assemblies and type instances from the currently running domain.
		/// </summary>
		/// <returns>The update collection of transformations.</returns>
		/// <example>
		/// This sample shows how to unload an existing transformation.
		/// <code>
		/// [C#]
		/// manager.UnloadTransformationInfos();
		/// </code>
		/// </example>
		TransformationInfos ITransformationInfoServices.UnloadTransformationInfos()
		{
			return
				((TransformationInfos)
				 UnloadInfos(GetTransformationInfos()).Clone());
		}

		/// <summary>
		/// Gets the instance of a transformation by name.
		/// </summary>
		/// <param name="name">Name of transformation.</param>
		/// <returns>The transformation.</returns>
		TransformationBase ITransformationInfoServices.GetTransformationInstance(string name)
		{
			// Unlike the other members, this returns the instance from GetInstance without cloning
			// it; the cast throws if the instance is not a TransformationBase.
			return (TransformationBase)
			       GetInstance(GetTransformationInfo(name));
		}

		/// <summary>
		/// Imports configuration of transformations.
		/// </summary>
		/// <param name="importFileName">Name of import file.</param>
		/// <param name="topLevelRenames">List of top-level renames using old and new display names.</param>
		void ITransformationInfoServices.ImportTransformations(
			string importFileName,
			NameValueCollection topLevelRenames)
		{
			// Imports into the whole transformation collection, passing topLevelRenames through
			// unchanged.
			ImportInfos(
				GetTransformationInfos(),
				importFileName,
				topLevelRenames);
		}

		/// <summary>
		/// Validates an import file to decide whether to warn before overwriting data.
		/// </summary>
		/// <param name="importFileName">Name of import file.</param>
		/// <param name="topLevelDisplayNames">Collection of top-level display names in file.</param>
		/// <returns>True if no top-level collection is already existent; otherwise, False.</returns>
		bool ITransformationInfoServices.ValidateImportFile(
			string importFileName,
			out string[] topLevelDisplayNames)
		{
			// Checks the import file against the whole collection and fills topLevelDisplayNames
			// through the out parameter.
			return ValidateImportFile(
				GetTransformationInfos(),
				importFileName,
				out topLevelDisplayNames);
		}

		/// <summary>
		/// Exports configuration of transformations.
		/// </summary>
		/// <param name="exportFileName">Name of export file.</param>
		void ITransformationInfoServices.ExportTransformations(string exportFileName)
		{
			ExportInfos(
				GetTransformationInfos(),
				exportFileName);
		}

		/// <summary>
		/// Exports a configuration of one transformation.
		/// </summary>
		/// <param name="name">Name of transformation.</param>
		/// <param name="exportFileName">Name of export file.</param>
		void ITransformationInfoServices.ExportTransformation(
			string name,
			string exportFileName)
		{
			ExportInfo(GetTransformationInfo(name), exportFileName);
		}

		#endregion

		#region IInfoServices Members

		/// <summary>
		/// The LogEntryType overloads convert to LogLevel by numeric cast, so the two enums' values
		/// must line up member for member.
		/// </summary>
		void IInfoServices.AppendLogEntry(
			LogEntryType logEntryType,
			string message,
			string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path);
		}

		void IInfoServices.AppendLogEntry(
			LogEntryType logEntryType,
			string message,
			string path,
			StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
		}

		void IInfoServices.AppendLogEntry(
			LogEntryType logEntryType,
			string message,
			Exception exception,
			string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path);
		}

		void IInfoServices.AppendLogEntry(
			LogEntryType logEntryType,
			string message,
			Exception exception,
			string path,
			StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
		}

		/// <summary>
		/// The overloads that take the exception first pass their arguments straight through, with
		/// no conversion.
		/// </summary>
		void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
		{
			AppendLogEntry(exception, message, path);
		}

		void IInfoServices.AppendLogEntry(
			Exception exception,
			string message,
			string path,
			StringDictionary attributes)
		{
			AppendLogEntry(exception, message, path, attributes);
		}

		#endregion
	}
}
