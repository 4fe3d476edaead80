/*
 * Wraps a SyncLogInfos collection as ISyncLogContexts, casting base entries to ISyncLogContext
 * with as and enumerating through a nested enumerator over that same collection.
 */
using System.Collections;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	#region class SyncLogContexts
	public class SyncLogContexts : ContextCollectionBase, ISyncLogContexts
	{
		private SyncLogInfos syncLogInfos;
		#region constructor
		public SyncLogContexts(SyncLogInfos syncLogInfos):base(syncLogInfos)
		{
			this.syncLogInfos = syncLogInfos;
		}
		#endregion

		#region class SyncLogContextEnumerator
		public class SyncLogContextEnumerator : ContextCollectionBase.ContextCollectionBaseEnumerator , ISyncLogContextEnumerator
		{
			#region constructor
			/// <summary>
			/// Internal constructor; outside code gets an instance only through
			/// ISyncLogContexts.GetEnumerator.
			/// </summary>
			internal SyncLogContextEnumerator(SyncLogInfos syncLogInfos):base(syncLogInfos){}
			#endregion
			#region Current
			ISyncLogContext ISyncLogContextEnumerator.Current{ get{ return this.Current as ISyncLogContext;}}
			#endregion
			#region GetEnumerator
			/// <summary>
			/// Reset and MoveNext forward to the base enumerator's members of the same name.
			/// </summary>
			void IEnumerator.Reset(){ this.Reset(); }
			object IEnumerator.Current{ get{ return ((ISyncLogContextEnumerator)this).Current; } }
			bool IEnumerator.MoveNext() { return this.MoveNext(); }
			#endregion
		}
		#endregion

		#region Current
		/// <summary>
		/// Both indexers yield null rather than throwing for an entry that is not an
		/// ISyncLogContext.
		/// </summary>
		ISyncLogContext ISyncLogContexts.this[int index]{ get{ return this[index] as ISyncLogContext;}}

		ISyncLogContext ISyncLogContexts.this[string name]{ get{ return this[name] as ISyncLogContext;}}
		#endregion
		#region GetEnumerator
		ISyncLogContextEnumerator ISyncLogContexts.GetEnumerator()
		{
			return new SyncLogContextEnumerator(this.syncLogInfos);
		}
		/// <summary>
		/// The untyped GetEnumerator returns the typed enumerator, so both foreach paths walk the
		/// same items.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator(){ return ((ISyncLogContexts) this).GetEnumerator(); }
		#endregion
	}
	#endregion
}
