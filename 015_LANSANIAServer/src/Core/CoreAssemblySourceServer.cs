/*
 * Builds a catalogue of component assemblies found in three folder trees and serves it to other
 * processes over .NET Remoting. The trees are the framework binaries, the collaboration sources
 * and the application sources. The constructor hooks assembly loading, sets up logging and
 * folders, and publishes the instance on a local channel. Start then loads the saved XML
 * catalogue, rescans the folders and writes the catalogue back. Each scan runs folder → DLL → type
 * → method: types marked with ComponentAttribute become component entries, and their method
 * signatures are checked against allowed types. A timestamp map keyed "kind#folder#file" and
 * several '#'-joined component indexes, all held in the one shared assembliesInfo, are kept in
 * step as entries come and go.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Security;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using System.CodeDom.Compiler;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using LANSANIA.Library;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Adapter;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Server.Resources;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models.Exceptions;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Helpers;
using LANSANIA.Remoting.Channels.Pipe;
using idd = LANSANIA.Diagnostics.Base;
using ids = LANSANIA.Diagnostics.Logging;
using System.Collections.Generic;
using LANSANIA.Clients.Spi.Helpers;

namespace LANSANIA.Server.Core
{
    #region CoreAssemblySourceServer
    /// <summary>
    /// Summary description for AssemblySource.
    /// </summary>
    public class CoreAssemblySourceServer : MarshalByRefObject, IAssemblySourceService
    {
        #region Variables
        /// <summary>
        /// Built from the execution info in the constructor. Nearly every method asks it for a
        /// folder path, the config file name, the channel schema or the instance name.
        /// </summary>
        private CoreContext coreContext;

        /// <summary>
        /// Set only by the pipe branch of RegisterChannel and cleared again by UnregisterChannel.
        /// </summary>
        private PipeChannel pipeChannel;
        private TcpChannel tcpChannel;

        /// <summary>
        /// Starts as Offline in the constructor, becomes Online at the end of Start and Unloading
        /// in Stop.
        /// </summary>
        private ExecutionState executionState;
        /// <summary>
        /// The whole catalogue: folder trees, the timestamp map and the component indexes. It is
        /// null until Start creates it, and every reflect, load, save and event method works on
        /// this one instance.
        /// </summary>
        private AssembliesInfo assembliesInfo;

        /// <summary>
        /// Either a manager made here or the one the core context already holds. Errors found while
        /// scanning are written to it rather than thrown, so a bad file never stops a scan.
        /// </summary>
        private LogManager logManager;
        /// <summary>
        /// Base name from the core context. It names the log source, the log file and the log
        /// publisher, and, with the instance name, the remoting URI.
        /// </summary>
        private string serverName;

        /// <summary>
        /// Write time of the config file after the last load or save.
        /// </summary>
        private DateTime lastSaveDate;
        #endregion


        #region Constructor
        /// <summary>
        /// Initializes a new instance of the CoreAssemblySourceServer class.
        /// </summary>
        public CoreAssemblySourceServer(CoreExecutionInfo coreExecutionInfo)
        {
            // The load and resolve hooks are attached before any component assembly is touched, so
            // the loader's handlers see every assembly loaded from here on and every failed
            // resolve.
            System.AppDomain.CurrentDomain.AssemblyLoad  += new AssemblyLoadEventHandler(AssemblyLoader.LoadHandler);
            System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(AssemblyLoader.ResolveHandler);
            //Append the current basepath for assemblyservers
            AssemblyLoader.AppendBasePath(System.AppDomain.CurrentDomain.BaseDirectory);
            
            // Order matters here. The server name is read from the context before logging starts,
            // because logging needs it for its source and file name, and the folders and channel
            // come after that. InitializeLogging throws NotSupportedException for any schema other
            // than tcp, which aborts the constructor before any folder is made or any channel is
            // registered.
            this.coreContext = new CoreContext(coreExecutionInfo);
            this.serverName = this.coreContext.AssemblyServerBaseName();
            this.executionState = ExecutionState.Offline;

            this.InitializeLogging();
            this.InitializeDirectories();
            this.RegisterChannel();

            // Channels are torn down only when the AppDomain unloads; Stop does not touch them.
            System.AppDomain.CurrentDomain.DomainUnload += new EventHandler(CurrentDomain_DomainUnload);
        }

        private void InitializeLogging()
        {
            // Holds where the diagnostics dispatcher listens. Only the tcp case fills it
            // (localhost plus the dispatcher port); both other branches throw.
            idd.DispatcherConfiguration diagnosticsDispatcherConfig = new idd.DispatcherConfiguration();
            // ToLower makes the schema match case-insensitive, so "TCP" and "Tcp" select this
            // branch too.
            if (this.coreContext.CoreExecutionInfo.ChannelSchema.ToLower().Equals("tcp"))
            {
                diagnosticsDispatcherConfig.HostName = "localhost";
                diagnosticsDispatcherConfig.Port = this.coreContext.CoreExecutionInfo.DispatcherPort;
            }
            else if (this.coreContext.CoreExecutionInfo.ChannelSchema.ToLower().Equals("pipe"))
            {
                throw new NotSupportedException(
                    String.Format("Channel {0} not yet supported",
                        this.coreContext.CoreExecutionInfo.ChannelSchema));
            }
            else
            {
                throw new NotSupportedException(
                    String.Format("Channel {0} not yet supported",
                        this.coreContext.CoreExecutionInfo.ChannelSchema));
            }

            // Example: instance "Inst1" and server name "Srv" give the source "Inst1Srv". The file
            // publisher added below filters its entries on the manager's source.
            string source = this.coreContext.InstanceName + this.serverName;

            //Diagnostics
            if (this.coreContext.LogManager == null)
            {
                // A new manager sends to the dispatcher configured above and tags its entries with
                // the source built here.
                this.logManager = new LogManager(diagnosticsDispatcherConfig.GetConfiguration());
                this.logManager.Source = source;
                this.logManager.NextLogManager = this.coreContext.LogManager;
            }
            else //Use existing
            {
                // A shared manager keeps its existing Source, so the file publisher's filter below
                // takes that source rather than the one built above.
                this.logManager = this.coreContext.LogManager;
            }

            // Log info for the source (assembly source component) channel
            ids.Publishing.LogFilePublisherConfig publisherConfig = new ids.Publishing.LogFilePublisherConfig();
            // Example: a sources root "D:\\Sources" and server name "Srv" give the log file
            // "D:\\Sources\\Log\\Srv.txt". FlushAfterEntries is set to 1 below.
            publisherConfig.Url = Path.Combine(this.coreContext.AssemblySourcesRootPath(), 
                "Log", this.serverName + ".txt");
            publisherConfig.FlushAfterEntries = 1;
            publisherConfig.SourceFilter = this.logManager.Source;

            // The publisher is added by type name and assembly full name rather than as an
            // instance, with its settings passed through GetConfiguration. It is registered under
            // the server name, and this step runs whether the manager is new or shared.
            Type type = typeof(ids.Publishing.LogFilePublisher);
            this.logManager.AddPublisher(this.serverName, type.ToString(), 
                type.Assembly.FullName, publisherConfig.GetConfiguration());
        }

        /// <summary>
        /// Creates the sources root and its collaborations and applications folders when they are
        /// missing. Without them, the scans in Start and the path checks in RemoveDeletedAssemblies
        /// would enumerate folders that do not exist.
        /// </summary>
        private void InitializeDirectories()
        {
            if (!Directory.Exists(this.coreContext.AssemblySourcesRootPath()))
            {
                Directory.CreateDirectory(this.coreContext.AssemblySourcesRootPath());
            }

            if (!Directory.Exists(this.coreContext.AssemblySourcesCollaborationsPath()))
            {
                Directory.CreateDirectory(this.coreContext.AssemblySourcesCollaborationsPath());
            }

            if (!Directory.Exists(this.coreContext.AssemblySourcesApplicationsPath()))
            {
                Directory.CreateDirectory(this.coreContext.AssemblySourcesApplicationsPath());
            }
        }
        #endregion


        #region Lifecycle
        /// <summary>
        /// The Start function is called too load and start the server. 
        /// Assemblies are loaded and reflected.
        /// </summary>
        public void Start()
        {
            this.logManager.Append(LogLevel.Information, "CoreAssemblySourceServer.StartRequested");

            // A new empty catalogue replaces any earlier one, so a second Start rebuilds
            // everything from the config file and the folders. Load fills it from XML when the
            // file exists. The reflect step then re-reflects only files whose write time moved,
            // and Save persists the result, including the timestamps recorded during this scan.
            this.assembliesInfo = new AssembliesInfo();

            // Load assemblies configuration.
            this.Load();

            // Reflect assemblies.
            this.ReflectAssemblySourceServer(this.assembliesInfo);

            // Save new assemblies.
            this.Save();

            // Set the new execution state.
            this.executionState = ExecutionState.Online;

            this.logManager.Append(LogLevel.Information, "CoreAssemblySourceServer Started");
        }

        /// <summary>
        /// The Stop function is called to stop and unload the server.
        /// </summary>
        public void Stop()
        {
            // Only the state flag changes. The catalogue stays in memory, and the remoting object
            // stays reachable until the domain unloads.
            this.logManager.Append(LogLevel.Information, "CoreAssemblySourceServer.StopRequested");

            // Set the new execution state.
            this.executionState = ExecutionState.Unloading;
            
            this.logManager.Append(LogLevel.Information, "CoreAssemblySourceServer.Stopped");
        }

        public ExecutionState ExecutionState
        {
            get { return this.executionState; }
        }
        #endregion


        #region LibraryServer
        /// <summary>
        /// Returns all assemblies information and all their contents.
        /// </summary>
        /// <returns>AssembliesProxy-object</returns>
        public AssembliesProxy GetAssemblies()
        {
            // Hands out the proxy of the catalogue built by Start. Before Start, assembliesInfo is
            // null and this call throws NullReferenceException.
            return this.assembliesInfo.Proxy as AssembliesProxy;
        }

        public AssemblyProxy ReflectAssembly(string file, AssemblyType assemblyType)
        {
            // A missing file yields null rather than an exception.
            if (!File.Exists(file)) return null;
            FileInfo fileInfo = new FileInfo(file);

            // With no folder, ReflectAssembly writes nothing into the timestamp map or the shared
            // component indexes. The components land only in the new AssemblyInfo's own list and
            // tree, so this call leaves the served catalogue unchanged.
            AssemblyInfo assemblyInfo = this.ReflectAssembly(assemblyType, null, fileInfo, null);
            // ReflectAssembly can return null, for example for an assembly that is not a component
            // assembly; null is then returned to the caller.
            if (assemblyInfo == null) return null;
            return assemblyInfo.Proxy as AssemblyProxy;
        }
        #endregion


        #region Reflect
        /// <summary>
        /// First fills in empty sub-objects so the three scans can assume non-null FolderInfos.
        /// System and collaboration sources each use a single folder entry named "" (the root),
        /// while applications get one entry per subfolder, found recursively. Each of the three
        /// blocks has its own try, so a failure in one is logged and the other two still run.
        /// </summary>
        private void ReflectAssemblySourceServer(AssembliesInfo assembliesInfo)
        {
            // Set default configuration if null.
            if (assembliesInfo.SystemAssembliesInfo == null) 
                assembliesInfo.SystemAssembliesInfo = new SystemAssembliesInfo();
            SystemAssembliesInfo systemAssembliesInfo = assembliesInfo.SystemAssembliesInfo;
            if (systemAssembliesInfo.FolderInfos == null) 
                systemAssembliesInfo.FolderInfos = new FolderInfos();

            // Set default configuration if null.
            if (assembliesInfo.CollaborationAssembliesInfo == null) 
                assembliesInfo.CollaborationAssembliesInfo = new CollaborationAssembliesInfo();
            CollaborationAssembliesInfo collaborationAssembliesInfo = assembliesInfo.CollaborationAssembliesInfo;
            if (collaborationAssembliesInfo.FolderInfos == null) 
                collaborationAssembliesInfo.FolderInfos = new FolderInfos();

            // Set default configuration if null.
            if (assembliesInfo.ApplicationAssembliesInfo == null) 
                assembliesInfo.ApplicationAssembliesInfo = new ApplicationAssembliesInfo();
            ApplicationAssembliesInfo applicationAssembliesInfo = assembliesInfo.ApplicationAssembliesInfo;
            if (applicationAssembliesInfo.FolderInfos == null) 
                applicationAssembliesInfo.FolderInfos = new FolderInfos();

            try
            {
                // Get path for AIS framework assemblies.
                string assemblyPath = this.coreContext.FrameworkBinaryPath;

                // Get directory info object.
                DirectoryInfo directoryInfo = new DirectoryInfo(assemblyPath);

                // Get system FolderInfo.
                FolderInfo existingFolderInfo = null;
                // Only index 0 is used for system assemblies. The first scan adds the root folder
                // entry, and later scans update that same object in place.
                if (systemAssembliesInfo.FolderInfos.Count > 0) 
                {
                    existingFolderInfo = systemAssembliesInfo.FolderInfos[0];
                }

                // Match against framework folder.
                FolderInfo folderInfo = this.ReflectAssembliesFolder(AssemblyType.System, assemblyPath, "", 
                    existingFolderInfo);

                // Add FolderInfo if does not exist.
                if (existingFolderInfo == null)
                {
                    // AddSorted runs only on the first scan; on later scans
                    // ReflectAssembliesFolder has already updated existingFolderInfo in place. The
                    // rebuild that follows drops kinds outside the system scope from the folder
                    // index.
                    systemAssembliesInfo.FolderInfos.AddSorted(folderInfo, "Name");
                }

                // Rebuild system index.
                if (systemAssembliesInfo.FolderInfos.Count > 0)
                    this.RebuildSystemIndex(systemAssembliesInfo.FolderInfos[0]);
            }
            catch (Exception exception)
            {
                // Logged and swallowed, so a broken framework folder leaves the system catalogue
                // as it was and the scan moves on to collaborations.
                this.logManager.Append(exception, "Error reflecting system assemblies");
            }

            try
            {
                // Get path for AIS collaboration assemblies.
                string assemblyPath = this.coreContext.AssemblySourcesCollaborationsPath();

                // Get directory info object.
                DirectoryInfo directoryInfo = new DirectoryInfo(assemblyPath);

                // Get collaboration FolderInfo.
                FolderInfo existingFolderInfo = null;
                if (collaborationAssembliesInfo.FolderInfos.Count > 0) 
                {
                    existingFolderInfo = collaborationAssembliesInfo.FolderInfos[0];
                }

                // Match against collaborations folder.
                FolderInfo folderInfo = this.ReflectAssembliesFolder(AssemblyType.Collaboration, assemblyPath, "", 
                    existingFolderInfo);

                // Add FolderInfo if does not exist.
                if (existingFolderInfo == null)
                {
                    // Same single-root pattern as the system block. The collaboration rebuild
                    // keeps a slightly different set of kinds, without Functoid.
                    collaborationAssembliesInfo.FolderInfos.AddSorted(folderInfo, "Name");
                }

                // Rebuild collaboration index.
                if (collaborationAssembliesInfo.FolderInfos.Count > 0)
                    this.RebuildCollaborationIndex(collaborationAssembliesInfo.FolderInfos[0]);
            }
            catch (Exception exception)
            {
                this.logManager.Append(exception, "Error reflecting collaboration assemblies");
            }

            // Application folders are matched by relative path against the saved entries. The
            // recursive walk adds, updates or drops entries in the saved FolderInfos itself, so no
            // add step follows. Files directly in the applications root are not scanned, because
            // the walk starts with subfolders.
            try
            {
                // Get path for AIS application assemblies.
                string assemblyPath = this.coreContext.AssemblySourcesApplicationsPath();

                // Get FolderInfos.
                FolderInfos existingFolderInfos = applicationAssembliesInfo.FolderInfos;

                // Reflect assemblies in existing folders.
                this.ReflectAssembliesFolderRecursive(AssemblyType.Application, assemblyPath, "", 
                    existingFolderInfos);

                // Rebuild application indexes.
                foreach (FolderInfo folderInfo in applicationAssembliesInfo.FolderInfos)
                {
                    // Runs after the whole walk, so every folder, new or old, is filtered and its
                    // Application components are moved to the application-wide list. One exception
                    // here stops the rebuild of the remaining folders, because the try wraps the
                    // whole loop.
                    this.RebuildApplicationIndex(folderInfo);
                }
            }
            catch (Exception exception)
            {
                this.logManager.Append(exception, "Error reflecting application assemblies");
            }
        }

        /// <summary>
        /// Depth-first walk below rootPath plus relativePath. Each subfolder is reflected, then its
        /// own subfolders, so every level gets its own FolderInfo keyed by its relative path.
        /// Example: applications\\billing\\reports yields the entries "billing" and
        /// "billing\\reports".
        /// </summary>
        private void ReflectAssembliesFolderRecursive(AssemblyType assemblyType, 
            string rootPath, string relativePath, FolderInfos folderInfos)
        {
            // Get path for application directory.
            string assemblyPath = Path.Combine(rootPath, relativePath);

            // Get directory info object.
            DirectoryInfo directoryInfo = new DirectoryInfo(assemblyPath);

            // Loop through directories.
            DirectoryInfo[] subDirectories = directoryInfo.GetDirectories();
            foreach (DirectoryInfo subDirectoryInfo in subDirectories)
            {
                string newRelativePath = Path.Combine(relativePath, subDirectoryInfo.Name);

                // existingFolderInfo is null for a folder seen for the first time.
                // ReflectAssembliesFolder then returns a new FolderInfo that is not yet attached
                // to the list.
                FolderInfo existingFolderInfo = folderInfos[newRelativePath];
                FolderInfo folderInfo = this.ReflectAssembliesFolder(assemblyType, rootPath, newRelativePath, 
                        existingFolderInfo);
                // A new folder is added only when it yielded at least one component assembly, so
                // folders holding only plain DLLs do not appear in the catalogue.
                if (existingFolderInfo == null)
                {
                    if (folderInfo.AssemblyInfos != null && folderInfo.AssemblyInfos.Count > 0)
                    {
                        folderInfos.AddSorted(folderInfo, "Name");
                    }
                }
                else if (existingFolderInfo != null && folderInfo != null && (folderInfo.AssemblyInfos == null || folderInfo.AssemblyInfos.Count == 0))
                {
                    // A known folder whose component assemblies have all gone is taken out of the
                    // list.
                    folderInfos.Remove(existingFolderInfo);
                }

                // Recursion happens whether or not this level was kept, so component assemblies
                // deeper down are still found below an empty intermediate folder.
                ReflectAssembliesFolderRecursive(assemblyType, rootPath, newRelativePath, folderInfos);
            }
        }

        /// <summary>
        /// Reflects every DLL in one folder into a FolderInfo. It reuses the existing object when
        /// one is given, so unchanged assemblies keep their data. AssemblyInfos whose files
        /// vanished are not removed here; RemoveDeletedAssemblies does that. The FolderInfo is
        /// returned even when nothing was found, leaving the add-or-drop decision to the caller.
        /// </summary>
        private FolderInfo ReflectAssembliesFolder(AssemblyType assemblyType, 
            string rootPath, string relativePath, FolderInfo existingFolderInfo)
        {
            // Get path for assemblies directory.
            string assemblyPath = Path.Combine(rootPath, relativePath);

            // Get directory info object.
            DirectoryInfo directoryInfo = new DirectoryInfo(assemblyPath);

            FolderInfo folderInfo;

            // Reflect folder info
            if (existingFolderInfo != null) 
                folderInfo = existingFolderInfo;
            else 
                folderInfo = new FolderInfo();
            // The name is the lowercased relative path, and "" for the system and collaboration
            // roots. Both the timestamp map keys and the component index keys embed it.
            folderInfo.Name = relativePath.ToLower();
            folderInfo.DateCreated = directoryInfo.CreationTimeUtc;
            folderInfo.DateModified = directoryInfo.LastWriteTimeUtc;

            // Get .dll files in directory.
            FileInfo[] assemblies = directoryInfo.GetFiles("*.dll");
            foreach (FileInfo fileInfo in assemblies)
            {
                // Satellite resource assemblies are skipped by file name: anything ending in
                // "resources.dll", case-insensitively, such as "Shop.resources.dll".
                if (!fileInfo.Name.ToLower().EndsWith("resources.dll"))
                {
                    try
                    {
                        // Create assembly info collection if doesnt exist.
                        if (folderInfo.AssemblyInfos == null) 
                            folderInfo.AssemblyInfos = new AssemblyInfos();

                        // If assembly exists, match timestamp.
                        AssemblyInfo existingAssemblyInfo;
                        if (folderInfo.AssemblyInfos[fileInfo.Name] != null)
                            existingAssemblyInfo = folderInfo.AssemblyInfos[fileInfo.Name];
                        else
                            existingAssemblyInfo = null;

                        // An assembly is reflected again only when it is new to this folder or its
                        // write time differs from the stored DateModified by one second or more
                        // (see DateTimeEquals). Otherwise the stored info is kept as it is.
                        if (existingAssemblyInfo == null || 
                            !DateTimeEquals(existingAssemblyInfo.DateModified, fileInfo.LastWriteTimeUtc))
                        {
                            // Reflect again if it doesnt exist or timestamp changed.
                            AssemblyInfo assemblyInfo = this.ReflectAssembly(assemblyType, folderInfo, 
                                fileInfo, existingAssemblyInfo);

                            // A new assembly joins the folder only if it produced at least one
                            // component. A null result adds nothing; that covers files that are
                            // not managed, not marked, unchanged in the map, or whose types failed
                            // to load.
                            if (existingAssemblyInfo == null && assemblyInfo != null)
                            {
                                if (assemblyInfo.AssemblyComponentInfos.Count > 0)
                                {
                                    folderInfo.AssemblyInfos.AddSorted(assemblyInfo, "Name");
                                }
                            }
                            else if (existingAssemblyInfo != null && assemblyInfo != null)
                            {
                                // A known assembly that now yields no components is removed from
                                // the folder. Its entries in the shared indexes were already taken
                                // out by the reset in ReflectAssembly.
                                if (assemblyInfo.AssemblyComponentInfos.Count == 0)
                                {
                                    folderInfo.AssemblyInfos.Remove(existingAssemblyInfo);
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // A failure on one file is logged and the loop carries on with the next
                        // file.
                        this.logManager.Append(exception, "Error reflecting assembly: " + fileInfo.FullName);
                    } 
                }
            }

            return folderInfo;
        }


        /// <summary>
        /// Turns one DLL into an AssemblyInfo in stages: check the timestamp map, load the
        /// assembly, require the AIS assembly attribute, reflect each type, then arrange the
        /// components in a tree and index them. When existingAssemblyInfo is given, that object is
        /// cleared and refilled, so references held elsewhere see the new content.
        /// </summary>
        private AssemblyInfo ReflectAssembly(AssemblyType assemblyType,
            FolderInfo folderInfo, FileInfo fileInfo, AssemblyInfo existingAssemblyInfo)
        {
            // Get the assembly info from the assembly file.
            string fileName = fileInfo.FullName;

            string name = "";
            string indexName = "";
            string assemblyMapIndex = "";;

            // Match against map.
            if (folderInfo != null)
            {
                // Example: an Application DLL "Orders.dll" in folder "billing" gives the key
                // "application#billing#orders.dll". RemoveDeletedAssemblies later splits such keys
                // on '#' back into these three parts.
                assemblyMapIndex = assemblyType.ToString();
                assemblyMapIndex = assemblyMapIndex + "#" + folderInfo.Name;
                assemblyMapIndex = assemblyMapIndex + "#" + fileInfo.Name;
                assemblyMapIndex = assemblyMapIndex.ToLower();

                // The map is written in both branches before the assembly is loaded. A later load
                // failure therefore still records the new timestamp, and the file is skipped on
                // later scans until its write time changes again. A type failure drops the entry.
                if (this.assembliesInfo.AssemblyList.ContainsKey(assemblyMapIndex))
                {
                    // Stored values are RFC1123 strings ("R" format), which keep whole seconds
                    // only. The one-second tolerance of DateTimeEquals absorbs the lost fraction.
                    // Example: a file written at 10:15:30.700 is stored as 10:15:30, and the two
                    // differ by 0.7 s, which counts as a match.
                    DateTime assemblyListDate = DateTime.ParseExact((string)this.assembliesInfo.AssemblyList[assemblyMapIndex], "R", CultureInfo.InvariantCulture);

                    if (DateTimeEquals(assemblyListDate, fileInfo.LastWriteTimeUtc)) 
                    {
                        // Null here means "unchanged", so ReflectAssembliesFolder neither adds nor
                        // removes this assembly.
                        return null;
                    }
                    else
                    {
                        this.assembliesInfo.AssemblyList[assemblyMapIndex] = fileInfo.LastWriteTimeUtc.ToString("R", CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    this.assembliesInfo.AssemblyList.Add(assemblyMapIndex, fileInfo.LastWriteTimeUtc.ToString("R", CultureInfo.InvariantCulture));
                }
            }

            // GetAssembly logs and returns null for files it cannot load. Non-managed DLLs are
            // skipped without a log entry.
            Assembly assembly = this.GetAssembly(fileName);
            if (assembly == null) return null;

            // Check if this is an AIS component assembly anyway.
            if (assembly.GetCustomAttributes(typeof(AisAssemblyAttribute), true).Length <= 0) 
                return null;

            // Only assemblies carrying AisAssemblyAttribute reach this point; unmarked assemblies
            // returned null just above.
            Type[] typeList;

            // Request types.
            try
            {
                // GetTypes throws ReflectionTypeLoadException when some type cannot be loaded, for
                // example because a referenced assembly is missing. The whole assembly is then
                // skipped.
                typeList = assembly.GetTypes();
            }
            catch (Exception exception)
            {
                this.logManager.Append(exception, "Error requesting types for " + fileInfo.FullName);
                if (folderInfo != null) this.assembliesInfo.AssemblyList.Remove(assemblyMapIndex);
                return null;
            }

            // Reset, but remembers old version.
            if (existingAssemblyInfo != null)
            {
                // This branch is reached only from ReflectAssembliesFolder, which always passes a
                // folder, so folderInfo is non-null here. The as-cast yields null for folders
                // whose parent is not an ApplicationAssembliesInfo, as with system and
                // collaboration folders.
                ApplicationAssembliesInfo applicationAssembliesInfo = 
                    folderInfo.GetParent(typeof(ApplicationAssembliesInfo)) as ApplicationAssembliesInfo;

                AssemblyInfo assemblyInfo = existingAssemblyInfo;
                for (int i = 0; i < assemblyInfo.ComponentList.Count; i++)
                {
                    // Keys of an assembly's own list lack the folder part. Appending "#" plus the
                    // folder name rebuilds the key used in the shared and folder indexes, for
                    // example "application#businessobject##order#orders.dll" becomes
                    // "application#businessobject##order#orders.dll#billing".
                    string key = (string)assemblyInfo.ComponentList.GetKey(i);

                    if (folderInfo != null) name = key + "#" + folderInfo.Name;
                    key = key.ToLower();
                    name = name.ToLower();

                    if (folderInfo != null)
                    {
                        this.assembliesInfo.ComponentList.Remove(name);
                        folderInfo.ComponentList.Remove(name);
                        if (applicationAssembliesInfo != null && applicationAssembliesInfo.ComponentList.Contains(name)) 
                        {
                            applicationAssembliesInfo.ComponentList.Remove(name);
                        }
                    }
                }

                // Both lists are cleared so the types reflected below fill them from scratch. The
                // AssemblyInfo object itself is kept.
                assemblyInfo.ComponentList.Clear();
                assemblyInfo.AssemblyComponentInfos.Clear();
            }
            else
            {
                existingAssemblyInfo = new AssemblyInfo();
            }

            // Reflect each assembly.
            existingAssemblyInfo.Assembly = assembly;
            // Name is the file name (e.g. "Orders.dll"), the key under which the folder's
            // AssemblyInfos finds this assembly. FullName is the assembly's display name.
            existingAssemblyInfo.Name = fileInfo.Name;
            existingAssemblyInfo.FullName = assembly.FullName;
            existingAssemblyInfo.AssemblyType = assemblyType.ToString();
            existingAssemblyInfo.DateCreated = fileInfo.CreationTimeUtc;
            // DateModified is what ReflectAssembliesFolder compares against on the next scan.
            existingAssemblyInfo.DateModified = fileInfo.LastWriteTimeUtc;

            // Get AIS resource attribute on assembly.
            AisResourceAttribute aisResourcesAttribute = Attribute.GetCustomAttribute(assembly,
                typeof(AisResourceAttribute)) as AisResourceAttribute;
            // The assembly-level resource name becomes the fallback for components whose type has
            // no AisResourceAttribute of its own.
            if (aisResourcesAttribute != null)
            {
                existingAssemblyInfo.ResourceName = aisResourcesAttribute.Name;
            }

            // Sort components according to type.
            SortedList currentList = new SortedList();
        
            // currentList is keyed by lowercased "parent#name". Example: types Order (parent "")
            // and Line (parent "Order") give the keys "#order" and "order#line". A second type
            // with the same name and parent is logged as an error and dropped, so the first one
            // found keeps the slot.
            foreach (Type type in typeList)
            {
                try
                {
                    AssemblyComponentInfo assemblyComponentInfo = this.ReflectType(existingAssemblyInfo, type);

                    if (assemblyComponentInfo != null)
                    {
                        indexName = assemblyComponentInfo.ComponentParent + "#" + assemblyComponentInfo.Name;
                        indexName = indexName.ToLower();

                        // Add or warn
                        if (!currentList.ContainsKey(indexName))
                        {
                            currentList.Add(indexName, assemblyComponentInfo);
                        }
                        else
                        {   
                            //Warn for secondary pathes
                            logManager.Append(LogLevel.Error,
							"A component with the name '" + assemblyComponentInfo.Name + "' already exists at the path '" 
							+ assemblyComponentInfo.ComponentParent + "' (" + type.FullName + ")."
                            );
                        }
                    }
                }
                catch (Exception exception)
                {
                    // A failing type is logged and skipped while the other types still count. This
                    // includes a type lookup that throws inside ValidateMember.
                    this.logManager.Append(exception, "Error reflecting type " + type.FullName);
                }
            } // Next type.

            // Sort list
            for (int iSorted = 0; iSorted < currentList.Count; iSorted++)
            {
                // Each component starts its search at the assembly's top level.
                AssemblyComponentInfos assemblyComponentInfos = existingAssemblyInfo.AssemblyComponentInfos;
                AssemblyComponentInfo compInfo = currentList.GetByIndex(iSorted) as AssemblyComponentInfo;

                // ComponentParent is a dotted path of component names. Example: the parent
                // "Order.Line" walks into the child list of "Order", then into that of "Line"
                // (creating the list if missing), and the component is placed there. If any
                // segment is not found at its level, the walk falls back to the top level.
                string[] pathes = compInfo.ComponentParent.Split('.');
                foreach (string pathinfo in pathes)
                {
                    if (assemblyComponentInfos[pathinfo] != null)
                    {
                        if (assemblyComponentInfos[pathinfo].AssemblyComponentInfos == null)
                        {
                            assemblyComponentInfos[pathinfo].AssemblyComponentInfos = new AssemblyComponentInfos();
                        }
                        assemblyComponentInfos = assemblyComponentInfos[pathinfo].AssemblyComponentInfos;
                    }
                    else
                    {
                        assemblyComponentInfos = existingAssemblyInfo.AssemblyComponentInfos;
                        break;
                    }
                }

                // A name already taken at the chosen level is logged as a warning. The component
                // is then left out of the tree and of every index.
                if (assemblyComponentInfos[compInfo.Name] == null) // Avoid name conflicts in this level
                {
                    // Example: Application kind, BusinessObject, empty parent, name "Order", file
                    // "Orders.dll" and folder "billing" give the own-list key
                    // "application#businessobject##order#orders.dll". The shared key adds the
                    // folder: "application#businessobject##order#orders.dll#billing". Both are
                    // lowercased.
                    name = assemblyType.ToString();
                    name = name + "#" + compInfo.ComponentType;
                    name = name + "#" + compInfo.ComponentParent;
                    name = name + "#" + compInfo.Name;
                    name = name + "#" + existingAssemblyInfo.Name;

                    if (folderInfo != null)
                    {
                        indexName = name + "#" + folderInfo.Name;
                    }

                    name = name.ToLower();
                    indexName = indexName.ToLower();

                    if (folderInfo != null)
                    {
                        // Only with a folder do components enter the catalogue-wide and folder
                        // indexes. The RebuildXxxIndex methods later filter the folder index by
                        // kind.
                        this.assembliesInfo.ComponentList.Add(indexName, compInfo);
                        folderInfo.ComponentList.Add(indexName, compInfo);
                    }

                    existingAssemblyInfo.ComponentList.Add(name, compInfo);
                    assemblyComponentInfos.Add(compInfo);
                }
                else
                {
                    //Warn for secondary pathes
                    string msg = string.Format(
                        "The name '{0}' is used more than once below '{1}' in '{2}'.", 
                        compInfo.Name, compInfo.ComponentParent, existingAssemblyInfo.Name);

                    logManager.Append(LogLevel.Warning, msg);
                }
            }

            // Returned even when no component survived; callers check
            // AssemblyComponentInfos.Count.
            return existingAssemblyInfo;
        }

        /// <summary>
        /// Builds the description of one type if it carries ComponentAttribute. It returns null for
        /// unmarked types, invalid names, unrecognized kinds and interface convention errors. The
        /// kind then decides whether the parent path is kept and which method reflection runs.
        /// </summary>
        private AssemblyComponentInfo ReflectType(AssemblyInfo assemblyInfo, Type type)
        {
            // Inherit is false, so a subclass of a component type must carry its own attribute.
            // Only the first attribute is used.
            object[] componentAttributes = type.GetCustomAttributes(typeof(ComponentAttribute), false);
            if (componentAttributes.Length <= 0) 
                return null;

            ComponentAttribute componentAttribute = componentAttributes[0] as ComponentAttribute;
            // Names must be valid language-independent identifiers of at most 80 characters.
            // Example: "OrderEntry" passes, while "Order Entry" (space) and "1Order" (leading
            // digit) are rejected with a warning.
            if(!CodeGenerator.IsValidLanguageIndependentIdentifier(componentAttribute.Name) || componentAttribute.Name.Length > 80)
            {
                this.logManager.Append(LogLevel.Warning, 
                    "The component name '" + componentAttribute.Name +
                    "' in assembly '" + assemblyInfo.Name + "' is not valid.");
                return null;
            }

            // ComponentType.None means the helper did not recognize the type. Such types are
            // ignored without a log entry.
            ComponentType componentType = this.ReflectComponentType(assemblyInfo, type);
            if (componentType == ComponentType.None) 
                return null;

            AssemblyComponentInfo assemblyComponentInfo = new AssemblyComponentInfo();
            assemblyComponentInfo.Name = componentAttribute.Name;
            assemblyComponentInfo.ComponentParent = componentAttribute.ParentPath;
            assemblyComponentInfo.AutoInstall = componentAttribute.AutoInstall;
            assemblyComponentInfo.ComponentType = componentType.ToString();
            assemblyComponentInfo.TypeAssemblyName = assemblyInfo.Name;
            assemblyComponentInfo.TypeName = type.Name;
            assemblyComponentInfo.TypeFullName = type.FullName;
            assemblyComponentInfo.TypeAssemblyQualifiedName = type.AssemblyQualifiedName;
            
            // Reflect supported interfaces
            try
            {
                StringCollection stringCollection = this.ReflectAisInterfaces(type);
                // A ConventionException raised in this step drops the whole component and logs an
                // error. Other exceptions reach the per-type catch in ReflectAssembly.
                assemblyComponentInfo.SetAisInterfaces(stringCollection);
            }
            catch(ConventionException ce)
            {
                logManager.Append(LogLevel.Error, ce.Message);
                return null;
            }

            // Get AIS resource attribute on type.
            AisResourceAttribute aisResourcesAttribute = Attribute.GetCustomAttribute((MemberInfo) type, 
                typeof(AisResourceAttribute)) as AisResourceAttribute;
            // A type-level resource name wins over the assembly-level one; without it, the
            // assembly's value is copied as it is.
            if (aisResourcesAttribute != null)
            {
                assemblyComponentInfo.ResourceName = aisResourcesAttribute.Name;
            }
            else
            {
                assemblyComponentInfo.ResourceName = assemblyInfo.ResourceName;
            }
            // Display name and description come from resources keyed by the type's full name, e.g.
            // "Shop.Order.$DisplayName". When a key is missing, the display name falls back to the
            // component name and the description to "".
            ResourceManager resourceManager = this.GetResourceManager(assemblyComponentInfo, type);

            assemblyComponentInfo.DisplayName = this.ReflectResource(resourceManager, 
                type.FullName + ".$DisplayName", assemblyComponentInfo.Name);
            assemblyComponentInfo.Description = this.ReflectResource(resourceManager, 
                type.FullName + ".$Description", "");

            // The && chain binds before the ||, so the parent path is kept only for Proxy,
            // Collaboration, Adapter, Journal, Iterator, Governance and ServiceInterface. It is
            // cleared for every other kind, UcWebControl included. Example: a BusinessObject with
            // parent "Order" ends up at the top level, while an Adapter keeps "Order".
            if (componentType != ComponentType.Proxy &&
                componentType != ComponentType.Collaboration &&
                componentType != ComponentType.Adapter &&
                componentType != ComponentType.Journal &&
                componentType != ComponentType.Iterator &&
                componentType != ComponentType.Governance &&
                componentType != ComponentType.ServiceInterface ||
                // By policy, none of your own controls are allowed to choose their parent location.
                componentType == ComponentType.UcWebControl)
            {
                assemblyComponentInfo.ComponentParent = "";
            }

            // Reflect components with methods.
            if (componentType == ComponentType.BusinessObject ||
                componentType == ComponentType.DocumentObject || 
                componentType == ComponentType.Journal || 
                componentType == ComponentType.Iterator ||
                componentType == ComponentType.Governance || 
                componentType == ComponentType.ServiceInterface || 
                componentType == ComponentType.Functoid || 
                componentType == ComponentType.Custom)
            {
                // Method lists are built only for these kinds. ReflectMembers returns a list even
                // when no method qualified, so an empty list can be assigned.
                AssemblyComponentMethodInfos assemblyComponentMethodInfos =
                    ReflectMembers(assemblyInfo, assemblyComponentInfo, componentType, type);

                if (assemblyComponentMethodInfos != null)
                {
                    assemblyComponentInfo.AssemblyComponentMethodInfos = assemblyComponentMethodInfos;
                }
            }

            // Reflect process methods.
            if (componentType == ComponentType.Process)
            {
                // A process needs one qualifying Start method. With none, two, or an invalid one,
                // the result is null; the error below is then logged, and the component is still
                // returned, but without methods.
                AssemblyComponentMethodInfo assemblyComponentMethodInfo = 
                    ReflectProcessMembers(assemblyInfo, assemblyComponentInfo, componentType, type);

                if (assemblyComponentMethodInfo != null)
                {
                    assemblyComponentInfo.AssemblyComponentMethodInfos = new AssemblyComponentMethodInfos();
                    assemblyComponentInfo.AssemblyComponentMethodInfos.AddSorted(assemblyComponentMethodInfo, "Name");
                }
                else 
                {
                    this.logManager.Append(LogLevel.Error, "Invalid implementation of process component '" + 
                        assemblyComponentInfo.Name + "'. No Start method found. Process component was ignored.");
                }
            }

            return assemblyComponentInfo;
        }

        /// <summary>
        /// Collects the full names of every interface the type implements, inherited ones included,
        /// whose name starts with "LANSANIA.Adapter.Integration.". Because this is a prefix match,
        /// sub-namespaces count too. Example: a type implementing IDisposable and one interface
        /// from that namespace yields a single entry.
        /// </summary>
        private StringCollection ReflectAisInterfaces(Type type)
        {
            StringCollection aisInterfaces = new StringCollection();
            Type[] interfaces = type.GetInterfaces();

            foreach(Type iface in interfaces)
            {
                if(iface.FullName.StartsWith("LANSANIA.Adapter.Integration."))
                {
                    aisInterfaces.Add(iface.FullName);
                }
            }
            return aisInterfaces;
        }

        /// <summary>
        /// Looks for the single public Start method that returns void and is not declared by
        /// ProcessBase itself. A Start declared on the process type, overriding or new, counts. A
        /// second match, or a Start that fails ValidateMember, makes the whole result null.
        /// </summary>
        private AssemblyComponentMethodInfo ReflectProcessMembers(AssemblyInfo assemblyInfo, 
            AssemblyComponentInfo assemblyComponentInfo, ComponentType componentType, Type type)
        {
            AssemblyComponentMethodInfo assemblyComponentMethodInfo = null;

            // Get resource manager for assembly component.
            ResourceManager resourceManager = this.GetResourceManager(assemblyComponentInfo, type);

            // Loop through methods on type.
            MethodInfo[] methodInfos = type.GetMethods();
            Type processBaseInfo = typeof(ProcessBase);
            foreach (MethodInfo methodInfo in methodInfos)
            {
                // Comparing DeclaringType by full name excludes ProcessBase's own Start.
                // GetMethods returns public methods only, inherited ones included.
                if (methodInfo.Name == "Start" && methodInfo.DeclaringType.FullName != processBaseInfo.FullName &&
                    methodInfo.ReturnType == typeof(void))
                {
                    if (assemblyComponentMethodInfo != null)
                    {
                        logManager.Append(LogLevel.Error, "Invalid implementation of component '" +
                            assemblyComponentInfo.Name + "'. More than one implemented Start method exists. Process component was ignored.");
                        return null;
                    }

                    assemblyComponentMethodInfo = new AssemblyComponentMethodInfo();
                    this.MergeAssemblyComponentMethodInfoForProcess(methodInfo, type, 
                        assemblyComponentMethodInfo, resourceManager);

                    // Validate method.
                    if (!this.ValidateMember(assemblyInfo, assemblyComponentInfo, assemblyComponentMethodInfo))
                    {
                        logManager.Append(LogLevel.Error, "Invalid declaration of process method '" + 
                            assemblyComponentMethodInfo.Name + "' in component '" + 
                            assemblyComponentInfo.Name + "' has been detected. Process component was ignored.");
                        return null;
                    }

                    // Get ExposeViaWebService attribute.
                    ExposeViaWebServiceAttribute[] exposeViaWebServiceAttributes;
                    // Defaults when an attribute is absent: exposed via web service is true, the
                    // apartment state is Unknown and threadsafe is false. The setter fields are
                    // marked as Reflection only when an attribute was found.
                    exposeViaWebServiceAttributes = (ExposeViaWebServiceAttribute[]) 
                        methodInfo.GetCustomAttributes(typeof(ExposeViaWebServiceAttribute), false);
                    if (exposeViaWebServiceAttributes.Length == 1)
                    {
                        assemblyComponentMethodInfo.ExposeViaWebService = exposeViaWebServiceAttributes[0].IsExposeable;
                    }
                    else
                    {
                        assemblyComponentMethodInfo.ExposeViaWebService = true;
                    }

                    // Get ExecutionApartmentState attribute.
                    ExecutionApartmentStateAttribute[] executionApartmentStateAttributes;
                    executionApartmentStateAttributes = 
                        (ExecutionApartmentStateAttribute[]) 
                        methodInfo.GetCustomAttributes(typeof(ExecutionApartmentStateAttribute), false);
                    if (executionApartmentStateAttributes.Length == 1)
                    {
                        assemblyComponentMethodInfo.ExecutionApartmentState = 
                            executionApartmentStateAttributes[0].ApartmentState;
                        assemblyComponentMethodInfo.ExecutionApartmentStateSetter = SettingSource.Reflection;
                    }
                    else
                    {
                        assemblyComponentMethodInfo.ExecutionApartmentState = ApartmentState.Unknown;
                    }

                    // Get Threadsafe attribute.
                    ThreadsafeAttribute[] threadsafeAttributes;
                    threadsafeAttributes = (ThreadsafeAttribute[]) 
                        methodInfo.GetCustomAttributes(typeof(ThreadsafeAttribute), false);
                    if (threadsafeAttributes.Length == 1)
                    {
                        assemblyComponentMethodInfo.IsThreadsafe = threadsafeAttributes[0].IsSafe;
                        assemblyComponentMethodInfo.IsThreadsafeSetter = SettingSource.Reflection;
                    }
                    else
                    {
                        assemblyComponentMethodInfo.IsThreadsafe = false;
                    }
                }
            }
            return assemblyComponentMethodInfo;
        }

        /// <summary>
        /// Fills the name, the fixed description and the parameter list for the Start method. The
        /// entries come in this order: first the return value at Position -1, then each parameter
        /// in declaration order.
        /// </summary>
        private void MergeAssemblyComponentMethodInfoForProcess(MethodInfo methodInfo, Type type, 
            AssemblyComponentMethodInfo assemblyComponentMethodInfo, ResourceManager resourceManager)
        {
            // Resource keys built from this: "Shop.Order.Start.Start" for the return value and
            // "Shop.Order.Start.orderId" for a parameter, each followed by ".$DisplayName" or
            // ".$Description".
            string resourceIdentifier = type.FullName + "." + methodInfo.Name;

            assemblyComponentMethodInfo.Name = methodInfo.Name;
            assemblyComponentMethodInfo.DisplayName = methodInfo.Name;
            assemblyComponentMethodInfo.Description = AisRes.GetString("CoreAssemblySourceServer.ReflectMembers.StartProcessMethod.Description");
            
            // MethodInfo.ReturnType is never null; void methods report System.Void. A return entry
            // is therefore always added, which is why ValidateMember can require void for Process
            // components.
            if (methodInfo.ReturnType != null)
            {
                string resourceIdentifier2 = resourceIdentifier + "." + methodInfo.Name;

                AssemblyComponentParameterInfo assemblyComponentParameterInfo = new AssemblyComponentParameterInfo();
                assemblyComponentParameterInfo.Name = assemblyComponentMethodInfo.Name;
                assemblyComponentParameterInfo.DisplayName =
                    this.ReflectResource(resourceManager, resourceIdentifier2 + ".$DisplayName",
                    methodInfo.Name);
                assemblyComponentParameterInfo.Description =
                    this.ReflectResource(resourceManager, resourceIdentifier2 + ".$Description", "");
                assemblyComponentParameterInfo.TypeName = methodInfo.ReturnType.Name;
                assemblyComponentParameterInfo.TypeFullName = methodInfo.ReturnType.FullName;
                assemblyComponentParameterInfo.TypeAssemblyQualifiedName = methodInfo.ReturnType.AssemblyQualifiedName;
                assemblyComponentParameterInfo.IsIn = false;
                assemblyComponentParameterInfo.IsOut = false;
                assemblyComponentParameterInfo.IsRetval = true;
                assemblyComponentParameterInfo.Position = -1; // return value

                assemblyComponentMethodInfo.AssemblyComponentParameterInfos.Add(assemblyComponentParameterInfo);
            }

            ParameterInfo[] parameterInfos = methodInfo.GetParameters();
            foreach (ParameterInfo parameterInfo in parameterInfos)
            {
                string resourceIdentifier2 = resourceIdentifier + "." + parameterInfo.Name;

                AssemblyComponentParameterInfo assemblyComponentParameterInfo = new AssemblyComponentParameterInfo();
                assemblyComponentParameterInfo.Name = parameterInfo.Name;
                assemblyComponentParameterInfo.DisplayName =
                    this.ReflectResource(resourceManager, resourceIdentifier2 + ".$DisplayName",
                    parameterInfo.Name);
                assemblyComponentParameterInfo.Description =
                    this.ReflectResource(resourceManager, resourceIdentifier2 + ".$Description", "");
                // ByRef types end with "&" (e.g. "Int32&"). The name fields drop it while the
                // assembly-qualified name keeps it, and ValidateMember uses both forms.
                assemblyComponentParameterInfo.TypeName = parameterInfo.ParameterType.Name.Replace("&", "");
                assemblyComponentParameterInfo.TypeFullName = parameterInfo.ParameterType.FullName.Replace("&", ""); 
                assemblyComponentParameterInfo.TypeAssemblyQualifiedName = parameterInfo.ParameterType.AssemblyQualifiedName;
                // Direction: a plain "int a" is in only, "out int b" is out only, and "ref int c"
                // is both in and out.
                assemblyComponentParameterInfo.IsIn = !parameterInfo.IsOut;
                assemblyComponentParameterInfo.IsOut = parameterInfo.IsOut;
                if (parameterInfo.ParameterType.IsByRef && !parameterInfo.IsOut)
                {
                    assemblyComponentParameterInfo.IsIn = true;
                    assemblyComponentParameterInfo.IsOut = true;
                }
                assemblyComponentParameterInfo.IsRetval = parameterInfo.IsRetval;
                assemblyComponentParameterInfo.Position = parameterInfo.Position;

                assemblyComponentMethodInfo.AssemblyComponentParameterInfos.Add(assemblyComponentParameterInfo);
            }
        }

        /// <summary>
        /// Reflects every public method marked with IntegrationMethodAttribute into a list sorted
        /// by name, one entry per name. Methods that fail validation are logged and left out. A
        /// list is always returned, possibly empty.
        /// </summary>
        private AssemblyComponentMethodInfos ReflectMembers(AssemblyInfo assemblyInfo, 
            AssemblyComponentInfo assemblyComponentInfo, ComponentType componentType, Type type)
        {
            // Get resource manager for assembly component.
            ResourceManager resourceManager = this.GetResourceManager(assemblyComponentInfo, type);

            // Create assemblyComponentMethodResource collection.
            AssemblyComponentMethodInfos assemblyComponentMethodInfos = new AssemblyComponentMethodInfos();

            // Loop through methods on type.
            MethodInfo[] methodInfos = type.GetMethods();
            foreach (MethodInfo methodInfo in methodInfos)
            {
                // Validate IntegrationMethodAttribute.
                if (methodInfo.GetCustomAttributes(typeof(IntegrationMethodAttribute), false).Length > 0)
                {
                    // Only the first overload by name is kept, and GetMethods returns methods in
                    // no fixed order. Because only valid methods are added, an invalid first
                    // overload lets a later one with the same name be tried.
                    if (assemblyComponentMethodInfos[methodInfo.Name] != null)
                    {
                        logManager.Append(LogLevel.Warning, "Overloads for method '" + methodInfo.Name + 
                            "' in type '" + type.Name + "' will not be reflected.");
                        continue;
                    }

                    string resourceIdentifier = type.FullName + "." + methodInfo.Name;
                    AssemblyComponentMethodInfo assemblyComponentMethodInfo = new AssemblyComponentMethodInfo();
                    assemblyComponentMethodInfo.Name = methodInfo.Name;
                    assemblyComponentMethodInfo.DisplayName = 
                        this.ReflectResource(resourceManager, resourceIdentifier + ".$DisplayName",
                        methodInfo.Name);
                    assemblyComponentMethodInfo.Description =
                        this.ReflectResource(resourceManager, resourceIdentifier + ".$Description", "");

                    // Get OperationSemantics attribute.
                    OperationSemanticsAttribute[] operationSemanticsAttributes;
                    // Without exactly one OperationSemanticsAttribute, the method gets
                    // OperationSemanticsFlag.None.
                    operationSemanticsAttributes = (OperationSemanticsAttribute[]) 
                        methodInfo.GetCustomAttributes(typeof(OperationSemanticsAttribute), false);
                    if (operationSemanticsAttributes.Length == 1)
                    {
                        assemblyComponentMethodInfo.OperationSemantics = operationSemanticsAttributes[0].OperationSemantics;
                    }
                    else
                    {
                        assemblyComponentMethodInfo.OperationSemantics = OperationSemanticsFlag.None;
                    }

                    // Same return-value entry as for processes: Position -1, named after the
                    // method, with resource keys of the form "Type.Method.Method".
                    if (methodInfo.ReturnType != null)
                    {
                        string resourceIdentifier2 = resourceIdentifier + "." + methodInfo.Name;

                        AssemblyComponentParameterInfo assemblyComponentParameterInfo = new AssemblyComponentParameterInfo();
                        assemblyComponentParameterInfo.Name = methodInfo.Name; // return value
                        assemblyComponentParameterInfo.DisplayName =
                            this.ReflectResource(resourceManager, resourceIdentifier2 + ".$DisplayName",
                            methodInfo.Name);
                        assemblyComponentParameterInfo.Description =
                            this.ReflectResource(resourceManager, resourceIdentifier2 + ".$Description", "");
                        assemblyComponentParameterInfo.TypeName = methodInfo.ReturnType.Name;
                        assemblyComponentParameterInfo.TypeFullName = methodInfo.ReturnType.FullName;
                        assemblyComponentParameterInfo.TypeAssemblyQualifiedName = methodInfo.ReturnType.AssemblyQualifiedName;
                        assemblyComponentParameterInfo.IsIn = false;
                        assemblyComponentParameterInfo.IsOut = false;
                        assemblyComponentParameterInfo.IsRetval = true;
                        assemblyComponentParameterInfo.Position = -1; // return value

                        assemblyComponentMethodInfo.AssemblyComponentParameterInfos.Add(assemblyComponentParameterInfo);
                    }

                    ParameterInfo[] parameterInfos = methodInfo.GetParameters();
                    foreach (ParameterInfo parameterInfo in parameterInfos)
                    {
                        string resourceIdentifier2 = resourceIdentifier + "." + parameterInfo.Name;

                        AssemblyComponentParameterInfo assemblyComponentParameterInfo = new AssemblyComponentParameterInfo();
                        assemblyComponentParameterInfo.Name = parameterInfo.Name;
                        assemblyComponentParameterInfo.DisplayName =
                            this.ReflectResource(resourceManager, resourceIdentifier2 + ".$DisplayName",
                            parameterInfo.Name);
                        assemblyComponentParameterInfo.Description =
                            this.ReflectResource(resourceManager, resourceIdentifier2 + ".$Description", "");
                        assemblyComponentParameterInfo.TypeName = parameterInfo.ParameterType.Name.Replace("&", "");
                        assemblyComponentParameterInfo.TypeFullName = parameterInfo.ParameterType.FullName.Replace("&", ""); 
                        assemblyComponentParameterInfo.TypeAssemblyQualifiedName = parameterInfo.ParameterType.AssemblyQualifiedName;
                        assemblyComponentParameterInfo.IsIn = !parameterInfo.IsOut;
                        assemblyComponentParameterInfo.IsOut = parameterInfo.IsOut;
                        if (parameterInfo.ParameterType.IsByRef && !parameterInfo.IsOut)
                        {
                            assemblyComponentParameterInfo.IsIn = true;
                            assemblyComponentParameterInfo.IsOut = true;
                        }
                        assemblyComponentParameterInfo.IsRetval = parameterInfo.IsRetval;
                        assemblyComponentParameterInfo.Position = parameterInfo.Position;

                        assemblyComponentMethodInfo.AssemblyComponentParameterInfos.Add(assemblyComponentParameterInfo);
                    }

                    // Validate method.
                    if (!this.ValidateMember(assemblyInfo, assemblyComponentInfo, assemblyComponentMethodInfo))
                    {
                        // Abort this method, go for next method
                        string msg = "Invalid declaration of integration method '{0}' in component '{1}' has been detected. Method was ignored.";
                        msg = string.Format(msg, assemblyComponentMethodInfo.Name, assemblyComponentInfo.Name);

                        logManager.Append(LogLevel.Error, msg);
                    }
                    else
                    {
                        assemblyComponentMethodInfos.AddSorted(assemblyComponentMethodInfo, "Name");
                    }
                }
            }

            return assemblyComponentMethodInfos;
        }

        /// <summary>
        /// Checks each parameter entry of one method against the rules for its component kind and
        /// returns false at the first entry that fails. A type that cannot be found makes
        /// assembly.GetType throw. That exception reaches the per-type catch in ReflectAssembly and
        /// drops the whole component.
        /// </summary>
        private bool ValidateMember(AssemblyInfo assemblyInfo, AssemblyComponentInfo assemblyComponentInfo, AssemblyComponentMethodInfo assemblyComponentMethodInfo)
        {
            // Get type of component
            ComponentType componentType =
                (LANSANIA.Server.Definition.Services.ComponentType)
                Enum.Parse(typeof(LANSANIA.Server.Definition.Services.ComponentType), assemblyComponentInfo.ComponentType, true);
                
            // No need for deeper validation of custom components and functoids.
            if (componentType == ComponentType.Custom || componentType == ComponentType.Functoid)
            {
                return true;
            }

            Assembly assembly;
            Type parameterType;

            // Validate methods within assemblyComponentMethodInfo object
            int iterator = 0; // For journal-token-validation
            foreach (AssemblyComponentParameterInfo assemblyComponentParameterInfo in assemblyComponentMethodInfo.AssemblyComponentParameterInfos)
            {
                // Get type from mscorlib.
                parameterType = Type.GetType(assemblyComponentParameterInfo.TypeAssemblyQualifiedName);
                // The assembly-qualified name finds types in assemblies the runtime can resolve,
                // such as mscorlib; otherwise the component's own assembly is searched by full
                // name, ignoring case. For ByRef parameters the qualified name keeps the "&", so
                // Type.GetType can return a ByRef type, which is unwrapped to its element type
                // just below.
                if (parameterType == null)
                {
                    // Get type from assembly.
                    assembly = assemblyInfo.Assembly;
                    parameterType = assembly.GetType(assemblyComponentParameterInfo.TypeFullName, true, true);
                }
                if (parameterType != null && parameterType.IsByRef)
                {
                    parameterType = parameterType.GetElementType();
                }

                // ** Validation of RETURN type **
                if (assemblyComponentParameterInfo.Position < 0)
                {
                    // Validate types according to component type.
                    switch (componentType)
                    {
                        // Return-type rules by kind: Governance, BusinessObject and DocumentObject
                        // need an AisDocument or a subclass; Journal needs an IteratorBaseJournal;
                        // Iterator needs an IteratorBase; ServiceInterface needs void or a
                        // ValidateParameter type; Process needs exactly void. Other kinds accept
                        // any return type. Example: a BusinessObject method returning string
                        // fails.
                        case ComponentType.Governance:
                        case ComponentType.BusinessObject:
                        case ComponentType.DocumentObject:
                            if (!typeof(AisDocument).IsAssignableFrom(parameterType)) return false;
                            break;
                        case ComponentType.Journal:
                            if (!typeof(IteratorBaseJournal).IsAssignableFrom(parameterType)) return false;
                            break;
                        case ComponentType.Iterator:
                            if (!typeof(IteratorBase).IsAssignableFrom(parameterType)) return false;
                            break;
                        case ComponentType.ServiceInterface:
                            if (!parameterType.Equals(typeof(void)) && !ValidateParameter(parameterType)) return false;
                            break;
                        case ComponentType.Process:
                            if (!parameterType.Equals(typeof(void))) return false;
                            break;
                    }
                }
                // ** Validation of PARAMETERs **
                else
                {
                    // Check Identity param for journals, description parameter does'nt matter.
                    if (componentType == ComponentType.Journal && typeof(IJournalToken).IsAssignableFrom(parameterType))
                    {
                        // A journal's token parameters are counted rather than validated as data;
                        // any other parameter must be a ValidateParameter type. Example:
                        // (IJournalToken t, string note) gives a count of 1 and passes.
                        iterator++;
                    }
                    else if (!ValidateParameter(parameterType))
                    {
                        return false;
                    }
                }
            }

            // A journal method whose token count is not exactly 1 raises only a warning; the
            // method is still accepted.
            if(componentType == ComponentType.Journal && iterator != 1)
            {
                string msg = string.Format(
                    AisRes.GetString("CoreAssemblySourceServer.ValidateMember.JournalHasNoTokenWarning"),
                    assemblyComponentMethodInfo.Name, assemblyInfo.FullName);

                logManager.Append(LogLevel.Warning, msg, assemblyComponentMethodInfo.GetPath(".", "Name"));
                return true;
            }

            return true;
        }

        /// <summary>
        /// Accepts the Ais value wrappers and their CLR counterparts, AisDocument,
        /// AisDocumentCollection and Identity. Each check uses IsAssignableFrom, so subclasses pass
        /// too. Example: Int32 and byte[] pass, while Nullable&lt;int&gt;, object and UInt32 fail.
        /// </summary>
        private bool ValidateParameter(Type parameterType)
        {
            if (typeof(AisString).IsAssignableFrom(parameterType)) return true;
            if (typeof(String).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisBoolean).IsAssignableFrom(parameterType)) return true;
            if (typeof(Boolean).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisInt).IsAssignableFrom(parameterType)) return true;
            if (typeof(Int32).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisLong).IsAssignableFrom(parameterType)) return true;
            if (typeof(Int64).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisDateTime).IsAssignableFrom(parameterType)) return true;
            if (typeof(DateTime).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisByte).IsAssignableFrom(parameterType)) return true;
            if (typeof(Byte).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisDecimal).IsAssignableFrom(parameterType)) return true;
            if (typeof(Decimal).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisDouble).IsAssignableFrom(parameterType)) return true;
            if (typeof(Double).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisGuid).IsAssignableFrom(parameterType)) return true;
            if (typeof(Guid).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisShort).IsAssignableFrom(parameterType)) return true;
            if (typeof(Int16).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisSingle).IsAssignableFrom(parameterType)) return true;
            if (typeof(Single).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisBinary).IsAssignableFrom(parameterType)) return true;
            if (typeof(Byte[]).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisDocument).IsAssignableFrom(parameterType)) return true;
            if (typeof(AisDocumentCollection).IsAssignableFrom(parameterType)) return true;

            // Process parameters.
            if (typeof(Identity).IsAssignableFrom(parameterType)) return true;
            return false;
        }

        private ComponentType ReflectComponentType(AssemblyInfo assemblyInfo, System.Type type)
        {
            return LANSANIA.Server.Helpers.ComponentReflectionHelper.ReflectComponentType(type);
        }

        /// <summary>
        /// Returns the resource string, or defaultResource in three cases: there is no manager, the
        /// lookup throws, or the value is null or empty. Example: a missing ".$Description" key
        /// yields "", and a missing ".$DisplayName" key yields the plain name.
        /// </summary>
        private string ReflectResource(ResourceManager resourceManager, string resourceIdentifier, string defaultResource)
        {
            string resourceReturn = "";

            if (resourceManager != null)
            {
                try
                {
                    // ResourceManager.GetString returns null for an unknown key. It throws
                    // MissingManifestResourceException when no resource set exists for the base
                    // name, for instance when the attribute's name matches no embedded resource.
                    // That case is logged together with the current UI culture.
                    resourceReturn = resourceManager.GetString(resourceIdentifier);
                }
                catch
                {
                    string msg = "Error finding the value for '{0}' in the resource '{1}' using locale '{2}'";
                    string packedMessage = string.Format(msg, resourceIdentifier, resourceManager.BaseName, 
                        Thread.CurrentThread.CurrentUICulture.EnglishName);
                    
                    this.logManager.Append(LogLevel.Error, packedMessage);
                    resourceReturn = defaultResource;
                }
            }
            if (resourceReturn == null || resourceReturn.Equals("")) 
                resourceReturn = defaultResource;

            return resourceReturn;
        }

        /// <summary>
        /// Creates a manager only when the component has a resource name. The ResourceManager
        /// constructor does not read the resources, so a wrong name shows up later in
        /// ReflectResource. A null result makes every lookup use its default.
        /// </summary>
        private ResourceManager GetResourceManager(AssemblyComponentInfo assemblyComponentInfo, Type type)
        {
            ResourceManager resourceManager = null;

            if (assemblyComponentInfo.ResourceName.Length > 0)
            {
                try
                {
                    resourceManager = new ResourceManager(assemblyComponentInfo.ResourceName, type.Assembly);
                }
                catch
                {
                    this.logManager.Append(LogLevel.Error, "The resource " +
                        assemblyComponentInfo.ResourceName + " for assembly " +
                        type.Assembly.FullName + " could not be found.");
                }
            }
            return resourceManager;
        }

        /// <summary>
        /// Works in two steps. GetAssemblyName reads only the file's metadata without loading it,
        /// which weeds out native DLLs (BadImageFormatException, skipped silently). Only then does
        /// AssemblyLoader.Load bring the assembly into this domain. Every failure returns null.
        /// </summary>
        private Assembly GetAssembly(string fileName)
        {
            Assembly assembly = null;

            try
            {
                // Get assembly name.
                AssemblyName.GetAssemblyName(fileName);
            }
            catch (BadImageFormatException)
            {
                return null;
            }
            catch (FileNotFoundException exception)
            {
                this.logManager.Append(exception, "FileNotFoundException loading " + fileName);
                return null;
            }
            catch (SecurityException exception)
            {
                this.logManager.Append(exception, "SecurityException loading " + fileName);
                return null;
            }
            catch (Exception exception)
            {
                this.logManager.Append(exception, "Exception loading " + fileName);
                return null;
            }

            try
            {
                // Get assembly.
                assembly = AssemblyLoader.Load(fileName);
            }
            catch (FileNotFoundException exception)
            {
                this.logManager.Append(exception, "FileNotFoundException loading " + fileName);
                return null;
            }
            catch (SecurityException exception)
            {
                this.logManager.Append(exception, "SecurityException loading " + fileName);
                return null;
            }
            catch (Exception exception)
            {
                this.logManager.Append(exception, "Exception loading " + fileName);
                return null;
            }
            return assembly;
        }

        /// <summary>
        /// Treats two times as equal when they differ by less than one second in either direction.
        /// Example: 10:00:00.2 and 10:00:01.1 differ by 0.9 s and match; two times exactly 1.0 s
        /// apart do not.
        /// </summary>
        private static bool DateTimeEquals(DateTime d1, DateTime d2)
        {
            TimeSpan target = TimeSpan.FromSeconds(1);
            TimeSpan timeDiff = d2 - d1;
            if (timeDiff < TimeSpan.Zero) timeDiff = timeDiff.Negate();
            
            return (timeDiff < target);
        }


        /// <summary>
        /// Walks the timestamp map and rebuilds each file path from its key. For files no longer on
        /// disk, it removes the AssemblyInfo and its index entries, and finally the map key. Keys
        /// are collected first and removed after the loop, because changing a Hashtable while
        /// enumerating its keys throws InvalidOperationException.
        /// </summary>
        private void RemoveDeletedAssemblies()
        {
            ArrayList removeIndexes = new ArrayList();

            // Find deleted or missing assemblies.
            AssemblyType assemblyType;
            AssemblyInfo assemblyInfo;
            FolderInfo folderInfo;
            string[] keyParts;
            string folder, name, fullName;
            foreach (string key in this.assembliesInfo.AssemblyList.Keys)
            {
                // The key "application#billing#orders.dll" splits into the kind "application", the
                // folder "billing" and the file "orders.dll". Enum.Parse with ignoreCase turns the
                // lowercased kind back into AssemblyType.
                keyParts = key.Split('#');

                assemblyType = (AssemblyType) Enum.Parse(typeof(AssemblyType), keyParts[0], true);
                folder = keyParts[1];
                name = keyParts[2];

                if (assemblyType == AssemblyType.System) 
                {
                    string sourcePath = this.coreContext.FrameworkBinaryPath;
                    // For system and collaboration keys the folder part is "", so the path is the
                    // root plus the file name.
                    fullName = Path.Combine(Path.Combine(sourcePath, folder), name);

                    if (!File.Exists(fullName))
                    {
                        removeIndexes.Add(key);

                        // Remove assembly from assembly collection.
                        if (this.assembliesInfo.SystemAssembliesInfo != null &&
                            this.assembliesInfo.SystemAssembliesInfo.FolderInfos != null && 
                            this.assembliesInfo.SystemAssembliesInfo.FolderInfos.Count > 0)
                        {
                            // Only folder 0 exists for system and collaboration, matching how
                            // ReflectAssemblySourceServer builds them.
                            folderInfo = this.assembliesInfo.SystemAssembliesInfo.FolderInfos[0];
                            if (folderInfo != null && folderInfo.AssemblyInfos != null)
                            {
                                assemblyInfo = folderInfo.AssemblyInfos[name];
                                if (assemblyInfo != null)
                                {
                                    this.RemoveAssemblyIndexes(folderInfo, assemblyInfo);
                                    folderInfo.AssemblyInfos.Remove(assemblyInfo);
                                }
                            }
                        }
                    }
                }
                else if (assemblyType == AssemblyType.Collaboration) 
                {
                    string sourcePath = this.coreContext.AssemblySourcesCollaborationsPath();
                    fullName = Path.Combine(Path.Combine(sourcePath, folder), name);

                    if (!File.Exists(fullName))
                    {
                        removeIndexes.Add(key);

                        // Remove assembly from assembly collection.
                        if (this.assembliesInfo.CollaborationAssembliesInfo != null &&
                            this.assembliesInfo.CollaborationAssembliesInfo.FolderInfos != null && 
                            this.assembliesInfo.CollaborationAssembliesInfo.FolderInfos.Count > 0)
                        {
                            folderInfo = this.assembliesInfo.CollaborationAssembliesInfo.FolderInfos[0];
                            if (folderInfo != null && folderInfo.AssemblyInfos != null)
                            {
                                assemblyInfo = folderInfo.AssemblyInfos[name];
                                if (assemblyInfo != null)
                                {
                                    this.RemoveAssemblyIndexes(folderInfo, assemblyInfo);
                                    folderInfo.AssemblyInfos.Remove(assemblyInfo);
                                }
                            }
                        }
                    }
                }
                else if (assemblyType == AssemblyType.Application) 
                {
                    string sourcePath = this.coreContext.AssemblySourcesApplicationsPath();
                    fullName = Path.Combine(Path.Combine(sourcePath, folder), name);

                    if (!File.Exists(fullName))
                    {
                        removeIndexes.Add(key);

                        // Remove assembly from assembly collection.
                        if (this.assembliesInfo.ApplicationAssembliesInfo != null &&
                            this.assembliesInfo.ApplicationAssembliesInfo.FolderInfos != null)
                        {
                            // Application folders are looked up by the folder part of the key,
                            // e.g. "billing\\reports".
                            folderInfo = this.assembliesInfo.ApplicationAssembliesInfo.FolderInfos[folder];
                            if (folderInfo != null && folderInfo.AssemblyInfos != null)
                            {
                                assemblyInfo = folderInfo.AssemblyInfos[name];
                                if (assemblyInfo != null)
                                {
                                    this.RemoveAssemblyIndexes(folderInfo, assemblyInfo);
                                    folderInfo.AssemblyInfos.Remove(assemblyInfo);
                                }
                            }
                        }
                    }
                }
            }

            // Remove deleted or missing assemblies.
            foreach (string key in removeIndexes)
            {
                this.assembliesInfo.AssemblyList.Remove(key);
            }
        }

        /// <summary>
        /// Removes each of the assembly's components from the catalogue-wide, folder and
        /// application-wide indexes. It uses the same "ownkey#folder" form that ReflectAssembly and
        /// CreateIndexes add. The assembly's own list is left as it is.
        /// </summary>
        private void RemoveAssemblyIndexes(FolderInfo folderInfo, AssemblyInfo assemblyInfo)
        {
            for (int i = 0; i < assemblyInfo.ComponentList.Count; i++)
            {
                string indexName = ((string)assemblyInfo.ComponentList.GetKey(i) + "#" + folderInfo.Name).ToLower();
                this.assembliesInfo.ComponentList.Remove(indexName);
                folderInfo.ComponentList.Remove(indexName);
                // Application components are also taken from the application-wide list, which
                // RebuildApplicationIndex fills under these same keys.
                if (this.assembliesInfo.ApplicationAssembliesInfo != null)
                    this.assembliesInfo.ApplicationAssembliesInfo.ComponentList.Remove(indexName);
            }
        }

        /// <summary>
        /// After loading, fills the component indexes from the folder trees, then filters each
        /// folder through its RebuildXxxIndex. This makes the in-memory indexes match what a fresh
        /// scan produces. The order is collaboration, then system, then application.
        /// </summary>
        private void CreateIndexes()
        {
            if (this.assembliesInfo.CollaborationAssembliesInfo != null && 
                this.assembliesInfo.CollaborationAssembliesInfo.FolderInfos != null && 
                this.assembliesInfo.CollaborationAssembliesInfo.FolderInfos.Count > 0)
            {
                this.CreateIndexes(AssemblyType.Collaboration, 
                    this.assembliesInfo.CollaborationAssembliesInfo.FolderInfos[0]);
                this.RebuildCollaborationIndex(
                    this.assembliesInfo.CollaborationAssembliesInfo.FolderInfos[0]);
            }

            if (this.assembliesInfo.SystemAssembliesInfo != null && 
                this.assembliesInfo.SystemAssembliesInfo.FolderInfos != null && 
                this.assembliesInfo.SystemAssembliesInfo.FolderInfos.Count > 0)
            {
                this.CreateIndexes(AssemblyType.System, 
                    this.assembliesInfo.SystemAssembliesInfo.FolderInfos[0]);
                this.RebuildSystemIndex(
                    this.assembliesInfo.SystemAssembliesInfo.FolderInfos[0]);
            }

            if (this.assembliesInfo.ApplicationAssembliesInfo != null && 
                this.assembliesInfo.ApplicationAssembliesInfo.FolderInfos != null && 
                this.assembliesInfo.ApplicationAssembliesInfo.FolderInfos.Count > 0)
            {
                foreach (FolderInfo folderInfo in this.assembliesInfo.ApplicationAssembliesInfo.FolderInfos)
                {
                    this.CreateIndexes(AssemblyType.Application, folderInfo);
                    this.RebuildApplicationIndex(folderInfo);
                }
            }
        }

        private void CreateIndexes(AssemblyType assemblyType, FolderInfo folderInfo)
        {
            AssemblyInfos assemblyInfos = folderInfo.AssemblyInfos;
            foreach (AssemblyInfo assemblyInfo in assemblyInfos)
            {
                this.CreateIndexes(assemblyType, folderInfo, assemblyInfo.AssemblyComponentInfos);
            }
        }

        /// <summary>
        /// Recursive over nested component lists: each component is indexed, then its children.
        /// Keys follow the format used in ReflectAssembly, and every level records into the owning
        /// AssemblyInfo found with GetParent.
        /// </summary>
        private void CreateIndexes(AssemblyType assemblyType, FolderInfo folderInfo, AssemblyComponentInfos assemblyComponentInfos)
        {
            if (assemblyComponentInfos == null) return;

            string name = "";
            string indexName = "";
            AssemblyInfo parentAssemblyInfo = (AssemblyInfo)
                assemblyComponentInfos.GetParent(typeof(AssemblyInfo));
            foreach (AssemblyComponentInfo assemblyComponentInfo in 
                assemblyComponentInfos)
            {
                name = assemblyType.ToString();
                name = name + "#" + assemblyComponentInfo.ComponentType;
                name = name + "#" + assemblyComponentInfo.ComponentParent;
                name = name + "#" + assemblyComponentInfo.Name;
                name = name + "#" + parentAssemblyInfo.Name;

                if (folderInfo != null)
                {
                    indexName = name + "#" + folderInfo.Name;
                }

                name = name.ToLower();
                indexName = indexName.ToLower();

                if (folderInfo != null)
                {
                    this.assembliesInfo.ComponentList.Add(indexName, assemblyComponentInfo);
                    folderInfo.ComponentList.Add(indexName, assemblyComponentInfo);
                }

                parentAssemblyInfo.ComponentList.Add(name, assemblyComponentInfo);

                // The recursion ends at a component with no child list, since a null list returns
                // at once.
                this.CreateIndexes(assemblyType, folderInfo, assemblyComponentInfo.AssemblyComponentInfos);
             }
        }

        /// <summary>
        /// Keeps in the folder index only the kinds the system scope serves and drops the rest; the
        /// catalogue-wide index is untouched. The collaboration version differs only in not keeping
        /// Functoid.
        /// </summary>
        private void RebuildSystemIndex(FolderInfo folderInfo)
        {
            // Remove index references of component types that are not part of the system scope.
            string key;
            AssemblyComponentInfo assemblyComponentInfo;
            ComponentType componentType;
            for (int i = 0; i < folderInfo.ComponentList.Count; i++)
            {
                key = (string) folderInfo.ComponentList.GetKey(i);

                assemblyComponentInfo = folderInfo.ComponentList.GetByIndex(i) as AssemblyComponentInfo;
                componentType = 
                    (LANSANIA.Server.Definition.Services.ComponentType)
                    Enum.Parse(typeof(LANSANIA.Server.Definition.Services.ComponentType), assemblyComponentInfo.ComponentType, true);

                switch (componentType)
                {
                    case ComponentType.Process:
                    case ComponentType.WebForm:
                    case ComponentType.DocumentObject:
                    case ComponentType.BusinessObject:
                    case ComponentType.WebFormHelper:
                    case ComponentType.Presentation:
                    case ComponentType.Form:
                    case ComponentType.AssemblySource:
                    case ComponentType.Transformation:
                    case ComponentType.Functoid:
                    case ComponentType.Custom:
                        break;
                    default:
                        // After RemoveAt the next entry moves into slot i, so i is stepped back to
                        // check it on the next pass. Example: with entries 0, 1 and 2, removing
                        // entry 1 puts the old entry 2 at index 1, which is read next.
                        folderInfo.ComponentList.RemoveAt(i);
                        i = i - 1;
                        break;
                }
            }
        }

        private void RebuildCollaborationIndex(FolderInfo folderInfo)
        {
            // Remove index references of component types that are not part of the collaboration scope.
            string key;
            AssemblyComponentInfo assemblyComponentInfo;
            ComponentType componentType;
            for (int i = 0; i < folderInfo.ComponentList.Count; i++)
            {
                key = (string) folderInfo.ComponentList.GetKey(i);

                assemblyComponentInfo = folderInfo.ComponentList.GetByIndex(i) as AssemblyComponentInfo;
                componentType = 
                    (LANSANIA.Server.Definition.Services.ComponentType)
                    Enum.Parse(typeof(LANSANIA.Server.Definition.Services.ComponentType), assemblyComponentInfo.ComponentType, true);

                switch (componentType)
                {
                    case ComponentType.Process:
                    case ComponentType.WebForm:
                    case ComponentType.DocumentObject:
                    case ComponentType.BusinessObject:
                    case ComponentType.WebFormHelper:
                    case ComponentType.Presentation:
                    case ComponentType.Form:
                    case ComponentType.AssemblySource:
                    case ComponentType.Transformation:
                    case ComponentType.Custom:
                        break;
                    default:
                        folderInfo.ComponentList.RemoveAt(i);
                        i = i - 1;
                        break;
                }
            }
        }

        /// <summary>
        /// For an application folder the rule is inverted. UI and document kinds are dropped from
        /// the folder index, Application components are moved to the application-wide list, and all
        /// other kinds stay.
        /// </summary>
        private void RebuildApplicationIndex(FolderInfo folderInfo)
        {
            // Move index references part of applicationscope.
            string key;
            AssemblyComponentInfo assemblyComponentInfo;
            ComponentType componentType;
            for (int i = 0; i < folderInfo.ComponentList.Count; i++)
            {
                key = (string) folderInfo.ComponentList.GetKey(i);

                assemblyComponentInfo = folderInfo.ComponentList.GetByIndex(i) as AssemblyComponentInfo;
                componentType = 
                    (LANSANIA.Server.Definition.Services.ComponentType)
                    Enum.Parse(typeof(LANSANIA.Server.Definition.Services.ComponentType), assemblyComponentInfo.ComponentType, true);

                switch (componentType)
                {
                    case ComponentType.Process:
                    case ComponentType.WebForm:
                    case ComponentType.DocumentObject:
                    case ComponentType.BusinessObject:
                    case ComponentType.WebFormHelper:
                    case ComponentType.Presentation:
                    case ComponentType.Form:
                    case ComponentType.AssemblySource:
                    case ComponentType.Transformation:
                        folderInfo.ComponentList.RemoveAt(i);
                        i = i - 1;
                        break;
                    case ComponentType.Application:
                        // The folder-index key, folder part included, becomes the application-wide
                        // key, so RemoveAssemblyIndexes can find it there again.
                        this.assembliesInfo.ApplicationAssembliesInfo.ComponentList.Add(key, assemblyComponentInfo);
                        folderInfo.ComponentList.RemoveAt(i);
                        i = i - 1;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion


        #region Information
        /// <summary>
        /// Restores the catalogue from the config file in four steps: the XML first, then the
        /// timestamp map from its serialized bytes, then pruning of vanished files, then index
        /// building. A failure is logged and leaves whatever was read so far. A missing file leaves
        /// the empty catalogue from Start.
        /// </summary>
        private void Load()
        {
            BinaryFormatter binaryFormatter;
            FileInfo fileInfo;

            string fileName = this.coreContext.AssemblySourcesConfigFile();
            if (!File.Exists(fileName))
            {
                return;
            }

            try
            {
                // Load configuration.
                this.assembliesInfo.ImportXml(fileName);

                // Save save date.
                fileInfo = new FileInfo(fileName);
                this.lastSaveDate = fileInfo.LastWriteTimeUtc;

                // Load binary data.
                if (this.assembliesInfo.AssemblyListData != null && this.assembliesInfo.AssemblyListData.Length > 0)
                {
                    // Recreate hashtable.
                    binaryFormatter = new BinaryFormatter();
                    using (MemoryStream memoryStream = new MemoryStream(this.assembliesInfo.AssemblyListData))
                    {
                        // The map travels inside the XML as BinaryFormatter bytes in
                        // AssemblyListData. This step must come before RemoveDeletedAssemblies,
                        // which walks the map.
                        this.assembliesInfo.AssemblyList = (Hashtable) binaryFormatter.Deserialize(memoryStream);
                    }
                }

                // Remove assemblies that does not exist.
                this.RemoveDeletedAssemblies();

                // Create various indexes.
                this.CreateIndexes();
            }
            catch (Exception exception)
            {
                this.logManager.Append(exception, "Error loading the assemblies configuration xml.");
            }
        }

        /// <summary>
        /// lock(this) serializes concurrent calls within this domain, such as a save from an event
        /// handler running during another save.
        /// </summary>
        private bool Save()
        {
            lock (this)
            {
                // Create binary formatter.
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The Simple assembly format writes assembly names without version details, so
                    // reading the data back does not require the exact library version that wrote
                    // it.
                    binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                    binaryFormatter.Serialize(memoryStream, this.assembliesInfo.AssemblyList);
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    // The bytes must be in place before WriteXml so the map is written together
                    // with the rest of the catalogue.
                    this.assembliesInfo.AssemblyListData = memoryStream.ToArray();
                }

                // Save configuration
                string fileName = this.coreContext.AssemblySourcesConfigFile();
                this.assembliesInfo.WriteXml(fileName);

                // Save save date.
                FileInfo fileInfo = new FileInfo(fileName);
                this.lastSaveDate = fileInfo.LastWriteTimeUtc;
            }
            // Always true; failures propagate as exceptions instead.
            return true;
        }
        #endregion


        #region Events
        /// <summary>
        /// Routes a file event by path prefix, compared in lower case: the applications root is
        /// checked first, then collaborations. Paths under neither root are ignored.
        /// </summary>
        private void OnAssemblyCreated(object source, FileSystemEventArgs fileSystemEventArgs)
        {
            if (fileSystemEventArgs.FullPath.ToLower().StartsWith(this.coreContext.AssemblySourcesApplicationsPath().ToLower())) OnApplicationAssemblyChanged(source, fileSystemEventArgs);
            else if (fileSystemEventArgs.FullPath.ToLower().StartsWith(this.coreContext.AssemblySourcesCollaborationsPath().ToLower())) OnCollaborationAssemblyChanged(source, fileSystemEventArgs);
        }

        private void OnAssemblyChanged(object source, FileSystemEventArgs fileSystemEventArgs)
        {
            if (fileSystemEventArgs.FullPath.ToLower().StartsWith(this.coreContext.AssemblySourcesApplicationsPath().ToLower())) OnApplicationAssemblyChanged(source, fileSystemEventArgs);
            else if (fileSystemEventArgs.FullPath.ToLower().StartsWith(this.coreContext.AssemblySourcesCollaborationsPath().ToLower())) OnCollaborationAssemblyChanged(source, fileSystemEventArgs);
        }

        /// <summary>
        /// A deletion needs no reflection: pruning the map and the indexes, then saving, is enough.
        /// </summary>
        private void OnAssemblyDeleted(object source, FileSystemEventArgs fileSystemEventArgs)
        {
            // Remove assemblies that does not exist.
            this.RemoveDeletedAssemblies();

            // Save new assemblies.
            this.Save();
        }

        /// <summary>
        /// A rename is handled as a prune plus a full rescan, since the old name must leave the map
        /// and the new one must be reflected.
        /// </summary>
        private void OnAssemblyRenamed(object source, RenamedEventArgs renamedEventArgs)
        {
            // Remove assemblies that does not exist.
            this.RemoveDeletedAssemblies();

            // Reflect again.
            this.ReflectAssemblySourceServer(this.assembliesInfo);

            // Save new assemblies.
            this.Save();
        }

        /// <summary>
        /// Handles a change under the applications root by rescanning the folder that holds the
        /// file and everything below it, then rebuilding all application folder indexes and saving.
        /// </summary>
        private void OnApplicationAssemblyChanged(object source, FileSystemEventArgs fileSystemEventArgs)
        {
            // Get path for application directory.
            string assemblyPath = Path.GetDirectoryName(fileSystemEventArgs.FullPath);

            // If root directory event, do not handle event.
            string relativePath = assemblyPath.ToLower().Replace(this.coreContext.AssemblySourcesApplicationsPath().ToLower(), "");
            // Example: root "D:\\src\\apps" and file "D:\\src\\apps\\billing\\orders.dll" give
            // "\\billing", trimmed to "billing". A file directly in the root gives "" and is
            // ignored, matching the startup scan, which starts with subfolders.
            if (relativePath.StartsWith("\\")) 
            {
                relativePath = relativePath.Substring(1, relativePath.Length - 1);
            }
            if (relativePath.Length == 0) 
            {
                return;
            }

            // Get directory info object.
            DirectoryInfo directoryInfo = new DirectoryInfo(assemblyPath);

            // Get FolderInfos.
            ApplicationAssembliesInfo applicationAssembliesInfo = this.assembliesInfo.ApplicationAssembliesInfo;
            FolderInfos existingFolderInfos = applicationAssembliesInfo.FolderInfos;

            // Get existing FolderInfo.
            FolderInfo existingFolderInfo;
            // A new folder is added below only if it has assemblies; the recursive walk that
            // follows covers its subfolders.
            if (existingFolderInfos[relativePath] != null)
            {
                existingFolderInfo = existingFolderInfos[relativePath];
            }
            else 
            {
                existingFolderInfo = null;
            }

            // Reflect folder.
            FolderInfo folderInfo = 
                this.ReflectAssembliesFolder(AssemblyType.Application, 
                this.coreContext.AssemblySourcesApplicationsPath(), relativePath, existingFolderInfo);

            // Add FolderInfo if not already exist.
            if (existingFolderInfo == null && folderInfo.AssemblyInfos.Count > 0) 
                applicationAssembliesInfo.FolderInfos.AddSorted(folderInfo, "Name");

            // Reflect assemblies in existing folders.
            this.ReflectAssembliesFolderRecursive(AssemblyType.Application, 
                this.coreContext.AssemblySourcesApplicationsPath(), relativePath, applicationAssembliesInfo.FolderInfos);

            // Rebuild application indexes.
            foreach (FolderInfo folderInfoLoop in applicationAssembliesInfo.FolderInfos)
            {
                this.RebuildApplicationIndex(folderInfoLoop);
            }

            // Save new assemblies.
            this.Save();
        }

        /// <summary>
        /// Handles changes to collaboration assemblies. Only files directly in the collaborations
        /// root are rescanned, because that root is the single collaboration folder.
        /// </summary>
        private void OnCollaborationAssemblyChanged(object source, FileSystemEventArgs fileSystemEventArgs)
        {
            // Get path for application directory.
            string assemblyPath = Path.GetDirectoryName(fileSystemEventArgs.FullPath);

            // If not root directory event, do not handle event.
            string relativePath = assemblyPath.ToLower().Replace(this.coreContext.AssemblySourcesCollaborationsPath().ToLower(), "");
            if (relativePath.StartsWith("\\")) 
            {
                relativePath = relativePath.Substring(1, relativePath.Length - 1);
            }
            if (relativePath.Length > 0) 
            {
                return;
            }

            // Get directory info object.
            DirectoryInfo directoryInfo = new DirectoryInfo(assemblyPath);

            // Get FolderInfos.
            CollaborationAssembliesInfo collaborationAssembliesInfo = this.assembliesInfo.CollaborationAssembliesInfo;
            FolderInfos existingFolderInfos = collaborationAssembliesInfo.FolderInfos;

            // Get existing FolderInfo.
            FolderInfo existingFolderInfo;
            // relativePath is always "" here, which is the Name of the root entry. The lookup
            // therefore tests whether that entry exists, and the entry is then taken as index 0.
            if (existingFolderInfos[relativePath] != null)
            {
                existingFolderInfo = existingFolderInfos[0];
            }
            else 
            {
                existingFolderInfo = null;
            }

            // Reflect folder.
            FolderInfo folderInfo = 
                this.ReflectAssembliesFolder(AssemblyType.Collaboration, 
                this.coreContext.AssemblySourcesCollaborationsPath(), "", existingFolderInfo);

            // Add FolderInfo if does not exist.
            if (existingFolderInfo == null)
            {
                collaborationAssembliesInfo.FolderInfos.AddSorted(folderInfo, "Name");
            }

            // Rebuild collaboration index.
            this.RebuildCollaborationIndex(collaborationAssembliesInfo.FolderInfos[0]);

            // Save new assemblies.
            this.Save();
        }
        #endregion


        #region Remoting (CoreAssemblySourceServer)
        /// <summary>
        /// Publishes this object as a remoting service on the channel chosen by the schema and
        /// stores its URL in AppDomain data under "URL". The guards on existing channels make a
        /// repeated call do nothing.
        /// </summary>
        private void RegisterChannel()
        {
            if (this.coreContext.CoreExecutionInfo.ChannelSchema.ToLower().Equals("tcp"))
            {
                if (this.tcpChannel == null)
                {
                    Hashtable tcpChannelProperties = new Hashtable();
                    tcpChannelProperties.Add("machineName", "localhost");
                    tcpChannelProperties.Add("name", this.coreContext.InstanceName + this.serverName);
                    // Port 0 lets the system pick a free port, and rejectRemoteRequests limits
                    // connections to the local machine.
                    tcpChannelProperties.Add("port", 0);
                    tcpChannelProperties.Add("rejectRemoteRequests", true);

                    BinaryClientFormatterSinkProvider binaryClientFormatterSinkProvider = new BinaryClientFormatterSinkProvider();
                    BinaryServerFormatterSinkProvider binaryServerFormatterSinkProvider = new BinaryServerFormatterSinkProvider();
                    // TypeFilterLevel.Low limits which types the server will deserialize from
                    // incoming calls.
                    binaryServerFormatterSinkProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;

                    this.tcpChannel = new TcpChannel(tcpChannelProperties, binaryClientFormatterSinkProvider, binaryServerFormatterSinkProvider);
                    ChannelServices.RegisterChannel(this.tcpChannel, false);
                    // Marshalled under its class (not the interface), so that Mono can pass the proxy
                    // on to the constructor of a collaboration server in another AppDomain.
                    RemotingServices.Marshal(this, this.coreContext.InstanceName + this.serverName + ".IAssemblySourceService");

                    // Store some details by AppDomain for later use by Helpers
                    string[] urls = this.tcpChannel.GetUrlsForUri(this.coreContext.InstanceName + this.serverName + ".IAssemblySourceService");
                    System.AppDomain.CurrentDomain.SetData("URL", urls[0]);
                }
            }
            else if (this.coreContext.CoreExecutionInfo.ChannelSchema.ToLower().Equals("pipe"))
            {
                // The pipe channel is created only when no channel named "pipe" is registered in
                // this domain yet.
                if (ChannelServices.GetChannel("pipe") == null && this.pipeChannel == null)
                {
                    Hashtable channelProperties;
                    channelProperties = new Hashtable();
                    channelProperties.Add("pipe", "Auto");

                    BinaryClientFormatterSinkProvider binaryClientFormatterSinkProvider = new BinaryClientFormatterSinkProvider();
                    BinaryServerFormatterSinkProvider binaryServerFormatterSinkProvider = new BinaryServerFormatterSinkProvider();
                    binaryServerFormatterSinkProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;

                    this.pipeChannel = new PipeChannel(channelProperties, binaryClientFormatterSinkProvider, binaryServerFormatterSinkProvider);
                    ChannelServices.RegisterChannel(this.pipeChannel, false);
                    RemotingServices.Marshal(this, this.coreContext.InstanceName + this.serverName + ".IAssemblySourceService");

                    // Store some details by AppDomain for later use by Helpers
                    string[] urls = this.pipeChannel.GetUrlsForUri(this.coreContext.InstanceName + this.serverName + ".IAssemblySourceService");
                    System.AppDomain.CurrentDomain.SetData("URL", urls[0]);
                }
            }
            else
            {
                throw new NotSupportedException(
                    String.Format("Channel {0} not yet supported",
                        this.coreContext.CoreExecutionInfo.ChannelSchema));
            }
        }

        /// <summary>
        /// Disconnects first so no new calls reach this object, then unregisters whichever channel
        /// was created.
        /// </summary>
        private void UnregisterChannel()
        {
            // Disconnect this instance from its object ref.
            RemotingServices.Disconnect(this);

            // Disconnect pipe channel
            if (this.pipeChannel != null)
            {
                ChannelServices.UnregisterChannel(this.pipeChannel);
                this.pipeChannel = null;
            }

            // Disconnect tcp channel
            if (this.tcpChannel != null)
            {
                ChannelServices.UnregisterChannel(this.tcpChannel);
                this.tcpChannel = null;
            }
        }

        private void CurrentDomain_DomainUnload(object sender, EventArgs e)
        {
            this.UnregisterChannel();
        }

        /// <summary>
        /// A null lease means the remoting infrastructure never expires this object, so clients
        /// keep a working proxy for the life of the domain.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        #endregion
    }
    #endregion
}
