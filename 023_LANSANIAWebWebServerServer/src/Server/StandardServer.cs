using System;
using System.Collections;
using LANSANIA.Web.WebServer.Server.Core;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Server {

    /// <summary> Standard implementation of the <b>Server</b> component interface.
    /// This implementation can be used to start and stop a series of
    /// <code>Service</code> instances.
    /// <p>
    /// <b>NOTE:</b> Clients should add all services before starting the server.
    /// 
    /// </summary>
    public class StandardServer:LifeCycleComponentBase, IServer {

        /// <summary> Checks whether any services are available.</summary>
        /// <returns> true if services are added, false if not.
        /// </returns>
        public bool HasServices() {
            // A service is counted once it is added, whether or not it takes part in the life
            // cycle.
            return services.Count > 0;
        }
        /// <summary>
        /// Left unassigned on purpose: the static constructor gives it its full name through
        /// InitializeLocalizationKeys.
        /// </summary>
        private static readonly L10nKey L10nKeyErrorStoppingServices;

        static  StandardServer() {
            InitializeLocalizationKeys(typeof(StandardServer));
        }

        /// <summary> Initializes a new instance of the StandardServer class.</summary>
        /// <param name="name">the name of the server
        /// </param>
        public StandardServer(System.String name):base(name) {
            // Services are keyed by name, so a second service with the same name makes
            // Hashtable.Add throw an ArgumentException.
            this.services = new System.Collections.Hashtable();
            this.isRunning = false;
        }

        /// <summary> Adds a service to the server. The added service must have
        /// a unique name.
        /// 
        /// </summary>
        /// <param name="service">the service to add
        /// </param>
        public void  AddService(IService service) {
            if (service == null)
                throw new System.ArgumentNullException("service");
            // The set of services is fixed while running; adding one now would leave it unstarted.
            if (isRunning)
                throw new System.InvalidOperationException();

            // Add this container to our set of children
            service.Server = this;
            services.Add(service.Name, service);
        }

        /// <summary> Returns the service with the specified name from the server.</summary>
        /// <param name="name">the service to retrieve
        /// </param>
        /// <returns> the service, null if the service is not available.
        /// </returns>
        public IService GetService(System.String name) {
            if (name == null)
                throw new System.ArgumentNullException("name");

            return (IService) services[name];
        }

        /// <summary> Returns all services in the server.</summary>
        /// <returns> an array with all available services.
        /// </returns>
        public IService[] GetServices() {
            // Builds a snapshot array, so callers can't change the internal table through it; with
            // no services the array is empty.
            IService[] services = new IService[this.services.Values.Count];
            
            int i = 0;
            foreach (IService service in this.services.Values) {    
                services[i] = service;
                i++;
            }

            return services;
        }

        /// <summary> Removes the service with the specified name from the server.</summary>
        /// <param name="name">the service to remove
        /// </param>
        public void  RemoveService(System.String name) {
            if (name == null)
                throw new System.ArgumentNullException("name");
            if (isRunning)
                throw new System.InvalidOperationException();

            // Unknown names are ignored, so removing a missing service does nothing.
            IService service = GetService(name);
            if (service != null) {
                service.Server = null;
                services.Remove(name);
            }
        }
        
        /// <summary> Starts the server, starting each service. If a service cannot
        /// be started, the services already started are stopped again and the
        /// exception is rethrown.
        /// </summary>
        protected override void OnStart(LifeCycleComponentBase.State previousState)
        {
            // Only services that actually started are recorded, so a rollback stops those and
            // nothing else.
            System.Collections.ArrayList startedServices = new ArrayList();
            try {
                foreach(IService service in services.Values) {
                    // Services that don't implement ILifeCycle are skipped and so are never
                    // started or stopped.
                    ILifeCycle lifeCycle = service as ILifeCycle;
                
                    if (lifeCycle != null) {
                        lifeCycle.Start();
                        startedServices.Add(lifeCycle);
                    }
                }
                isRunning = true;
            } catch(System.Exception) {
                // The rollback stops services in the order they were started and then rethrows the
                // original exception.
                foreach(ILifeCycle lifeCycle in startedServices) {
                    try {
                        lifeCycle.Stop();
                    } catch {
                        // ignore any exceptions, attempt to stop remaining services
                    }
                }

                throw;
            }
        }

        /// <summary> Stops the server. All services are stopped; if any of them
        /// fails to stop, an exception naming those services is thrown.
        /// </summary>
        protected override void  OnStop(LifeCycleComponentBase.State previousState) {
            bool stopFailed = false;
            System.String stoppedServices = "";
            // Cleared first, so the server counts as stopped even if some services fail to stop.
            isRunning = false;
            foreach (IService service in services.Values) {
                try {
                    ILifeCycle lifeCycle = service as ILifeCycle;
                    if (lifeCycle != null) {
                        lifeCycle.Stop();
                    }
                } catch {
                    stopFailed = true;
                    // Each name is added with a leading ", " separator, for example ", 'a', 'b'".
                    stoppedServices = stoppedServices + ", '" + service.Name + "'";
                }
            }
            if (stopFailed) {
                // Substring(2) drops the first ", " so the message reads "'a', 'b'"; this is only
                // reached when at least one name was added.
                System.String message = Res.GetMessage(L10nKeyErrorStoppingServices, stoppedServices.Substring(2));
                throw new LifeCycleException(message);
            }
        }

        /// <summary> Stopping a server according to it's previous state is equal.</summary>
        /// <param name="previousState">
        /// </param>
        protected override void  OnPause(LifeCycleComponentBase.State previousState) {
            // Pausing stops every service, so AddService and RemoveService are allowed again while
            // paused.
            OnStop(previousState);
        }
        
        /// <summary> Starting a server according to it's previous state is equal.</summary>
        /// <param name="previousState">
        /// </param>
        protected override void  OnContinue(LifeCycleComponentBase.State previousState) {
            OnStart(previousState);
        }
        
        private System.Collections.Hashtable services;
        private bool isRunning;
    }
}
