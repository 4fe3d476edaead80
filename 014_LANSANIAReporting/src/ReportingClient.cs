using System;
using System.Collections;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Xml;

using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Web.WebService.Data;
using LANSANIA.Remoting.Channels.Pipe;
using LANSANIA.Reporting.Resources;

namespace LANSANIA.Reporting
{
	/// <summary>
	/// ReportingClient is the core class when using the reporting services of the LansaNia server.
	/// </summary>
	public class ReportingClient
	{
		#region "Fields (private)"
		private string serverUrl;
		private string collaborationName;
		/// <summary>
		/// Every public request requires Open. Settings can change only while Closed, and Broken is
		/// left only through Close.
		/// </summary>
		private ConnectionState connectionState;
		//	Remoting objects (volatile -> do not store link between two calls!)
		private IServerService server;
		private ICollaborationService coreCollaboration;
		private IWebServices webServiceServer;
		private PipeChannel pipeChannel;
		#endregion

		#region "Construction"
		/// <summary>
		/// Constructs a ReportingClient with the default local serverUrl.
		/// </summary>
		public ReportingClient(string collaborationName)
			: this(collaborationName, "tcp://localhost:9312/Server.Configuration")
		{}

		/// <summary>
		/// Constructs a ReportingClient with an valid serverUrl.
		/// </summary>
		public ReportingClient(string collaborationName, string serverUrl)
		{
			this.collaborationName = collaborationName;
			this.serverUrl = serverUrl;
			this.connectionState = ConnectionState.Closed;
		}
		#endregion

		#region "Other methods (private)"
		//	Initializes the remoting subsystem if not already initialized
		private void InitializeRemoting()
		{
			if(ChannelServices.GetChannel("pipe") == null)
			{		
				Hashtable properties = new Hashtable();
				properties.Add("pipe", "Auto");	

				//	Create an instance of the pipe channel
				pipeChannel = new PipeChannel(properties, null, null);

				//	Enable remoting with the pipe channel
				ChannelServices.RegisterChannel(pipeChannel, false);
			}
		}
		#endregion

		#region "Properties (public)"
		/// <summary>
		/// Returns or sets the URL of the LansaNia database server (Warning: raw low-level access !)
		/// </summary>
		public string ServerUrl
		{
			get
			{
				return serverUrl;
			}
			set
			{
				// The URL is read only by Open, so changing it while connected would not affect
				// the live connection.
				if (connectionState != ConnectionState.Closed)
				{
					throw new ReportingClientException(string.Format(AisRes.GetString("CannotUpdateSettings"), connectionState, ConnectionState.Closed));
				}
				serverUrl = value;
			}
		}

		/// <summary>
		/// Returns or sets the name of the LansaNia collaboration of the LansaNia database server
		/// </summary>
		public string CollaborationName
		{
			get
			{
				return collaborationName;
			}
			set
			{
				if (connectionState != ConnectionState.Closed)
				{
					throw new ReportingClientException(string.Format(AisRes.GetString("CannotUpdateSettings"), connectionState, ConnectionState.Closed));
				}
				collaborationName = value;
			}
		}

		/// <summary>
		/// Returns the state of the connection of the reporting client
		/// </summary>
		public ConnectionState State
		{
			get
			{
				return connectionState;
			}
		}
		#endregion
		
