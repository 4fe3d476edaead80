using System;
using System.Configuration;
using System.Xml;
using LANSANIA.Reporting;
using LANSANIA.Web.WebService.Data;
using AisControls.Data.Collections;

namespace AisControls.Helpers
{
	/// <summary>
	/// Implements a class that retrieves reports from the server using a specified collaboration name.
	/// </summary>
	public class ReportRetrieval
	{
		/// <summary>
		/// Opens a reporting client per call, matches configured parameters to the report's
		/// definitions by name, and returns the report as XML.
		/// </summary>
		private string collaborationName;
		/// <summary>
		/// Creates an instance using a collaboration name.
		/// </summary>
		/// <param name="collaborationName">Specifies the collaboration name that is needed to connect with the reporting server.</param>
		public ReportRetrieval(string collaborationName)
		{
			this.collaborationName = collaborationName;
		}
		/// <summary>
		/// Retrieves a report instance with the specified report name from the remote reporting server.
		/// </summary>
		/// <param name="reportName">The name of the requested report.</param>
		/// <param name="reportControlParameterCollection">A collection containing all the report parameters.</param>
		/// <returns>XmlDocument</returns>
		public XmlDocument GetReportInstanceAsXml(string reportName, ReportControlParameterCollection reportControlParameterCollection)
		{
			
			
			// An empty or missing AisServerUrl setting falls back to the client's default server.
			string aisServerUrl = ConfigurationSettings.AppSettings.Get("AisServerUrl");
			ReportingClient repClient;
			if (aisServerUrl != null && aisServerUrl.Length > 0)
			{
				repClient = new ReportingClient(collaborationName, aisServerUrl);
			}
			else
			{
				repClient = new ReportingClient(collaborationName);
			}
			
			repClient.Open();
			GlobalReportName reportname = new GlobalReportName(reportName);
			// The client is always closed in finally, whether parameter matching or the report
			// call fails.
			try
			{
				AisParameterList parameterDefinitions = repClient.GetReportParameters(reportname);
				// sort the parameters
				string[] parameterNames;
				object[] parameterValues;
				sortParameters(out parameterNames, out parameterValues, reportControlParameterCollection,parameterDefinitions);
				// convert the parameters
				AisParameterValue[] aiscoll = ConvertReportParameters(parameterNames,parameterValues,parameterDefinitions);
				// get the report instance
				XmlDocument repDoc = repClient.GetReportInstanceAsXmlDocument(reportname,aiscoll);
				return repDoc;
			}
			catch(Exception e)
			{
				// Rethrowing with "throw e" resets the stack trace to this line.
				throw e;
			}
			finally
			{
				repClient.Close();
			}
		}
		/// <summary>
		/// Converts the specified report parameters into an <c>AisParameterValue</c> array.
		/// </summary>
		/// <param name="parameterNames">An array of strings representing the report parameter identifiers.</param>
		/// <param name="parameterValues">OAn array of objects represention the report parameter values.</param>
		/// <param name="aisParameterDefinitions">An instance of <c>AisParameterList</c> representing the parameter descriptions, necessary for the transformation process.</param>
		private AisParameterValue[] ConvertReportParameters(string[] parameterNames, object[] parameterValues, AisParameterList aisParameterDefinitions)
		{
			// create the required parametes
			AisParameterValue[] aiscoll = new AisParameterValue[aisParameterDefinitions.Count];
			// foreach parameter ...
			for (int i=0; i<aisParameterDefinitions.Count; i++)
			{
				// define and initialize helping variables
				AisParameterValue aisParameterValue = new AisParameterValue();
				// Each slot is filled even when its value is null, so the array length always
				// equals the definition count.
				aiscoll[i] = aisParameterValue;
				object valueObject;
				string message;
				// check for identity parameters
				if (aisParameterDefinitions[i].Type == AisParameterType.AisIdentity)
				{
					// if an identity parameter is requested, check if the attribute 'ParameterValueName' contains the application name
					string[] identityArray = parameterNames[i].Split('.');
					if (identityArray.Length != 2)
					{
						message = "\nCheck your definition of the Parameter '" + aisParameterDefinitions[i].Name + "'. ";
						message += "The attribute 'ParameterIdentity' must be set to the name of the identity provider in the form '<Application Name>.<Identity Name>'.";
						throw new Exception(message);
					}
					AisIdentity identity = new AisIdentity();
					identity.ApplicationName = identityArray[0];
					identity.Name = identityArray[1];
					identity.Value = parameterValues[i];
					valueObject = identity;				
				}
				else 
				{
					// if no identity is requested, set the value as normal
					valueObject = parameterValues[i];
				}
				// set the value, if it is not null
				if (valueObject!=null)
				{
					aisParameterValue.Value = valueObject;
					aiscoll[i] = aisParameterValue;
				}

			}
			return aiscoll;
			
		}
		/// <summary>
		/// Sorts the User parameters as given by the user-web-service and puts them right.
		/// </summary>
		private void sortParameters(out string[] parameterNames, out object[] parameterValues, ReportControlParameterCollection reportControlParameterCollection, AisParameterList aisParameterDefinitions)
		{
			int counter=0;
			int reportControlParameterCount = reportControlParameterCollection.Count;
			int aisParameterDefinitionsCount = aisParameterDefinitions.Count;
			// Counts must match exactly before names are compared; extra or missing parameters
			// fail here.
			if (aisParameterDefinitionsCount!=reportControlParameterCount)
			{
				string message;
				message = "\nCheck your Parameter definitions. ";
				message += "The number of parameters does not fit to the number of parameters of the specified Report";
				throw new Exception(message);
			}
			string definitionParameterName;
			string[] parameterNamesH = new string[aisParameterDefinitionsCount];
			object[] parameterValuesH = new object[aisParameterDefinitionsCount];
			
			//get the values
			for (int j=0; j<aisParameterDefinitionsCount; j++)
			{
				definitionParameterName = aisParameterDefinitions[j].Name;
				for (int i=0; i<aisParameterDefinitionsCount; i++)
				{
					if (definitionParameterName == reportControlParameterCollection[i].ParameterName)
					{
						counter ++;
						// A non-empty ParameterIdentity replaces the name, and
						// ConvertReportParameters later splits it at the dot.
						if ((reportControlParameterCollection[i].ParameterIdentity == null) ||
							reportControlParameterCollection[i].ParameterIdentity.Length == 0)
						{
							parameterNamesH[j] = reportControlParameterCollection[i].ParameterName;
						}
						else
						{
							parameterNamesH[j] = reportControlParameterCollection[i].ParameterIdentity;
						}
						parameterValuesH[j] = reportControlParameterCollection[i].Value;
						// Only the first configured parameter with a matching name is used; a
						// duplicate name counts once.
						break;
					}
				}
			}
			// Every definition must find a match; otherwise the error lists the expected names.
			if(counter != aisParameterDefinitionsCount)
			{
				string message;
				message = "\n\n\nPlease check your Parameter names. They do not match the names specified for the report.\n\n";
				message += "The following parameter names are specified:";
					
				for(int i=0;i < aisParameterDefinitions.Count;i++)
				{
					message += "\n";
					message += aisParameterDefinitions[i].Name;
				}
				message += "\n\n";
				throw new Exception(message);
			}
			parameterNames = parameterNamesH;
			parameterValues = parameterValuesH;		
		}
	}
}
