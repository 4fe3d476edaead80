using System;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Toolkit;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Core;
using LANSANIA.Server.Services.Common;

namespace LANSANIA.Server.Services
{
    /// <summary>
    /// This class provides mechanisms for manipulating process integration methods.
    /// </summary>
    public class ProcessIntegrationMethodInfoServices : IntegrationMethodInfoServices, IProcessIntegrationMethodInfoServices
    {
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="coreCollaborationServer">
        /// The context associated with this process integration method info services.
        /// </param>
        public ProcessIntegrationMethodInfoServices(CoreCollaborationServer coreCollaborationServer)
            : base(coreCollaborationServer)
        {
        }

        /// <summary>
        /// Updates the integration method with the same path/name as in the given
        /// <see cref="ProcessIntegrationMethodInfo"/> instance.
        /// </summary>
        /// <param name="processName">The parent process name.</param>
        /// <param name="updatedMethod">
        /// A <see cref="ProcessIntegrationMethodInfo"/> instance containing the updated
        /// integration method information.
        /// </param>
        /// <returns>
        /// The updated <see cref="ProcessIntegrationMethodInfo"/> instance.
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// Thrown if the integration method does not exist in this process.
        /// </exception>
        /// <exception cref="SynchronizationConflictException">
        /// Thrown if the integration method does exist,
        /// but typically has a different last modified timestamp.<br/>
        /// Callers must retry reading the method and process info, and retry the update operation.
        /// </exception>
        public ProcessIntegrationMethodInfo UpdateIntegrationMethod(string processName,
            ProcessIntegrationMethodInfo updatedMethod)
        {
            // The cast yields null when the named parent document is not a ProcessInfo, and that
            // null is then passed to the implementation unchanged.
            ProcessInfo processInfo = GetParentDocument(ComponentType.Process, processName) as ProcessInfo;
            return UpdateIntegrationMethodInfoImp(processInfo, updatedMethod);
        }

        /// <summary>
        /// Order matters: the concurrency check runs before any field is touched, so a conflicting
        /// update leaves the stored method untouched.
        /// </summary>
        protected ProcessIntegrationMethodInfo UpdateIntegrationMethodInfoImp(
            ProcessInfo processInfo, ProcessIntegrationMethodInfo updatedProcessMethod)
        {
            // The true argument is passed on every lookup here; the documented ArgumentException
            // for a method missing from this process is expected to come from this lookup.
            ProcessIntegrationMethodInfo processMethod =
                GetIntegrationMethod(processInfo, updatedProcessMethod.Name, true) as ProcessIntegrationMethodInfo;

            // Optimistic concurrency: the caller must send back the DateModified it read. Any
            // other value means someone saved in between, so the caller has to re-read and retry.
            if (processMethod.DateModified != updatedProcessMethod.DateModified)
            {
                throw new SynchronizationConflictException(updatedProcessMethod.DisplayName,
                    SynchronizationConflictType.MethodDateModified,
                    "The integration method '" + processMethod.Name + "' was already modified.");
            }
            // The timestamp is taken in UTC, and only after the conflict check, so a rejected
            // update never produces a new stamp.
            DateTime dateModified = DateTime.UtcNow;

            // ExposeViaWebService is always copied; the apartment-state and thread-safety pairs
            // below are copied only where the helper allows it, and otherwise keep their stored
            // values without any error.
            processMethod.ExposeViaWebService = updatedProcessMethod.ExposeViaWebService;
            if (ProcessInfoHelper.CanChangeApartmentState(processMethod))
            {
                // The value and its Setter field are copied together so the two never disagree.
                processMethod.ExecutionApartmentState = updatedProcessMethod.ExecutionApartmentState;
                processMethod.ExecutionApartmentStateSetter = updatedProcessMethod.ExecutionApartmentStateSetter;
            }
            if (ProcessInfoHelper.CanChangeThreadSafety(processMethod))
            {
                processMethod.IsThreadsafe = updatedProcessMethod.IsThreadsafe;
                processMethod.IsThreadsafeSetter = updatedProcessMethod.IsThreadsafeSetter;
            }

            // The new stamp is what the next caller must echo back, so it is set before saving.
            processMethod.DateModified = dateModified;

            // Save comes before ReloadInfos so the reload sees the persisted state. The returned
            // object is the stored instance itself, not a copy.
            coreCollaborationServer.Save();
            ReloadInfos(processInfo);
            return processMethod;
        }

        /// <summary>
        /// For a newly discovered method, the process-specific settings are taken straight from the
        /// assembly proxy after the base merge has filled in the common fields.
        /// </summary>
        protected override void MergeNewIntegrationMethodInfo(
            AssemblyComponentMethodProxy assemblyComponentMethodProxy,
            AssemblyComponentProxy assemblyComponentProxy, IntegrationMethodInfo integrationMethodInfo)
        {
            base.MergeNewIntegrationMethodInfo(assemblyComponentMethodProxy,
                assemblyComponentProxy, integrationMethodInfo);

            // A direct cast, so an IntegrationMethodInfo of any other type throws
            // InvalidCastException here.
            ProcessIntegrationMethodInfo processMethodInfo = (ProcessIntegrationMethodInfo)
                integrationMethodInfo;

            processMethodInfo.ExposeViaWebService = assemblyComponentMethodProxy.ExposeViaWebService;
            processMethodInfo.ExecutionApartmentState =
                assemblyComponentMethodProxy.ExecutionApartmentState;
            processMethodInfo.ExecutionApartmentStateSetter =
                assemblyComponentMethodProxy.ExecutionApartmentStateSetter;
            processMethodInfo.IsThreadsafe = assemblyComponentMethodProxy.IsThreadsafe;
            processMethodInfo.IsThreadsafeSetter = assemblyComponentMethodProxy.IsThreadsafeSetter;
        }

        /// <summary>
        /// Supplies the collection type the base class fills, so process methods end up in a
        /// ProcessIntegrationMethodInfos.
        /// </summary>
        protected override IntegrationMethodInfos CreateNewIntegrationMethodInfosInstance()
        {
            return new ProcessIntegrationMethodInfos();
        }
    }
}
