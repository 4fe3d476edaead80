/*
 * Carries a collaboration's name, its URL, the web service directory and a flag for whether the
 * web server is used, as plain serializable data. The constructors differ in how the flag is set:
 * the string and Uri overloads derive it from whether a URL was given, and the four-argument one
 * takes it as passed.
 */
using System;

namespace LANSANIA.Server.Definition.Services.Common
{
	#region WebServerCollaborationInfo

	/// <summary>
	/// Contains information about the collaboration on the webserver
	/// </summary>
	[Serializable]
	public class WebServerCollaborationInfo
	{
		public WebServerCollaborationInfo()
		{
			this.collaborationName = null;
			this.useAisWebServer = false;
			this.collaborationUrl = null;
			this.webServiceDirectory = null;
		}

		public WebServerCollaborationInfo(string collaborationName, string collaborationUrl, string webServiceDirectory)
		{
			this.collaborationName = collaborationName;
			// True whenever a URL string is passed, even an empty one; only null turns it off.
			this.useAisWebServer = (null != collaborationUrl);
			this.collaborationUrl = collaborationUrl;
			this.webServiceDirectory = webServiceDirectory;
		}

		public WebServerCollaborationInfo(string collaborationName, Uri collaborationUrl, string webServiceDirectory)
		{
			this.collaborationName = collaborationName;
			this.useAisWebServer = (null != collaborationUrl);
			// The Uri is stored as its ToString text, so the field is always a string or null.
			this.collaborationUrl = (null == collaborationUrl) ? null : collaborationUrl.ToString();
			this.webServiceDirectory = webServiceDirectory;
		}

		public WebServerCollaborationInfo(string collaborationName, bool useAisWebServer, string collaborationUrl, string webServiceDirectory)
		{
			this.collaborationName = collaborationName;
			this.useAisWebServer = useAisWebServer;
			this.collaborationUrl = collaborationUrl;
			this.webServiceDirectory = webServiceDirectory;
		}

		#region Private members

		private string collaborationName;
		private bool useAisWebServer;
		private string collaborationUrl;
		private string webServiceDirectory;

		#endregion

		#region Public properties

		public string CollaborationName
		{
			get { return this.collaborationName; }
			set { this.collaborationName = value; }
		}

		/// <summary>
		/// The setters do not derive the flag again from CollaborationUrl, so the two can be
		/// changed independently after construction.
		/// </summary>
		public bool UseAisWebServer
		{
			get { return this.useAisWebServer; }
			set { this.useAisWebServer = value; }
		}

		public string CollaborationUrl
		{
			get { return this.collaborationUrl; }
			set { this.collaborationUrl = value; }
		}
	
		public string WebServiceDirectory
		{
			get { return this.webServiceDirectory; }
			set { this.webServiceDirectory = value; }
		}
		
		#endregion
	}

	#endregion
}
