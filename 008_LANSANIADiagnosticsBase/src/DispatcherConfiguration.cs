using System;
using System.Xml.Serialization;

using LANSANIA.Diagnostics.Base.Helpers;

namespace LANSANIA.Diagnostics.Base
{
	/// <summary> 
	///		This class should use to configure an instance of the dispatcher object.
	///		The serialized object is passed to the remote dispatcher which is then
	///		used to initialize ( or configure ) the object identified by the SOAP uri. 
	/// </summary>
	[Serializable]
	public class DispatcherConfiguration
	{
		private string hostName;
		private string protocol;
		private int port;
		private string uri;
		/// <summary>
		/// The second path segment of DispatcherUrl: the name the dispatcher host registered
		/// (the server instance's name), "AIS" by default.
		/// </summary>
		private string applicationName;

		/// <summary>
		///		Dispatcher configuration object.
		/// </summary>
		public DispatcherConfiguration()
		{
			hostName = "localhost";
			port = 9313;
			protocol = "tcp";
			uri = "Logging.Dispatcher";            
			applicationName = "AIS";
		}

        #region Public properties

        /// <summary>
        /// Gets the name of the application.
        /// </summary>
        /// <value>The name of the application.</value>
        public string ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }

        /// <summary>
        /// Gets the dispatcher URL.
        /// </summary>
        /// <value>The dispatcher URL.</value>
        public string DispatcherUrl => $"{protocol}://{hostName}:{port}/{applicationName}/{uri}";

        /// <summary>
        /// Gets or sets the name of the host.
        /// </summary>
        /// <value>The name of the host.</value>
        public string HostName
		{
			get
			{
				return hostName;
			}

			set
			{
				hostName = value;
			}
		}

		/// <summary>
		///		Remote dispatcher communication port.
		/// </summary>
		public int Port
		{
			get
			{
				return port;
			}
			
			set
			{
				port = value;
			}
		}

		/// <summary>
		/// Gets or sets the protocol.
		/// </summary>
		/// <value>The protocol.</value>
		public string Protocol
		{
			get
			{
				return protocol;
			}

			set
			{
				protocol = value;
			}
		}

		/// <summary>
		/// Gets or sets the URI.
		/// </summary>
		/// <value>The URI.</value>
		public string Uri
		{
			get
			{
				return uri;
			}
			
			set
			{
				uri = value;
			}
		}

		#endregion

		#region Public methods
		
		/// <summary>
		///		Serializes the configuration object to XML
		/// </summary>
		/// <returns> XML string </returns>
		public virtual string GetConfiguration()
		{
			// Only public read/write members go into the XML (ApplicationName, HostName, Port,
			// Protocol, Uri); DispatcherUrl is left out because it has no setter.
			return ObjectXmlSerialization.SerializeObjectToXml( this );
		}
		#endregion
	}
}
