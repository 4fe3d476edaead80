/*
 * Presents an IdentityInfos document collection through IIdentities. Contains, Count, the indexers
 * and enumeration all reuse CollectionBase's Reference filtering. Each result is cast to
 * IdentityBase with as, so a Reference of another type comes back as null. The nested enumerator
 * only adds typed forwarding around CollectionBaseEnumerator.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Collections
{
	public class Identities : CollectionBase, IIdentities
	{
		private IdentityInfos identityInfos;
		public Identities(IdentityInfos identityInfos)
			: base(identityInfos)
		{
			this.identityInfos = identityInfos;
		}


		#region IIdentities Members

		bool IIdentities.Contains(string name)
		{
			return Contains(name);
		}

		int IIdentities.Count
		{
			get { return Count; }
		}

		/// <summary>
		/// Index over the identity documents with a Reference; a Reference that is not an
		/// IdentityBase gives null.
		/// </summary>
		IdentityBase IIdentities.this[int index]
		{
			get { return this[index] as IdentityBase; }
		}

		IdentityBase IIdentities.this[string name]
		{
			// Null when no document has the name, when it has no Reference, or when the Reference
			// is not an IdentityBase.
			get { return this[name] as IdentityBase; }
		}

		IIdentityEnumerator IIdentities.GetEnumerator()
		{
			return new IdentityEnumerator(this, identityInfos);
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Non-generic enumeration goes through the typed enumerator, so both views skip the
			// same documents.
			return ((IIdentities) this).GetEnumerator();
		}
		#endregion

		#region IdentityEnumerator class

		public class IdentityEnumerator : CollectionBaseEnumerator, IIdentityEnumerator
		{
			public IdentityEnumerator(Identities identities, DocumentCollectionBase documentCollectionBase)
				: base(identities, documentCollectionBase)
			{
			}

			IdentityBase IIdentityEnumerator.Current
			{
				get { return this.Current as IdentityBase; }
			}

			void IEnumerator.Reset()
			{
				Reset();
			}
			object IEnumerator.Current
			{
				// Routed through the typed Current, so a Reference of another type is seen as
				// null.
				get { return ((IIdentityEnumerator) this).Current; }
			}
			bool IEnumerator.MoveNext()
			{
				return MoveNext();
			}
		}
		#endregion

	}
}
