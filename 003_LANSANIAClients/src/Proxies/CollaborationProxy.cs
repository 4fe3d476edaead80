/*
 * Gives client code retrying access to one named collaboration's configuration services, while the
 * actual remote calls are left to abstract Do* methods that a transport-specific subclass
 * supplies. The remote collaboration object is fetched lazily from the owning AisServerProxy the
 * first time it is needed, then cached in a field. Every later use first reruns a state check on
 * the cached object. Each operation runs once and, if its Do* call throws AisConnectException,
 * runs one more time before letting the exception out. Connection creation and the state check
 * follow the same one-retry pattern, and a non-running state becomes an AisConnectException
 * carrying a ConnectionState.
 */
using System;

using LANSANIA.Clients.Exceptions;
using LANSANIA.Clients.Helpers;
using LANSANIA.Clients.Resources;
using LANSANIA.Clients.Spi.Exceptions;
using LANSANIA.Server.ConfigServices;

namespace LANSANIA.Clients.Proxies {
    /// <summary>
    /// Subclasses implement only the Do* calls; connection, caching, state checks and retries stay
    /// in this class.
    /// </summary>
    internal abstract class CollaborationProxy {
        /// <summary>
        /// Server proxy that CreateConnection asks for the collaboration object.
        /// </summary>
        private AisServerProxy _aisServerProxy;
        /// <summary>
        /// The empty initial value is always replaced by the constructor argument.
        /// </summary>
        private string _collaborationName = string.Empty;
        /// <summary>
        /// Cached remote collaboration object. It is null until the first read of
        /// CollaborationService and is never reset in this class, so later reads reuse it.
        /// </summary>
        private ICollaborationConfigServices _collaborationService;
        internal CollaborationProxy(AisServerProxy aisServerProxy, string collaborationName) {
            _aisServerProxy = aisServerProxy;
            _collaborationName = collaborationName;
        }
        /// <summary>
        /// The first read connects; each later read re-verifies the cached object's state. Callers
        /// therefore get an object that passed a state check, or an AisConnectException. Callers
        /// read this outside their try blocks, so a failure here is not retried by the operation
        /// methods.
        /// </summary>
        private ICollaborationConfigServices CollaborationService {
            get {
                if(_collaborationService == null) {
                    _collaborationService = CreateConnection();
                } else {
                    CheckServerState(_collaborationService);
                }
                return _collaborationService;
            }
        }
        internal bool HasConfiguration(string targetComponentPath) {
            return HasConfiguration(targetComponentPath, true);
        }
        /// <summary>
        /// Pattern shared by every operation below. On AisConnectException from the Do* call, the
        /// method calls itself with retry false. That second call rereads CollaborationService,
        /// which reruns the state check on the cached object, and rethrows if the call fails again.
        /// Other exception types are not caught.
        /// </summary>
        private bool HasConfiguration(string targetComponentPath, bool retry) {
            ICollaborationConfigServices collaborationService = CollaborationService;
            try {
                return DoHasConfiguration(collaborationService, targetComponentPath);
            } catch(AisConnectException) {
                if(retry) {
                    return HasConfiguration(targetComponentPath, false);
                }
                // Second failure: the original exception is rethrown unchanged.
                throw;
            }
        }
        /// <summary>
        /// Only an AisConnectException thrown here triggers the caller's retry; any other exception
        /// reaches the caller of HasConfiguration directly.
        /// </summary>
        protected abstract bool DoHasConfiguration(ICollaborationConfigServices collaborationService, string targetComponentPath);
        internal string GetConfiguration(string targetComponentPath) {
            return GetConfiguration(targetComponentPath, true);
        }
        private string GetConfiguration(string targetComponentPath, bool retry) {
            ICollaborationConfigServices collaborationService = CollaborationService;
            try {
                return DoGetConfiguration(collaborationService, targetComponentPath);
            } catch(AisConnectException) {
                if(retry) {
                    return GetConfiguration(targetComponentPath, false);
                }
                throw;
            }
        }
        protected abstract string DoGetConfiguration(ICollaborationConfigServices collaborationService, string targetComponentPath);
        internal void SetConfiguration(string targetComponentPath, string configuration) {
            SetConfiguration(targetComponentPath, configuration, true);
        }
        /// <summary>
        /// On retry, the same path and configuration are sent a second time.
        /// </summary>
        private void SetConfiguration(string targetComponentPath, string configuration, bool retry) {
            ICollaborationConfigServices collaborationService = CollaborationService;
            try {
                DoSetConfiguration(collaborationService, targetComponentPath, configuration);
            } catch(AisConnectException) {
                if(retry) {
                    SetConfiguration(targetComponentPath, configuration, false);
                } else {
                    throw;
                }
            }
        }
        protected abstract void DoSetConfiguration(ICollaborationConfigServices collaborationService, string targetComponentPath, string configuration);
        internal void ChangeAdministratorPassword(string oldPassword, string newPassword) {
            ChangeAdministratorPassword(oldPassword, newPassword, true);
        }
        /// <summary>
        /// Same one-retry pattern; the retry passes the same old and new passwords again.
        /// </summary>
        private void ChangeAdministratorPassword(string oldPassword, string newPassword, bool retry) {
            ICollaborationConfigServices collaborationService = CollaborationService;
            try {
                DoChangeAdministratorPassword(collaborationService, oldPassword, newPassword);
            } catch(AisConnectException) {
                if(retry) {
                    ChangeAdministratorPassword(oldPassword, newPassword, false);
                } else {
                    throw;
                }
            }
        }
        protected abstract void DoChangeAdministratorPassword(ICollaborationConfigServices collaborationService, string oldPassword, string newPassword);
        internal void ChangeUserPassword(string oldPassword, string newPassword) {
            ChangeUserPassword(oldPassword, newPassword, true);
        }
        private void ChangeUserPassword(string oldPassword, string newPassword, bool retry) {
            ICollaborationConfigServices collaborationService = CollaborationService;
            try {
                DoChangeUserPassword(collaborationService, oldPassword, newPassword);
            } catch(AisConnectException) {
                if(retry) {
                    ChangeUserPassword(oldPassword, newPassword, false);
                } else {
                    throw;
                }
            }
        }
        protected abstract void DoChangeUserPassword(ICollaborationConfigServices collaborationService, string oldPassword, string newPassword);
        internal void ReloadCollaboration() {
            ReloadCollaboration(true);
        }
        /// <summary>
        /// Same one-retry pattern with no arguments besides the flag.
        /// </summary>
        private void ReloadCollaboration(bool retry) {
            ICollaborationConfigServices collaborationService = CollaborationService;
            try {
                DoReloadCollaboration(collaborationService);
            } catch(AisConnectException) {
                if(retry) {
                    ReloadCollaboration(false);
                } else {
                    throw;
                }
            }
        }
        protected abstract void DoReloadCollaboration(ICollaborationConfigServices collaborationService);
        private ICollaborationConfigServices CreateConnection() {
            return CreateConnection(true);
        }
        /// <summary>
        /// At most two attempts, like the server-level connect. An AisConnectException from
        /// GetCollaboration or from the state check passes straight out. Any other exception, or a
        /// null result, on the first attempt leads to one more try. The second try throws
        /// CollaborationConnectFailed, naming the collaboration, on null, or ConnectionFailed
        /// wrapping the exception.
        /// </summary>
        private ICollaborationConfigServices CreateConnection(bool retry) {
            ICollaborationConfigServices collaborationService = null;
            try {
                collaborationService = _aisServerProxy.GetCollaboration(_collaborationName);
                if(collaborationService != null) {
                    // A freshly fetched object is state-checked before the getter can cache it, so
                    // an object that fails the check is not stored.
                    CheckServerState(collaborationService);
                    return collaborationService;
                }
            } catch(AisConnectException) {
                throw;
            } catch(Exception exception) {
                if(!retry) {
                    throw new AisConnectException(Resource_AisConnectException_ConnectionFailed.GetString(), exception, ConnectionState.ServerNotInstalled);
                }
            }
            if(retry) {
                collaborationService = CreateConnection(false);
                if(collaborationService != null) {
                    return collaborationService;
                } else {
                    throw new AisConnectException(Resource_AisConnectException_CollaborationConnectFailed.GetString(_collaborationName), ConnectionState.ServerNotInstalled);
                }
            } else {
                throw new AisConnectException(Resource_AisConnectException_CollaborationConnectFailed.GetString(_collaborationName), ConnectionState.ServerNotInstalled);
            }
        }
        private void CheckServerState(ICollaborationConfigServices collaborationService) {
            CheckServerState(collaborationService, true);
        }
        /// <summary>
        /// Retries the state read once on AisConnectException. If the second read fails too, the
        /// error becomes CollaborationDown with ConnectionState.CollaborationNotLoaded, and the
        /// original exception is not attached.
        /// </summary>
        private void CheckServerState(ICollaborationConfigServices collaborationService, bool retry) {
            // Placeholder value; it is only examined after a successful read replaces it.
            ExecutionState state = default(ExecutionState);
            try {
                state = DoCheckServerState(collaborationService);
            } catch(AisConnectException) {
                if(retry) {
                    CheckServerState(collaborationService, false);
                } else {
                    throw new AisConnectException(Resource_AisConnectException_CollaborationDown.GetString(_collaborationName), ConnectionState.CollaborationNotLoaded);
                }
                // The nested call already ran the switch on its own reading, so this frame must
                // not evaluate the placeholder state.
                return;
            }
            // Every listed state throws, including those reported with ConnectionState.Ok; any
            // unlisted state counts as usable and the method returns. Example: Suspended throws
            // CollaborationNotAccessible with ConnectionState.Ok, and ShutDown throws it with
            // ServerDown.
            switch(state) {
                case ExecutionState.Stopped:
                    throw new AisConnectException(Resource_AisConnectException_CollaborationNotAccessible.GetString(_collaborationName), ConnectionState.CollaborationInaccesible);
                case ExecutionState.Suspending:
                case ExecutionState.Suspended:
                case ExecutionState.Starting:
                    throw new AisConnectException(Resource_AisConnectException_CollaborationNotAccessible.GetString(_collaborationName), ConnectionState.Ok);
                case ExecutionState.ShuttingDown:
                case ExecutionState.ShutDown:
                    throw new AisConnectException(Resource_AisConnectException_CollaborationNotAccessible.GetString(_collaborationName), ConnectionState.ServerDown);
            }
        }
        /// <summary>
        /// Reads the remote collaboration's ExecutionState; only an AisConnectException from here
        /// triggers the retry above.
        /// </summary>
        protected abstract ExecutionState DoCheckServerState(ICollaborationConfigServices collaborationService);
    }
}
