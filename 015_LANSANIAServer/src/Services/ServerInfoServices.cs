/*
 * Keeps the server's single ServerInfo configuration: it is loaded from XML at construction, with
 * the branding and server files created when they are missing, upgraded from older file formats,
 * and written back through Save. Save encrypts License and MaxCollaborations on the result of
 * Clone and writes that object, while serverInfo holds the decrypted values. The constructor runs
 * LoadInfo before InitializeReferences, which uses the loaded serverInfo, rebuilds its
 * collaboration list from disk and resets the temp directory. The update methods change the shared
 * serverInfo under a lock on this instance, save it, and copy the SMTP, email and originator
 * settings into CoreExecutionInfo. The interface members return clones and pass log entries on to
 * the core log manager.
 */
using System;
using System.Collections.Specialized;
using System.IO;

using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Services.Common;

namespace LANSANIA.Server.Services
{
    public class ServerInfoServices : ServicesBase, IServerInfoServices, IInfoServices
    {
        /// <summary>
        /// Source of CoreContext, which supplies every path, the log manager and the encryption
        /// used here.
        /// </summary>
        private CoreServer coreServer;
        /// <summary>
        /// The configuration object shared by all methods, set by LoadInfo or CreateServerInfo.
        /// </summary>
        private ServerInfo serverInfo;


        /// <summary>
        /// LoadInfo must run first, because InitializeReferences uses serverInfo, which stays null
        /// until LoadInfo or CreateServerInfo assigns it.
        /// </summary>
        public ServerInfoServices(CoreServer coreServer)
        {
            this.coreServer = coreServer;

            LoadInfo();
            InitializeReferences();
        }

        /// <summary>
        /// Branding is read before server info because both a new config and the 1.0 upgrade take
        /// NotificationOriginator from it. A missing branding file is written with defaults, so
        /// later starts import that file instead.
        /// </summary>
        private void LoadInfo()
        {
           
            //
            // first load the corpoate branding and namespace convention information
            //
            string brandingInfoPath = coreServer.CoreContext.ServerBrandingConfigFile();
            BrandingInfo brandingInfo;

            if (!File.Exists(brandingInfoPath))
            {
                brandingInfo = new BrandingInfo();
                brandingInfo.WriteXml(brandingInfoPath);
            }
            else
            {
                brandingInfo = new BrandingInfo();
                brandingInfo.ImportXml(brandingInfoPath);
            }


            string serverInfoPath = coreServer.CoreContext.ServerConfigFile();
       

            if (!File.Exists(serverInfoPath))
            {
                coreServer.CoreContext.LogManager.Append(LogLevel.Warn,string.Format("A ServerInfo couldn't be found at the configured path in {0}. Trying to create a new config file now.", coreServer.CoreContext.ServerConfigFile()));
                // CreateServerInfo assigns serverInfo and saves it, so the upgrade block below
                // runs only for a file that was imported.
                CreateServerInfo(coreServer.CoreContext.InstanceName, brandingInfo);
            }
            else
            {
                serverInfo = new ServerInfo();
               //we have to set this cause this property wonz be serialzied!!!
                serverInfo.VersionNumber = ServerInfo.UnknownVersion;
                serverInfo.ImportXml(serverInfoPath);
                // Both values are stored encrypted and are decrypted here, so the object in memory
                // holds the plain values that Save encrypts again.
                serverInfo.License = coreServer.CoreContext.Decrypting(serverInfo.License);
                serverInfo.MaxCollaborations = coreServer.CoreContext.Decrypting(serverInfo.MaxCollaborations);

                // These paths come from the running context rather than from the file, so the
                // config always reflects the current binary and config roots.
                serverInfo.BinaryRootPath = coreServer.CoreContext.FrameworkBinaryPath;
                serverInfo.ConfigurationRootPath=coreServer.CoreContext.ServerConfigRootPath();


                //
                // here will be the upgrade part to check if we have to update the file format
                //
                if (serverInfo.VersionNumber < ServerInfo.CurrentVersion)
                {
                    // A fresh ServerInfo supplies default values for settings that older files
                    // lack.
                    ServerInfo defaultServerInfo=new ServerInfo();
                    //
                    // 1.0 Added support for corporate branding
                    //
                    if (serverInfo.VersionNumber < new Version("1.0"))
                    {
                        serverInfo.NotificationOriginator = brandingInfo.NotificationOriginator;
                    }
                    //
                    // 1.1 Added support for remote services
                    //
                    if (serverInfo.VersionNumber < new Version("1.1"))
                    {
                        serverInfo.ServerConfigServicesPort = defaultServerInfo.ServerConfigServicesPort;
                        serverInfo.ServerConfigServicesUri = defaultServerInfo.ServerConfigServicesUri;
                    }
                    
                    
                    // Stamping CurrentVersion before Save means the next start skips this block.
                    serverInfo.VersionNumber = ServerInfo.CurrentVersion;
                    Save();
                }
               
            }

            // This runs after both branches, so a new config and a loaded one both carry the
            // branding and publish their mail settings.
            serverInfo.BrandingInfo = brandingInfo;
            coreServer.CoreContext.CoreExecutionInfo.SmtpServer = serverInfo.SmtpServer;
            coreServer.CoreContext.CoreExecutionInfo.Email = serverInfo.Email;
            coreServer.CoreContext.CoreExecutionInfo.NotificationOriginator = serverInfo.NotificationOriginator;

           


        }

