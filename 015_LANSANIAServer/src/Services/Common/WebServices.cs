using System;
using System.Globalization;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

using LANSANIA.Server.Core;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Context;

using LANSANIA.Web.WebService.Data;

using CoreAisDocument = LANSANIA.Adapter.Data.AisDocument;
using CoreAisDocumentCollection = LANSANIA.Adapter.Data.AisDocumentCollection;

namespace LANSANIA.Server.Services.Common
{
    /// <summary>
    /// Implements the IWebServices interface. This interface is used
    /// to perform Web Services operations. 
    /// </summary>
    public class WebServices : ServicesBase, IWebServices
    {
        private CoreCollaborationServer coreCollaborationServer;

        public WebServices(CoreCollaborationServer coreCollaborationServer)
        {
            this.coreCollaborationServer = coreCollaborationServer;
        } 

        /// <summary>
        /// Returns all configured applications.
        /// </summary>
        /// <returns>An array with all application names.</returns>
        public GlobalApplicationName[] GetApplications()
        {
            ArrayList webApplications = new ArrayList();
            
            foreach (ApplicationInfo appinfo in this.CollaborationInfo.ApplicationInfos)
            {
                GlobalApplicationName globalAppName = new GlobalApplicationName(appinfo.Name);
                webApplications.Add(globalAppName);
            }
            
            // The ArrayList is converted to a typed array with one GlobalApplicationName per
            // configured application. An empty configuration gives an empty array, never null.
            return (GlobalApplicationName[])webApplications.ToArray(typeof(GlobalApplicationName));
        }

        /// <summary>
        /// Returns all entities of the given application.
        /// </summary>
        /// <param name="applicationName">The name of the application. Cannot be 
        /// null</param>
        /// <returns>An array with all entity names. Cannot be null.</returns>
        public GlobalEntityName[] GetApplicationEntities(GlobalApplicationName applicationName)
        {
            if(applicationName == null)
            {
                throw new ArgumentNullException("applicationName");
            }

            string applicationCaption = applicationName.ApplicationName;
            
            if (applicationCaption == null) {
                throw new ArgumentNullException("applicationName.ApplicationName");
            }

            ArrayList entityNames = new ArrayList();

            // The indexer yields null for an unknown name, and that case is turned into an
            // ArgumentException that names the application.
            ApplicationInfo appInfo = this.CollaborationInfo.ApplicationInfos[applicationCaption];
            
            if(appInfo == null)
            {
                throw new ArgumentException("The given application '" + applicationCaption + "' doesn't exist!", "applicationName.ApplicationName");
            }

            foreach (EntityInfo entityInfo in appInfo.EntityInfos)
            {
                GlobalEntityName globalEntityName = new GlobalEntityName(applicationName, entityInfo.Name);
                entityNames.Add(globalEntityName);
            }

            return (GlobalEntityName[])entityNames.ToArray(typeof(GlobalEntityName));
        }

        /// <summary>
        /// Returns all report names for all applications and entities..
        /// </summary>
        /// <returns>All report names</returns>
        public GlobalReportName[] GetAllReports()
        {
            // The array is sized from Count before enumerating. This assumes the enumeration
            // yields exactly Count entries.
            GlobalReportName[] webGlobalReportNames = new GlobalReportName[CollaborationInfo.ReportInfos.Count];
            int index = 0;
            foreach (ReportInfo reportInfo in this.CollaborationInfo.ReportInfos)
            {
                GlobalReportName globalReportName = new GlobalReportName(reportInfo.Name, reportInfo.DisplayName);
                webGlobalReportNames[index++] = globalReportName;
            }

            return webGlobalReportNames;
        }

        /// <summary>
        /// Returns the context dependent reports for a given entity.
        /// </summary>
        /// <param name="entityName">The name of the entity context. Cannot be 
        /// null</param>
        /// <returns>The names of the context context dependent reports</returns>
        public GlobalReportName[] GetReportsForContext(GlobalEntityName entityName)
        {
            if (entityName == null)
            {
                throw new ArgumentNullException("entityName");
            }

            string applicationCaption = entityName.ApplicationName;
            
            if (applicationCaption == null) {
                throw new ArgumentNullException("entityName.ApplicationName");
            }

            string entityCaption = entityName.EntityName;
            
            if (entityCaption == null) {
                throw new ArgumentNullException("entityName.EntityName");
            }  

            // The checks run in order: null argument, null application, null entity, unknown
            // application, then unknown entity. Each failure names the offending member in the
            // exception.
            ApplicationInfo appInfo = this.CollaborationInfo.ApplicationInfos[applicationCaption];

            if (appInfo == null)
            {
                string message = "The given application '{0}' doesn't exist!";
                message = string.Format(message, applicationCaption);
                throw new ArgumentException(message, "entityName.ApplicationName");
            }

            EntityInfo entityInfo = appInfo.EntityInfos[entityCaption];

            if (entityInfo == null)
            {
                string message = "The given entity '{0}' doesn't exist!";
                message = string.Format(message, entityCaption);
                throw new ArgumentException(message, "entityName.EntityName");

            }

            ArrayList webGlobalReportNames = new ArrayList();
            foreach (ReportInfo reportInfo in this.CollaborationInfo.ReportInfos)
            {
                // string.Equals is ordinal and case-sensitive. A report whose environment names
                // are null never matches, so it is treated as context independent.
                if (applicationCaption.Equals(reportInfo.EnvironmentApplicationName) &&
                        entityCaption.Equals(reportInfo.EnvironmentEntityName))
                {
                    GlobalReportName globalReportName = new GlobalReportName(reportInfo.Name, reportInfo.DisplayName);
                    webGlobalReportNames.Add(globalReportName);
                }
            }

            // When no report matches the entity, an empty array is returned.
            return (GlobalReportName[])webGlobalReportNames.ToArray(typeof(GlobalReportName));
        }

