/*
 * Adapts a SyncLogStoreInfos collection to ISyncLogStores through explicit interface members that
 * call the CollectionBase members and cast entries to SyncLogStoreBase with as. Enumeration goes
 * through a nested enumerator built from both this wrapper and the info collection, and the typed
 * and untyped enumeration paths yield the same items.
 */
using System;
using System.Collections;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;

using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models.Collections
{
	#region class SyncLogStores
	public class SyncLogStores : CollectionBase, ISyncLogStores
	{
		private SyncLogStoreInfos syncLogStoreInfos;

		#region constructor
		public SyncLogStores(SyncLogStoreInfos syncLogStoreInfos):base(syncLogStoreInfos)
		{
			this.syncLogStoreInfos  = syncLogStoreInfos;
		}
		#endregion
		#region Contains
		bool ISyncLogStores.Contains(string name)
		{
			return this.Contains(name);
		}
		#endregion
		#region Count
		int ISyncLogStores.Count { get{ return this.Count; } }
		#endregion
		#region Current
		/// <summary>
		/// Both indexers return null rather than throwing when the base entry is not a
		/// SyncLogStoreBase.
		/// </summary>
		SyncLogStoreBase ISyncLogStores.this[int index]{ get{ return this[index] as SyncLogStoreBase;}}
		
		SyncLogStoreBase ISyncLogStores.this[string name]{ get{ return this[name] as SyncLogStoreBase; }}
		#endregion
		#region GetEnumerator
		ISyncLogStoreEnumerator ISyncLogStores.GetEnumerator()
		{
			return new SyncLogStoreEnumerator(this, this.syncLogStoreInfos);
		}
		/// <summary>
		/// The non-generic enumerator is the typed one, so foreach over the plain IEnumerable sees
		/// the same sequence.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator(){ return ((ISyncLogStores) this).GetEnumerator(); }
		#endregion

		#region class SyncLogStoreEnumerator
		public class SyncLogStoreEnumerator : CollectionBase.CollectionBaseEnumerator, ISyncLogStoreEnumerator
		{
			#region constructor
			public SyncLogStoreEnumerator(SyncLogStores syncLogStores, DocumentCollectionBase documentCollectionBase):base(syncLogStores, documentCollectionBase){}
			#endregion
			#region Current
			SyncLogStoreBase ISyncLogStoreEnumerator.Current{ get{ return Current as SyncLogStoreBase; }}
			#endregion
			#region GetEnumerator
			void IEnumerator.Reset(){ this.Reset(); }
			/// <summary>
			/// IEnumerator.Current goes through the typed Current, so entries that are not a
			/// SyncLogStoreBase surface as null here too.
			/// </summary>
			object IEnumerator.Current{ get{ return ((ISyncLogStoreEnumerator)this).Current; } }
			bool IEnumerator.MoveNext() { return this.MoveNext(); }
			#endregion
		}
		#endregion
	}
	#endregion
}
