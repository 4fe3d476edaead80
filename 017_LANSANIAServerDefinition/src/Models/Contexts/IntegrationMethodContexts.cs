/*
 * Adapts integration-method infos to IIntegrationMethodContexts. Indexers cast the base items to
 * IIntegrationMethodContext with as. Enumeration uses IntegrationMethodContextEnumerator, which
 * either passes through the base walk or, when its flag is set, skips methods whose
 * parameter-context count is not exactly one. The interface GetEnumerator always builds the
 * enumerator without that filter.
 */
using System.Collections;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class IntegrationMethodContexts : ContextCollectionBase, IIntegrationMethodContexts
	{
		/// <summary>
		/// Kept so GetEnumerator can build an enumerator over the same infos the base collection
		/// wraps.
		/// </summary>
		private IntegrationMethodInfos integrationMethodInfos;

		public IntegrationMethodContexts(IntegrationMethodInfos integrationMethodInfos) :
			base(integrationMethodInfos)
		{
			this.integrationMethodInfos = integrationMethodInfos;
		}


		#region IIntegrationMethodContexts Members

		IIntegrationMethodContext IIntegrationMethodContexts.this[int index]
		{
			get
			{
				return this[index] as IIntegrationMethodContext;
			}
		}

		IIntegrationMethodContext IIntegrationMethodContexts.this[string name]
		{
			get
			{
				return this[name] as IIntegrationMethodContext;
			}
		}


		IIntegrationMethodContextEnumerator IIntegrationMethodContexts.GetEnumerator()
		{
			// Uses the single-argument constructor, so parameterless stays false and every method
			// is yielded.
			return new IntegrationMethodContextEnumerator(integrationMethodInfos);
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return (this as IIntegrationMethodContexts).GetEnumerator();
		}

		#endregion

		public class IntegrationMethodContextEnumerator 
			: ContextCollectionBase.ContextCollectionBaseEnumerator, IIntegrationMethodContextEnumerator
		{
			/// <summary>
			/// When true, MoveNext keeps only methods with exactly one parameter context. It can be
			/// set only through the internal two-argument constructor.
			/// </summary>
			private bool parameterless = false;

			internal IntegrationMethodContextEnumerator(IntegrationMethodInfos integrationMethodInfos)
				: base(integrationMethodInfos) {}

			internal IntegrationMethodContextEnumerator(IntegrationMethodInfos integrationMethodInfos, 
				bool parameterless) : base(integrationMethodInfos)
			{
				this.parameterless = parameterless;
			}

			#region IIntegrationMethodEnumerator Members

			IIntegrationMethodContext IIntegrationMethodContextEnumerator.Current
			{
				get
				{
					return base.Current as IIntegrationMethodContext;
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
					return (this as IIntegrationMethodContextEnumerator).Current;
				}
			}

			bool System.Collections.IEnumerator.MoveNext()
			{
				if (parameterless)
				{
					while(base.MoveNext())
					{
						// Example: methods holding 0, 1, 2 and 1 parameter contexts yield only the
						// second and fourth. A current item that is not an
						// IIntegrationMethodContext makes this line throw.
						if ((base.Current as IIntegrationMethodContext).IntegrationParameterContexts.Count == 1)
						{
							return true;
						}
					}
					// Base walk exhausted without a further match.
					return false;
				}
				else
				{
					return base.MoveNext();
				}
			}

			#endregion
		}
	}

}