        /// <summary>
        /// Returns a report instance in XML format.
        /// </summary>
        /// <param name="reportName">The report name. Cannot be null</param>
        /// <param name="parameters">The report parameter values.</param>
        /// <returns>The report instance in XML format. Cannot be null</returns>
        public string GetReportInstanceAsXml(GlobalReportName reportName, AisParameterValue[] parameters)
        {
            CoreAisDocument coreReportDoc = GetReportInstanceDocument(reportName, parameters);

            if (coreReportDoc == null)
            {
                return null;
            }

            // A null document from the report is passed through as null rather than serialized.
            string xml = AisDocumentHelper.WriteXml(coreReportDoc, AisWriteAttributeFlags.Compact | AisWriteAttributeFlags.Extended);
            return xml;
        }

        /// <summary>
        /// Returns a report instance in XML format.
        /// </summary>
        /// <param name="reportName">The report name. Cannot be null</param>
        /// <param name="parameters">The report parameter values.</param>
        /// <returns>The report instance as Web AIS Document. Cannot be null</returns>
        public AisDocument GetReportInstanceAsDocument(GlobalReportName reportName, AisParameterValue[] parameters)
        {
            CoreAisDocument coreReportDoc = GetReportInstanceDocument(reportName, parameters);

            if (coreReportDoc == null)
            {
                return null;
            }
            
            // The conversion from core to web document relies on the TypeConverter registered for
            // the web AisDocument type.
            AisDocument webReportDoc = (AisDocument)TypeDescriptor.GetConverter(typeof(AisDocument)).ConvertFrom(coreReportDoc);
            return webReportDoc;
        }