		#region "Other methods (public)"
		/// <summary>
		/// Opens a connection to the LansaNia database server providing a valid serverUrl and collaborationName.
		/// </summary>
		public void Open()
		{
			// The URL is checked before the state, so a missing URL is reported even when the
			// client is already open.
			if (ServerUrl == null || ServerUrl.Length == 0)
			{
				throw new ReportingClientException(string.Format(AisRes.GetString("CannotOpenNoServerUrl")));
			}
			if (connectionState != ConnectionState.Closed)
			{
				throw new ReportingClientException(string.Format(AisRes.GetString("CannotOpenInvalidState"), connectionState, ConnectionState.Closed));
			}

			// Try To Connect ...
			try
			{
				// Activator.GetObject only builds a proxy without contacting the server; the first
				// network traffic, and so the first SocketException, comes from GetCollaboration.
				server = Activator.GetObject(typeof(IServerService), serverUrl) as IServerService;
				coreCollaboration = server.GetCollaboration(collaborationName);
			}
			catch (SocketException socketException)
			{
				throw new ReportingClientException(string.Format(AisRes.GetString("CannotConnectToServer"), serverUrl), socketException);
			}
			catch (Exception exception)
			{
				throw new ReportingClientException(string.Format(AisRes.GetString("UndefinedException")), exception);
			}

			// Collaboration does not exist ?
			if (coreCollaboration == null)
			{
				// The state stays Closed here, so Open can be called again after correcting the
				// collaboration name.
				throw new ReportingClientException(string.Format(AisRes.GetString("CollaborationDoesNotExist"), collaborationName));
			}

			// Warm up Remoting
			webServiceServer = coreCollaboration.WebServices;

			// change the connection state ...
			connectionState = ConnectionState.Open;
		}
	
		/// <summary>
		/// Closes a previously opened connection to the LansaNia database server.
		/// </summary>
		public void Close()
		{
			// Makes no server call and works from any state, including Broken and Executing; it is
			// the only way out of Broken.
			webServiceServer = null;
			coreCollaboration = null;
			server = null;
			connectionState = ConnectionState.Closed;
		}
		
		/// <summary>
		/// Returns a list of all applications existing in this collaboration.
		/// </summary>
		public GlobalApplicationName [] GetApplications()
		{
			CheckState(ConnectionState.Open);
			try
			{
				// Each request follows the same pattern: Executing during the call, back to Open
				// on success, Broken on a socket error, and Open on any other error.
				connectionState = ConnectionState.Executing;
				GlobalApplicationName [] response = webServiceServer.GetApplications();
				connectionState = ConnectionState.Open;
				return response;
			}
			catch (SocketException socketException)
			{
				throw HandleSocketException(socketException);
			}
			catch (Exception exception)
			{
				throw HandleUnexpectedException("GetApplications()", exception);
			}
		}
		
		/// <summary>
		/// Returns the root entities for a specified application.
		/// </summary>
		public GlobalEntityName [] GetApplicationEntities(GlobalApplicationName globalApplicationName)
		{
			CheckState(ConnectionState.Open);
			try
			{
				connectionState = ConnectionState.Executing;
				GlobalEntityName [] response = webServiceServer.GetApplicationEntities(globalApplicationName);
				connectionState = ConnectionState.Open;
				return response;
			}
			catch (SocketException socketException)
			{
				throw HandleSocketException(socketException);
			}
			catch (Exception exception)
			{
				// The null check keeps the error message from throwing while the original
				// exception is being wrapped.
				string scopeApplicationName = (globalApplicationName==null) ? "null" : globalApplicationName.ToString();
				throw HandleUnexpectedException("GetApplicationEntities(" + scopeApplicationName + ")", exception);
			}
		}
		
		/// <summary>
		/// Returns a list of all reports under the application part of the reporting window
		/// </summary>
		public GlobalReportName [] GetAllReports()
		{
			CheckState(ConnectionState.Open);
			try
			{
				connectionState = ConnectionState.Executing;
				GlobalReportName [] response = webServiceServer.GetAllReports();
				connectionState = ConnectionState.Open;
				return response;
			}
			catch (SocketException socketException)
			{
				throw HandleSocketException(socketException);
			}
			catch (Exception exception)
			{
				throw HandleUnexpectedException("GetAllReports()", exception);
			}
		}

