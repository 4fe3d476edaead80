/*
 * Holds the connection settings for one server: host, display name, service name, channel scheme,
 * channel and object URI. Every field is a string with a plain get/set property and no validation,
 * and the class is serializable, so a whole instance can be saved and restored as one value.
 */
using LANSANIA.MMC.SnapIn.Configuration.Misc;

namespace LANSANIA.MMC.SnapIn.Configuration.Misc {

    /// <summary>
    /// This class needs to be serializable so that we can save it in the IConsole2.UserPreferences object.
    /// </summary>
    [System.Serializable]
    public class RemoteServerConfig {

        private string serverName;
        private string displayName;
        private string serviceName;

        private string channel;
        private string uri;
        private string channelSchema;

        /// <summary>
        /// A fresh instance points at localhost over tcp with channel 9312 and uri
        /// Server.Configuration; ServiceName starts as an empty string, not null.
        /// </summary>
        public RemoteServerConfig() { 
            this.serverName = "localhost"; 
            this.displayName = "Integration Services"; 
            this.serviceName = "";

            this.channel = "9312";
            this.uri = "Server.Configuration";
            this.channelSchema = "tcp";
        }

        public string ServerName {
            get { return serverName; }
            set { serverName = value; }
        }

        public string DisplayName {
            get { return displayName; }
            set { displayName = value; }
        }

        public string ServiceName {
            get { return serviceName; }
            set { serviceName = value; }
        }

        public string Channel {
            get { return channel; }
            set { channel = value; }
        }

        public string ChannelSchema {
            get { return channelSchema; }
            set { channelSchema = value; }
        }

        public string Uri {
            get { return uri; }
            set { uri = value; }
        }
    }
}
