/*
 * Typed context collection for queries over QueryInfos. Indexers cast base results with as,
 * yielding null for items that are not IQueryContext, and both GetEnumerator forms return a
 * QueryContextEnumerator built over the infos.
 */
using System.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class QueryContexts : ContextCollectionBase, 
		IQueryContexts
	{
		private QueryInfos queryInfos;

		public QueryContexts(QueryInfos queryInfos) : base (queryInfos)
		{
			this.queryInfos = queryInfos;
		}

		IQueryContext IQueryContexts.this[int index]
		{
			get{return this[index] as IQueryContext;}
		}

		IQueryContext IQueryContexts.this[string name]
		{
			get{return this[name] as IQueryContext;}
		}
		
		IQueryContextEnumerator IQueryContexts.GetEnumerator()
		{
			return new QueryContextEnumerator(queryInfos);
		}

		IEnumerator IEnumerable.GetEnumerator() 
		{
			return ((IQueryContexts)this).GetEnumerator();
		}

		
		
		// Strongly typed Query enumerator class
		public class QueryContextEnumerator : ContextCollectionBaseEnumerator, IQueryContextEnumerator
		{
			/// <summary>
			/// Internal, so code outside this assembly obtains enumerators only through
			/// GetEnumerator. Reset, Current and MoveNext all forward to the base enumerator.
			/// </summary>
			internal QueryContextEnumerator(QueryInfos queryInfos) : base(queryInfos)
			{}

			IQueryContext IQueryContextEnumerator.Current
			{
				get{return Current as IQueryContext;}
			}

			void IEnumerator.Reset()
			{
				Reset();
			}
			
			object IEnumerator.Current
			{
				get{return ((IQueryContextEnumerator)this).Current;}
			}

			bool IEnumerator.MoveNext() 
			{
				return MoveNext();
			}

		}
	}
}