        /// <summary>
        /// DateModified is stamped on the live object before cloning, so the file and serverInfo
        /// share the timestamp that UpdateServerInfo(ServerInfo) later compares.
        /// </summary>
        void Save()
        {
            lock (this)
            {
                serverInfo.DateModified = DateTime.UtcNow;
                ServerInfo currentServerInfo = serverInfo.Clone();
                //
                // in case a "high" subscription flag is executes the Authentication must be possible with a 
                // empty password collab. 
                // we store then 0 collaborations in the config
                //
                if ((coreServer.CoreContext.AdvancedSettings & AdvancedSettings.CREATEADMIN) != 0)
                {
                    currentServerInfo.MaxCollaborations = coreServer.CoreContext.Encrypting("0");
                    currentServerInfo.License = coreServer.CoreContext.Encrypting(0.ToString());
                }
                else
                {
                    // Otherwise the plain values are encrypted on the clone, which is the object
                    // written to disk.
                    currentServerInfo.MaxCollaborations = coreServer.CoreContext.Encrypting(currentServerInfo.MaxCollaborations);
                    currentServerInfo.License = coreServer.CoreContext.Encrypting(currentServerInfo.License);
                }
                currentServerInfo.WriteXml(coreServer.CoreContext.ServerConfigFile());
            }
        }

        /// <summary>
        /// Removes the whole configuration root recursively, not only the server file. A failure is
        /// logged and thrown again to the caller.
        /// </summary>
        private void DeleteServerInfo()
        {
            coreServer.CoreContext.LogManager.Append(LogLevel.Info,string.Format("Trying to delete the whole server configuration set for {0} at the configured path {1}.", serverInfo.ComponentName, coreServer.CoreContext.ServerConfigRootPath()));
            //Delete entire directory with all containing config files
           
            try
            {
                Directory.Delete(coreServer.CoreContext.ServerConfigRootPath(), true);
            }
            catch (Exception ex)
            {
                coreServer.CoreContext.LogManager.Append(ex);
                throw ex;
            }
        }

        /// <summary>
        /// serverInfo is cleared first so the catch block can tell where the failure happened. A
        /// failure at the existence check leaves it null and deletes nothing, while any later
        /// failure deletes the entire config root.
        /// </summary>
        private void CreateServerInfo(string instanceName,BrandingInfo brandingInfo)
        {
            
            serverInfo = null;
           
            try
            {
                // Refuses to overwrite a server config that already exists.
                if (System.IO.File.Exists(coreServer.CoreContext.ServerConfigFile()))
                {
                    throw new ApplicationException(String.Format("A server config exists in the same place. New configuration can't be stored at {0}", coreServer.CoreContext.ServerConfigRootPath()));
                }

                serverInfo = new ServerInfo();
                serverInfo.InstanceName = coreServer.CoreContext.InstanceName;
                serverInfo.BinaryRootPath = coreServer.CoreContext.FrameworkBinaryPath;
                serverInfo.ConfigurationRootPath = coreServer.CoreContext.ServerConfigRootPath();
                serverInfo.DateCreated = DateTime.UtcNow;
                serverInfo.NotificationOriginator = brandingInfo.NotificationOriginator;
               
                // Save writes the new file and sets DateModified.
                Save();
            }
            catch (Exception ex)
            {
                if (serverInfo!=null)
                    DeleteServerInfo();
                coreServer.CoreContext.LogManager.Append(ex);
                throw ex;
            }
        }

