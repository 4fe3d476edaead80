/*
 * Gives typed IProcessContext access to a ProcessInfos collection. Every lookup and enumeration
 * goes through ContextCollectionBase and casts with as, so a context of another type comes back as
 * null.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class ProcessContexts : ContextCollectionBase, IProcessContexts
	{
		private ProcessInfos processInfos;
		public ProcessContexts(ProcessInfos processInfos)
			: base(processInfos)
		{
			this.processInfos = processInfos;
		}


		#region IProcessContexts Members

		IProcessContext IProcessContexts.this[int index]
		{
			get { return this[index] as IProcessContext; }
		}

		IProcessContext IProcessContexts.this[string name]
		{
			// Null when no document has the name or when its Context is not an IProcessContext.
			get { return this[name] as IProcessContext; }
		}

		IProcessContextEnumerator IProcessContexts.GetEnumerator()
		{
			// The enumerator walks the same ProcessInfos that the base class wraps.
			return new ProcessContextEnumerator(processInfos);
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IProcessContexts) this).GetEnumerator();
		}
		#endregion

		#region ProcessContextEnumerator

		public class ProcessContextEnumerator : ContextCollectionBaseEnumerator, IProcessContextEnumerator
		{
			internal ProcessContextEnumerator(ProcessInfos processInfos)
				: base(processInfos)
			{
			}

			IProcessContext IProcessContextEnumerator.Current
			{
				get { return this.Current as IProcessContext; }
			}

			void IEnumerator.Reset()
			{
				Reset();
			}
			object IEnumerator.Current
			{
				// Routed through the typed Current, so contexts of another type appear as null.
				get { return ((IProcessContextEnumerator) this).Current; }
			}
			bool IEnumerator.MoveNext()
			{
				return MoveNext();
			}
		}

		#endregion

	}
}
