/*
 * Adapts a report info collection to IReports by delegating to the CollectionBase members. The
 * typed indexers use an as-cast to ReportBase, so an item of another type comes back as null
 * instead of throwing. Typed and untyped enumeration both go through ReportEnumerator, which walks
 * the same document collection as the base enumerator and casts each current item in the same way.
 */
using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Collections
{
	public class Reports : CollectionBase, IReports
	{
		/// <summary>
		/// Kept so GetEnumerator can hand the underlying document collection to the enumerator.
		/// </summary>
		private ReportInfos reportInfos;

		public Reports(ReportInfos reportInfos) : base(reportInfos)
		{
			this.reportInfos = reportInfos;
		}

		#region IReports Members

		bool IReports.Contains(string name)
		{
			return Contains(name);
		}

		int IReports.Count
		{
			get
			{
				return Count;
			}
		}

		ReportBase IReports.this[int index]
		{
			get
			{
				return this[index] as ReportBase;
			}
		}

		ReportBase IReports.this[string name]
		{
			get
			{
				return this[name] as ReportBase;
			}
		}

		IReportEnumerator IReports.GetEnumerator()
		{
			return new ReportEnumerator(this, reportInfos);
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Untyped foreach is routed through the typed enumerator, so both paths yield the same
			// items.
			return (this as IReports).GetEnumerator();
		}

		#endregion

		public class ReportEnumerator : CollectionBase.CollectionBaseEnumerator, IReportEnumerator
		{
			public ReportEnumerator(Reports reports, DocumentCollectionBase documentCollectionBase) :
				base(reports, documentCollectionBase)
			{
			}

			ReportBase IReportEnumerator.Current
			{
				get
				{
					return base.Current as ReportBase;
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
					// Reuses the typed cast, so a non-report item shows up as null here as well.
					return (this as IReportEnumerator).Current;
				}
			}

			bool System.Collections.IEnumerator.MoveNext()
			{
				return base.MoveNext();
			}
		}
	}
}
