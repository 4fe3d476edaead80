/*
 * Presents the contexts built from a CorrelationInfos as ICorrelationContexts. Indexers forward to
 * ContextCollectionBase and cast results to ICorrelationContext with as, so entries of another
 * type read as null. Enumerators are created from the CorrelationInfos alone.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class CorrelationContexts : ContextCollectionBase, ICorrelationContexts
	{
		#region Constructors

		public CorrelationContexts(CorrelationInfos correlationInfos) : base(correlationInfos)
		{
			this.correlationInfos = correlationInfos;
		}

		#endregion

		#region Internal vars

		CorrelationInfos correlationInfos;

		#endregion

		#region ICorrelationContexts

		ICorrelationContext ICorrelationContexts.this[int index]
		{
			get { return this[index] as ICorrelationContext; }
		}

		ICorrelationContext ICorrelationContexts.this[string name]
		{
			get { return this[name] as ICorrelationContext; }
		}

		ICorrelationContextEnumerator ICorrelationContexts.GetEnumerator()
		{
			// Each call makes a new enumerator over the infos passed to the constructor.
			return new CorrelationContextEnumerator(correlationInfos);
		}

		#endregion

		#region IEnumerable

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((ICorrelationContexts)this).GetEnumerator();
		}
	
		#endregion
		#region Helper Class

		public class CorrelationContextEnumerator : ContextCollectionBase.ContextCollectionBaseEnumerator, ICorrelationContextEnumerator
		{
			/// <summary>
			/// Internal, so only code in this assembly can create the enumerator; outside callers
			/// get one through GetEnumerator.
			/// </summary>
			internal CorrelationContextEnumerator(CorrelationInfos correlationInfos) : base(correlationInfos)
			{
			}

			#region ICorrelationContextEnumerator

			ICorrelationContext ICorrelationContextEnumerator.Current 
			{ 
				get { return this.Current as ICorrelationContext; }
			}
		
			#endregion

			#region IEnumerator

			void IEnumerator.Reset()
			{
				this.Reset();
			}

			object IEnumerator.Current
			{
				// Reuses the typed Current, so both enumerator views return the same object.
				get { return ((ICorrelationContextEnumerator)this).Current; }
			}

			bool IEnumerator.MoveNext() 
			{
				return this.MoveNext();
			}
	
			#endregion
		}
		#endregion
	}
}
