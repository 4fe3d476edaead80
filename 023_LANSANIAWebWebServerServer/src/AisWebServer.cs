/*
 * Wires a configurator, a services proxy and a poll thread to one server URL, then passes
 * lifecycle and collaboration calls on to them. The URL comes from the "ServerUrl" app setting and
 * falls back to a built-in default when that setting is absent or empty. Start and Continue act on
 * the configurator before the poll thread. Pause, Shutdown and Stop act on the poll thread first.
 * Adding and removing collaborations goes straight to the configurator.
 */
using System;
using System.Configuration;
using LANSANIA.Web.WebServer.Server.AisServer;

namespace LANSANIA.Web.WebServer.Server
{
    public sealed class AisWebServer
    {
        //============================================================== Constants ===
        private const string CONFIG_KEY_SERVER_URL  = "ServerUrl";
        private const string DEFAULT_SERVER_URL     = "tcp://localhost:9312/Server.Configuration";
        //============================================================== Variables ===
        private AisWebServerConfigurator configurator;
        private WebServerServicesProxy webServerServices;
        private AisServerPollThread aisServerPollThread;
        private String serverUrl;
        //=========================================================== Constructors ===
        public AisWebServer()
        {
            // The first read of ServerUrl loads and caches the URL, so the proxy below gets the
            // same string without a second config lookup.
            this.configurator = new AisWebServerConfigurator(ServerUrl);
            this.webServerServices = new WebServerServicesProxy(ServerUrl);
            // The poll thread is handed both objects built above, so it has to be created last.
            this.aisServerPollThread = new AisServerPollThread(this.configurator, this.webServerServices);
        }
        //============================================================== Methods  ===
        public void Start()
        {
        	this.configurator.Start();
        	this.aisServerPollThread.Start();
        }

        public void Pause()
        {
        	// The poll thread is paused before the configurator, which is the reverse of the order
        	// used by Continue.
        	this.aisServerPollThread.Pause();
        	this.configurator.Pause();
        }

        public void Continue()
        {
        	this.configurator.Continue();
        	this.aisServerPollThread.Continue();
        }

        public void Shutdown()
        {
        	// Shutdown and Stop run the same two steps in the same order.
        	this.aisServerPollThread.Stop();
        	this.configurator.Stop();
        }

        public void Stop()
        {
        	this.aisServerPollThread.Stop();
        	this.configurator.Stop();
        }

        public void AddCollaboration(
            string collaborationName, Uri url, string physDir)
        {
            this.configurator.AddCollaboration(collaborationName, url, physDir);
        }

        public void RemoveCollaboration(string collaborationName)
        {
            this.configurator.RemoveCollaboration(collaborationName);
        }
        //========================================================= Properties  ===
        private String ServerUrl
        {
            get
            {
                // Null and empty both count as unset. After a fallback the field holds the
                // non-empty default, so later reads return the cached value and skip the config
                // lookup.
                if (this.serverUrl == null || String.Empty == this.serverUrl)
                {
                	this.serverUrl = this.GetConfig(CONFIG_KEY_SERVER_URL);
                	if (this.serverUrl == null || String.Empty == this.serverUrl)
                	{
                        this.serverUrl = DEFAULT_SERVER_URL;
                	}
                }
                return this.serverUrl;
            }
        }

        //============================================================  Private  ===
        /// <summary>
        /// Returns null if the key was not found in the "AppSettings" section
        /// of the config file.
        /// </summary>
        /// <param name="key">Key whose value we want to get.</param>
        private String GetConfig(String key)
        {
            // The AppSettings indexer returns null for a key that is not present, and the caller
            // treats that null as "use the default".
            String AppValue = ConfigurationManager.AppSettings[key];
            return AppValue;
        }
        
    }
}
