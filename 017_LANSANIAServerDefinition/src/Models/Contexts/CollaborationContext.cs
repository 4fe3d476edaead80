/*
 * Exposes a collaboration info object through ICollaborationContext. Most scalar settings are
 * passed straight through from the wrapped info. For each kind of component, the info's collection
 * supplies two views: the component collection and the context collection, each cast with as to
 * its interface. Log-entry queries build FilterCondition arrays and hand them to the info's
 * service. Identity-provider lookup scans one application's entities, associations and identities
 * in turn. Relation lookup gathers every correlation and association that implements IRelation and
 * matches the requested source and target providers.
 */
using System;
using System.IO;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Adapter.Integration.Logging;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class CollaborationContext : ContextBase, ICollaborationContext
	{
		private CollaborationInfo collaborationInfo;

		public CollaborationContext(CollaborationInfo collaborationInfo) : base(collaborationInfo)
		{
			this.collaborationInfo = collaborationInfo;
		}

		#region ICollaborationInfo Members
 

		public string Version
		{
			get
			{
				return collaborationInfo.Version;
			}
		}

		public string RootPath
		{
			get
			{
				return collaborationInfo.RootPath;
			}
		}

		public string LogFile
		{
			get
			{
				return collaborationInfo.LogFile;
			}
		}

		public string HistoryFile
		{
			get
			{
				return collaborationInfo.HistoryFile;
			}
		}

		public string AdminPassword
		{
			get
			{
				return collaborationInfo.AdminPassword;
			}
		}

		public string UserPassword
		{
			get
			{
				return collaborationInfo.UserPassword;
			}
		}

		public DateTime ExpirationDate
		{
			get
			{
				return collaborationInfo.ExpirationDate;
			}
		}

		public string NotificationOriginator
		{
			get
			{
				return collaborationInfo.NotificationOriginator;
			}
		}

		public string SmtpServer
		{
			get
			{
				return collaborationInfo.SmtpServer;
			}
		}

		public string Email
		{
			get
			{
				return collaborationInfo.Email;
			}
		}

		public int State
		{
			get
			{
				return collaborationInfo.State;
			}
		}

		public int HistoryEntries
		{
			get
			{
				return collaborationInfo.HistoryEntries;
			}
		}

		public int EventlogEntries
		{
			get
			{
				return collaborationInfo.EventlogEntries;
			}
		}

		public string ExtensionPath
		{
			get
			{
				// Derived rather than stored: a RootPath of C:\Root gives C:\Root\Extensions.
				// Path.Combine throws if RootPath is null.
				return Path.Combine(collaborationInfo.RootPath, "Extensions");
			}
		}

		public string WebServiceRootUrl
		{
			get
			{
				return collaborationInfo.WebServiceRootUrl;
			}
		}

		#endregion

		#region ICollaborationComponentCollection Members

		public IApplications Applications
		{
			get
			{
				// Each component property reads the matching info collection. If that collection
				// is null, a NullReferenceException is thrown. If its ComponentCollection is not
				// of the interface type, the result is null.
				return collaborationInfo.ApplicationInfos.ComponentCollection as IApplications;
			}
		}

		public ICompositeReportlets CompositeReportlets
		{
			get
			{
				return collaborationInfo.CompositeReportletInfos.ComponentCollection as ICompositeReportlets;
			}
		}

		public IReports Reports
		{
			get
			{
				return collaborationInfo.ReportInfos.ComponentCollection as IReports;
			}
		}

		public IProcesses Processes
		{
			get
			{
				return collaborationInfo.ProcessInfos.ComponentCollection as IProcesses;
			}
		}

		public ITransformations Transformations
		{
			get
			{
				return collaborationInfo.TransformationInfos.ComponentCollection as ITransformations;
			}
		}

		public ICorrelations Correlations
		{
			get
			{
				return collaborationInfo.CorrelationInfos.ComponentCollection as ICorrelations;
			}
		}

		public ICorrelationStores CorrelationStores
		{
			get
			{
				return collaborationInfo.CorrelationStoreInfos.ComponentCollection as ICorrelationStores;
			}
		}

		public ISyncLogs SyncLogs
		{
			get
			{
				return collaborationInfo.SyncLogInfos.ComponentCollection as ISyncLogs;
			}
		}

		public ISyncLogStores SyncLogStores
		{
			get
			{
				return collaborationInfo.SyncLogStoreInfos.ComponentCollection as ISyncLogStores;
			}
		}

		public ISchedules Schedules
		{
			get
			{
				return collaborationInfo.ScheduleInfos.ComponentCollection as ISchedules;
			}
		}

		public IFunctoids Functoids
		{
			get
			{
				return collaborationInfo.FunctoidInfos.ComponentCollection as IFunctoids;
			}
		}

		#endregion

		#region ICollaborationContextCollection Members

		public IApplicationContexts ApplicationContexts
		{
			get
			{
				// The context properties mirror the component ones but read ContextCollection from
				// the same info collections.
				return collaborationInfo.ApplicationInfos.ContextCollection as IApplicationContexts;
			}
		}

		public ICompositeReportletContexts CompositeReportletContexts
		{
			get
			{
				return collaborationInfo.CompositeReportletInfos.ContextCollection as ICompositeReportletContexts;
			}
		}

		public IReportContexts ReportContexts
		{
			get
			{
				return collaborationInfo.ReportInfos.ContextCollection as IReportContexts;
			}
		}

		public IProcessContexts ProcessContexts
		{
			get
			{
				return collaborationInfo.ProcessInfos.ContextCollection as IProcessContexts;
			}
		}

		public ITransformationContexts TransformationContexts
		{
			get
			{
				return collaborationInfo.TransformationInfos.ContextCollection as ITransformationContexts;
			}
		}

		public ICorrelationContexts CorrelationContexts
		{
			get
			{
				return collaborationInfo.CorrelationInfos.ContextCollection as ICorrelationContexts;
			}
		}


		public ICorrelationStoreContexts CorrelationStoreContexts
		{
			get
			{
				return collaborationInfo.CorrelationStoreInfos.ContextCollection as ICorrelationStoreContexts;
			}
		}

		public ISyncLogContexts SyncLogContexts
		{
			get
			{
				return collaborationInfo.SyncLogInfos.ContextCollection as ISyncLogContexts;
			}
		}

		public ISyncLogStoreContexts SyncLogStoreContexts
		{
			get
			{
				return collaborationInfo.SyncLogStoreInfos.ContextCollection as ISyncLogStoreContexts;
			}
		}

		public IScheduleContexts ScheduleContexts
		{
			get
			{
				return collaborationInfo.ScheduleInfos.ContextCollection as IScheduleContexts;
			}
		}

		public IFunctoidContexts FunctoidContexts
		{
			get
			{
				return collaborationInfo.FunctoidInfos.ContextCollection as IFunctoidContexts;
			}
		}

		#endregion

		#region ICollaborationInfoServices Members

		public ILogEntriesEnumerator GetLogEntries(params FilterCondition[] filterConditions)
		{
			// The service is cast with as. If it does not implement ICollaborationInfoServices,
			// the cast gives null and this call throws a NullReferenceException. The same holds
			// for every GetLogEntries overload.
			return (collaborationInfo.Service as LANSANIA.Server.Definition.Services.ICollaborationInfoServices).GetLogEntries(filterConditions);
		}

		public ILogEntriesEnumerator GetLogEntries(string processId)
		{
			// Narrows the query to one process by turning the id into an EQProcessId condition.
			FilterCondition filterCondition = new FilterCondition(ConditionType.EQProcessId, processId);
			return (collaborationInfo.Service as LANSANIA.Server.Definition.Services.ICollaborationInfoServices).GetLogEntries(filterCondition);
		}


		public ILogEntriesEnumerator GetLogEntries(string processId, ConditionType conditionType, object conditionValue)
		{
			// The process-id condition always takes slot 0, and the caller's condition takes slot
			// 1.
			FilterCondition[] filterConditions = new FilterCondition[2];
			filterConditions[0] = new FilterCondition(ConditionType.EQProcessId, processId);
			filterConditions[1] = new FilterCondition(conditionType, conditionValue);
			return (collaborationInfo.Service as LANSANIA.Server.Definition.Services.ICollaborationInfoServices).GetLogEntries(filterConditions);
		}

		public ILogEntriesEnumerator GetLogEntries(string processId, ConditionType conditionType, object conditionValue1, object conditionValue2)
		{
			FilterCondition[] filterConditions = new FilterCondition[2];
			filterConditions[0] = new FilterCondition(ConditionType.EQProcessId, processId);
			// Uses the two-value FilterCondition constructor, so the extra condition carries a
			// pair of values.
			filterConditions[1] = new FilterCondition(conditionType, conditionValue1, conditionValue2);
			return (collaborationInfo.Service as LANSANIA.Server.Definition.Services.ICollaborationInfoServices).GetLogEntries(filterConditions);
		}


		/// <summary>
		/// Gets a particular identity provider
		/// </summary>
		public IIdentityProvider GetIdentityProvider(IdentityProviderName identityProviderName)
		{
			if (null == identityProviderName)
			{
				throw new ArgumentNullException("identityProviderName");
			}

			// Looks up the application named inside the provider name. The search covers that
			// application alone.
			ApplicationInfo applicationInfo = collaborationInfo.ApplicationInfos[identityProviderName.ApplicationName];

			// When the application is unknown, the result is null rather than an exception.
			if (applicationInfo == null) 
			{
				return null;
			}

			// Search order is fixed and the first hit wins. Each entity is checked, then that
			// entity's associations, and only after all entities come the identity infos.
			foreach (EntityInfo entityInfo in applicationInfo.EntityInfos)
			{
				// Entities without a provider name are skipped; their associations are still
				// searched.
				if (!string.IsNullOrEmpty(entityInfo.IdentityProviderName))
				{
					// A candidate needs three things: its IsIdentityProvider flag set, a stored
					// name that parses to a value equal to the requested one, and a non-null
					// Reference. A match whose Reference does not implement IIdentityProvider
					// returns null at once, and the search stops there.
					if (entityInfo.IsIdentityProvider && identityProviderName.Equals(IdentityProviderName.Parse(entityInfo.IdentityProviderName)) && null != entityInfo.Reference)
					{
						return entityInfo.Reference as IIdentityProvider;
					}
				}

				foreach (AssociationInfo association in entityInfo.AssociationInfos)
				{
					if (!string.IsNullOrEmpty(association.IdentityProviderName) && association.IsIdentityProvider && identityProviderName.Equals(IdentityProviderName.Parse(association.IdentityProviderName)) && null != association.Reference)
					{ 
						return association.Reference as IIdentityProvider;
					}
				}

			}

			// Identities are reached only when no entity or association matched. They use the same
			// three-part test.
			foreach (IdentityInfo identityInfo in applicationInfo.IdentityInfos)
			{
				if (identityInfo.IsIdentityProvider && !string.IsNullOrEmpty(identityInfo.IdentityProviderName) && identityProviderName.Equals(IdentityProviderName.Parse(identityInfo.IdentityProviderName)) && null != identityInfo.Reference)
				{
					return identityInfo.Reference as IIdentityProvider;
				}
			}

			// Nothing matched in the application.
			return null;			
		}

		/// <summary>
		/// Gets a relation collection
		/// </summary>
		public IRelations GetRelations(Identity sourceIdentity, Identity targetIdentity)
		{
			// Results are collected in a fresh collection on every call. Correlations come first,
			// then associations in application and entity order.
			Models.Collections.Relations relations = new Models.Collections.Relations();

			IRelation relation;

			// Correlations that do not implement IRelation are skipped. A null Correlations
			// collection would make the foreach throw.
			foreach (CorrelationBase correlation in Correlations) 
			{
				relation = correlation as IRelation;

				if ((null != relation) && CheckIdentityProvider(relation, sourceIdentity, targetIdentity))
				{
					relations.Add(relation);
				}
			}

			// Walks applications, then their entities, then each entity's associations. Every
			// IRelation among those associations is tested against the same filter.
			foreach (AdapterBase application in Applications)
			{
				foreach (EntityBase entity in application.Entities)
				{
					foreach (AssociationBase association in entity.Associations)
					{
						relation = association as IRelation;

						if ((null != relation) && CheckIdentityProvider(relation, sourceIdentity, targetIdentity))
						{
							relations.Add(relation);
						}
					}
				}
			}

			return relations;
		}

		/// <summary>
		/// A null identity means that side is not filtered. For example, with sourceIdentity null
		/// and targetIdentity set, only the target providers are compared. With both null, every
		/// relation passes.
		/// </summary>
		private bool CheckIdentityProvider(IRelation relation, Identity sourceIdentity, Identity targetIdentity)
		{
			// Starts true so each non-null identity can only narrow the result through the &=
			// steps below.
			bool check = true;

			if ((null != sourceIdentity))
			{
				// object.Equals treats two null providers as equal, so a null relation provider
				// matches an identity whose Provider is null.
				check &= object.Equals(relation.SourceIdentityProvider, sourceIdentity.Provider);
			}

			if ((null != targetIdentity))
			{
				check &= object.Equals(relation.TargetIdentityProvider, targetIdentity.Provider);
			}

			return check;
		}


		#endregion
	}
}