        /// <summary>
        /// The collaboration list is rebuilt from the directory tree on every start, not read from
        /// the config file.
        /// </summary>
        private void InitializeReferences()
        {
            serverInfo.Service = this;

            CollaborationReferenceInfos collaborationReferenceInfos = new CollaborationReferenceInfos();
            serverInfo.CollaborationReferenceInfos = collaborationReferenceInfos;

            //
            // check directories and create it in case
            //
            if (!Directory.Exists(coreServer.CoreContext.CollaborationsRootPath()))
            {
                Directory.CreateDirectory(coreServer.CoreContext.CollaborationsRootPath());
            }
           
            CollaborationReferenceInfo collaborationReferenceInfo;
            foreach (string collaborationRootPath in Directory.GetDirectories(coreServer.CoreContext.CollaborationsRootPath()))
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(collaborationRootPath);
                // For a directory named Orders the expected file is Orders/Orders.xml. Directories
                // without that file are skipped.
                string possibleCollaborationExecutionFile = Path.Combine(collaborationRootPath, directoryInfo.Name + ".xml");
                
                //check whether the directory contains the config file otherwise it will bne ignored
                if (File.Exists(possibleCollaborationExecutionFile))
                {
                    collaborationReferenceInfo = new CollaborationReferenceInfo();
                    // ComponentName holds the full path of the file, and Name holds the directory
                    // name, which is the sort key.
                    collaborationReferenceInfo.ComponentName = possibleCollaborationExecutionFile;
                    collaborationReferenceInfo.Name = directoryInfo.Name;
                    collaborationReferenceInfo.HasReference = true;
                    collaborationReferenceInfo.IsReferencing = false;

                    collaborationReferenceInfos.AddSorted(collaborationReferenceInfo, "Name");
                }

            }

            // The assembly source list starts empty and is not filled here.
            AssemblySourceReferenceInfos assemblySourceReferenceInfos = new AssemblySourceReferenceInfos();
            serverInfo.AssemblySourceReferenceInfos = assemblySourceReferenceInfos;

            // The temp root is cleared on each start. Deletion errors are ignored, and the
            // directory is created again if it is still missing.
            if (Directory.Exists(coreServer.CoreContext.TempRootPath()))
            {
                try
                {
                    Directory.Delete(coreServer.CoreContext.TempRootPath(), true);
                }
                catch
                {
                }
            }

            if (!Directory.Exists(coreServer.CoreContext.TempRootPath()))
            {
                Directory.CreateDirectory(coreServer.CoreContext.TempRootPath());
            }
        }

        /// <summary>
        /// Uses an optimistic check: the caller's copy must carry the current DateModified, meaning
        /// it was fetched after the last Save, or a SynchronizationConflictException is thrown and
        /// nothing changes. Only the listed fields are copied, so License and MaxCollaborations
        /// keep their values. Save sets a new DateModified, so a second update sent with the same
        /// copy fails.
        /// </summary>
        internal ServerInfo UpdateServerInfo(ServerInfo updatedServerInfo)
        {
            if (serverInfo.DateModified != updatedServerInfo.DateModified)
            {
                throw new SynchronizationConflictException(serverInfo.Name, SynchronizationConflictType.ModifiedDateTimes, "'" + serverInfo.Name + "' was already modified..");
            }
            lock (this)
            {
                serverInfo.ComponentName = updatedServerInfo.ComponentName;
                serverInfo.Name = updatedServerInfo.Name;
                serverInfo.Description = updatedServerInfo.Description;
                serverInfo.Port = updatedServerInfo.Port;
                serverInfo.Pipe = updatedServerInfo.Pipe;
                serverInfo.ServerURI = updatedServerInfo.ServerURI;
                serverInfo.Email = updatedServerInfo.Email;
                serverInfo.NotificationOriginator = updatedServerInfo.NotificationOriginator;
                serverInfo.SmtpServer = updatedServerInfo.SmtpServer;
                Save();

                // The mail settings are copied to CoreExecutionInfo after each update, the same
                // way LoadInfo does.
                coreServer.CoreContext.CoreExecutionInfo.SmtpServer = serverInfo.SmtpServer;
                coreServer.CoreContext.CoreExecutionInfo.Email = serverInfo.Email;
                coreServer.CoreContext.CoreExecutionInfo.NotificationOriginator = serverInfo.NotificationOriginator;

                return serverInfo;
            }
        }

