using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all query components: their integration methods return an iterator
	/// over identities of an entity or association.
	/// </summary>
	public abstract class QueryBase : MethodComponentBase
	{
		/// <summary>
		/// Instantiates the query.
		/// </summary>
		/// <param name="parent">The entity or association, which is the parent of the query.</param>
		protected QueryBase(PersistentComponentBase parent)
			: base(parent)
		{}

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		public new IQueryContext Context
		{
			get
			{
				return base.Context as IQueryContext;
			}
		}

		/// <summary>
		/// The entity or association, which is the parent of the query.
		/// </summary>
		public new PersistentComponentBase Parent
		{
			get
			{
				return base.Parent as PersistentComponentBase;
			}
		}

		/// <summary>
		/// Runs a query method.
		/// </summary>
		/// <param name="queryName">The name of the integration method.</param>
		/// <param name="parameters">The arguments of the query.</param>
		/// <returns>The iterator over the result.</returns>
		public virtual IteratorBase Execute(string queryName, params object[] parameters)
		{
			return Invoke(queryName, parameters) as IteratorBase;
		}
	}
}
