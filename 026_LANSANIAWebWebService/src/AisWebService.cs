/*
 * Exposes ASMX web methods that forward application, entity, report and process requests to a
 * remote server reached through .NET Remoting. Each typed method delegates to a private Core
 * method, and each Simple variant first builds the typed name objects from plain strings and then
 * flattens the results back to strings. Core methods reach the remote interface through a lazy
 * chain of properties: WebServiceServer asks Collaboration, which asks AisServer, which resolves
 * its URL from the constructor, then configuration, then a default. Each link caches its object in
 * a field. A SocketException or RemotingException clears those caches so that the next call
 * reconnects, and the caller receives an ApplicationException instead. String report parameters
 * are checked against the server's parameter definitions and converted to typed values before the
 * report is requested.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Threading;
using System.Web.Services;
using System.Xml.Serialization;

using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Web.WebService.Data;

namespace LANSANIA.Web.WebService
{
	/// <summary>
	/// WebService wrapper for the AIS collaboration server.
	/// </summary>
	[WebService(Namespace=Constants.WEBSERVICE_NAMESPACE,
		Description="WebService providing remote access to the AIS functionality of a collaboration.")]
	public class AisWebService : System.Web.Services.WebService
	{
		#region Configuration
		/// <summary>
		/// Keys are looked up through AisWebServiceConfiguration only when the constructor gave no
		/// value. ServerUrl and CollaborationCaption fall back to the defaults below when the
		/// lookup yields null or an empty string.
		/// </summary>
		private const string CONFIG_KEY_SERVER_URL = "ServerUrl";
		private const string CONFIG_KEY_COLLABORATION_CAPTION = "CollaborationCaption";

		// for use in case the configuration doesn't work as expected
		private const string DEFAULT_SERVER_URL = "tcp://localhost:9312/Server.Configuration";
		private const string DEFAULT_COLLABORATION_CAPTION = "Default";
		#endregion

		/// <summary>
		/// Set only by the two-argument constructor; otherwise the matching property fills this
		/// field on first read and later reads reuse it.
		/// </summary>
		private string serverUrl;
		private string collaborationCaption;

		/// <summary>
		/// The LANSANIA server.
		/// </summary>
		IServerService server;

		/// <summary>
		/// The collaboration of the LANSANIA server.
		/// </summary>
		ICollaborationService collaboration;

		/// <summary>
		/// Gets the WebServices of the LANSANIA server.
		/// </summary>
		IWebServices webServiceServer;

		/// <summary>
		/// Leaves both settings null, so the properties read them from configuration on first use.
		/// </summary>
		public AisWebService()
		{
			InitializeComponent();
		}

		/// <summary>
		/// These values take precedence over configuration. A null or empty value is treated as
		/// absent and is replaced on the first read of the property.
		/// </summary>
		public AisWebService(string serverUrl, string collaborationCaption)
		{
			this.serverUrl = serverUrl;
			this.collaborationCaption = collaborationCaption;
			InitializeComponent();
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		/// <summary>
		///		Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);		
		}
		
		#endregion

		/// <summary>
		/// The typed methods below pass arguments and results straight through to the matching Core
		/// method. The XmlArray attributes only name the element that wraps the returned array in
		/// the SOAP response.
		/// </summary>
		[WebMethod(Description="Retrieves the names of all applications defined in the collaboration.")]
		[return: XmlArray(ElementName="Applications", Namespace=Constants.WEBSERVICE_NAMESPACE)]
		public GlobalApplicationName [] GetApplications()
		{
			return CoreGetApplications();
		}

		[WebMethod(Description="Retrieves the names of all entities defined for an application.")]
		[return: XmlArray(ElementName="Entities", Namespace=Constants.WEBSERVICE_NAMESPACE)]
		public GlobalEntityName [] GetApplicationEntities(GlobalApplicationName applicationName)
		{
			return CoreGetApplicationEntities(applicationName);
		}

		[WebMethod(Description="Retrieves the names of all reports.")]
		[return: XmlArray(ElementName="Reports", Namespace=Constants.WEBSERVICE_NAMESPACE)]
		public GlobalReportName [] GetAllReports()
		{
			return CoreGetAllReports();
		}

		[WebMethod(Description="Retrieves the names of all reports defined for an entity context.")]
		[return: XmlArray(ElementName="Reports", Namespace=Constants.WEBSERVICE_NAMESPACE)]
		public GlobalReportName [] GetEntityReports(GlobalEntityName entityName)
		{
			// The entity name is used as the report context, so this shares its server call with
			// SimpleGetReportsForContext.
			return CoreGetReportsForContext(entityName);
		}

		[WebMethod(Description="Gets the document representing the requested report instance.")]
		public string GetReportInstanceAsXml(GlobalReportName reportName, AisParameterValue [] parameters)
		{
			return CoreGetReportInstanceAsXml(reportName, parameters);
		}

		[WebMethod(Description="Gets the document representing the requested report instance.")]
		public AisDocument GetReportInstanceAsDocument(GlobalReportName reportName, AisParameterValue [] parameters)
		{
			return CoreGetReportInstanceAsDocument(reportName, parameters);
		}

		[WebMethod(Description="Returns decriptions of all required parameters for the given report")]
		[return: XmlArray(ElementName="Parameters", Namespace=Constants.WEBSERVICE_NAMESPACE)]
		public AisParameterList GetReportParameters(GlobalReportName reportName)
		{
			return CoreGetReportParameters(reportName);
		}

		[WebMethod(Description="Gets a template representing the requested report instance.")]
		public string GetReportTemplateAsXml(GlobalReportName reportName)
		{
			return CoreGetReportTemplateAsXml(reportName);
		}

		[WebMethod(Description="Gets a template representing the requested report instance.")]
		public AisDocument GetReportTemplateAsDocument(GlobalReportName reportName)
		{
			return CoreGetReportTemplateAsDocument(reportName);
		}

		[WebMethod(Description="Retrieves the names of all available processes.")]
		[return: XmlArray(ElementName="Processes", Namespace=Constants.WEBSERVICE_NAMESPACE)]
		public GlobalProcessName[] GetAllProcesses()
		{
			return CoreGetAllProcesses();
		}

		[WebMethod(Description="Starts the given process and returns immediately. This method is marked as 'Obsolete'. Use 'SimpleStartProcessAsynch' instead.")]
		[Obsolete("Don't use this method. Use the 'StartProcessAsynch' instead.", false)]
		public void StartProcess(GlobalProcessName processName)
		{
			// The run id returned by the asynchronous start is discarded, so callers of this
			// method cannot follow or abort the run.
			CoreStartProcessAsynch(processName);
		}

		[WebMethod(Description="Starts the given process synchronously.")]
		public GlobalProcessRunId StartProcessSynch(GlobalProcessName processName)
		{
			return CoreStartProcessSynch(processName);
		}

		[WebMethod(Description="Starts the given process synchronously using an identity as process parameter.")]
		public GlobalProcessRunId StartProcessSynchWithIdentity(GlobalProcessName processName, AisIdentity identity)
		{	
			return CoreStartProcessSynch(processName, identity);
		}

		[WebMethod(Description="Starts the given process asynchronously.")]
		public GlobalProcessRunId StartProcessAsynch(GlobalProcessName processName)
		{
			return CoreStartProcessAsynch(processName);
		}

		[WebMethod(Description="Starts the given process asynchronously using an identity as process parameter.")]
		public GlobalProcessRunId StartProcessAsynchWithIdentity(GlobalProcessName processName, AisIdentity identity)
		{
			return CoreStartProcessAsynch(processName, identity);
		}
		
		[WebMethod(Description="Aborts a process instance identified by a given process ID.")]
		public void AbortProcess(GlobalProcessRunId processRunId)
		{
			CoreAbortProcess(processRunId);
		}

		[WebMethod(Description="Retrieves the state of the process instance identitfied by a given process ID.")]
		public GlobalProcessState GetProcessState(GlobalProcessRunId processRunId)
		{
			return CoreGetProcessState(processRunId);
		}

		[WebMethod(Description="Retrieves the names of all applications defined in the collaboration.")]
		public string [] SimpleGetApplications()
		{
			// A null array from the server is passed on as null rather than as an empty array;
			// otherwise the names keep the server's order.
			GlobalApplicationName [] applications = CoreGetApplications();
			string [] retval = null;
			if (applications != null)
			{
				retval = new string[applications.Length];
				int i = 0;
				foreach (GlobalApplicationName ga in applications)
				{
					retval[i++] = ga.ApplicationName;
				}
			}
			return retval;
		}

		[WebMethod(Description="Retrieves the names of all entities defined for an application.")]
		public string [] SimpleGetApplicationEntities(string applicationName)
		{
			// The plain string is wrapped into the typed name before the remote call; the result
			// is flattened back to EntityName strings.
			GlobalApplicationName globalApplicationName = new GlobalApplicationName(applicationName);
			GlobalEntityName [] entities = CoreGetApplicationEntities(globalApplicationName);
			string [] retval = null;
			if (entities != null)
			{
				retval = new string[entities.Length];
				int i = 0;
				foreach (GlobalEntityName ge in entities)
				{
					retval[i++] = ge.EntityName;
				}
			}
			return retval;
		}

		[WebMethod(Description="Retrieves the names of all reports.")]
		public string [] SimpleGetAllReports()
		{
			GlobalReportName [] reports = CoreGetAllReports();
			string [] retval = null;
			if (reports != null)
			{
				retval = new string[reports.Length];
				int i = 0;
				foreach (GlobalReportName gr in reports)
				{
					retval[i++] = gr.ReportName;
				}
			}
			return retval;
		}

		[WebMethod(Description="Retrieves the names of all reports defined for an entity context.")]
		public string [] SimpleGetReportsForContext(string applicationName, string entityName)
		{
			// The two strings together form one entity name, which serves as the report context.
			GlobalEntityName contextName = new GlobalEntityName(applicationName, entityName);
			GlobalReportName [] reports = CoreGetReportsForContext(contextName);
			string [] retval = null;
			if (reports != null)
			{
				retval = new string[reports.Length];
				int i = 0;
				foreach (GlobalReportName gr in reports)
				{
					retval[i++] = gr.ReportName;
				}
			}
			return retval;
		}

		[WebMethod(Description="Gets the document representing the requested report instance.")]
		public string SimpleGetReportInstanceAsXml0(string reportName)
		{
			GlobalReportName globalReportName = BuildGlobalReportName(reportName);

			// Sends an empty parameter array without fetching the report's definitions, so the
			// parameter count is not checked on this side.
			AisParameterValue [] parameters = new AisParameterValue[0];

			return CoreGetReportInstanceAsXml(globalReportName, parameters);
		}

		[WebMethod(Description="Gets the document representing the requested report instance.")]
		public string SimpleGetReportInstanceAsXml1(string reportName, string parameter1)
		{
			GlobalReportName globalReportName = BuildGlobalReportName(reportName);

			// ConvertStringParameters fetches the report's definitions first. This costs one extra
			// remote call and throws unless the report defines exactly one parameter.
			AisParameterValue [] parameters = this.ConvertStringParameters(globalReportName,
				new string[] {parameter1});

			return CoreGetReportInstanceAsXml(globalReportName, parameters);
		}

		[WebMethod(Description="Gets the document representing the requested report instance.")]
		public string SimpleGetReportInstanceAsXml2(string reportName, string parameter1, string parameter2)
		{
			GlobalReportName globalReportName = BuildGlobalReportName(reportName);

			// Same path as the one-parameter variant; the strings are matched to definitions by
			// position, so their order matters.
			AisParameterValue [] parameters = this.ConvertStringParameters(globalReportName,
				new string[] {parameter1, parameter2});

			return CoreGetReportInstanceAsXml(globalReportName, parameters);
		}

		[WebMethod(Description="Gets the document representing the requested report instance.")]
		public string SimpleGetReportInstanceAsXml3(string reportName, string parameter1, string parameter2, string parameter3)
		{
			GlobalReportName globalReportName = BuildGlobalReportName(reportName);

			AisParameterValue [] parameters = this.ConvertStringParameters(globalReportName,
                new string[] {parameter1, parameter2, parameter3});

			return CoreGetReportInstanceAsXml(globalReportName, parameters);
		}

		[WebMethod(Description="Gets the document representing the requested report instance.")]
		public string SimpleGetReportInstanceAsXml4(string reportName, string parameter1, string parameter2, string parameter3, string parameter4)
		{
			GlobalReportName globalReportName = BuildGlobalReportName(reportName);

			AisParameterValue [] parameters = this.ConvertStringParameters(globalReportName,
				new string[] {parameter1, parameter2, parameter3, parameter4});

            return CoreGetReportInstanceAsXml(globalReportName, parameters);
		}

		[WebMethod(Description="Retrieves the names of all available processes.")]
		public string [] SimpleGetAllProcesses()
		{
			// A null process list stays null; otherwise each entry is reduced to its ProcessName.
			GlobalProcessName [] processes = CoreGetAllProcesses();
			string [] retval = null;
			if (processes != null)
			{
				retval = new string[processes.Length];
				int i = 0;
				foreach (GlobalProcessName gp in processes)
				{
					retval[i++] = gp.ProcessName;
				}
			}
			return retval;
		}

		[WebMethod(Description="Starts the given process and returns immediately. This method is marked as 'Obsolete'. Use 'SimpleStartProcessAsynch' instead.")]
		[Obsolete("Don't use this method. Use the 'SimpleStartProcessAsynch' instead.", false)]
		public void SimpleStartProcess(string processName)
		{
			GlobalProcessName globalProcessName = new GlobalProcessName(processName);
			// Like the typed StartProcess, this discards the run id returned by the asynchronous
			// start.
			CoreStartProcessAsynch(globalProcessName);
		}

		[WebMethod(Description="Starts the given process synchronously.")]
		public string SimpleStartProcessSynch(string processName)
		{
			GlobalProcessName globalProcessName = new GlobalProcessName(processName);

			// Returns only the IdHash string of the run id rather than the typed object.
			GlobalProcessRunId gpid = CoreStartProcessSynch(globalProcessName);
			return gpid.IdHash;
		}

		[WebMethod(Description="Starts the given process synchronously using an identity as process parameter.")]
		public string SimpleStartProcessSynchWithIdentity(string processName, string identity)
		{
			GlobalProcessName globalProcessName = new GlobalProcessName(processName);
			// Parse runs before any remote call, so if it throws, no process is started.
			AisIdentity id = AisIdentity.Parse(identity);
	
			GlobalProcessRunId gpid = CoreStartProcessSynch(globalProcessName, id);
			return gpid.IdHash;
		}

		[WebMethod(Description="Starts the given process asynchronously.")]
		public string SimpleStartProcessAsynch(string processName)
		{
			GlobalProcessName globalProcessName = new GlobalProcessName(processName);

			GlobalProcessRunId gpid = CoreStartProcessAsynch(globalProcessName);
			return gpid.IdHash;

		}

		[WebMethod(Description="Starts the given process asynchronously using an identity as process parameter.")]
		public string SimpleStartProcessAsynchWithIdentity(string processName, string identity)
		{
			GlobalProcessName globalProcessName = new GlobalProcessName(processName);
			AisIdentity id = AisIdentity.Parse(identity);

			GlobalProcessRunId gpid = CoreStartProcessAsynch(globalProcessName, id);
			return gpid.IdHash;
		}
		
		[WebMethod(Description="Aborts a process instance identified by a given process ID.")]
		public void SimpleAbortProcess(string processRunId)
		{
			// The incoming string is handed to the GlobalProcessRunId constructor; no format check
			// happens here.
			GlobalProcessRunId globalProcessRunId = new GlobalProcessRunId(processRunId);
			CoreAbortProcess(globalProcessRunId);
		}

		[WebMethod(Description="Retrieves the state of the process instance identitfied by a given process ID.")]
		public string SimpleGetProcessState(string processRunId)
		{
			GlobalProcessRunId globalProcessRunId = new GlobalProcessRunId(processRunId);
			GlobalProcessState gps = CoreGetProcessState(globalProcessRunId);
			// Returns the name of the ExecutionProcessState enum value, or null when the server
			// reports no state.
			return (gps != null) ? gps.ExecutionProcessState.ToString() : null;
		}

		#region Core Methods
		/// <summary>
		/// Each Core method wraps exactly one call on WebServiceServer. The filter catches only
		/// SocketException and RemotingException; any other exception, including an
		/// ApplicationException from the property chain, reaches the caller unchanged.
		/// </summary>
		private GlobalApplicationName [] CoreGetApplications()
		{
			try
			{
				return WebServiceServer.GetApplications();
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				// HandleSocketException returns the replacement exception instead of throwing it,
				// so this throw is what ends the call. The caller sees only the new
				// ApplicationException.
				throw HandleSocketException(sex);
			}
		}

		private GlobalEntityName [] CoreGetApplicationEntities(GlobalApplicationName applicationName)
		{
			try
			{
				return this.WebServiceServer.GetApplicationEntities(applicationName);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private GlobalReportName [] CoreGetAllReports()
		{
			try
			{
				return this.WebServiceServer.GetAllReports();
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private GlobalReportName [] CoreGetReportsForContext(GlobalEntityName entityName)
		{
			try
			{
				return WebServiceServer.GetReportsForContext(entityName);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private string CoreGetReportInstanceAsXml(GlobalReportName reportName, AisParameterValue [] parameters)
		{
			try
			{
				return WebServiceServer.GetReportInstanceAsXml(reportName, parameters);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private AisDocument CoreGetReportInstanceAsDocument(GlobalReportName reportName, AisParameterValue [] parameters)
		{
			try
			{
				return WebServiceServer.GetReportInstanceAsDocument(reportName, parameters);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private AisParameterList CoreGetReportParameters(GlobalReportName reportName)
		{
			try
			{
				return WebServiceServer.GetReportParameters(reportName);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private string CoreGetReportTemplateAsXml(GlobalReportName reportName)
		{
			try
			{
				return WebServiceServer.GetReportTemplateAsXml(reportName);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private AisDocument CoreGetReportTemplateAsDocument(GlobalReportName reportName)
		{
			try
			{
				return this.WebServiceServer.GetReportTemplateAsDocument(reportName);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private GlobalProcessName [] CoreGetAllProcesses()
		{
			try
			{
				return this.WebServiceServer.GetAllProcesses();
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private GlobalProcessRunId CoreStartProcessAsynch(GlobalProcessName processName)
		{
			// The overload without an identity passes null as the identity.
			return CoreStartProcessAsynch(processName, null);
		}

		private GlobalProcessRunId CoreStartProcessAsynch(GlobalProcessName processName, AisIdentity identity)
		{
			try
			{
				 // The synchronous and asynchronous starts pass the same arguments; they differ
				 // only in which server method is called.
				 return WebServiceServer.StartProcessAsynch(processName, "Start",identity);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private GlobalProcessRunId CoreStartProcessSynch(GlobalProcessName processName)
		{
			return CoreStartProcessSynch(processName, null);
		}

		private GlobalProcessRunId CoreStartProcessSynch(GlobalProcessName processName, AisIdentity identity)
		{
			try
			{
				return WebServiceServer.StartProcessSynch(processName, "Start",identity);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private void CoreAbortProcess(GlobalProcessRunId processRunId)
		{
			try
			{
				WebServiceServer.AbortProcess(processRunId);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private void CoreSuspendProcess(GlobalProcessRunId processRunId)
		{
			try
			{
				WebServiceServer.SuspendProcess(processRunId);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private void CoreResumeProcess(GlobalProcessRunId processRunId)
		{
			try
			{
				WebServiceServer.ResumeProcess(processRunId);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		private GlobalProcessState CoreGetProcessState(GlobalProcessRunId processRunId)
		{
			try
			{
				return WebServiceServer.GetProcessState(processRunId);
			}
			catch (Exception sex) when (sex is SocketException || sex is RemotingException)
			{
				throw HandleSocketException(sex);
			}
		}

		#endregion

		/// <summary>
		/// Pairs the i-th string with the i-th definition the server returns for the report and
		/// converts it to that definition's type, producing one typed value per definition.
		/// </summary>
		private AisParameterValue[] ConvertStringParameters(GlobalReportName globalReportName, string[] values)
		{
			// The definitions come from a remote call, so a lost connection surfaces here as the
			// ApplicationException from CoreGetReportParameters.
			AisParameterList parameters = this.CoreGetReportParameters(globalReportName);
			
			// Check that the correct number of parameters are passed in
			if (values.Length != parameters.Count)
			{
				// A count mismatch fails before any conversion. For example, two strings for a
				// report with three definitions gives "Expected 3 but got 2."
				throw new ApplicationException(String.Format("Invalid number of parameters for report. " +
                    "Expected {0} but got {1}.",
                    parameters.Count, values.Length));
			}
			
			AisParameterValue[] result = new AisParameterValue[parameters.Count];

			int i = 0;

			foreach (AisParameterDefinition param in parameters)
			{
				try
				{
					// The value object is created before conversion, so a type that reaches the
					// default case is returned with SetParameterValue never called.
					result[i] = new AisParameterValue();

					// Check for null strings or empty string on types other than String
					if ((values[i] == null) || 
						((values[i].Length == 0) && (param.Type != AisParameterType.String)))
					{
						// A null string always becomes a null value. An empty string becomes null
						// for every type except String, so "" for an Int parameter yields null
						// rather than a FormatException, while "" for a String parameter stays "".
						result[i].SetParameterValue(null);
					}
					else
					{
						switch (param.Type)
						{
							// For these three types any string passed in is ignored and null is
							// sent.
							case AisParameterType.Array:
							case AisParameterType.Binary:
							case AisParameterType.Stream:
								result[i].SetParameterValue(null);
								break;
							// Every conversion below uses the invariant culture, so "1.5" means
							// one and a half whatever the server's regional settings. Boolean
							// accepts "true" or "false" in any case, but "1" throws a
							// FormatException.
							case AisParameterType.Boolean:
								result[i].SetParameterValue(
									Convert.ToBoolean(values[i], CultureInfo.InvariantCulture));
								break;							
							// Values outside 0 to 255 throw an OverflowException, which the catch
							// below wraps.
							case AisParameterType.Byte:
								result[i].SetParameterValue(
                                    Convert.ToByte(values[i], CultureInfo.InvariantCulture));
								break;							
							case AisParameterType.DateTime:
								result[i].SetParameterValue(
                                    Convert.ToDateTime(values[i], CultureInfo.InvariantCulture));
								break;							
							case AisParameterType.Decimal:
								result[i].SetParameterValue(
                                    Convert.ToDecimal(values[i], CultureInfo.InvariantCulture));
								break;							
							case AisParameterType.Double:
								result[i].SetParameterValue(
                                    Convert.ToDouble(values[i], CultureInfo.InvariantCulture));
								break;							
							case AisParameterType.Guid:
								// The Guid constructor throws a FormatException for text that is
								// not a recognised Guid layout; the catch below wraps it.
								result[i].SetParameterValue(new Guid(values[i]));
								break;
							case AisParameterType.Identity:
                                // The value must have the form Application.Name:Value. The part
                                // before the first colon is split on dots, and everything after
                                // that colon becomes the value, even if it holds more colons. For
                                // example "Crm.Customer:42" gives Crm, Customer and 42. With no
                                // colon, IndexOf returns -1 and Substring throws; with no dot,
                                // index 1 is out of range. The catch below wraps both.
                                int colonIndex = values[i].IndexOf(':');
                                AisIdentity identity = new AisIdentity();
                                string[] camlNameParts = values[i].Substring(0, colonIndex).Split(new char[] {'.'});
                                identity.ApplicationName = camlNameParts[0];
                                identity.Name = camlNameParts[1];
                                identity.Value = values[i].Substring(colonIndex + 1);
                                result[i].SetParameterValue(identity);
								break;
                            // Integer types accept only whole numbers in their range, so "3.0" or
                            // "2147483648" for Int throws and is wrapped.
                            case AisParameterType.Int:
								result[i].SetParameterValue(
									Convert.ToInt32(values[i], CultureInfo.InvariantCulture));
								break;
							case AisParameterType.Long:
								result[i].SetParameterValue(
									Convert.ToInt64(values[i], CultureInfo.InvariantCulture));
								break;
							case AisParameterType.Short:
								result[i].SetParameterValue(
									Convert.ToInt16(values[i], CultureInfo.InvariantCulture));
								break;
							case AisParameterType.Single:
								result[i].SetParameterValue(
									Convert.ToSingle(values[i], CultureInfo.InvariantCulture));
								break;							
							// Passed through unchanged, including an empty string.
							case AisParameterType.String:
								result[i].SetParameterValue(values[i]);
								break;							
							// A type not listed leaves the value object unset rather than failing.
							default:
								break;
						}
					}
				}
				catch (Exception ex)
				{
					// The first failing parameter stops the conversion. It is reported as an
					// ArgumentException naming that parameter, with the original exception as the
					// inner exception.
					string msg = String.Format("Parameter '{0}' has an invalid value.", param.Name);
					throw new ArgumentException(msg, param.Name, ex);
				}

				// The index advances once per definition, keeping values, result and the
				// enumeration of definitions aligned.
				i++;
			}

			return result;
		}

		/// <summary>
		/// Reads through the AisWebServiceConfiguration singleton on every call; the properties
		/// below call it only while their field is null or empty.
		/// </summary>
		private string GetConfig(string key)
		{
		    return AisWebServiceConfiguration.GetInstance().GetConfig(key);
		}

		private string ServerUrl
		{
			get
			{
				// Resolution order is constructor value, then configuration key, then
				// DEFAULT_SERVER_URL. The result is stored in the field so that later reads skip
				// configuration.
				if (this.serverUrl == null || string.Empty == this.serverUrl)
				{
					serverUrl = GetConfig(CONFIG_KEY_SERVER_URL);

					if (serverUrl == null || string.Empty == this.serverUrl)
					{
						serverUrl = DEFAULT_SERVER_URL;
					}
				}

				return serverUrl;
			}
		}

		private string CollaborationCaption
		{
			get
			{
				// Same resolution order as ServerUrl, ending at DEFAULT_COLLABORATION_CAPTION.
				if (this.collaborationCaption == null || string.Empty == collaborationCaption)
				{
					collaborationCaption = GetConfig(CONFIG_KEY_COLLABORATION_CAPTION);

					if (collaborationCaption == null || string.Empty == this.collaborationCaption)
					{
						collaborationCaption = DEFAULT_COLLABORATION_CAPTION;
					}
				}

				return collaborationCaption;
			}
		}

		private IServerService AisServer
		{
			get
			{
				// The URL is read once, so the retries and the error message all use the same
				// address.
				string tmpServerUrl = this.ServerUrl;

				// Tries every time to establish the connection incase the server isn't running yet.
				// If the server can't be reach, increase at each try the time waiting between the
				// new try, until 50 tries are exceeded, then it throws an exception.

				int maxWaiting = 100;   // Time in ms
				// Each attempt that throws counts as one try and sleeps before the next, doubling
				// the wait: 100 ms, then 200, then 400. The loop breaks when the count passes 50.
				int maxTry = 0;

				while (this.server == null)
				{
					try
					{
						// Once the field holds a proxy, the loop is skipped and the cached proxy
						// is returned. The loop runs again only at first use or after
						// HandleSocketException has cleared the field.
						server = Activator.GetObject(typeof(IServerService), tmpServerUrl) as IServerService;
					}
					catch
					{
						maxTry ++;
						if (maxTry >50) break; // 50 try is far too enough!
						Thread.Sleep(maxWaiting);
						maxWaiting = maxWaiting + maxWaiting;
					}
				}

				if (server == null)
				{
					// Reached only when the retry limit ended the loop without a proxy.
					throw new ApplicationException("Can\'t connect to the AIS server at \'" + 
						tmpServerUrl + "\'. Start the server and try again.");
				}

				return server;
			}
		}

		private ICollaborationService Collaboration
		{
			get
			{
				// The collaboration is looked up by caption only while the field is null, then
				// cached for later calls.
				if (this.collaboration == null)
				{
					string collabCaption = this.CollaborationCaption;

					this.collaboration = this.AisServer.GetCollaboration(collabCaption);

					if (this.collaboration == null)
					{
						throw new ApplicationException("No collaboration named '" + collabCaption + "' available.");
					}
					else
					{
						// Ensure that the collaboration is properly started
						try
						{
							// Works with either Standalone or Client Server
							if (collaboration.ExecutionState != ExecutionState.Running)
							{
								// If the collaboration is not Running, it is started here. A
								// failure clears the field so the next call repeats the lookup,
								// and the error is rethrown with the caption and the original
								// exception attached.
								collaboration.Start();
							}
						}
						catch (Exception ex)
						{
							collaboration = null;
							throw new ApplicationException("Collaboration \'" + collabCaption + "\' could not be started", ex);
						}
					}
				}

				return this.collaboration;
			}
		}

		private IWebServices WebServiceServer
		{
			get
			{			
				if (this.webServiceServer == null)
				{
					// Reading Collaboration may run the whole lazy chain, including the connection
					// retries in AisServer.
					this.webServiceServer = this.Collaboration.WebServices;

					if (this.webServiceServer == null)
					{
						throw new ApplicationException("WebServiceServer is not available");
					}
				}

				// This check runs on every call, even when WebServices is cached. If the
				// collaboration has stopped, both cached objects are cleared, so the next call
				// looks it up and starts it again while this call fails; the server proxy stays
				// cached.
				if (collaboration.ExecutionState != ExecutionState.Running)
				{
					this.collaboration = null;
					this.webServiceServer = null;
					throw new ApplicationException("Collaboration is not running");
				}

				return webServiceServer;
			}
		}

		private Exception HandleSocketException(Exception ex)
		{
			// All three cached objects are cleared, including the server proxy, so the next
			// request reconnects through AisServer and its retry loop. The new exception is
			// returned for the caller to throw.
			server = null;
			collaboration = null;
			webServiceServer = null;
			return new ApplicationException("AIS Server not available");
		}

		private static GlobalReportName BuildGlobalReportName(string reportName)
		{
			// Wraps the plain report name; used by each SimpleGetReportInstanceAsXml variant
			// before its remote calls.
			GlobalReportName globalReportName = new GlobalReportName(reportName);
			return globalReportName;
		}
	}
}
