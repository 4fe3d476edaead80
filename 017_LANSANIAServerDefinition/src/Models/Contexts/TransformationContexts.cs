/*
 * Gives typed ITransformationContext access to a TransformationInfos collection. Every lookup and
 * enumeration goes through ContextCollectionBase and casts with as, so a context of another type
 * comes back as null.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class TransformationContexts : ContextCollectionBase, ITransformationContexts
	{
		private TransformationInfos transformationInfos;
		public TransformationContexts(TransformationInfos transformationInfos)
			: base(transformationInfos)
		{
			this.transformationInfos = transformationInfos;
		}


		#region ITransformationContexts Members

		ITransformationContext ITransformationContexts.this[int index]
		{
			get { return this[index] as ITransformationContext; }
		}

		ITransformationContext ITransformationContexts.this[string name]
		{
			// Null when no document has the name or when its Context is not an
			// ITransformationContext.
			get { return this[name] as ITransformationContext; }
		}

		ITransformationContextEnumerator ITransformationContexts.GetEnumerator()
		{
			// The enumerator walks the same TransformationInfos that the base class wraps, so it
			// visits every document without filtering.
			return new TransformationContextEnumerator(transformationInfos);
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((ITransformationContexts) this).GetEnumerator();
		}
		#endregion

		#region TransformationContextEnumerator

		public class TransformationContextEnumerator : ContextCollectionBaseEnumerator, ITransformationContextEnumerator
		{
			internal TransformationContextEnumerator(TransformationInfos transformationInfos)
				: base(transformationInfos)
			{
			}

			ITransformationContext ITransformationContextEnumerator.Current
			{
				get { return this.Current as ITransformationContext; }
			}

			void IEnumerator.Reset()
			{
				Reset();
			}
			object IEnumerator.Current
			{
				// Routed through the typed Current, so contexts that are not
				// ITransformationContext appear as null.
				get { return ((ITransformationContextEnumerator) this).Current; }
			}
			bool IEnumerator.MoveNext()
			{
				return MoveNext();
			}
		}

		#endregion

	}
}
