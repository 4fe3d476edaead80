/*
 * Static checks that decide whether a process can be run by a spooler schedule or a web service,
 * and whether a method's apartment state and thread safety can be changed or supported. The
 * process-level checks find the integration method named Start and apply the method-level check to
 * it. The method-level checks go only by the parameter list. A method qualifies with no parameters
 * or with just a return value. For web service, apartment state and thread safety, a single real
 * parameter that accepts an Identity also qualifies. Apartment state and thread safety are locked
 * only when the component itself set them.
 */
using System;
using System.Reflection;

using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Web.WebService.Data;

namespace LANSANIA.Server.Definition.Toolkit
{
	/// <summary>
	/// This class provides all necessary informations about
	/// process components.
	/// </summary>
	public class ProcessInfoHelper
	{
		/// <summary>
		/// The private constructor prevents instances, so the members are used statically.
		/// </summary>
		private ProcessInfoHelper(){}

		/// <summary>
		/// Determines whether the specified process is executable
		/// via spooler schedule.
		/// </summary>
		public static bool IsExecutableViaSchedule(ProcessInfo processInfo)
		{
			// A null or empty method list means there is nothing to start.
			if(processInfo.IntegrationMethodInfos == null || processInfo.IntegrationMethodInfos.Count == 0)
			{
				return false;
			}

			for (int counter = 0; counter < processInfo.IntegrationMethodInfos.Count; counter++)
			{
				ProcessIntegrationMethodInfo integrationMethodInfo = processInfo.IntegrationMethodInfos[counter];
				// Only the first method named exactly Start counts, compared case-sensitively; a
				// process without one is not schedulable.
				if ( integrationMethodInfo.Name.Equals("Start"))
				{
					return IsExecutableViaSchedule(integrationMethodInfo);
				}
			}
			return false;

		}

