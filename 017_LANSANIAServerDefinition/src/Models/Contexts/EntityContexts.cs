/*
 * Gives typed IEntityContext access to an EntityInfos collection. Every lookup and enumeration
 * goes through ContextCollectionBase and casts with as, so a context of another type comes back as
 * null.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class EntityContexts : ContextCollectionBase, IEntityContexts
	{
		private EntityInfos entityInfos;
		public EntityContexts(EntityInfos entityInfos)
			: base(entityInfos)
		{
			this.entityInfos = entityInfos;
		}


		#region IEntityContexts Members

		IEntityContext IEntityContexts.this[int index]
		{
			get { return this[index] as IEntityContext; }
		}

		IEntityContext IEntityContexts.this[string name]
		{
			// Null when no document has the name or when its Context is not an IEntityContext.
			get { return this[name] as IEntityContext; }
		}

		IEntityContextEnumerator IEntityContexts.GetEnumerator()
		{
			// The enumerator is built over the same EntityInfos that the base class wraps, so it
			// visits every document.
			return new EntityContextEnumerator(entityInfos);
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEntityContexts) this).GetEnumerator();
		}
		#endregion

		#region EntityContextEnumerator

		public class EntityContextEnumerator : ContextCollectionBaseEnumerator, IEntityContextEnumerator
		{
			internal EntityContextEnumerator(EntityInfos entityInfos)
				: base(entityInfos)
			{
			}

			IEntityContext IEntityContextEnumerator.Current
			{
				get { return this.Current as IEntityContext; }
			}

			void IEnumerator.Reset()
			{
				Reset();
			}
			object IEnumerator.Current
			{
				// Routed through the typed Current, so contexts that are not IEntityContext show
				// up as null.
				get { return ((IEntityContextEnumerator) this).Current; }
			}
			bool IEnumerator.MoveNext()
			{
				return MoveNext();
			}
		}

		#endregion

	}
}
