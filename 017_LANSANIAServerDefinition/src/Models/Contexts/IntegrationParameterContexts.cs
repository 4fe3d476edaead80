/*
 * Adapts integration-parameter infos to IIntegrationParameterContexts. Indexers and the
 * enumerator's Current use an as-cast to IIntegrationParameterContext, so unexpected item types
 * read as null. Both typed and untyped enumeration run through
 * IntegrationParameterContextEnumerator, which passes Reset and MoveNext straight to the base
 * enumerator without filtering.
 */
using System.Collections;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class IntegrationParameterContexts : ContextCollectionBase, IIntegrationParameterContexts
	{
		/// <summary>
		/// Kept so GetEnumerator can pass the same infos to a new enumerator.
		/// </summary>
		private IntegrationParameterInfos integrationParameterInfos;

		public IntegrationParameterContexts(IntegrationParameterInfos integrationParameterInfos) :
			base(integrationParameterInfos)
		{
			this.integrationParameterInfos = integrationParameterInfos;
		}

		#region IIntegrationParameterContexts Members

		IIntegrationParameterContext IIntegrationParameterContexts.this[int index]
		{
			get
			{
				return this[index] as IIntegrationParameterContext;
			}
		}

		IIntegrationParameterContext IIntegrationParameterContexts.this[string name]
		{
			get
			{
				return this[name] as IIntegrationParameterContext;
			}
		}


		IIntegrationParameterContextEnumerator IIntegrationParameterContexts.GetEnumerator()
		{
			// Each call returns a new enumerator, so separate loops do not share a position.
			return new IntegrationParameterContextEnumerator(integrationParameterInfos);
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Untyped foreach is sent through the typed enumerator, so both see the same items.
			return (this as IIntegrationParameterContexts).GetEnumerator();
		}

		#endregion

		public class IntegrationParameterContextEnumerator 
			: ContextCollectionBase.ContextCollectionBaseEnumerator, IIntegrationParameterContextEnumerator
		{
			internal IntegrationParameterContextEnumerator(IntegrationParameterInfos integrationParameterInfos)
				: base(integrationParameterInfos) {}

			#region IIntegrationParameterEnumerator Members

			IIntegrationParameterContext IIntegrationParameterContextEnumerator.Current
			{
				get
				{
					return base.Current as IIntegrationParameterContext;
				}
			}

			#endregion

			#region IEnumerator Members

			void System.Collections.IEnumerator.Reset()
			{
				base.Reset();
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					// Reuses the typed Current, keeping the cast in a single place.
					return (this as IIntegrationParameterContextEnumerator).Current;
				}
			}

			bool System.Collections.IEnumerator.MoveNext()
			{
				// No filtering here, unlike the flag-driven path in the integration-method
				// enumerator.
				return base.MoveNext();
			}

			#endregion
		}
	}

}
