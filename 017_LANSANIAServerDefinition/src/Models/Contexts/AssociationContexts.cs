/*
 * Adapts an AssociationInfos collection to IAssociationContexts: the explicit indexers cast the
 * base collection's entries to IAssociationContext with as, and enumeration uses a nested
 * enumerator built on the same AssociationInfos. The enumerator receives only the info collection,
 * not this wrapper.
 */
using System.Collections;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	#region class AssociationContexts
	public class AssociationContexts : ContextCollectionBase, IAssociationContexts
	{
		private AssociationInfos associationInfos;
		#region constructor
		public AssociationContexts(AssociationInfos associationInfos):base(associationInfos)
		{
			this.associationInfos = associationInfos;
		}
		#endregion

		#region class AssociationContextEnumerator
		public class AssociationContextEnumerator : ContextCollectionBase.ContextCollectionBaseEnumerator, IAssociationContextEnumerator
		{
			#region constructor
			/// <summary>
			/// Internal, so only code in this assembly can create it; outside callers get one
			/// through IAssociationContexts.GetEnumerator.
			/// </summary>
			internal AssociationContextEnumerator(AssociationInfos associationInfos):base(associationInfos){}
			#endregion
			#region Current
			IAssociationContext IAssociationContextEnumerator.Current{ get {return this.Current as IAssociationContext;} }
			#endregion
			#region GetEnumerator
			void IEnumerator.Reset(){ this.Reset(); }
			/// <summary>
			/// The non-generic Current defers to the typed Current, so both report the same object.
			/// </summary>
			object IEnumerator.Current{ get{ return ((IAssociationContextEnumerator)this).Current; } }
			bool IEnumerator.MoveNext() { return this.MoveNext(); }
			#endregion
		}
		#endregion

		#region Current
		/// <summary>
		/// An entry that does not implement IAssociationContext comes back as null from either
		/// indexer.
		/// </summary>
		IAssociationContext IAssociationContexts.this[int index]{ get{ return this[index] as IAssociationContext; }}

		IAssociationContext IAssociationContexts.this[string name]{ get{ return this[name] as IAssociationContext; }}
		#endregion
		#region GetEnumerator
		IAssociationContextEnumerator IAssociationContexts.GetEnumerator()
		{
			return new AssociationContextEnumerator(this.associationInfos);
		}
		IEnumerator IEnumerable.GetEnumerator() { return ((IAssociationContexts) this).GetEnumerator(); }
		#endregion
	}
	#endregion
}
