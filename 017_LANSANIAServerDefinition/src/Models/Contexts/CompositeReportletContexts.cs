/*
 * Typed context collection for composite reportlets over CompositeReportletInfos. Indexers cast
 * base results with as, giving null for items that are not ICompositeReportletContext. Both
 * GetEnumerator forms return a CompositeReportletContextEnumerator over the infos, so foreach
 * walks the same sequence whether it is called through the interface or through IEnumerable.
 */
using System.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class CompositeReportletContexts : ContextCollectionBase, 
		ICompositeReportletContexts
	{
		private CompositeReportletInfos compositeReportletInfos;

		public CompositeReportletContexts(CompositeReportletInfos compositeReportletInfos) : base (compositeReportletInfos)
		{
			this.compositeReportletInfos = compositeReportletInfos;
		}

		ICompositeReportletContext ICompositeReportletContexts.this[int index]
		{
			get{return this[index] as ICompositeReportletContext;}
		}

		ICompositeReportletContext ICompositeReportletContexts.this[string name]
		{
			get{return this[name] as ICompositeReportletContext;}
		}
		
		ICompositeReportletContextEnumerator ICompositeReportletContexts.GetEnumerator()
		{
			return new CompositeReportletContextEnumerator(compositeReportletInfos);
		}

		IEnumerator IEnumerable.GetEnumerator() 
		{
			return ((ICompositeReportletContexts)this).GetEnumerator();
		}

		
		// Strongly typed Reportlet enumerator class
		public class CompositeReportletContextEnumerator : ContextCollectionBaseEnumerator, ICompositeReportletContextEnumerator
		{
			/// <summary>
			/// Internal, so code outside this assembly obtains enumerators only through
			/// GetEnumerator.
			/// </summary>
			internal CompositeReportletContextEnumerator(CompositeReportletInfos compositeReportletInfos) : base(compositeReportletInfos)
			{}

			ICompositeReportletContext ICompositeReportletContextEnumerator.Current
			{
				get{return Current as ICompositeReportletContext;}
			}

			void IEnumerator.Reset()
			{
				Reset();
			}
			
			/// <summary>
			/// The non-generic Current defers to the typed Current, so both views cast in the same
			/// way.
			/// </summary>
			object IEnumerator.Current
			{
				get{return ((ICompositeReportletContextEnumerator)this).Current;}
			}

			bool IEnumerator.MoveNext() 
			{
				return MoveNext();
			}

		}
	}
}