		/// <summary>
		/// Returns a list of all reports that will be relevant for particular entities.<br/>
		/// It is the entity-homologous method to GetAllReports() which returns a list of all reports under the application part of the reporting window.<br/>
		/// GetReportsForContext() works thus in conjunction with GetApplicationEntities() and return only the reports relevant for that particular entity.
		/// </summary>
		public GlobalReportName [] GetReportsForContext(GlobalEntityName globalEntityName)
		{
			CheckState(ConnectionState.Open);
			try
			{
				connectionState = ConnectionState.Executing;
				GlobalReportName [] response = webServiceServer.GetReportsForContext(globalEntityName);
				connectionState = ConnectionState.Open;
				return response;
			}
			catch (SocketException socketException)
			{
				throw HandleSocketException(socketException);
			}
			catch (Exception exception)
			{
				string scopeEntityName = (globalEntityName==null) ? "null" : globalEntityName.ToString();
				throw HandleUnexpectedException("GetReportsForContext(" + scopeEntityName + ")", exception);
			}
		}
		
		/// <summary>
		/// Returns the parameters of a report, initialized to their default/suggested value.<br/>
		/// If and when set explicitly, a parameter will override the default/suggested value.<br/>
		/// It is a prerequisit to a GetReportInstanceAsXml query, which will return the corresponding XML representation.<br/>
		/// </summary>
		public AisParameterList GetReportParameters(GlobalReportName globalReportName)
		{
			CheckState(ConnectionState.Open);
			try
			{
				connectionState = ConnectionState.Executing;
				AisParameterList response = webServiceServer.GetReportParameters(globalReportName);
				connectionState = ConnectionState.Open;
				return response;
			}
			catch (SocketException socketException)
			{
				throw HandleSocketException(socketException);
			}
			catch (Exception exception)
			{
				string scopeReportName = (globalReportName==null) ? "null" : globalReportName.ToString();
				throw HandleUnexpectedException("GetReportInstanceAsXml(" + scopeReportName + ")", exception);
			}
		}
		
		/// <summary>
		/// Returns the XML representation of a report instance, taking into account the report name and the given parameters.<br/>
		/// The parameters are retrieved through the GetReportParameters() query.
		/// </summary>
		public string GetReportInstanceAsXml(GlobalReportName globalReportName, AisParameterValue [] parameters)
		{
			CheckState(ConnectionState.Open);
			try
			{
				connectionState = ConnectionState.Executing;
				string response = webServiceServer.GetReportInstanceAsXml(globalReportName, parameters);
				connectionState = ConnectionState.Open;
				return response;
			}
			catch (SocketException socketException)
			{
				throw HandleSocketException(socketException);
			}
			catch (Exception exception)
			{
				string scopeReportName = (globalReportName==null) ? "null" : globalReportName.ToString();
				throw HandleUnexpectedException("GetReportInstanceAsXml(" + scopeReportName + ")", exception);
			}
		}
		
		/// <summary>
		/// This method returns a reportinstance as an XmlDocument
		/// </summary>
		/// <param name="globalReportName">The name of the requested report</param>
		/// <param name="parameters">An array containing the assigned report-parameters</param>
		public XmlDocument GetReportInstanceAsXmlDocument(GlobalReportName globalReportName, AisParameterValue [] parameters)
		{
			// Called outside the try block, so state and socket errors from the request reach the
			// caller already wrapped, not wrapped a second time.
			string reportInstance = GetReportInstanceAsXml(globalReportName, parameters);
			try
			{
				XmlDocument reportDocument = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the server's XML are
				// not fetched while loading.
				reportDocument.XmlResolver = null;
				// Malformed XML surfaces as an UnhandledException wrapper; the state stays Open
				// because the request itself succeeded.
				reportDocument.LoadXml(reportInstance);
				return reportDocument;
			}
			catch (Exception exception)
			{
				string scopeReportName = (globalReportName==null) ? "null" : globalReportName.ToString();
				throw HandleUnexpectedException("GetReportInstanceAsXmlDocument(" + scopeReportName + ")", exception);
			}
		}

