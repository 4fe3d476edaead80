/*
 * Runtime context for a process integration method, adding process-specific settings to
 * IntegrationMethodContext. The constructor accepts only a ProcessIntegrationMethodInfo, which is
 * the type the getters expect when they cast the inherited integrationMethodInfo field.
 */
using System.Threading;
using System.Xml.Schema;
using LANSANIA.Server.Definition.Toolkit;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Server.Definition.Resources;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class ProcessIntegrationMethodContext : IntegrationMethodContext, 
		IProcessIntegrationMethodContext
	{
		public ProcessIntegrationMethodContext(ProcessIntegrationMethodInfo processIntegrationMethodInfo) : base (processIntegrationMethodInfo)
		{

		}

		public bool ExposeViaWebService
		{
			get{return ((ProcessIntegrationMethodInfo)integrationMethodInfo).ExposeViaWebService;}
		}

		public ApartmentState ExecutionApartmentState
		{
			get{return ((ProcessIntegrationMethodInfo)integrationMethodInfo).ExecutionApartmentState;}
		}

		#region Data Flow
		/// <summary>
		/// ExposeViaWebService reads a stored setting. This property and ExecutableViaSchedule are
		/// instead computed on each access by ProcessInfoHelper from the whole method info.
		/// </summary>
		public bool ExecutableViaWebService
		{
			get{return ProcessInfoHelper.IsExecutableViaWebService((ProcessIntegrationMethodInfo)integrationMethodInfo);}
		}

		public bool ExecutableViaSchedule
		{
			get{return ProcessInfoHelper.IsExecutableViaSchedule((ProcessIntegrationMethodInfo)integrationMethodInfo);}
		}
		#endregion
	}
}
