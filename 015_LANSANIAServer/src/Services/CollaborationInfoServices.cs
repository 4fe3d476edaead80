/*
 * Manages the lifecycle of the one collaboration that the core server holds: loading it by
 * creating and configuring its instance, reloading every group of child infos, unloading them in
 * roughly the reverse order, and applying property updates. ReloadInfo and UnloadInfo both work on
 * the server's shared CollaborationInfo, whose Reference, IsReferencing and IsConfigured fields
 * record whether a live instance exists. Reload unloads first when an instance exists. Functoid
 * groups are rebuilt on each reload from system and application assemblies. They are removed from
 * the clones that the interface methods return. Log and notification calls forward to the server,
 * with adapter enums converted to diagnostics enums.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using System.Reflection;
using LANSANIA.Server.Core;
using LANSANIA.Server.Toolkit;
using LANSANIA.Server.Services.Common;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Logging;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Diagnostics.Logging;
using System.Collections.Generic;

namespace LANSANIA.Server.Services
{
	public class CollaborationInfoServices: ServicesBase, ICollaborationInfoServices, IInfoServices, INotificationServices
    {
	    /// <summary>
	    /// The owning server. Every method reads or writes its CollaborationInfo, so this class
	    /// keeps no collaboration state beyond this reference.
	    /// </summary>
	    private CoreCollaborationServer coreCollaborationServer;

        public CollaborationInfoServices(CoreCollaborationServer coreCollaborationServer)
	    {
		    this.coreCollaborationServer = coreCollaborationServer;
	    }

        #region Internal functions

        /// <summary>
        /// Applies each recognised key to the live CollaborationInfo, saves once, notifies the
        /// server service, and returns the info's context. Keys that match no case are ignored.
        /// </summary>
        internal IContext UpdateContext(NameValueCollection updatedValues)
        {
            CollaborationInfo info = GetInfo();
            foreach (string key in updatedValues.Keys)
            {
                try
                {
                    // Each key sits in its own try block, so one unparsable value is logged and
                    // the remaining keys are still applied.
                    switch (key)
                    {
                        case "DisplayName":
                            info.DisplayName = updatedValues[key];
                            break;
                        case "Description":
                            info.Description = updatedValues[key];
                            break;
                        case "NotificationOriginator":
                            info.NotificationOriginator = updatedValues[key];
                            break;
                        case "Email":
                            info.Email = updatedValues[key];
                            break;
                        case "ExpirationDate":
                            // A null value leaves the stored date unchanged, while the plain
                            // string cases above assign null as given. Non-null text is parsed as
                            // an XML date-time and converted to UTC.
                            if (updatedValues[key] != null)
                            {
                                info.ExpirationDate = System.Xml.XmlConvert.ToDateTime(updatedValues[key], XmlDateTimeSerializationMode.Utc);
                            }
                            break;
                        case "AdminPassword":
                            info.AdminPassword = updatedValues[key];
                            break;
                        case "UserPassword":
                            info.UserPassword = updatedValues[key];
                            break;
                        case "WebServiceRootUrl":
                            info.WebServiceRootUrl = updatedValues[key];
                            // The web server is told about the new root URL, and any failure there
                            // is swallowed so the new value is still saved below.
                            try { coreCollaborationServer.WebServerServices.CollaborationChanged(info.Name, info.WebServiceRootUrl); }
                            catch { }
                            break;
                        case "HistoryEntries":
                            if (updatedValues[key] != null)
                            {
                                // XmlConvert.ToInt32 throws on text such as "12a". The catch below
                                // logs this, and the previous count stays.
                                info.HistoryEntries = System.Xml.XmlConvert.ToInt32(updatedValues[key]);
                            }
                            break;
                        case "EventlogEntries":
                            if (updatedValues[key] != null)
                            {
                                info.EventlogEntries = System.Xml.XmlConvert.ToInt32(updatedValues[key]);
                            }
                            break;
                    }
                }
                catch (Exception exception)
                {
                    LogException(exception, "Error updating collaboration properties.");
                }
            }
            // Saving happens after all keys, even if some failed, and the server service is
            // notified only after the save.
            coreCollaborationServer.Save();
            coreCollaborationServer.ServerService.CollaborationUpdated(info.Name);

            return info.Context;
        }

        /// <summary>
        /// Rebuilds the collaboration: it creates its folders, instantiates and configures the
        /// collaboration type, extends the assembly probing path, rebuilds functoids, ensures
        /// default stores, and reloads every child group before one final save. If the instance
        /// cannot be created or configured, the info is returned with the reference flags cleared
        /// and nothing further is loaded or saved.
        /// </summary>
        internal CollaborationInfo ReloadInfo()
        {
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;

            // actualize service reference
            collaborationInfo.Service = this;

            // An existing instance is unloaded first, so its children are unloaded and the old
            // instance is disposed and unregistered before a new one replaces it.
            if (collaborationInfo.IsReferencing)
            {
                UnloadInfo();
            }

            // get path
            coreCollaborationServer.CoreContext.CollaborationPath(collaborationInfo.Name);
            string path;

            // get collaboration instance
            CollaborationBase collaborationBase = null;
            ComponentConfigurator componentConfigurator;

            path = coreCollaborationServer.CoreContext.CollaborationExtensionPath(collaborationInfo.Name);
            string collaborationTransformationPath = coreCollaborationServer.CoreContext.CollaborationTransformationPath(collaborationInfo.Name);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // delete all transformations if collaboration transformation directory exists
            if (!Directory.Exists(collaborationTransformationPath))
            {
                Directory.CreateDirectory(collaborationTransformationPath);
            }
            else
            {
                // When the transformation folder already exists, each transformation's compiled
                // assembly is removed. For a transformation named Orders, this is Orders.dll in
                // that folder. A failed delete is logged as a warning and the loop continues.
                foreach (TransformationInfo transformationInfo in collaborationInfo.TransformationInfos)
                {
                    try
                    {
                        if (File.Exists(Path.Combine(collaborationTransformationPath, transformationInfo.Name + ".dll")))
                        {
                            File.Delete(Path.Combine(collaborationTransformationPath, transformationInfo.Name + ".dll"));
                        }
                    }
                    catch (Exception e)
                    {
                        LogWarning(e, "Failed to delete transformation '" + transformationInfo.Name + "'.");
                    }
                }
            }

            try
            {
                // GetReference returns null when the type cannot be resolved or created. The info
                // is then marked as unreferenced and returned without saving.
                collaborationBase = GetReference();
                if (collaborationBase == null)
                {
                    collaborationInfo.Reference = null;
                    collaborationInfo.IsReferencing = false;
                    collaborationInfo.IsConfigured = false;
                    return collaborationInfo;
                }

                // The context is assigned to the new instance before the configurator is
                // constructed with the decrypted configuration.
                collaborationBase.Context = collaborationInfo.Context as ICollaborationContext;

                // configure base collaboration
                componentConfigurator = new ComponentConfigurator(collaborationBase, coreCollaborationServer.CoreContext.DecryptConfiguration(collaborationInfo.Configuration), true);
            }
            catch (Exception exception)
            {
                // The partly created instance is disposed, so a configuration failure leaves no
                // live instance behind, and the flags are reset as in the null case above.
                LogException(exception, "Could not configure collaboration '" + collaborationInfo.Name + "'.");
                if (collaborationBase != null)
                {
                    collaborationBase.Dispose();
                }
                collaborationInfo.Reference = null;
                collaborationInfo.IsReferencing = false;
                collaborationInfo.IsConfigured = false;
                return collaborationInfo;
            }

            // From here on the instance counts as live, and UnloadInfo will dispose and unregister
            // it.
            collaborationInfo.Reference = collaborationBase;
            collaborationInfo.IsReferencing = true;

            // register instance as lifetime sponsor
            LifeTimeSponsorFactory.GetInstance().Register(collaborationBase);

            // The configurator's results replace the stored values, and its configuration is
            // encrypted again before it is stored.
            collaborationInfo.HasConfiguration = componentConfigurator.HasConfiguration;
            collaborationInfo.IsConfigured = componentConfigurator.IsConfigured;
            collaborationInfo.Configuration = coreCollaborationServer.CoreContext.EncryptConfiguration(componentConfigurator.Configuration);
            collaborationInfo.DateModified = DateTime.UtcNow;

            // for non referenced assemblies in a collaboration directory
            // for applications in applications' directories
            AppDomain appDomain = AppDomain.CurrentDomain;
            path = coreCollaborationServer.CoreContext.AssemblyCollaborationFolderRelativePath();
            // The collaboration assembly folder is added to the probing path. Then each
            // application's folder is added unless it is already there.
            AppDomain.CurrentDomain.AppendPrivatePath(path);

            if (collaborationInfo.ApplicationInfos != null)
            {
                foreach (ApplicationInfo applicationInfo in collaborationInfo.ApplicationInfos)
                {
                    path = coreCollaborationServer.CoreContext.AssemblyApplicationFolderRelativePath(applicationInfo.AssemblyPath);
                    // This is a substring test on RelativeSearchPath, so a folder whose path
                    // already appears inside the search path is not appended again.
                    if (appDomain.RelativeSearchPath.IndexOf(path) <= -1)
                    {
                        appDomain.AppendPrivatePath(path);
                    }
                }
            }

            // get defined functoids at the begin
            AppendFunctoids();

            // create default correlation store infos
            CorrelationStoreInfo correlationStoreInfo;
            // A collaboration without correlation stores gets one named Default, backed by the
            // system extension assembly. Existing stores are reloaded instead. The sync-log stores
            // below follow the same pattern.
            if (collaborationInfo.CorrelationStoreInfos.Count == 0)
            {
                correlationStoreInfo = new CorrelationStoreInfo();
                correlationStoreInfo.Name = "Default";
                correlationStoreInfo.ComponentName = "CorrelationJetStore";
                correlationStoreInfo.AssemblyName = "LANSANIA.Server.Extension.dll";
                correlationStoreInfo.AssemblyType = AssemblyType.System.ToString();
                coreCollaborationServer.CorrelationStoreInfoServices.AddInfo(collaborationInfo.CorrelationStoreInfos, correlationStoreInfo);
            }
            else
            {
                // The WithoutSave variants let every group reload before the single Save at the
                // end of this method.
                coreCollaborationServer.CorrelationStoreInfoServices.ReloadInfosWithoutSave(collaborationInfo.CorrelationStoreInfos);
            }

            // create default synclog store infos
            SyncLogStoreInfo syncLogStoreInfo;
            if (collaborationInfo.SyncLogStoreInfos.Count == 0)
            {
                syncLogStoreInfo = new SyncLogStoreInfo();
                syncLogStoreInfo.Name = "Default";
                syncLogStoreInfo.ComponentName = "SyncLogJetStore";
                syncLogStoreInfo.AssemblyName = "LANSANIA.Server.Extension.dll";
                syncLogStoreInfo.AssemblyType = AssemblyType.System.ToString();
                coreCollaborationServer.SyncLogStoreInfoServices.AddInfo(collaborationInfo.SyncLogStoreInfos, syncLogStoreInfo);
            }
            else
            {
                coreCollaborationServer.SyncLogStoreInfoServices.ReloadInfosWithoutSave(collaborationInfo.SyncLogStoreInfos);
            }

            // reload applications
            if (collaborationInfo.ApplicationInfos != null)
            {
                // Stores are handled above, before correlations and sync logs, and schedules are
                // reloaded last. UnloadInfo runs these groups in roughly the reverse order.
                coreCollaborationServer.ApplicationInfoServices.ReloadInfosWithoutSave(collaborationInfo.ApplicationInfos);
            }

            // reload correlations
            if (collaborationInfo.CorrelationInfos != null)
            {
                coreCollaborationServer.CorrelationInfoServices.ReloadInfosWithoutSave(collaborationInfo.CorrelationInfos);
            }

            // reload synclogs
            if (collaborationInfo.SyncLogInfos != null)
            {
                coreCollaborationServer.SyncLogInfoServices.ReloadInfosWithoutSave(collaborationInfo.SyncLogInfos);
            }

            // reload transformations
            if (collaborationInfo.TransformationInfos != null)
            {
                coreCollaborationServer.TransformationInfoServices.ReloadInfosWithoutSave(collaborationInfo.TransformationInfos);
            }

            // reload compositereportlets
            if (collaborationInfo.CompositeReportletInfos != null)
            {
                coreCollaborationServer.CompositeReportletInfoServices.ReloadInfosWithoutSave(collaborationInfo.CompositeReportletInfos);
            }

            // reload reports
            if (collaborationInfo.ReportInfos != null)
            {
                coreCollaborationServer.ReportInfoServices.ReloadInfosWithoutSave(collaborationInfo.ReportInfos);
            }

            // reload processes
            if (collaborationInfo.ProcessInfos != null)
            {
                coreCollaborationServer.ProcessInfoServices.ReloadInfosWithoutSave(collaborationInfo.ProcessInfos);
            }

            // reload schedules
            if (collaborationInfo.ScheduleInfos != null)
            {
                coreCollaborationServer.ScheduleInfoServices.ReloadInfosWithoutSave(collaborationInfo.ScheduleInfos);
            }

            // This one save persists the new configuration, modification date and all reloaded
            // child groups.
            coreCollaborationServer.Save();

            return collaborationInfo;
        }

        /// <summary>
        /// Unloads child groups starting with schedules and ending with functoids, then disposes
        /// and unregisters the instance. The flags are cleared whether or not an instance existed,
        /// and the info is returned without saving.
        /// </summary>
        internal CollaborationInfo UnloadInfo()
        {
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;

            // unload schedules
            if (collaborationInfo.ScheduleInfos != null)
            {
                coreCollaborationServer.ScheduleInfoServices.UnloadInfos(collaborationInfo.ScheduleInfos);
            }

            // unload processes
            if (collaborationInfo.ProcessInfos != null)
            {
                coreCollaborationServer.ProcessInfoServices.UnloadInfos(collaborationInfo.ProcessInfos);
            }

            // unload reports
            if (collaborationInfo.ReportInfos != null)
            {
                coreCollaborationServer.ReportInfoServices.UnloadInfos(collaborationInfo.ReportInfos);
            }

            // unload compositereportlets
            if (collaborationInfo.CompositeReportletInfos != null)
            {
                coreCollaborationServer.CompositeReportletInfoServices.UnloadInfos(collaborationInfo.CompositeReportletInfos);
            }

            // unload applications
            if (collaborationInfo.ApplicationInfos != null)
            {
                coreCollaborationServer.ApplicationInfoServices.UnloadInfos(collaborationInfo.ApplicationInfos);
            }

            // unload transformations
            if (collaborationInfo.TransformationInfos != null)
            {
                coreCollaborationServer.TransformationInfoServices.UnloadInfos(collaborationInfo.TransformationInfos);
            }

            // unload synclogs
            if (collaborationInfo.SyncLogInfos != null)
            {
                coreCollaborationServer.SyncLogInfoServices.UnloadInfos(collaborationInfo.SyncLogInfos);
            }

            // unload synclog-stores
            if (collaborationInfo.SyncLogStoreInfos != null)
            {
                coreCollaborationServer.SyncLogStoreInfoServices.UnloadInfos(collaborationInfo.SyncLogStoreInfos);
            }

            // unload correlations
            if (collaborationInfo.CorrelationInfos != null)
            {
                coreCollaborationServer.CorrelationInfoServices.UnloadInfos(collaborationInfo.CorrelationInfos);
            }

            // unload correlation-stores
            if (collaborationInfo.CorrelationStoreInfos != null)
            {
                coreCollaborationServer.CorrelationStoreInfoServices.UnloadInfos(collaborationInfo.CorrelationStoreInfos);
            }

            // unload functoids
            if (collaborationInfo.FunctoidInfos != null)
            {
                coreCollaborationServer.FunctoidInfoServices.UnloadInfos(collaborationInfo.FunctoidInfos);
            }

            // unload collaboration instance
            if (collaborationInfo.IsReferencing)
            {
                // Reference is cast to CollaborationBase, so it must hold the instance that
                // ReloadInfo stored.
                CollaborationBase collaborationBase = (CollaborationBase) collaborationInfo.Reference;
                collaborationBase.Dispose();
                LifeTimeSponsorFactory.GetInstance().Unregister(collaborationBase);
            }

            // These fields are reset unconditionally, so repeated calls leave the same unloaded
            // state.
            collaborationInfo.Reference = null;
            collaborationInfo.IsReferencing = false;
            collaborationInfo.IsConfigured = false;

            return collaborationInfo;
        }

        internal CollaborationInfo GetInfo()
        {
            return coreCollaborationServer.CollaborationInfo;
        }

        /// <summary>
        /// Returns null unless the info is marked as referencing and the reference is set.
        /// </summary>
        internal CollaborationBase GetInstance()
        {
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
            if (collaborationInfo.IsReferencing && collaborationInfo.Reference != null)
            {
                return (CollaborationBase) collaborationInfo.Reference;
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region ICollaborationInfoServices Members

        LANSANIA.Server.Definition.Models.Contexts.CollaborationContext ICollaborationInfoServices.UpdateCollaborationContext(NameValueCollection updatedValues)
        {
            return (LANSANIA.Server.Definition.Models.Contexts.CollaborationContext) UpdateContext(updatedValues);
        }

        /// <summary>
        /// The three Get, Reload and Unload clone methods return a copy made while FunctoidInfos is
        /// temporarily null. The caller's clone has no functoids, and the live info keeps its list.
        /// </summary>
        CollaborationInfo ICollaborationInfoServices.ReloadCollaborationInfo()
        {
            CollaborationInfo collaborationInfo = ReloadInfo();
            FunctoidInfos functoidInfos = collaborationInfo.FunctoidInfos;
            // The list is detached only for the duration of the Clone call below.
            collaborationInfo.FunctoidInfos = null;
            CollaborationInfo clone = collaborationInfo.Clone();
            // The list is restored on the shared info so later functoid work still finds it.
            collaborationInfo.FunctoidInfos = functoidInfos;
            return clone;
        }

        CollaborationInfo ICollaborationInfoServices.UnloadCollaborationInfo()
        {
            CollaborationInfo collaborationInfo = UnloadInfo();
            FunctoidInfos functoidInfos = collaborationInfo.FunctoidInfos;
            collaborationInfo.FunctoidInfos = null;
            CollaborationInfo clone = collaborationInfo.Clone();
            collaborationInfo.FunctoidInfos = functoidInfos;
            return clone;
        }

        CollaborationInfo ICollaborationInfoServices.GetCollaborationInfo()
        {
            CollaborationInfo collaborationInfo = GetInfo();
            FunctoidInfos functoidInfos = collaborationInfo.FunctoidInfos;
            collaborationInfo.FunctoidInfos = null;
            CollaborationInfo clone = collaborationInfo.Clone();
            collaborationInfo.FunctoidInfos = functoidInfos;
            return clone;
        }

        CollaborationBase ICollaborationInfoServices.GetCollaborationInstance()
        {
            return GetInstance();
        }

        LANSANIA.Server.Definition.Models.Contexts.CollaborationContext ICollaborationInfoServices.GetCollaborationContext()
        {
            return GetInfo().Context as LANSANIA.Server.Definition.Models.Contexts.CollaborationContext;
        }

        #endregion

        #region IInfoServices Members

        /// <summary>
        /// Reads the collaboration's log file through a filtering enumerator. A null condition
        /// array is passed on as null.
        /// </summary>
        ILogEntriesEnumerator ICollaborationInfoServices.GetLogEntries(params FilterCondition[] adapterFilterConditions)
        {
            LANSANIA.Diagnostics.Logging.Reader.FilterCondition[] filterConditions = ConvertFilterCondition(adapterFilterConditions);
            LANSANIA.Diagnostics.Logging.Reader.FilteredEventFileEnumerator filteredEventFileEnumerator = new LANSANIA.Diagnostics.Logging.Reader.FilteredEventFileEnumerator(coreCollaborationServer.CollaborationInfo.LogFile, filterConditions);

            return new LANSANIA.Server.Logging.LoggingEntryEnumerator(filteredEventFileEnumerator);
        }

        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
        {
            // The cast maps by numeric value, so each LogEntryType member must share its value
            // with the matching LogLevel member. The remaining overloads rely on the same rule.
            coreCollaborationServer.LogManager.Append((LogLevel)logEntryType, message, path);
        }

        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path, StringDictionary attributes)
        {
            coreCollaborationServer.LogManager.Append((LogLevel)logEntryType, message, path, attributes);
        }

        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path)
        {
            coreCollaborationServer.LogManager.Append((LogLevel)logEntryType, exception, message, path);
        }

        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path, StringDictionary attributes)
        {
            coreCollaborationServer.LogManager.Append((LogLevel)logEntryType, exception, message, path, attributes);
        }

        void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
        {
            coreCollaborationServer.LogManager.Append(exception, message, path);
        }

        void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
        {
            coreCollaborationServer.LogManager.Append(exception, message, path, attributes);
        }

        bool INotificationServices.SendNotification(string to, string subject, string body, string path)
        {
            return coreCollaborationServer.SendNotification(to, subject, body, path);
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Builds an assembly-qualified type name from TypeFullName and the full name of the
        /// assembly file in the framework binary folder, then creates an instance of that type. Any
        /// failure is logged and yields null.
        /// </summary>
        internal CollaborationBase GetReference()
        {
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
            string instanceFilepath = "";
            CollaborationBase instance = null;
            try
            {
                // create instance
                AssemblyName assemblyName = AssemblyName.GetAssemblyName(Path.Combine(coreCollaborationServer.CoreContext.FrameworkBinaryPath, collaborationInfo.AssemblyName));
                // For example, a type Ns.Collab in an assembly named Asm gives "Ns.Collab, Asm,
                // Version=..., Culture=..., PublicKeyToken=...". If reading the assembly fails,
                // the logged name is still empty.
                instanceFilepath = collaborationInfo.TypeFullName + ", " + assemblyName.FullName;
                Type type = Type.GetType(instanceFilepath);
                // Type.GetType returns null for an unresolved name, and CreateInstance then throws
                // ArgumentNullException, which the catch turns into a null result. The as cast
                // also yields null for a type that is not a CollaborationBase.
                instance = Activator.CreateInstance(type) as CollaborationBase;
            }
            catch (Exception e)
            {
                LogException(e, "Could not create instance of type '" + instanceFilepath + "'");
            }

            return instance;
        }

        /// <summary>
        /// A new empty list replaces any previous functoids before system groups, then application
        /// groups, are added. On a name clash, the group added first is kept.
        /// </summary>
        internal void AppendFunctoids()
        {
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
            FunctoidInfos functoidInfos = new FunctoidInfos();
            coreCollaborationServer.CollaborationInfo.FunctoidInfos = functoidInfos;

            // get system functoids
            AppendSystemFunctoids();

            // get functoids for applications
            AppendApplicationFunctoids();
        }

        /// <summary>
        /// An empty assembly path is passed for system assemblies.
        /// </summary>
        internal void AppendSystemFunctoids()
        {
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
            FunctoidInfos functoidInfos = collaborationInfo.FunctoidInfos;

            // append system functoids
            AppendFunctoidsForAssemblyPath(functoidInfos, AssemblyType.System, string.Empty);
        }

        /// <summary>
        /// Adds groups from every application's assembly path in list order. Nothing happens when
        /// there are no applications.
        /// </summary>
        internal void AppendApplicationFunctoids()
        {
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
            FunctoidInfos functoidInfos = collaborationInfo.FunctoidInfos;

            // append application functoids
            if (collaborationInfo.ApplicationInfos != null)
            foreach (ApplicationInfo applicationInfo in collaborationInfo.ApplicationInfos)
            {
                AppendFunctoidsForAssemblyPath(functoidInfos, AssemblyType.Application, applicationInfo.AssemblyPath);
            }
        }

        /// <summary>
        /// Adds one application's groups to the existing list, using the same duplicate rule as the
        /// full rebuild.
        /// </summary>
        internal void AppendApplicationFunctoids(string assemblyPath)
        {
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
            FunctoidInfos functoidInfos = collaborationInfo.FunctoidInfos;

            AppendFunctoidsForAssemblyPath(functoidInfos, AssemblyType.Application, assemblyPath);
        }

        /// <summary>
        /// Asks the server's assembly catalogue for functoid components of the given assembly type
        /// and path, and adds each as a group under its component name.
        /// </summary>
        private void AppendFunctoidsForAssemblyPath(FunctoidInfos functoidInfos, AssemblyType assemblyType, string assemblyPath)
        {
            AssemblyComponentProxy[] assemblyComponentProxies = coreCollaborationServer.Assemblies.GetAssemblyComponentProxies(assemblyType, assemblyPath, ComponentType.Functoid, "", true);

            string functoidInfoName;
            foreach (AssemblyComponentProxy assemblyComponentProxy in assemblyComponentProxies)
            {
                functoidInfoName = assemblyComponentProxy.Name;
                // A name that is already present is skipped with a warning, so each group name
                // appears only once in the list.
                if (functoidInfos[functoidInfoName] != null)
                {
                    LogWarning("A functoid group named '" + functoidInfoName + "' does already exist.");
                    continue;
                }

                coreCollaborationServer.FunctoidInfoServices.AddInfo(functoidInfos, assemblyComponentProxy.Name, assemblyComponentProxy);
            }
        }

        /// <summary>
        /// Removes every functoid group whose assembly type is Application and whose assembly path
        /// equals the given path exactly.
        /// </summary>
        internal void RemoveApplicationFunctoids(string assemblyPath)
        {
            CollaborationInfo collaborationInfo = coreCollaborationServer.CollaborationInfo;
            FunctoidInfos functoidInfos = collaborationInfo.FunctoidInfos;

            // remove application functoids
            FunctoidInfo functoidInfo;
            for (int i = 0; i < functoidInfos.Count; i++)
            {
                functoidInfo = functoidInfos[i];
                if (functoidInfo.AssemblyType.Equals(AssemblyType.Application.ToString()) && functoidInfo.AssemblyPath.Equals(assemblyPath))
                {
                    functoidInfos.Remove(functoidInfo);
                    // Stepping back keeps the next item from being skipped. If the item at index 2
                    // is removed, the next item moves down to 2, and i-- followed by i++ checks
                    // index 2 again.
                    i--;
                }
            }
        }

        private void LogWarning(string message)
        {
            coreCollaborationServer.CoreContext.LogManager.Append(LogLevel.Warning, message);
        }

        private void LogWarning(Exception exception, string message)
        {
            coreCollaborationServer.CoreContext.LogManager.Append(LogLevel.Warning, exception, message, "");
        }

        private void LogException(Exception exception, string message)
        {
            coreCollaborationServer.CoreContext.LogManager.Append(exception, message);
        }

        private LANSANIA.Diagnostics.Logging.Reader.FilterCondition[] ConvertFilterCondition(FilterCondition[] adapterFilterConditions)
        {
            // A null input stays null, while an empty array becomes an empty array.
            if (adapterFilterConditions == null)
            {
                return null;
            }

            // The result array has the same length and order as the input, one condition for each.
            LANSANIA.Diagnostics.Logging.Reader.FilterCondition[] filterConditions = new LANSANIA.Diagnostics.Logging.Reader.FilterCondition[adapterFilterConditions.Length];
            int i = 0;
            foreach (FilterCondition adapterCondition in adapterFilterConditions)
            {
                filterConditions[i] = new LANSANIA.Diagnostics.Logging.Reader.FilterCondition(
                    (LANSANIA.Diagnostics.Logging.ConditionType) ConvertToDiagnosticsType(adapterCondition.ConditionType),
                    ConvertToDiagnosticsType(adapterCondition.ConditionValue1),
                    ConvertToDiagnosticsType(adapterCondition.ConditionValue2));
                i++;
            }

            return filterConditions;
        }

        /// <summary>
        /// Maps adapter enum values to the diagnostics enum members of the same name. All other
        /// values, including null, pass through unchanged.
        /// </summary>
        private object ConvertToDiagnosticsType(object value)
        {
            if (value != null)
            {
                if (value is LANSANIA.Adapter.Integration.Logging.ConditionType)
                {
                    // Enum.Parse throws ArgumentException if a member name has no counterpart in
                    // the diagnostics enumeration.
                    return (LANSANIA.Diagnostics.Logging.ConditionType) Enum.Parse(typeof (LANSANIA.Diagnostics.Logging.ConditionType), value.ToString());
                }
                else if (value is LogEntryType)
                {
                    return (LANSANIA.Diagnostics.Logging.LogLevel) Enum.Parse(typeof (LANSANIA.Diagnostics.Logging.LogLevel), value.ToString());
                }
            }
            return value;
        }

        #endregion
    }
}
