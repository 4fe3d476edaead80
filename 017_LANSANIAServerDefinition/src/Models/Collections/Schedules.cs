/*
 * Adapts a schedule info collection to ISchedules by delegating count, lookup and indexing to
 * CollectionBase. Items are cast to ScheduleBase with as, so an item of another type reads as
 * null. ScheduleEnumerator serves both typed and untyped enumeration. It walks the same document
 * collection as the base enumerator and applies the same cast to Current.
 */
using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Collections
{
	public class Schedules : CollectionBase, ISchedules
	{
		/// <summary>
		/// Kept so the enumerator can be built over the same document collection the base class
		/// wraps.
		/// </summary>
		private ScheduleInfos scheduleInfos;

		public Schedules(ScheduleInfos scheduleInfos) : base(scheduleInfos)
		{
			this.scheduleInfos = scheduleInfos;
		}

		#region ISchedules Members

		bool ISchedules.Contains(string name)
		{
			return Contains(name);
		}

		int ISchedules.Count
		{
			get
			{
				return Count;
			}
		}

		ScheduleBase ISchedules.this[int index]
		{
			get
			{
				return this[index] as ScheduleBase;
			}
		}

		ScheduleBase ISchedules.this[string name]
		{
			get
			{
				return this[name] as ScheduleBase;
			}
		}


		IScheduleEnumerator ISchedules.GetEnumerator()
		{
			return new ScheduleEnumerator(this, scheduleInfos);
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Untyped enumeration goes through the typed enumerator, so both give identical
			// sequences.
			return (this as ISchedules).GetEnumerator();
		}

		#endregion

		public class ScheduleEnumerator : CollectionBase.CollectionBaseEnumerator, IScheduleEnumerator
		{
			public ScheduleEnumerator(Schedules schedules, DocumentCollectionBase documentCollectionBase) :
				base(schedules, documentCollectionBase)
			{
			}

			ScheduleBase IScheduleEnumerator.Current
			{
				get
				{
					return base.Current as ScheduleBase;
				}
			}

			void System.Collections.IEnumerator.Reset()
			{
				base.Reset();
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					// Uses the typed Current, so untyped callers also see null for items that are
					// not schedules.
					return (this as IScheduleEnumerator).Current;
				}
			}

			bool System.Collections.IEnumerator.MoveNext()
			{
				return base.MoveNext();
			}
		}
	}
}
