/*
 * Gives typed IReportletContext access to a ReportletInfos collection. Every lookup and
 * enumeration goes through ContextCollectionBase and casts with as, so a context of another type
 * comes back as null.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class ReportletContexts : ContextCollectionBase, IReportletContexts
	{
		private ReportletInfos reportletInfos;
		public ReportletContexts(ReportletInfos reportletInfos)
			: base(reportletInfos)
		{
			this.reportletInfos = reportletInfos;
		}


		#region IReportletContexts Members

		IReportletContext IReportletContexts.this[int index]
		{
			get { return this[index] as IReportletContext; }
		}

		IReportletContext IReportletContexts.this[string name]
		{
			// Null when no document has the name or when its Context is not an IReportletContext.
			get { return this[name] as IReportletContext; }
		}

		IReportletContextEnumerator IReportletContexts.GetEnumerator()
		{
			// The enumerator walks the same ReportletInfos that the base class wraps.
			return new ReportletContextEnumerator(reportletInfos);
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IReportletContexts) this).GetEnumerator();
		}
		#endregion

		#region ReportletContextEnumerator

		public class ReportletContextEnumerator : ContextCollectionBaseEnumerator, IReportletContextEnumerator
		{
			internal ReportletContextEnumerator(ReportletInfos reportletInfos)
				: base(reportletInfos)
			{
			}

			IReportletContext IReportletContextEnumerator.Current
			{
				get { return this.Current as IReportletContext; }
			}

			void IEnumerator.Reset()
			{
				Reset();
			}
			object IEnumerator.Current
			{
				// Routed through the typed Current, so contexts that are not IReportletContext
				// appear as null.
				get { return ((IReportletContextEnumerator) this).Current; }
			}
			bool IEnumerator.MoveNext()
			{
				return MoveNext();
			}
		}

		#endregion

	}
}
