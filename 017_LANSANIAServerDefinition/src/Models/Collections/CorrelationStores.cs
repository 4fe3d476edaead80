/*
 * Exposes loaded correlation stores through ICorrelationStores by forwarding each explicit member
 * to the base collection built from a CorrelationStoreInfos. Items are cast with as, so an entry
 * that is not a CorrelationStoreBase comes back as null instead of throwing. Enumeration uses a
 * nested enumerator that is given both this collection and the infos it was built from.
 */
using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Server.Definition.Models;
using System.Collections;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models.Collections
{
	/// <summary>
	/// A collection of loaded CorrelationStore instances
	/// </summary>
	public class CorrelationStores : CollectionBase, ICorrelationStores
	{
		#region Constructors

		public CorrelationStores(CorrelationStoreInfos correlationStoreInfos) : base(correlationStoreInfos)
		{
			// Kept so GetEnumerator can hand the same infos to each new enumerator.
			this.correlationStoreInfos = correlationStoreInfos;
		}

		#endregion

		#region Internal vars
		
		CorrelationStoreInfos correlationStoreInfos;

		#endregion

		#region ICorrelationStores

		bool ICorrelationStores.Contains(string name)
		{
			return this.Contains(name);
		}

		int ICorrelationStores.Count 
		{
			get {return this.Count;}
		}

		LANSANIA.Adapter.Integration.Runtime.CorrelationStoreBase ICorrelationStores.this[int index] 
		{
			get {return this[index] as LANSANIA.Adapter.Integration.Runtime.CorrelationStoreBase;}
		}

		LANSANIA.Adapter.Integration.Runtime.CorrelationStoreBase ICorrelationStores.this[string name] 
		{
			get {return this[name] as LANSANIA.Adapter.Integration.Runtime.CorrelationStoreBase;}
		}

		ICorrelationStoreEnumerator ICorrelationStores.GetEnumerator()
		{
			// Creates a new enumerator on every call, so separate loops do not share a position.
			return new CorrelationStoreEnumerator(this, this.correlationStoreInfos);
		}

		#endregion

		#region IEnumerable

		IEnumerator IEnumerable.GetEnumerator()
		{
			// Routes untyped enumeration through the typed one, so foreach and ICorrelationStores
			// callers walk the items the same way.
			return ((ICorrelationStores)this).GetEnumerator();
		}
		#endregion

		#region CorrelationStoreEnumerator
		/// <summary>
		/// Types a typed enumerator
		/// </summary>
		public class CorrelationStoreEnumerator : CollectionBaseEnumerator, ICorrelationStoreEnumerator
		{
			#region Constructors

			public CorrelationStoreEnumerator(CorrelationStores correlationStores, DocumentCollectionBase documentCollectionBase) : base(correlationStores, documentCollectionBase)
			{
			}

			#endregion

			#region ICorrelationStoreEnumerator

			CorrelationStoreBase ICorrelationStoreEnumerator.Current 
			{ 
				get { return this.Current as CorrelationStoreBase; }
			}

			#endregion
			#region IEnumerator

			void IEnumerator.Reset()
			{
				this.Reset();
			}

			object IEnumerator.Current
			{
				// Goes through the typed Current, so untyped callers also get null for items that
				// are not CorrelationStoreBase.
				get { return ((ICorrelationStoreEnumerator)this).Current; }
			}

			bool IEnumerator.MoveNext() 
			{
				return this.MoveNext();
			}
			#endregion
		}
		#endregion
	}
}
