/*
 * Exposes configuration operations for one collaboration over .NET Remoting. The constructor
 * registers a local-only TCP channel and marshals the instance under a URI built from the instance
 * name, collaboration name and interface name; UnregisterChannel tears this down. The explicit
 * ICollaborationConfigServices members forward to private methods that check their arguments and
 * then act through the shared CoreCollaborationServer. Passwords are changed by sending a
 * one-entry NameValueCollection to CollaborationInfoServices.UpdateContext, and component
 * configuration is read and written through the server's component-configuration methods, with a
 * successful write reloading the affected component. The execution state is translated between two
 * enums with the same member names.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Collections;
using System.Collections.Specialized;

using LANSANIA.Server.Services.Common;
using LANSANIA.Server.ConfigServices;
using LANSANIA.Server.ConfigServices.Exceptions;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Resources;

namespace LANSANIA.Server.Services.Config
{
    /// <summary>
    /// This class provides essential Application Integration Server configuration services.
    /// </summary>
    public class CollaborationConfigServices : ServicesBase, ICollaborationConfigServices
    {
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="coreCollaborationServer">The core collaboration server.</param>
        internal CollaborationConfigServices(CoreCollaborationServer coreCollaborationServer)
        {
            // The server must be stored before RegisterChannel, which reads its instance name and
            // collaboration info to build the channel URI.
            this.coreCollaborationServer = coreCollaborationServer;
            // RegisterChannel creates and registers a channel only while this field is null.
            configChannel = null;
            RegisterChannel();
        }

        /// <summary>
        /// Set by RegisterChannel during construction to the first URL the channel reports for the
        /// marshalled URI.
        /// </summary>
        internal string ConfigServicesUrl
        {
            get
            {
                return configServicesUrl;
            }
        }

        #region ICollaborationConfigServices.* implementation

        /// <summary>
        /// This and the members below are explicit interface forwards to the private
        /// implementations further down.
        /// </summary>
        LANSANIA.Server.ConfigServices.ExecutionState ICollaborationConfigServices.ExecutionState
        {
            get
            {
                return ExecutionState;
            }
        }

        void ICollaborationConfigServices.ChangeAdministratorPassword(string oldPassword,
            string newPassword)
        {
            ChangeAdministratorPassword(oldPassword, newPassword);
        }

        void ICollaborationConfigServices.ChangeUserPassword(string oldPassword,
            string newPassword)
        {
            ChangeUserPassword(oldPassword, newPassword);
        }

        bool ICollaborationConfigServices.HasConfiguration(string targetComponentPath)
        {
            return HasConfiguration(targetComponentPath);
        }

        string ICollaborationConfigServices.GetConfiguration(string targetComponentPath)
        {
            return GetConfiguration(targetComponentPath);
        }

        void ICollaborationConfigServices.SetConfiguration(string targetComponentPath,
            string configuration)
        {
            SetConfiguration(targetComponentPath, configuration);
        }

        void ICollaborationConfigServices.ReloadCollaboration()
        {
            ReloadCollaboration();
        }

        #endregion

        private LANSANIA.Server.ConfigServices.ExecutionState ExecutionState
        {
            get
            {
                // Maps each of the seven definition states one to one onto the config-services
                // state of the same name; any value outside these seven throws
                // ApplicationException naming it.
                LANSANIA.Server.Definition.ExecutionState executionState =
                    CollaborationService.ExecutionState;
                switch (executionState)
                {
                    case LANSANIA.Server.Definition.ExecutionState.Running:
                        return LANSANIA.Server.ConfigServices.ExecutionState.Running;
                    case LANSANIA.Server.Definition.ExecutionState.Stopped:
                        return LANSANIA.Server.ConfigServices.ExecutionState.Stopped;
                    case LANSANIA.Server.Definition.ExecutionState.Starting:
                        return LANSANIA.Server.ConfigServices.ExecutionState.Starting;
                    case LANSANIA.Server.Definition.ExecutionState.Stopping:
                        return LANSANIA.Server.ConfigServices.ExecutionState.Stopping;
                    case LANSANIA.Server.Definition.ExecutionState.Pausing:
                        return LANSANIA.Server.ConfigServices.ExecutionState.Pausing;
                    case LANSANIA.Server.Definition.ExecutionState.Paused:
                        return LANSANIA.Server.ConfigServices.ExecutionState.Paused;
                    case LANSANIA.Server.Definition.ExecutionState.Continuing:
                        return LANSANIA.Server.ConfigServices.ExecutionState.Continuing;
                    default:
                        string s =
                            "Internal error: Unknown execution state '{0}'.";
                        string g = String.Format(s, executionState);
                        throw new ApplicationException(g);
                }
            }
        }

        private void ChangeAdministratorPassword(string oldPassword, string newPassword)
        {
            if (oldPassword == null)
            {
                throw new ArgumentNullException("oldPassword");
            }
            if (newPassword == null)
            {
                throw new ArgumentNullException("newPassword");
            }

            // The old password is checked only when one is already stored: if AdminPassword is
            // null, any non-null oldPassword is accepted, and otherwise an ordinal mismatch throws
            // PasswordException.
            CollaborationInfo collaborationInfo = CollaborationInfo;
            string actualAdminPassword = collaborationInfo.AdminPassword;
            if ((actualAdminPassword != null) && (actualAdminPassword != oldPassword))
            {
                throw NewPasswordException();
            }
            // Writes only the AdminPassword entry, through UpdateSingleValue.
            UpdateSingleValue("AdminPassword", newPassword);
        }

        private void ChangeUserPassword(string oldPassword, string newPassword)
        {
            if (oldPassword == null)
            {
                throw new ArgumentNullException("oldPassword");
            }
            if (newPassword == null)
            {
                throw new ArgumentNullException("newPassword");
            }

            // Same rule as for the administrator: a null stored UserPassword accepts any non-null
            // old password.
            CollaborationInfo collaborationInfo = CollaborationInfo;
            string actualUserPassword = collaborationInfo.UserPassword;
            if ((actualUserPassword != null) && (actualUserPassword != oldPassword))
            {
                throw NewPasswordException();
            }

            UpdateSingleValue("UserPassword", newPassword);
        }

        private bool HasConfiguration(string targetComponentPath)
        {
            // The null check sits outside the try, so a null path still throws even though
            // ArgumentNullException derives from ArgumentException.
            if (targetComponentPath == null)
            {
                throw new ArgumentNullException("targetComponentPath");
            }
            try
            {
                // Here an invalid path is not an error: the validator's ArgumentException is
                // caught and false is returned, whereas GetConfiguration and SetConfiguration let
                // it propagate.
                ValidatorTargetComponentPath.ValidateTargetComponentPath(targetComponentPath);
            }
            catch (ArgumentException)
            {
                return false;
            }
            return HasConfig(targetComponentPath);
        }

        private string GetConfiguration(string targetComponentPath)
        {
            if (targetComponentPath == null)
            {
                throw new ArgumentNullException("targetComponentPath");
            }
            ValidatorTargetComponentPath.ValidateTargetComponentPath(targetComponentPath);
            return GetConfig(targetComponentPath);
        }

        private void SetConfiguration(string targetComponentPath, string configuration)
        {
            if (targetComponentPath == null)
            {
                throw new ArgumentNullException("targetComponentPath");
            }
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            ValidatorTargetComponentPath.ValidateTargetComponentPath(targetComponentPath);
            string[] names;
            // ParsePath splits the path into a component type and one name per path level, which
            // ReloadComponent later indexes.
            ComponentType componentType = ValidatorTargetComponentPath.ParsePath(
                targetComponentPath, out names);
            // An Undefined type is rejected here, before anything is written.
            if (componentType == ComponentType.Undefined)
            {
                throw new ArgumentException("targetComponentPath");
            }

            // The configuration is stored first and the component reloaded afterwards; if the
            // reload throws, the new configuration is already saved.
            SetConfig(targetComponentPath, configuration);
            ReloadComponent(componentType, names);
        }

        private void ReloadCollaboration()
        {
            CollaborationInfoServices collaborationInfoServices = CollaborationInfoServices;
            // Reloads the whole collaboration info rather than a single component.
            collaborationInfoServices.ReloadInfo();
        }

        private ICollaborationService CollaborationService
        {
            get
            {
                // The core server itself serves as the ICollaborationService that gives access to
                // each per-component info service.
                return coreCollaborationServer;
            }
        }

        private CollaborationInfoServices CollaborationInfoServices
        {
            get
            {
                return coreCollaborationServer.CollaborationInfoServices;
            }
        }

        private CollaborationInfo CollaborationInfo
        {
            get
            {
                // Fetched through GetInfo() on every access, so each password check reads the info
                // at call time.
                return CollaborationInfoServices.GetInfo();
            }
        }

        /// <summary>
        /// The component type fixes how many entries of names are used: Application and the
        /// single-name types use names[0], Identity and Entity use two, and Association and
        /// Reportlet use three.
        /// </summary>
        private void ReloadComponent(ComponentType componentType, string[] names)
        {
            ICollaborationService srv = CollaborationService;
            switch (componentType)
            {
                case ComponentType.Undefined:
                    throw new ArgumentOutOfRangeException("componentType", componentType,
                        "Component type can't be undefined.");

                case ComponentType.Application:
                    srv.ApplicationInfoServices.ReloadApplicationInfo(names[0]);
                    break;

                case ComponentType.Identity:
                    srv.IdentityInfoServices.ReloadIdentityInfo(names[0], names[1]);
                    break;

                case ComponentType.Entity:
                    srv.EntityInfoServices.ReloadEntityInfo(names[0], names[1]);
                    break;

                case ComponentType.Association:
                    srv.AssociationInfoServices.ReloadAssociationInfo(names[0], names[1], names[2]);
                    break;

                case ComponentType.Journal:
                    // Exactly three names selects the three-argument reload; any other length
                    // passes the first four. Query and Service below follow the same rule.
                    if (names.Length == 3)
                    {
                        srv.JournalInfoServices.ReloadJournalInfo(names[0], names[1], names[2]);
                    }
                    else
                    {
                        srv.JournalInfoServices.ReloadJournalInfo(names[0], names[1], names[2], names[3]);
                    }
                    break;

                case ComponentType.Query:
                    if (names.Length == 3)
                    {
                        srv.QueryInfoServices.ReloadQueryInfo(names[0], names[1], names[2]);
                    }
                    else
                    {
                        srv.QueryInfoServices.ReloadQueryInfo(names[0], names[1], names[2], names[3]);
                    }
                    break;

                case ComponentType.Reportlet:
                    srv.ReportletInfoServices.ReloadReportletInfo(names[0], names[1], names[2]);
                    break;

                case ComponentType.Service:
                    if (names.Length == 3)
                    {
                        srv.ServiceInfoServices.ReloadServiceInfo(names[0], names[1], names[2]);
                    }
                    else
                    {
                        srv.ServiceInfoServices.ReloadServiceInfo(names[0], names[1], names[2], names[3]);
                    }
                    break;

                case ComponentType.Process:
                    srv.ProcessInfoServices.ReloadProcessInfo(names[0]);
                    break;

                case ComponentType.Transformation:
                    srv.TransformationInfoServices.ReloadTransformationInfo(names[0]);
                    break;

                case ComponentType.CompositeReportlet:
                    srv.CompositeReportletInfoServices.ReloadCompositeReportletInfo(names[0]);
                    break;

                case ComponentType.Report:
                    srv.ReportInfoServices.ReloadReportInfo(names[0]);
                    break;

                case ComponentType.Schedule:
                    srv.ScheduleInfoServices.ReloadScheduleInfo(names[0]);
                    break;

                case ComponentType.Correlation:
                    srv.CorrelationInfoServices.ReloadCorrelationInfo(names[0]);
                    break;

                case ComponentType.CorrelationStore:
                    srv.CorrelationStoreInfoServices.ReloadCorrelationStoreInfo(names[0]);
                    break;

                case ComponentType.SyncLog:
                    srv.SyncLogInfoServices.ReloadSyncLogInfo(names[0]);
                    break;

                case ComponentType.SyncLogStore:
                    srv.SyncLogStoreInfoServices.ReloadSyncLogStoreInfo(names[0]);
                    break;

                case ComponentType.Functoid:
                    srv.FunctoidInfoServices.ReloadFunctoidInfo(names[0]);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("componentType", componentType,
                        "Unknown component type.");
            }
        }

        private void UpdateSingleValue(string property, string newValue)
        {
            // Sends a collection holding just this one property/value pair to UpdateContext.
            NameValueCollection nameValueCollection = new NameValueCollection();
            nameValueCollection.Add(property, newValue);
            CollaborationInfoServices.UpdateContext(nameValueCollection);
        }

        private bool HasConfig(string targetComponentPath)
        {
            return coreCollaborationServer.HasComponentConfiguration(targetComponentPath);
        }

        private string GetConfig(string targetComponentPath)
        {
            return coreCollaborationServer.GetComponentConfiguration(targetComponentPath);
        }

        private void SetConfig(string targetComponentPath, string configuration)
        {
            coreCollaborationServer.SetComponentConfiguration(targetComponentPath, configuration);
        }

        private static PasswordException NewPasswordException()
        {
            // The message text comes from the "Exception.PasswordNotCorrect" resource entry.
            return new PasswordException(AisRes.GetString("Exception.PasswordNotCorrect"));
        }

        private void RegisterChannel()
        {
            // For an instance "Main" and collaboration "Sales", this gives
            // "Main.Sales.ICollaborationConfigServices".
            string channelUri = coreCollaborationServer.CoreContext.InstanceName + '.' +
                coreCollaborationServer.CollaborationInfo.Name + '.' +
                "ICollaborationConfigServices";

            // The null check keeps a second call from registering another channel.
            if (configChannel == null)
            {
                Hashtable properties = new Hashtable();
                properties.Add("machineName", "localhost");
                properties.Add("name", "CollaborationConfigServicesChannel." + channelUri);
                // Port 0 leaves the choice of a free port to the system. The localhost machine
                // name and rejectRemoteRequests restrict the channel to local callers, and the URI
                // in the channel name keeps each collaboration's channel name distinct.
                properties.Add("port", 0);
                properties.Add("rejectRemoteRequests", true);
                SoapClientFormatterSinkProvider clientSinkProvider = new SoapClientFormatterSinkProvider();
                SoapServerFormatterSinkProvider serverSinkProvider = new SoapServerFormatterSinkProvider();
                // The SOAP server formatter deserializes only at the Low type filter level.
                serverSinkProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                TcpChannel tcpChannel = new TcpChannel(properties, clientSinkProvider, serverSinkProvider);
                ChannelServices.RegisterChannel(tcpChannel, false);
                configChannel = tcpChannel;
                // The object is marshalled under the URI (and its class, so that Mono's proxies of
                // it can travel on over SOAP) before the URLs are read, and the first URL is taken
                // as the public address.
                RemotingServices.Marshal(this, channelUri);
                string[] urls = tcpChannel.GetUrlsForUri(channelUri);
                configServicesUrl = urls[0];
                // Stores the instance in the AppDomain data slot "ConfigServices", where code in
                // the same domain can fetch it with GetData.
                AppDomain.CurrentDomain.SetData("ConfigServices", this);
            }
        }

        internal void UnregisterChannel()
        {
            // The marshalled object is disconnected first; the channel is then unregistered and
            // forgotten, and the null check lets a repeated call skip unregistering a second time.
            RemotingServices.Disconnect(this);
            if (configChannel != null)
            {
                ChannelServices.UnregisterChannel(configChannel);
                configChannel = null;
            }
        }

        /// <summary>
        /// The core collaboration server.
        /// </summary>
        private CoreCollaborationServer coreCollaborationServer;

        /// <summary>
        /// The TCP channel hosting these configuration services.
        /// </summary>
        private TcpChannel configChannel;

        /// <summary>
        /// The URL associated with <see cref="configChannel"/>.
        /// </summary>
        private string configServicesUrl;
    }
}
