/*
 * Gives typed IIdentityContext access to an IdentityInfos collection. Every lookup and enumeration
 * goes through ContextCollectionBase and casts with as, so a context of another type comes back as
 * null.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class IdentityContexts : ContextCollectionBase, IIdentityContexts
	{
		private IdentityInfos identityInfos;
		public IdentityContexts(IdentityInfos identityInfos)
			: base(identityInfos)
		{
			this.identityInfos = identityInfos;
		}


		#region IIdentityContexts Members

		IIdentityContext IIdentityContexts.this[int index]
		{
			get { return this[index] as IIdentityContext; }
		}

		IIdentityContext IIdentityContexts.this[string name]
		{
			// Null when no document has the name or when its Context is not an IIdentityContext.
			get { return this[name] as IIdentityContext; }
		}

		IIdentityContextEnumerator IIdentityContexts.GetEnumerator()
		{
			// The enumerator is built over the same IdentityInfos that the base class wraps.
			return new IdentityContextEnumerator(identityInfos);
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IIdentityContexts) this).GetEnumerator();
		}
		#endregion

		#region IdentityContextEnumerator

		public class IdentityContextEnumerator : ContextCollectionBaseEnumerator, IIdentityContextEnumerator
		{
			internal IdentityContextEnumerator(IdentityInfos identityInfos)
				: base(identityInfos)
			{
			}

			IIdentityContext IIdentityContextEnumerator.Current
			{
				get { return this.Current as IIdentityContext; }
			}

			void IEnumerator.Reset()
			{
				Reset();
			}
			object IEnumerator.Current
			{
				// Routed through the typed Current, so contexts of another type appear as null.
				get { return ((IIdentityContextEnumerator) this).Current; }
			}
			bool IEnumerator.MoveNext()
			{
				return MoveNext();
			}
		}
		#endregion

	}
}