        /// <summary>
        /// Applies only keys that match a case label and skips unknown keys, with no DateModified
        /// check. Port, MaxCollaborationsCount and License go through int.Parse, so a non-numeric
        /// value throws before Save, and keys handled earlier in the same call stay applied in
        /// memory.
        /// </summary>
        internal ServerInfo UpdateServerInfo(NameValueCollection updatedValues)
        {
            lock (this)
            {
                foreach (string updatedValueKey in updatedValues.Keys)
                {
                    switch (updatedValueKey)
                    {
                        case "ComponentName":
                            serverInfo.ComponentName = updatedValues[updatedValueKey];
                            break;
                        case "Name":
                            serverInfo.Name = updatedValues[updatedValueKey];
                            break;
                        case "Description":
                            serverInfo.Description = updatedValues[updatedValueKey];
                            break;
                        case "Port":
                            serverInfo.Port = int.Parse(updatedValues[updatedValueKey]);
                            break;
                        case "Pipe":
                            serverInfo.Pipe = updatedValues[updatedValueKey];
                            break;
                        case "ServerURI":
                            serverInfo.ServerURI = updatedValues[updatedValueKey];
                            break;
                        case "Email":
                            serverInfo.Email = updatedValues[updatedValueKey];
                            break;
                        case "NotificationOriginator":
                            serverInfo.NotificationOriginator = updatedValues[updatedValueKey];
                            break;
                        case "SmtpServer":
                            serverInfo.SmtpServer = updatedValues[updatedValueKey];
                            break;
                        case "MaxCollaborationsCount":
                            serverInfo.MaxCollaborationsCount = int.Parse(updatedValues[updatedValueKey]);
                            break;
                        case "License":
                            // The number is cast straight to the enum, so License=2 selects the
                            // LicenseType member whose value is 2.
                            serverInfo.LicenseMode = (LicenseType)int.Parse(updatedValues[updatedValueKey]);
                            break;
                    }
                }

                Save();

                coreServer.CoreContext.CoreExecutionInfo.SmtpServer = serverInfo.SmtpServer;
                coreServer.CoreContext.CoreExecutionInfo.Email = serverInfo.Email;
                coreServer.CoreContext.CoreExecutionInfo.NotificationOriginator = serverInfo.NotificationOriginator;

                return serverInfo;
            }
        }

        /// <summary>
        /// Returns the shared object itself, so internal callers work on live state.
        /// </summary>
        internal ServerInfo GetServerInfo()
        { 
            return serverInfo;
        }

        #region IServerInfoServices Members

     
        /// <summary>
        /// Interface callers get the result of Clone rather than the shared object that internal
        /// callers receive.
        /// </summary>
        ServerInfo IServerInfoServices.UpdateServerInfo(ServerInfo updatedServerInfo)
        {
            return UpdateServerInfo(updatedServerInfo).Clone();
        }

     
        ServerInfo IServerInfoServices.UpdateServerInfo(NameValueCollection updatedValues)
        {
            return UpdateServerInfo(updatedValues).Clone();
        }

        ServerInfo IServerInfoServices.GetServerInfo()
        {
            return GetServerInfo().Clone();
        }

        #endregion

        #region IInfoServices Members

        /// <summary>
        /// The cast maps by number, so each LogEntryType member becomes the LogLevel that has the
        /// same numeric value.
        /// </summary>
        void IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, string path)
        {
            coreServer.CoreContext.LogManager.Append((LogLevel)logEntryType, message, path);
        }

        void IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, string path, StringDictionary attributes)
        {
            coreServer.CoreContext.LogManager.Append((LogLevel)logEntryType, message, path, attributes);
        }

        void IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, Exception exception, string path)
        {
            // LogManager.Append takes the exception before the message, the reverse of this
            // method's parameter order.
            coreServer.CoreContext.LogManager.Append((LogLevel)logEntryType,exception, message, path);
        }

        void IInfoServices.AppendLogEntry(LANSANIA.Adapter.Integration.LogEntryType logEntryType, string message, Exception exception, string path, StringDictionary attributes)
        {
            coreServer.CoreContext.LogManager.Append((LogLevel)logEntryType, exception, message, path, attributes);
        }

        void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
        {
            coreServer.CoreContext.LogManager.Append(exception, message, path);
        }

        void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
        {
            coreServer.CoreContext.LogManager.Append(exception, message, path, attributes);
        }

        #endregion
    }
}
