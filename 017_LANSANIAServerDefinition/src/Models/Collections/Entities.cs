/*
 * Presents an EntityInfos document collection through IEntities. Contains, Count, the indexers and
 * enumeration all reuse CollectionBase's Reference filtering. Each Reference is cast to EntityBase
 * with as, so a Reference of another type comes back as null. The nested enumerator adds only
 * typed forwarding around CollectionBaseEnumerator.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Collections
{
	public class Entities : CollectionBase, IEntities
	{
		private EntityInfos entityInfos;
		public Entities(EntityInfos entityInfos)
			: base(entityInfos)
		{
			this.entityInfos = entityInfos;
		}


		#region IEntities Members

		bool IEntities.Contains(string name)
		{
			return Contains(name);
		}

		int IEntities.Count
		{
			get { return Count; }
		}

		/// <summary>
		/// Index over the entity documents with a Reference, so it matches the filtered Count.
		/// </summary>
		EntityBase IEntities.this[int index]
		{
			get { return this[index] as EntityBase; }
		}

		EntityBase IEntities.this[string name]
		{
			// Null when no document has the name, when it has no Reference, or when its Reference
			// is not an EntityBase.
			get { return this[name] as EntityBase; }
		}

		IEntityEnumerator IEntities.GetEnumerator()
		{
			return new EntityEnumerator(this, entityInfos);
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Non-generic enumeration goes through the typed enumerator, so both views walk the
			// documents the same way.
			return ((IEntities) this).GetEnumerator();
		}
		#endregion

		#region EntityEnumerator class

		public class EntityEnumerator : CollectionBaseEnumerator, IEntityEnumerator
		{
			public EntityEnumerator(Entities entities, DocumentCollectionBase documentCollectionBase)
				: base(entities, documentCollectionBase)
			{
			}

			EntityBase IEntityEnumerator.Current
			{
				get { return this.Current as EntityBase; }
			}

			void IEnumerator.Reset()
			{
				Reset();
			}
			object IEnumerator.Current
			{
				// Routed through the typed Current, so a Reference that is not an EntityBase shows
				// up as null here too.
				get { return ((IEntityEnumerator) this).Current; }
			}
			bool IEnumerator.MoveNext()
			{
				return MoveNext();
			}
		}
		#endregion

	}
}
