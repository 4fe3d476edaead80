/*
 * Declares the central contract for a collaboration: start, suspend, resume and stop with a
 * readable ExecutionState, a spooler history that can be read and cleared, one get-only property
 * per kind of info service, and component configuration reached by path. Callers get to every
 * per-kind service through this one object. None of those services can be replaced through the
 * interface, because each property has a getter only. Configuration is exchanged as plain strings
 * keyed by component path.
 */
namespace LANSANIA.Server.Definition.Services.Common
{
    using LANSANIA.Server.Definition.Models.SpoolerSource;

    public interface ICollaborationService
    {
        /// <summary>
        /// The interface sets no order among these four calls, so any ordering rule lives in
        /// implementations; ExecutionState is the only member here that lets a caller see the
        /// current state.
        /// </summary>
        void Start();
        void Suspend();
        void Resume();
        void Stop();
        ExecutionState ExecutionState { get; }

        /// <summary>
        /// The history comes back as a SpoolerUnitInfos collection; ClearSpoolerHistory takes no
        /// filter, so it has no narrower form.
        /// </summary>
        SpoolerUnitInfos GetSpoolerHistory();
        void ClearSpoolerHistory();

        /// <summary>
        /// Every service family is exposed the same way, as a get-only property.
        /// </summary>
        IComponentServices ComponentServices { get; }
        ICollaborationInfoServices CollaborationInfoServices { get; }
        IApplicationInfoServices ApplicationInfoServices { get; }
        IIdentityInfoServices IdentityInfoServices { get; }
        IEntityInfoServices EntityInfoServices { get; }
        IAssociationInfoServices AssociationInfoServices { get; }
        IJournalInfoServices JournalInfoServices { get; }
        IQueryInfoServices QueryInfoServices { get; }
        IReportletInfoServices ReportletInfoServices { get; }
        IServiceInfoServices ServiceInfoServices { get; }
        IIntegrationMethodInfoServices IntegrationMethodInfoServices { get; }
        IProcessIntegrationMethodInfoServices ProcessIntegrationMethodInfoServices { get; }
        ICorrelationInfoServices CorrelationInfoServices { get; }
        ICorrelationStoreInfoServices CorrelationStoreInfoServices { get; }
        ICorrelationDataServices CorrelationDataServices { get; }
        ICompositeReportletInfoServices CompositeReportletInfoServices { get; }
        IReportInfoServices ReportInfoServices { get; }
        IProcessInfoServices ProcessInfoServices { get; }
        ITransformationInfoServices TransformationInfoServices { get; }
        IScheduleInfoServices ScheduleInfoServices { get; }
        ISyncLogInfoServices SyncLogInfoServices { get; }
        ISyncLogStoreInfoServices SyncLogStoreInfoServices { get; }
        ISyncLogDataServices SyncLogDataServices { get; }
        IFunctoidInfoServices FunctoidInfoServices { get ; }
        IWebServices WebServices { get; }
        IWebServerServices WebServerServices { get; }
        ISpoolerServices SpoolerServices { get; }

        /// <summary>
        /// The address is given as a plain string, not as a typed URI.
        /// </summary>
        string CollaborationConfigServicesUrl { get; }

        /// <summary>
        /// All three calls are keyed by the same targetComponentPath; HasComponentConfiguration
        /// returns a bool, so a caller can check before calling Get.
        /// </summary>
        string GetComponentConfiguration(string targetComponentPath);
        void SetComponentConfiguration(string targetComponentPath, string configuration);
        bool HasComponentConfiguration(string targetComponentPath);
    }
}
