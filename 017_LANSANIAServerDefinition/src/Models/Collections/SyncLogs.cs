/*
 * Adapts a SyncLogInfos collection to the ISyncLogs interface. Every interface member is
 * implemented explicitly and forwards to the base collection, casting items to SyncLogBase with
 * as, so an item of another type yields null rather than throwing. Both the typed and the
 * non-generic GetEnumerator return the same kind of SyncLogEnumerator, built over this wrapper and
 * the underlying infos.
 */
using System;
using System.Collections;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Collections
{
	public class SyncLogs : CollectionBase, 
		ISyncLogs
	{
		/// <summary>
		/// Kept so that each new enumerator can be given the underlying infos as well as this
		/// wrapper.
		/// </summary>
		private SyncLogInfos syncLogInfos;

		public SyncLogs(SyncLogInfos syncLogInfos) : base (syncLogInfos)
		{
			this.syncLogInfos = syncLogInfos;
		}

		bool ISyncLogs.Contains(string name)
		{
			return Contains(name);
		}

		int ISyncLogs.Count
		{
			get{return Count;}
		}

		SyncLogBase ISyncLogs.this[int index]
		{
			get{return this[index] as SyncLogBase;}
		}

		SyncLogBase ISyncLogs.this[string name]
		{
			get{return this[name] as SyncLogBase;}
		}
		
		ISyncLogEnumerator ISyncLogs.GetEnumerator()
		{
			return new SyncLogEnumerator( this, syncLogInfos);
		}

		IEnumerator IEnumerable.GetEnumerator() 
		{
			return ((ISyncLogs)this).GetEnumerator();
		}


		// Strongly typed SyncLog enumerator class
		public class SyncLogEnumerator : CollectionBaseEnumerator, ISyncLogEnumerator
		{
			public SyncLogEnumerator(SyncLogs syncLogs, DocumentCollectionBase documentCollectionBase) : base(syncLogs, documentCollectionBase)
			{ }

			SyncLogBase ISyncLogEnumerator.Current {get{return Current as SyncLogBase;}}

			void IEnumerator.Reset()
			{
				Reset();
			}
			
			object IEnumerator.Current
			{
				get{return ((ISyncLogEnumerator)this).Current;}
			}

			bool IEnumerator.MoveNext() 
			{
				return MoveNext();
			}
		}
	}
}