		/// <summary>
		/// Determines whether the specified process integration
		/// method is executable via spooler schedule.
		/// </summary>
		public static bool IsExecutableViaSchedule(ProcessIntegrationMethodInfo processIntegrationMethodInfo)
		{
			if(processIntegrationMethodInfo == null)
			{
				return false;
			}

			// The parameter count includes the return value entry: 0 means a void method, and 1
			// with IsRetval means a result only. For example, a single ordinary parameter gives
			// false.
			if(processIntegrationMethodInfo.IntegrationParameterInfos.Count == 0)
			{
				// void callback method
				return true;
			}
			else if(processIntegrationMethodInfo.IntegrationParameterInfos.Count == 1 && processIntegrationMethodInfo.IntegrationParameterInfos[0].IsRetval == true)
			{
				// Result callback method
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Determines whether the specified process is executable
		/// via web service.
		/// </summary>
		public static bool IsExecutableViaWebService(ProcessInfo processInfo)
		{
			if(processInfo.IntegrationMethodInfos == null || processInfo.IntegrationMethodInfos.Count <= 0)
			{
				return false;
			}

			for (int counter = 0; counter < processInfo.IntegrationMethodInfos.Count; counter++)
			{
				ProcessIntegrationMethodInfo integrationMethodInfo = processInfo.IntegrationMethodInfos[counter];
				// Same Start lookup as in the schedule check.
				if ( integrationMethodInfo.Name.Equals("Start"))
				{
					return IsExecutableViaWebService(integrationMethodInfo);
				}
			}
			return false;

		}

		/// <summary>
		/// Determines whether the specified process integration
		/// method is executable via web service.
		/// </summary>
		public static bool IsExecutableViaWebService(ProcessIntegrationMethodInfo processIntegrationMethodInfo)
		{
			if(processIntegrationMethodInfo.IntegrationParameterInfos.Count == 0)
			{
				// void callback method
				return true;
			}
			else if(processIntegrationMethodInfo.IntegrationParameterInfos.Count == 1 && processIntegrationMethodInfo.IntegrationParameterInfos[0].IsRetval == true)
			{
				// Result callback method
				return true;
			}
			else if(processIntegrationMethodInfo.IntegrationParameterInfos.Count == 2)
			{
				// Identity
				Type type; 
				// Of the two entries, the first is checked unless it is the return value, in which
				// case the second is checked. For example, [retval, Identity] checks Identity,
				// while with two ordinary parameters only the first is checked.
				if(processIntegrationMethodInfo.IntegrationParameterInfos[0].IsRetval == false)
				{
					// The parameter type is resolved from its assembly-qualified name with
					// Type.GetType.
					type = Type.GetType(processIntegrationMethodInfo.IntegrationParameterInfos[0].TypeAssemblyQualifiedName);
				}
				else
				{
					type = Type.GetType(processIntegrationMethodInfo.IntegrationParameterInfos[1].TypeAssemblyQualifiedName);
				}

				Type identityType = typeof(LANSANIA.Adapter.Integration.Identity);
			
				if( type == identityType)
				{
					return true;
				}
				// True when the parameter type is Identity or a base class or interface of it, so
				// an Identity can be passed in; for example, a string parameter gives false.
				return type.IsAssignableFrom(identityType);
			}
			else
			{
				return false;
			}
		}

        /// <summary>
        /// Determines whether the apartment state of the specified process integration
        /// method can be changed.
        /// </summary>
        public static bool CanChangeApartmentState(ProcessIntegrationMethodInfo processIntegrationMethodInfo)
        {
            // Only a value set by the component itself locks the apartment state; any other
            // SettingSource allows a change.
            return (processIntegrationMethodInfo.ExecutionApartmentStateSetter != SettingSource.Component);
        }

        /// <summary>
        /// Determines whether the thread safety of the specified process integration
        /// method can be changed.
        /// </summary>
        public static bool CanChangeThreadSafety(ProcessIntegrationMethodInfo processIntegrationMethodInfo)
        {
            // The same rule for thread safety, based on IsThreadsafeSetter.
            return (processIntegrationMethodInfo.IsThreadsafeSetter != SettingSource.Component);
        }

        /// <summary>
        /// Determines whether the specified process integration
        /// method can support apartment state.
        /// </summary>
        public static bool SupportApartmentState(ProcessIntegrationMethodInfo processIntegrationMethodInfo)
        {
            // Applies the same parameter rules as IsExecutableViaWebService, including the
            // Identity case.
            if (processIntegrationMethodInfo.IntegrationParameterInfos.Count == 0)
            {
                // void callback method
                return true;
            }

            else if (processIntegrationMethodInfo.IntegrationParameterInfos.Count == 1 && processIntegrationMethodInfo.IntegrationParameterInfos[0].IsRetval == true)
            {
                // Result callback method
                return true;
            }
            else if (processIntegrationMethodInfo.IntegrationParameterInfos.Count == 2)
            {
                // Identity
                Type type;
                if (processIntegrationMethodInfo.IntegrationParameterInfos[0].IsRetval == false)
                {
                    type = Type.GetType(processIntegrationMethodInfo.IntegrationParameterInfos[0].TypeAssemblyQualifiedName);
                }
                else
                {
                    type = Type.GetType(processIntegrationMethodInfo.IntegrationParameterInfos[1].TypeAssemblyQualifiedName);
                }

                Type identityType = typeof(LANSANIA.Adapter.Integration.Identity);

                if (type == identityType)
                {
                    return true;
                }
                return type.IsAssignableFrom(identityType);
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Applies the same parameter rules again for thread safety; a method with three or more
        /// entries gives false.
        /// </summary>
        public static bool SupportThreadSafety(ProcessIntegrationMethodInfo processIntegrationMethodInfo)
        {
            if (processIntegrationMethodInfo.IntegrationParameterInfos.Count == 0)
            {
                // void callback method
                return true;
            }

            else if (processIntegrationMethodInfo.IntegrationParameterInfos.Count == 1 && processIntegrationMethodInfo.IntegrationParameterInfos[0].IsRetval == true)
            {
                // Result callback method
                return true;
            }
            else if (processIntegrationMethodInfo.IntegrationParameterInfos.Count == 2)
            {
                // Identity
                Type type;
                if (processIntegrationMethodInfo.IntegrationParameterInfos[0].IsRetval == false)
                {
                    type = Type.GetType(processIntegrationMethodInfo.IntegrationParameterInfos[0].TypeAssemblyQualifiedName);
                }
                else
                {
                    type = Type.GetType(processIntegrationMethodInfo.IntegrationParameterInfos[1].TypeAssemblyQualifiedName);
                }

                Type identityType = typeof(LANSANIA.Adapter.Integration.Identity);

                if (type == identityType)
                {
                    return true;
                }
                return type.IsAssignableFrom(identityType);
            }
            else
            {
                return false;
            }

        }

	}
}