		/// <summary>
		/// Returns a list of all processes.
		/// </summary>
		public GlobalProcessName [] GetAllProcesses()
		{
			CheckState(ConnectionState.Open);
			try
			{
				connectionState = ConnectionState.Executing;
				GlobalProcessName [] response = webServiceServer.GetAllProcesses();
				connectionState = ConnectionState.Open;
				return response;
			}
			catch (SocketException socketException)
			{
				throw HandleSocketException(socketException);
			}
			catch (Exception exception)
			{
				throw HandleUnexpectedException("GetAllProcesses()", exception);
			}
		}
		
		/// <summary>
		/// Starts a process
		/// </summary>
		public void StartProcess(GlobalProcessName globalProcessName)
		{
			CheckState(ConnectionState.Open);
			try
			{
				connectionState = ConnectionState.Executing;
				// The process is started through the "Start" entry with a null third argument;
				// nothing is returned to the caller.
				webServiceServer.StartProcessAsynch(globalProcessName, "Start", null);
				connectionState = ConnectionState.Open;
			}
			catch (SocketException socketException)
			{
				throw HandleSocketException(socketException);
			}
			catch (Exception exception)
			{
				string scopeProcessName = (globalProcessName==null) ? "null" : globalProcessName.ToString();
				throw HandleUnexpectedException("StartProcess(" + scopeProcessName + ")", exception);
			}
		}
		#endregion

		#region "Handlers for errors and exceptions"
		/// <summary>
		/// A socket error is treated as loss of the connection: the state becomes Broken and all
		/// remote references are dropped, so the caller must Close and Open again.
		/// </summary>
		private ReportingClientException HandleSocketException(SocketException socketException)
		{
			// First, update the state to indicate its disconnection ...
			connectionState = ConnectionState.Broken;
			// then perform local cleanup ...
			webServiceServer = null;
			coreCollaboration = null;
			server = null;
			// finally return the actual exception to be rethrown.
			return new ReportingClientException(string.Format(AisRes.GetString("CannotConnectToServer"), serverUrl), socketException);
		}

		/// <summary>
		/// Non-network errors are assumed to leave the connection usable, so the state returns to
		/// Open from Executing.
		/// </summary>
		private ReportingClientException HandleUnexpectedException(string message, Exception exception)
		{
			// Update the state to indicate it is active again ...
			connectionState = ConnectionState.Open;
			// Return the actual exception to be rethrown.
			return new ReportingClientException(string.Format(AisRes.GetString("UnhandledException"), message, exception.Message), exception);
		}
		#endregion

		#region "Helper method for checking client state"
		/// <summary>
		/// The parameter hides the field, so the comparison goes through State, and the message
		/// reports the field's actual current state.
		/// </summary>
		private void CheckState(ConnectionState connectionState)
		{
			if (State != connectionState)
			{
				throw new ReportingClientException(string.Format(AisRes.GetString("InvalidState"), this.connectionState));
			}
		}
		#endregion
	}

	#region "Connection State enumeration"
	/// <summary>
	/// <p>Indicates the state of the connection with the server.</p>
	/// </summary>
	public enum ConnectionState
	{
		/// <summary>
		/// The client is not connected to the server
		/// </summary>
		Closed = 0x0,
		
		/// <summary>
		/// The client is connected to the server and ready for requests
		/// </summary>
		Open = 0x01,
		
		/// <summary>
		/// The client is trying to connect to the server
		/// </summary>
		Connecting = 0x02,
		
		/// <summary>
		/// A request is currently being executed by the server
		/// </summary>
		Executing = 0x04,
		
		/// <summary>
		/// The result of the executed request is being fetched.
		/// </summary>
		Fetching = 0x08,
		
		/// <summary>
		/// The server is not reachable or has reached an unexpected error and the client is in an unusuable state.
		/// </summary>
		Broken = 0x10
	}
	#endregion
}
