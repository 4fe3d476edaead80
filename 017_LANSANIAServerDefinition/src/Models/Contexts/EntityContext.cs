/*
 * Runtime view of one entity definition. Scalar properties read straight from the EntityInfo. Each
 * collection property returns the ComponentCollection or ContextCollection of one of the entity's
 * info collections, cast with as, so a mismatched type gives null instead of throwing.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class EntityContext : ContextBase, 
		IEntityContext, IPersistentComponentContext
	{
		private EntityInfo entityInfo;

		public EntityContext(EntityInfo entityInfo) : base (entityInfo)
		{
			this.entityInfo = entityInfo;
		}

		public bool IsIdentityProvider
		{
			get{return entityInfo.IsIdentityProvider;}
		}

		public string IdentityProviderName
		{
			get{return entityInfo.IdentityProviderName;}
		}

		/// <summary>
		/// The component properties here and the context properties below read the same five info
		/// collections; they differ only in which view of each collection they return.
		/// </summary>
		public IJournals Journals
		{
			get{return entityInfo.JournalInfos.ComponentCollection as IJournals;}
		}

		public IQueries Queries
		{
			get{return entityInfo.QueryInfos.ComponentCollection as IQueries;}
		}

		public IReportlets Reportlets
		{
			get{return entityInfo.ReportletInfos.ComponentCollection as IReportlets;}
		}

		public IServices Services
		{
			get{return entityInfo.ServiceInfos.ComponentCollection as IServices;}
		}

		public IAssociations Associations
		{
			get{return entityInfo.AssociationInfos.ComponentCollection as IAssociations;}
		}

		public IJournalContexts JournalContexts
		{
			get{return entityInfo.JournalInfos.ContextCollection as IJournalContexts;}
		}

		public IQueryContexts QueryContexts
		{
			get{return entityInfo.QueryInfos.ContextCollection as IQueryContexts;}
		}

		public IReportletContexts ReportletContexts
		{
			get{return entityInfo.ReportletInfos.ContextCollection as IReportletContexts;}
		}

		public IServiceContexts ServiceContexts
		{
			get{return entityInfo.ServiceInfos.ContextCollection as IServiceContexts;}
		}

		public IAssociationContexts AssociationContexts
		{
			get{return entityInfo.AssociationInfos.ContextCollection as IAssociationContexts;}
		}

		public IApplicationContext ApplicationContext
		{
			// Expects the entity to sit two levels below an ApplicationInfo. Any other grandparent
			// makes the as-cast null, and the Context access then throws NullReferenceException.
			get	{return (entityInfo.GetParent().GetParent() as ApplicationInfo).Context as IApplicationContext;}
		}	
	}
}
