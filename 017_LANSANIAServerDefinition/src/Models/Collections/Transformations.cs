/*
 * Wraps loaded transformations, built from a TransformationInfos, behind ITransformations. Each
 * explicit member forwards to the base collection, and items are narrowed to TransformationBase
 * with as, so a non-matching entry reads as null. The nested TransformationEnumerator gets both
 * this collection and its infos.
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
	/// A collection of loaded transformation instances
	/// </summary>
	public class Transformations : CollectionBase, ITransformations
	{
		#region Constructors

		public Transformations(TransformationInfos transformationInfos) : base(transformationInfos)
		{
			// Stored because each enumerator created later needs the same infos.
			this.transformationInfos = transformationInfos;
		}

		#endregion

		#region Internal vars
		
		TransformationInfos transformationInfos;

		#endregion

		#region ITransformations

		bool ITransformations.Contains(string name)
		{
			return this.Contains(name);
		}

		int ITransformations.Count 
		{
			get {return this.Count;}
		}

		LANSANIA.Adapter.Integration.TransformationBase ITransformations.this[int index] 
		{
			get {return this[index] as LANSANIA.Adapter.Integration.TransformationBase;}
		}

		LANSANIA.Adapter.Integration.TransformationBase ITransformations.this[string name] 
		{
			// The base indexer does the name lookup; a result of another type becomes null through
			// the as cast.
			get {return this[name] as LANSANIA.Adapter.Integration.TransformationBase;}
		}

		ITransformationEnumerator ITransformations.GetEnumerator()
		{
			// Each call makes a new enumerator, so separate loops keep their own position.
			return new TransformationEnumerator(this, this.transformationInfos);
		}

		#endregion

		#region IEnumerable

		IEnumerator IEnumerable.GetEnumerator()
		{
			// Sends untyped enumeration through the typed enumerator, so both paths behave alike.
			return ((ITransformations)this).GetEnumerator();
		}
		#endregion

		#region TransformationEnumerator
		/// <summary>
		/// Types a typed enumerator
		/// </summary>
		public class TransformationEnumerator : CollectionBaseEnumerator, ITransformationEnumerator
		{
			#region Constructors

			public TransformationEnumerator(Transformations transformations, DocumentCollectionBase  documentCollectionBase) : base(transformations, documentCollectionBase)
			{
			}

			#endregion

			#region ITransformationEnumerator

			TransformationBase ITransformationEnumerator.Current 
			{ 
				get { return this.Current as TransformationBase; }
			}

			#endregion
			#region IEnumerator

			void IEnumerator.Reset()
			{
				this.Reset();
			}

			object IEnumerator.Current
			{
				// Reuses the typed Current, so untyped callers see the same null for non-matching
				// items.
				get { return ((ITransformationEnumerator)this).Current; }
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