        /// <summary>
        /// Returns the parameters of a given report.
        /// </summary>
        /// <param name="reportName">The name of the report. Cannot be null</param>
        /// <returns>The names of the parameters with their data types. Empty list if
        /// the report has no parameters. Cannot be null</returns>
        public AisParameterList GetReportParameters(GlobalReportName reportName)
        {
            IIntegrationMethodContext coreMethod = GetReportMethod(reportName);

            AisParameterList list = new AisParameterList();

            // Only input parameters are listed. Their order follows IntegrationParameterContexts,
            // which is also the order ConvertParameters expects the values in.
            foreach (IIntegrationParameterContext parameter in coreMethod.IntegrationParameterContexts)
            {
                if (parameter.IsIn)
                {
                    AisParameterDefinition apd = new AisParameterDefinition();
                    apd.Name = parameter.DisplayName;
                    // If the type mapping fails, the original exception is discarded and replaced
                    // by an ArgumentException keyed on the parameter's internal name. The message
                    // shows the display name.
                    try
                    {
                        apd.Type = Type2AisParameterTypeMap.GetParameterType(parameter.Type);
                    }
                    catch
                    {
                        string message = "The report method contains an unsupported parameter type ({0}) for parameter {1}.";
                        message = string.Format(message, parameter.Type.FullName, parameter.DisplayName);
                        throw new ArgumentException(message, parameter.Name);
                    }
                    list.Add(apd);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns a report template in XML format.
        /// </summary>
        /// <param name="reportName">The name of the report. Cannot be null</param>
        /// <returns>The report template in XML format. Cannot be null</returns>
        public string GetReportTemplateAsXml(GlobalReportName reportName)
        {
            CoreAisDocument coreDocument = GetReportTemplateDocument(reportName);

            if (coreDocument == null)
            {
                return null;
            }

            string xml = AisDocumentHelper.WriteXml(coreDocument, AisWriteAttributeFlags.Compact | AisWriteAttributeFlags.Extended);
            return xml;
        }

        /// <summary>
        /// Returns a report template in XML format.
        /// </summary>
        /// <param name="reportName">The name of the report. Cannot be null</param>
        /// <returns>The report template as Web AIS Document. Cannot be null</returns>
        public AisDocument GetReportTemplateAsDocument(GlobalReportName reportName)
        {
            CoreAisDocument coreDocument = GetReportTemplateDocument(reportName);

            if (coreDocument == null)
            {
                return null;
            }

            AisDocument webDocument = (AisDocument)TypeDescriptor.GetConverter(typeof(AisDocument)).ConvertFrom(coreDocument);
            return webDocument;
        }

        /// <summary>
        /// Returns all process names.
        /// </summary>
        /// <returns>An array with all process names. Cannot be null.</returns>
        public GlobalProcessName[] GetAllProcesses()
        {
            ProcessInfos coreProcessInfos = this.CollaborationInfo.ProcessInfos;
            ArrayList processNames = new ArrayList();

            foreach (ProcessInfo coreProcessInfo in coreProcessInfos)
            {
                // Only the first integration method decides whether a process is listed.
                // IsProcessExposedViaWebService checks the requested method instead, so a listed
                // process can still reject a non-default method, and an unlisted one can accept
                // one.
                if (coreProcessInfo.IntegrationMethodInfos != null &&
                        coreProcessInfo.IntegrationMethodInfos.Count > 0 && 
                        coreProcessInfo.IntegrationMethodInfos[0].ExposeViaWebService)
                {
                    GlobalProcessName processName = new GlobalProcessName(coreProcessInfo.Name);
                    processNames.Add(processName);
                }
            }

            // Processes without integration methods are skipped, so the result can be empty but is
            // never null.
            return (GlobalProcessName[])processNames.ToArray(typeof(GlobalProcessName));

        }

        /// <summary>
        /// Starts the given process asynchronously and returns the id of the 
        /// started process. The given identity is used by the identity provider to
        /// identify the user when executing the process. If the identity is 'null'
        /// the identity of the service is used.
        /// </summary>
        /// <param name="processName">The process name. Cannot be null.</param>
        /// <param name="methodName">The name of the process method that should be started.
        /// Can be null to use default</param>
        /// <param name="webIdentity">The identity used by the identity provider to 
        /// identify the user.</param>
        /// <returns>The id of the process. Cannot be null</returns>
        public GlobalProcessRunId StartProcessAsynch(GlobalProcessName processName, string methodName, AisIdentity webIdentity)
        {          
            Identity coreIdentity = null;

            if (processName == null)
            {
                throw new ArgumentNullException("processName");
            }

            // A null web identity leaves coreIdentity null, which makes ExecuteProcessAsynch pick
            // the spooler overload that runs under the service's own identity.
            if (webIdentity != null)
            {
                coreIdentity = ConvertIdentityParameter(webIdentity);
            }

            string processCaption = processName.ProcessName;

            return ExecuteProcessAsynch(processCaption, methodName, coreIdentity);
            
        }

        /// <summary>
        /// Starts the given process synchronously and returns the id of the
        /// started process. The given identity is used by the identity provider to
        /// identify the user when executing the process. If the identity is 'null'
        /// the identity of the service is used. 
        /// </summary>
        /// <param name="processName">The process name. Cannot be null.</param>
        /// <param name="methodName">The name of the process method that should be started.
        /// Can be null to use default</param>
        /// <param name="webIdentity">The identity used by the identity provider to 
        /// identify the user.</param>
        /// <returns>The id of the process. Cannot be null</returns>
        public GlobalProcessRunId StartProcessSynch(GlobalProcessName processName, string methodName, AisIdentity webIdentity)
        {
            Identity coreIdentity = null;

            if (processName == null)
            {
                throw new ArgumentNullException("processName");
            }

            if (webIdentity != null)
            {
                coreIdentity = ConvertIdentityParameter(webIdentity);
            }

            string processCaption = processName.ProcessName;

            return ExecuteProcessSynch(processCaption, methodName, coreIdentity);

        }


        /// <summary>
        /// Returns the state of the given process.
        /// </summary>
        /// <param name="webProcessId">The process id. Cannot be null.</param>
        /// <returns>The process state. Cannot be null.</returns>
        public GlobalProcessState GetProcessState(GlobalProcessRunId webProcessId)
        {
            if (webProcessId == null)
            {
                throw new ArgumentNullException("processId");
            }

            ProcessState coreProcessState;
            ProcessExecutionProgress coreExecutionProgress;

            SpoolerProcessIdInfo coreProcessId = ConvertProcessId(webProcessId);
            coreProcessState = this.coreCollaborationServer.SpoolerServices.GetProcessState(coreProcessId, out coreExecutionProgress);

            ExecutionProcessState webProcessState = ConvertProcessState(coreProcessState);
            GlobalExecutionProgress webExecutionProgress = ConvertExecutionProgress(coreExecutionProgress);

            return new GlobalProcessState(webProcessState, webExecutionProgress);
        }

        /// <summary>
        /// Aborts the execution of the given process.
        /// </summary>
        /// <param name="webProcessId">The process id. Cannot be null.</param>
        public void AbortProcess(GlobalProcessRunId webProcessId)
        {
            if (webProcessId == null)
            {
                throw new ArgumentNullException("processId");
            }

            SpoolerProcessIdInfo coreProcessId = this.ConvertProcessId(webProcessId);
            this.coreCollaborationServer.SpoolerServices.AbortProcess(coreProcessId);
        }

        /// <summary>
        /// Suspends the execution of the given process.
        /// </summary>
        /// <param name="webProcessId">The process id. Cannot be null.</param>
        public void SuspendProcess(GlobalProcessRunId webProcessId)
        {
            if (webProcessId == null)
            {
                throw new ArgumentNullException("processId");
            }

            SpoolerProcessIdInfo coreProcessId = this.ConvertProcessId(webProcessId);
            this.coreCollaborationServer.SpoolerServices.SuspendProcess(coreProcessId);
        }

        /// <summary>
        /// Resumes the execution of the given process.
        /// </summary>
        /// <param name="webProcessId">The process id. Cannot be null.</param>
        public void ResumeProcess(GlobalProcessRunId webProcessId)
        {
            if (webProcessId == null)
            {
                throw new ArgumentNullException("processId");
            }

            SpoolerProcessIdInfo coreProcessId = this.ConvertProcessId(webProcessId);
            this.coreCollaborationServer.SpoolerServices.ResumeProcess(coreProcessId);
        }

        /// <summary>
        /// Returns the report instance as document.
        /// </summary>
        /// <param name="reportName">The name of the report. Cannot be null</param>
        /// <param name="webParameterValues">The parameter values.</param>
        /// <returns>The report instance as document</returns>
        private CoreAisDocument GetReportInstanceDocument(GlobalReportName reportName, AisParameterValue[] webParameterValues)
        {
            // The report instance is resolved first, so a null reportName fails with
            // ArgumentNullException before method lookup. Parameters are converted before
            // GetReport runs, so a bad argument never starts rendering.
            ReportBase reportInstance = GetReportInstance(reportName);

            IIntegrationMethodContext integrationMethod = GetReportMethod(reportName);

            object[] coreReportParameters = ConvertParameters(integrationMethod, webParameterValues);

            string reportCaption = reportName.ReportName;

            try
            {
                CoreAisDocument coreRenderedDoc = reportInstance.GetReport(reportCaption, coreReportParameters);
                return coreRenderedDoc;
            }
            catch (TargetInvocationException e)
            {                
                if(e.InnerException != null)
                {
                    throw e.InnerException;
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the report template as document.
        /// </summary>
        /// <param name="reportName">The name of the report. Cannot be null</param>
        /// <returns>The report template as document</returns>
        private CoreAisDocument GetReportTemplateDocument(GlobalReportName reportName)
        {
            ReportBase reportInstance = GetReportInstance(reportName);
            string reportCaption = reportName.ReportName;
            CoreAisDocument coreDocument = reportInstance.GetReportTemplate(reportCaption);

            return coreDocument;


        }


        /// <summary>
        /// Convert the web report parameters to the core report parameters.
        /// </summary>
        /// <param name="method">The report method context containing information about
        /// method outputs (ignored) and the given web report parameter types</param>
        /// <param name="webParameters">The report values. Cannot be null</param>
        /// <returns>The report values in core format</returns>
        private object[] ConvertParameters(IIntegrationMethodContext method, AisParameterValue[] webParameters)
        {
            // A null array is passed through as null without the count check, so a report called
            // with no values array gets null instead of an empty argument list.
            if (webParameters == null)
            {
                return null;
            }
            
            IIntegrationParameterContexts paramInfos = method.IntegrationParameterContexts;

            // We have to subtract 1 from the parameter info list because the first parameter
            // is used to store the output values.

            if (paramInfos.Count - 1 != webParameters.Length)
            {
                string message = "Invalid number of parameters for report. Expected {0} but got {1}.";
                message = string.Format(message, paramInfos.Count - 1, webParameters.Length);
                throw new ApplicationException(message);
            }

            // Web value i goes into context i + 1, skipping the output slot. With four contexts
            // (output plus three inputs), web values 0, 1 and 2 fill contexts 1, 2 and 3.
            object[] coreParameters = new object[webParameters.Length];
            int index = 0;            
            foreach (AisParameterValue webParameter in webParameters)
            {        
                // We have to add 1 to the index because the first parameter is 
                // used to store the output parameters. 
                coreParameters[index] = ConvertParameter(webParameter, paramInfos[index + 1]);
                index++;
            }
            
            return coreParameters;
        }

        /// <summary>
        /// Converts a parameter value from web to core format.
        /// </summary>
        /// <param name="webParameter">The web value. Cannot be null.</param>
        /// <param name="targetParameterInfo">The target parameter info. Used so 
        /// that coreType instances can be created</param>
        /// <returns>The core value</returns>
        private object ConvertParameter(AisParameterValue webParameter, IIntegrationParameterContext targetParameterInfo)
        {
            Type targetType = targetParameterInfo.Type;   
            AisParameterType expectedType = Type2AisParameterTypeMap.GetParameterType(targetType);

            // A null can be passed to all report parameters.
            if (webParameter.Value == null)
            {
                // Every AisParameterType value must appear in one of the two groups below. A newly
                // added type falls through to the default and reports an internal error even for
                // null.
                switch (expectedType)
                {
                    case AisParameterType.Document:
                    case AisParameterType.TableList: 
                    case AisParameterType.String:
                    case AisParameterType.Identity:
                        return null;
                    case AisParameterType.Binary:
                    case AisParameterType.Boolean:
                    case AisParameterType.Byte:
                    case AisParameterType.DateTime:
                    case AisParameterType.Decimal:
                    case AisParameterType.Double:
                    case AisParameterType.Guid:
                    case AisParameterType.Int:
                    case AisParameterType.Long:
                    case AisParameterType.Short:
                    case AisParameterType.Single:

                        // Check if the paramter can be null
                        if (targetType.GetInterface(typeof(INullable).FullName) == null)
                        {
                            string message = "Parameter value was 'null' but the target type doesn't support null values.";
                            throw new ArgumentNullException(targetParameterInfo.Name, message);
                        }
                        // target type is "value type", return static Null property
                        return targetType.GetField("Null").GetValue(targetType);
                    default:
                        throw new Exception("Internal Error: Unknown parameter targetType");
                }
            }

            AisParameterType valueType = Type2AisParameterTypeMap.GetValueType(webParameter.Value);
           
            // Check if the value can be converted to the expected type
            if (expectedType != valueType)
            {
                string message = "The type of the parameter value is not compatible with the expected type for the parameter";
                throw new ArgumentException(message, targetParameterInfo.Name);
            }

            switch (expectedType)
            {
                case AisParameterType.Document:
                    // Web to core goes through the same converter that GetReportInstanceAsDocument
                    // uses, but with ConvertTo and the core type as the target.
                    return TypeDescriptor.GetConverter(typeof(AisDocument)).ConvertTo(webParameter.Value, typeof(CoreAisDocument));
                case AisParameterType.TableList:
                    return TypeDescriptor.GetConverter(typeof(AisDocumentCollection)).ConvertTo(webParameter.Value, typeof(CoreAisDocumentCollection));
                case AisParameterType.Identity:
                    
                    AisIdentity webIdentity = (AisIdentity)webParameter.Value;
                    
                    // Both parts of the provider name are required. The provider is resolved
                    // through the collaboration context, and a name that does not resolve is
                    // rejected before the value is converted.
                    if (webIdentity.ApplicationName == null || webIdentity.Name == null)
                    {
                        string message = "Invalid identity provider name <{0}, {1}>";
                        message = string.Format(message, webIdentity.ApplicationName, webIdentity.Name);
                        throw new ArgumentException(message, targetParameterInfo.Name);                        
                    }

                    IdentityProviderName identityProviderName = new IdentityProviderName(webIdentity.ApplicationName, webIdentity.Name);

                    IIdentityProvider identityProvider = ((ICollaborationContext)CollaborationInfo.Context).GetIdentityProvider(identityProviderName);
    
                    if(identityProvider == null)
                    {
                        string message = "Unknown identity provider name <{0}, {1}>";
                        message = string.Format(message, webIdentity.ApplicationName, webIdentity.Name);
                        throw new ArgumentException(message, targetParameterInfo.Name);

                    }

                
                    try
                    {
                        // The invariant culture makes the conversion independent of the server
                        // locale. For example, the string "1234" becomes 1234 for an int-valued
                        // provider on any machine.
                        object identityValue = Convert.ChangeType(webIdentity.Value, identityProvider.IdentityValueType,
                            CultureInfo.InvariantCulture);

                        Identity coreIdentity = new Identity(identityProvider, identityValue);
                        return coreIdentity;
                    }
                    catch(Exception e)
                    {
                        string message = "Couldn't convert the given identity value '{0}' to the type expected by the identity provider ({1}).";
                        message = string.Format(message, (string)webIdentity.Value, identityProvider.IdentityValueType);
                        throw new ArgumentException(message, targetParameterInfo.Name, e);
                    }

                case AisParameterType.Binary:
                    byte[] binaryParameterValues = (byte[])webParameter.Value;
                    // When the method declares an Ais wrapper type, the raw value is wrapped.
                    // Otherwise the plain CLR value is passed, and this check repeats for every
                    // scalar case below.
                    if(typeof(AisBinary).Equals(targetType))
                    {
                        return new AisBinary(binaryParameterValues);
                    }
                    return binaryParameterValues;
                case AisParameterType.Boolean:
                    bool boolParameterValue = (bool)webParameter.Value;
                    // The same pattern applies here: wrap in the Ais type only when the method
                    // parameter declares it, and otherwise return the unboxed CLR value.
                    if(typeof(AisBoolean).Equals(targetType))
                    {
                        return new AisBoolean(boolParameterValue);
                    }
                    return boolParameterValue;

                case AisParameterType.Byte:
                    byte byteParameterValue = (byte)webParameter.Value;
                    if(targetType.Equals(typeof(AisByte)))
                    {
                        return new AisByte(byteParameterValue);
                    }
                    return byteParameterValue;
                case AisParameterType.DateTime:
                    DateTime DateTimeParameterValue = (DateTime)webParameter.Value;
                    if(typeof(AisDateTime).Equals(targetType))
                    {
                        return new AisDateTime(DateTimeParameterValue);
                    }
                    return DateTimeParameterValue;
                case AisParameterType.Decimal:
                    decimal decimalParameterValue = (decimal)webParameter.Value;
                    if(typeof(AisDecimal).Equals(targetType))
                    {
                        return new AisDecimal(decimalParameterValue);
                    }
                    return decimalParameterValue;
                case AisParameterType.Double:
                    double doubleParameterValue = (double)webParameter.Value;
                    if (typeof(AisDouble).Equals(targetType))
                    {
                        return new AisDouble(doubleParameterValue);
                    }
                    return doubleParameterValue;

                case AisParameterType.Guid:
                    Guid guidParameterValue = (Guid)webParameter.Value;
                    if (typeof(AisGuid).Equals(targetType))
                    {
                        return new AisGuid(guidParameterValue);
                    }
                    return guidParameterValue;
                case AisParameterType.Int:
                    int intParameterValue = (int)webParameter.Value;
                    if (typeof(AisInt).Equals(targetType))
                    {
                        return new AisInt(intParameterValue);
                    }
                    return intParameterValue;
                case AisParameterType.Long:
                    long longParameterValue = (long)webParameter.Value;
                    if (typeof(AisLong).Equals(targetType))
                    {
                        return new AisLong(longParameterValue);
                    }
                    return longParameterValue;
                case AisParameterType.Short:
                    short shortParameterValue = (short)webParameter.Value;
                    if (typeof(AisShort).Equals(targetType))
                    {
                        return new AisShort(shortParameterValue);
                    }
                    return shortParameterValue;
                case AisParameterType.Single:
                    float singleParameterValue = (float)webParameter.Value;
                    if (typeof(AisSingle).Equals(targetType))
                    {
                        return new AisSingle(singleParameterValue);
                    }
                    return singleParameterValue;

                case AisParameterType.String:
                    // A non-null string is wrapped in AisString only when the method declares that
                    // type. Null strings never reach this point because the null switch above
                    // returns early.
                    string stringParameterValue = (string)webParameter.Value;
                    if (typeof(AisString).Equals(targetType))
                    {
                        return new AisString(stringParameterValue);
                    }
                    return stringParameterValue;
                default:
                    throw new Exception("Internal Error: Unknown parameter targetType");
            }
        }
       

        /// <summary>
        /// Converts a process id from web to core format.
        /// </summary>
        /// <param name="webProcessId">The process id in web format. Cannot be null</param>
        /// <returns>A SpoolerProcessId object. Can be null</returns>
        private SpoolerProcessIdInfo ConvertProcessId(GlobalProcessRunId webProcessId)
        {
            if (webProcessId == null)
            {
                return null;
            }

            // The IdHash is the whole identity of a run, so the web id carries no other state.
            return new SpoolerProcessIdInfo(webProcessId.IdHash);
        }

        /// <summary>
        /// Converts a process id from core to web format.
        /// </summary>
        /// <param name="coreProcessId">The process id in core format. Cannot be null</param>
        /// <returns>A ProcessId object. Can be null</returns>
        private GlobalProcessRunId ConvertProcessId(SpoolerProcessIdInfo coreProcessId)
        {
            if (coreProcessId == null)
            {
                return null;
            }
            return new GlobalProcessRunId(coreProcessId.HashId);
        }

        /// <summary>
        /// Converts a process state from core to web format.
        /// </summary>
        private ExecutionProcessState ConvertProcessState(ProcessState coreProcessState)
        {
            // Enum.Parse yields a boxed ProcessState, and the cast then unboxes it as
            // ExecutionProcessState by underlying value, not by name. Both enums must therefore
            // keep identical numeric values for each state, or the web state will silently differ
            // from the core state.
            return (ExecutionProcessState)(Enum.Parse(typeof(ProcessState), coreProcessState.ToString(), true));                            
        }

        /// <summary>
        /// Converts an execution progress object from core to web format.
        /// </summary>
        /// <param name="coreExecutionProgress">The object in core format. Cannot be null</param>
        /// <returns>The object in web format. Cannot be null</returns>
        private GlobalExecutionProgress ConvertExecutionProgress(ProcessExecutionProgress coreExecutionProgress)
        {
            // This copies field by field; coreExecutionProgress must not be null.
            return new GlobalExecutionProgress(coreExecutionProgress.CurrentItem,
                coreExecutionProgress.TotalItems,
                coreExecutionProgress.CurrentStep,
                coreExecutionProgress.TotalSteps,
                coreExecutionProgress.ItemDescription,
                coreExecutionProgress.StepDescription);
        }

        /// <summary>
        /// Convert identity from web to core format
        /// </summary>
        /// <param name="webIdentity">The identity in web format.</param>
        private Identity ConvertIdentityParameter(AisIdentity webIdentity)
        {
            if(webIdentity == null)
            {
                return null;
            }

            // This follows the same rules as the Identity branch of ConvertParameter, but the
            // exceptions carry no parameter name because the identity here is the caller's, not a
            // report argument.
            if (webIdentity.ApplicationName == null || webIdentity.Name == null)
            {
                string message = "Invalid identity provider name <{0}, {1}>";
                message = string.Format(message, webIdentity.ApplicationName, webIdentity.Name);
                throw new ArgumentException(message);
            }

            IdentityProviderName identityProviderName = new IdentityProviderName(webIdentity.ApplicationName, webIdentity.Name);

            IIdentityProvider identityProvider = ((ICollaborationContext)CollaborationInfo.Context).GetIdentityProvider(identityProviderName);

            if (identityProvider == null)
            {
                string message = "Unknown identity provider name <{0}, {1}>";
                message = string.Format(message, webIdentity.ApplicationName, webIdentity.Name);
                throw new ArgumentException(message);

            }

            try
            {
                object identityValue = Convert.ChangeType(webIdentity.Value, identityProvider.IdentityValueType, CultureInfo.InvariantCulture);
                return new Identity(identityProvider, identityValue);
            }
            catch (Exception e)
            {
                string message = "Couldn't convert the given identity value '{0}' to the type expected by the identity provider ({1}).";
                message = string.Format(message, (string)webIdentity.Value, identityProvider.IdentityValueType);
                throw new ArgumentException(message, e);
            }
        }

        /// <summary>
        /// Returns the report instance for the given report name.
        /// </summary>
        /// <param name="reportName">The web report name.</param>
        /// <returns>The report instance. Cannot be null</returns>
        private ReportBase GetReportInstance(GlobalReportName reportName)
        {
            if (reportName == null)
            {
                throw new ArgumentNullException("reportName");
            }

            string reportCaption = reportName.ReportName;
            ReportBase reportInstance = GetReportInstance(reportCaption);

            if (reportInstance == null)
            {
                throw new ArgumentException("Can't get report instance.", "reportName");
            }

            return reportInstance;
        }

        /// <summary>
        /// Returns the report method.
        /// </summary>
        /// <param name="reportName">The web report name. Cannot be null.</param>
        /// <returns>The core report method.</returns>
        private IIntegrationMethodContext GetReportMethod(GlobalReportName reportName)
        {
            if (reportName == null)
            {
                throw new ArgumentNullException("reportName");
            }

            string applicationCaption = reportName.ReportName;
            string reportCaption = reportName.ReportName;

            if (applicationCaption == null)
            {
                throw new ArgumentNullException("reportName.ReportName");
            }

            if (reportCaption == null)
            {
                throw new ArgumentNullException("reportName.ReportName");
            }

            ReportBase reportInstance = GetReportInstance(applicationCaption);

            if (reportInstance == null)
            {
                throw new ArgumentException("Can't get report instance.", "reportName");
            }

            // The method is looked up by the report's name within the report instance's own
            // context, so each report is expected to have a method of the same name.
            IIntegrationMethodContext method = reportInstance.Context.IntegrationMethodContexts[reportCaption];

            if (method == null)
            {
                throw new ArgumentException("Can't get report method.", "reportName");
            }

            return method;
        }


        /// <summary>
        /// Returns the collaboration info.
        /// </summary>
        private CollaborationInfo CollaborationInfo
        {
            get
            {
                // This is read on every access, so each call sees the server's current
                // configuration and nothing is cached.
                return this.coreCollaborationServer.CollaborationInfo;
            }
        }


        /// <summary>
        /// Executes the given process asynchronously.
        /// </summary>
        /// <param name="processCaption">The process caption</param>
        /// <param name="coreIdentity">The identity of the user that is using the
        /// service.</param>
        /// <returns>The process id</returns>
        private GlobalProcessRunId ExecuteProcessAsynch(string processCaption, string methodName, Identity coreIdentity)
        {
            // Unknown processes and processes not exposed via web service produce the same
            // message, so callers cannot tell the two apart.
            if(!this.IsProcessExposedViaWebService(processCaption, methodName, coreIdentity))
            {
                string message = "No process named '{0}' exists";
                message = string.Format(message, processCaption);
                throw new ArgumentException(message);
            }
                        
            SpoolerProcessInfo coreProcessInfo;
            // A null identity selects the overload without an identity, so the process runs under
            // the service identity.
            if (null == coreIdentity)
            {
                coreProcessInfo = this.coreCollaborationServer.SpoolerServices.ExecuteProcessAsynch(processCaption, methodName);
            }
            else
            {
                coreProcessInfo = this.coreCollaborationServer.SpoolerServices.ExecuteProcessAsynch(processCaption, methodName, coreIdentity);
            }


            // If the spooler returns no process info, the caller receives null instead of a run
            // id.
            return ConvertProcessId(coreProcessInfo == null ? null : coreProcessInfo.ProcessId);
        }

        /// <summary>
        /// Executes the given process synchronously.
        /// </summary>
        /// <param name="processCaption">The process caption</param>
        /// <param name="coreIdentity">The identity of the user that is using the
        /// service.</param>
        /// <returns>The process id</returns>
        private GlobalProcessRunId ExecuteProcessSynch(string processCaption, string methodName, Identity coreIdentity)
        {
            if (!this.IsProcessExposedViaWebService(processCaption, methodName, coreIdentity))
            {
                string message = "No process named '{0}' exists";
                message = string.Format(message, processCaption);
                throw new ArgumentException(message);
            }

            SpoolerProcessInfo coreProcessInfo;
            // A null identity selects the overload without an identity, so the process runs under
            // the service identity.
            if (null == coreIdentity)
            {
                coreProcessInfo = this.coreCollaborationServer.SpoolerServices.ExecuteProcessSynch(processCaption, methodName);
            }
            else
            {
                coreProcessInfo = this.coreCollaborationServer.SpoolerServices.ExecuteProcessSynch(processCaption, methodName, coreIdentity);
            }

            // A synchronous run reports its failure through ExecutionException instead of
            // throwing, so it is rethrown here, wrapped with the process id.
            if (coreProcessInfo.ExecutionException != null)
            {
                throw this.HandleTargetProcessException(coreProcessInfo.ProcessId, coreProcessInfo.ExecutionException);
            }

            return ConvertProcessId(coreProcessInfo.ProcessId);
        }

        /// <summary>
        /// Returns the report instance for the given report name.
        /// </summary>
        /// <param name="reportCaption">The Name of the report.</param>
        /// <returns>The report instance</returns>
        private ReportBase GetReportInstance(string reportCaption)
        {
            // May return null for an unknown caption. Both callers check for this and throw
            // ArgumentException.
            ReportBase reportInstance = ((IReportInfoServices)this.coreCollaborationServer.ReportInfoServices).GetReportInstance(reportCaption);

            return reportInstance;
        }

        /// <summary>
        /// Handles a process exception.
        /// </summary>
        /// <param name="coreProcessId">The process id</param>
        /// <param name="exception">The information about the exception</param>
        private TargetProcessException HandleTargetProcessException(SpoolerProcessIdInfo coreProcessId, Exception exception)
        {
            // The hash id identifies the run in the message, so a caller can match the failure to
            // a prior state query.
            string message = string.Format("Executing the process with the process id '{0}' failed.", coreProcessId.HashId);

            // A non-serializable inner exception is wrapped so that the TargetProcessException can
            // still be serialized together with its cause.
            if (exception.GetType().IsSerializable)
            {
                return new TargetProcessException(coreProcessId, message, exception);
            }

            return new TargetProcessException(coreProcessId, message, new WrappedException(exception));
        }

        /// <summary>
        /// Checks if the given process is named by the given process method and if the given process is had been configured
        /// for exposure via web service.
        /// </summary>
        /// <param name="processCaption">The process caption</param>
        /// <param name="methodName">The method caption. If this is null or empty, then it is considered to be the default method</param>
        /// <param name="coreIdentity">The process execution identity</param>
        /// <returns>True if the process is configured for web service exposure and the method has been exposed by configuration</returns>
        private bool IsProcessExposedViaWebService(string processCaption, string methodName, Identity coreIdentity)
        {
            ProcessInfos coreProcessInfos = this.CollaborationInfo.ProcessInfos;
            ProcessInfo coreProcessInfo = coreProcessInfos[processCaption];

            // check if the process is named and if it has been configured for 
            // exposing via WebService
            if (coreProcessInfo == null)
            {
                return false;
            }
            if (coreProcessInfo.IntegrationMethodInfos == null || coreProcessInfo.IntegrationMethodInfos.Count <= 0)
            {
                return false;
            }

            // The method is looked up by the given name, which may be null for the default method.
            // Exposure is decided per method, not per process.
            ProcessIntegrationMethodInfo coreIntegrationMethodInfo = coreProcessInfo.IntegrationMethodInfos[methodName];
            if (coreIntegrationMethodInfo == null)
            {
                return false;
            }
            return coreIntegrationMethodInfo.ExposeViaWebService;
        }
    }
}
