/*
 * Exposes an association's journals, queries and services to runtime code in two forms, as
 * component collections and as context collections. Each getter reads the matching info collection
 * of the AssociationInfo again, so nothing is cached here. The as casts give null when a
 * collection does not implement the expected interface.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	/// <summary>
	/// Runtime view of an association, over the same info collections as its components.
	/// </summary>
	public class AssociationContext : ContextBase, IAssociationContext
	{
		private AssociationInfo associationInfo;

		public AssociationContext(AssociationInfo associationInfo) : base (associationInfo)
		{
			this.associationInfo = associationInfo;
		}

		public IJournals Journals
		{
			get{return associationInfo.JournalInfos.ComponentCollection as IJournals;}
		}

		public IQueries Queries
		{
			get{return associationInfo.QueryInfos.ComponentCollection as IQueries;}
		}

		public IServices Services
		{
			get{return associationInfo.ServiceInfos.ComponentCollection as IServices;}
		}

		public IJournalContexts JournalContexts
		{
			get{return associationInfo.JournalInfos.ContextCollection as IJournalContexts;}
		}

		public IQueryContexts QueryContexts
		{
			get{return associationInfo.QueryInfos.ContextCollection as IQueryContexts;}
		}

		public IServiceContexts ServiceContexts
		{
			get{return associationInfo.ServiceInfos.ContextCollection as IServiceContexts;}
		}

		/// <summary>
		/// The association sits in the AssociationInfos of an EntityInfo.
		/// </summary>
		public IEntityContext EntityContext
		{
			// Climbs two parents, first the AssociationInfos collection and then its owner. If
			// that owner is not an EntityInfo, the as cast gives null and reading Context throws
			// NullReferenceException.
			get	{return (associationInfo.GetParent().GetParent() as EntityInfo).Context as IEntityContext;}
		}
	}
}
