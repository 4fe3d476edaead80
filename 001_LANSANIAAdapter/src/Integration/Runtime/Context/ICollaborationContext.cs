/*
 * Top-level context over all components. Besides IContext's logging and notification, it gives the
 * extension path and web service root URL, and for each component kind both the component
 * collection and that kind's context collection. Its methods find an identity provider by name,
 * the relations between a source and a target identity, and log entries.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Logging;
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface ICollaborationContext : IContext
	{
		#region Properties

		string ExtensionPath { get; }
		string WebServiceRootUrl { get; }
		IApplications Applications { get; }
		ICompositeReportlets CompositeReportlets { get; }
		IReports Reports { get; }
		IProcesses Processes { get; }
		ISchedules Schedules { get; }
		ITransformations Transformations { get; }
		ICorrelations Correlations { get; }
		ICorrelationStores CorrelationStores { get; }
		ISyncLogs SyncLogs { get; }
		ISyncLogStores SyncLogStores { get; }
		IFunctoids Functoids { get; }
		/// <summary>
		/// The context collections from here on mirror the component collections above, one context
		/// collection per component kind.
		/// </summary>
		IApplicationContexts ApplicationContexts { get; }
		ICompositeReportletContexts CompositeReportletContexts { get; }
		IReportContexts ReportContexts { get; }
		IProcessContexts ProcessContexts { get; }
		IScheduleContexts ScheduleContexts { get; }
		ITransformationContexts TransformationContexts { get; }
		ICorrelationContexts CorrelationContexts { get; }
		ICorrelationStoreContexts CorrelationStoreContexts { get; }
		ISyncLogContexts SyncLogContexts { get; }
		ISyncLogStoreContexts SyncLogStoreContexts { get; }
		IFunctoidContexts FunctoidContexts { get; }

		#endregion

		#region Methods
		/// <summary>
		/// Identity providers are looked up by IdentityProviderName, the same type
		/// IIdentityProvider reports as its own name.
		/// </summary>
		IIdentityProvider GetIdentityProvider(IdentityProviderName identityProviderName);
		IRelations GetRelations(Identity sourceIdentity, Identity targetIdentity);
		/// <summary>
		/// The four overloads select log entries by filter conditions, by process id alone, or by
		/// process id plus one ConditionType with one or two condition values.
		/// </summary>
		ILogEntriesEnumerator GetLogEntries(params FilterCondition[] filterConditions);
		ILogEntriesEnumerator GetLogEntries(string processId);
		ILogEntriesEnumerator GetLogEntries(string processId, ConditionType conditionType, object conditionValue);
		ILogEntriesEnumerator GetLogEntries(string processId, ConditionType conditionType, object conditionValue1, object conditionValue2);
		#endregion
	}
}
