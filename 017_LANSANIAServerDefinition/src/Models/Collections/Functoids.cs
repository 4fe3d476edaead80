/*
 * Wraps loaded functoids, built from a FunctoidInfos, behind the IFunctoids interface. Each
 * explicit member forwards to the base collection and casts items to FunctoidBase with as, so a
 * non-matching entry reads as null. The nested FunctoidEnumerator receives both the collection and
 * its FunctoidInfos.
 */
using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Server.Definition.Models;
using System.Collections;
using LANSANIA.Server.Definition.Models.Base;
using System.Collections.Generic;

namespace LANSANIA.Server.Definition.Models.Collections
{
	/// <summary>
	/// A collection of loaded functoid instances
	/// </summary>
	public class Functoids : CollectionBase, IFunctoids
	{
		#region Constructors

		public Functoids(FunctoidInfos functoidInfos) : base(functoidInfos)
		{
			// Stored because every enumerator created later needs the same infos.
			this.functoidInfos = functoidInfos;
		}

		#endregion

		#region Internal vars
		
		FunctoidInfos functoidInfos;

		#endregion

		#region IFunctoids

		bool IFunctoids.Contains(string name)
		{
			return this.Contains(name);
		}

		int IFunctoids.Count 
		{
			get {return this.Count;}
		}

		LANSANIA.Adapter.Integration.FunctoidBase IFunctoids.this[int index] 
		{
			get {return this[index] as LANSANIA.Adapter.Integration.FunctoidBase;}
		}

		LANSANIA.Adapter.Integration.FunctoidBase IFunctoids.this[string name] 
		{
			get {return this[name] as LANSANIA.Adapter.Integration.FunctoidBase;}
		}

		IFunctoidEnumerator IFunctoids.GetEnumerator()
		{
			// Each call creates a new enumerator, so concurrent loops keep separate positions.
			return new FunctoidEnumerator(this, this.functoidInfos);
		}

		#endregion

		#region IEnumerable

		IEnumerator IEnumerable.GetEnumerator()
		{
			// Delegates to the typed enumerator, so both enumeration paths share one
			// implementation.
			return ((IFunctoids)this).GetEnumerator();
		}
		#endregion

		#region FunctoidEnumerator
		/// <summary>
		/// Types a typed enumerator
		/// </summary>
		public class FunctoidEnumerator : CollectionBaseEnumerator, IFunctoidEnumerator
		{
			#region Constructors

			public FunctoidEnumerator(Functoids functoids, DocumentCollectionBase  documentCollectionBase) : base(functoids, documentCollectionBase)
			{
			}

			#endregion

			#region IFunctoidEnumerator

			FunctoidBase IFunctoidEnumerator.Current 
			{ 
				get { return this.Current as FunctoidBase; }
			}

			#endregion
			#region IEnumerator

			void IEnumerator.Reset()
			{
				this.Reset();
			}

			object IEnumerator.Current
			{
				// Returns the typed Current as object, which keeps the FunctoidBase cast in one
				// place.
				get { return ((IFunctoidEnumerator)this).Current; }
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
