/*
 * Exposes only the Reference objects held by the documents of a DocumentCollectionBase and skips
 * any document whose Reference is null. Count, the integer indexer and the enumerator all use the
 * same filter, so positions and totals agree with one another. The name indexer looks a document
 * up by name and gives its Reference or null. Typed subclasses cast these objects to their own
 * element types. The object derives from MarshalByRefObject and can be used across remoting
 * boundaries.
 */
using System;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Collections
{
	/// <summary>
	/// AIS CollectionBase.
	/// </summary>
	public abstract class CollectionBase  : MarshalByRefObject
	{
		/// <summary>
		/// The wrapped document collection; every member reads it live, and the enumerator is given
		/// the same instance.
		/// </summary>
		private DocumentCollectionBase documentCollectionBase;
		protected CollectionBase(DocumentCollectionBase documentCollectionBase)
		{
			this.documentCollectionBase = documentCollectionBase;
		}

		/// <summary>
		/// True only when a document with this name exists and also has a Reference.
		/// </summary>
		protected bool Contains(string name)
		{
			return (this[name] != null);
		}

		#region Index properties

		/// <summary>
		/// Calls the integer indexer for each raw position, so the result is the number of
		/// documents with a Reference; each indexer call rescans from the start.
		/// </summary>
		protected int Count
		{
			get { 
				int count = 0;
				for (int i = 0; i < documentCollectionBase.Count; i ++)
					if (this[i] != null)
						count ++;
				return count;
			}
		}

		/// <summary>
		/// The index runs over the documents with a Reference only, so it matches the filtered
		/// Count: with three documents where the middle one lacks a Reference, Count is 2 and
		/// this[1] is the third one's Reference; past the end it is null.
		/// </summary>
		protected object this[int index]
		{
			get
			{
				for (int i = 0; i < documentCollectionBase.Count; i ++)
				{
					DocumentBase documentBase = documentCollectionBase[i];
					// The post-decrement compares index before lowering it, so the document
					// returned is the index-th one (counting from zero) among those with a
					// Reference.
					if (documentBase != null && documentBase.Reference != null && index-- == 0)
						return documentBase.Reference;
				}
				return null;
			}
		}

		protected object this[string name]
		{
			get
			{
				// Gives null both when no document has the name and when the found document has no
				// Reference.
				DocumentBase documentBase = documentCollectionBase.FindDocumentWithName(name);
				if (documentBase != null)
				{
					if (documentBase.Reference != null)
						return documentBase.Reference;
					else 
						return null;
				}
				return null;
			}
		}

		#endregion

		/// <summary>
		/// A null lifetime service gives the remoted object a lease that never expires.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		#region CollectionBaseEnumerator class

		/// <summary>
		/// Walks the documents with a Reference, but it ends when a counter passes the Count taken
		/// at construction or Reset, not when the inner enumerator runs out.
		/// </summary>
		public class CollectionBaseEnumerator : MarshalByRefObject, IEnumerator
		{
			private Base.ConfigurationModelCollectionBase.ConfigurationModelCollectionEnumerator aisDocumentCollectionEnumerator;
			private CollectionBase collectionBase;
			private DocumentCollectionBase documentCollectionBase;
			private int index;
			private int count;
			internal CollectionBaseEnumerator(CollectionBase collectionBase, DocumentCollectionBase documentCollectionBase)
			{
				aisDocumentCollectionEnumerator = new Base.ConfigurationModelCollectionBase.ConfigurationModelCollectionEnumerator(documentCollectionBase);
				this.collectionBase = collectionBase;
				this.documentCollectionBase = documentCollectionBase;
				this.index = -1;
				// Snapshot of the filtered count; documents added or removed later do not move the
				// end of this pass.
				this.count = collectionBase.Count;
			}

			public void Reset()
			{
				aisDocumentCollectionEnumerator = new Base.ConfigurationModelCollectionBase.ConfigurationModelCollectionEnumerator(documentCollectionBase);
				index = -1;
				count = collectionBase.Count;
			}

			public object Current
			{
				get 
				{ 
					DocumentBase documentBase = aisDocumentCollectionEnumerator.Current as DocumentBase;
					if (documentBase != null)
					{
						if (documentBase.Reference != null)
							return documentBase.Reference;
						else 
							return null;
					}
					return null;
				}
			}

			public bool MoveNext()
			{
				// Skips ahead to the next document whose Reference is set; index still grows even
				// if the inner enumerator has run out.
				while (aisDocumentCollectionEnumerator.MoveNext())
					if ((aisDocumentCollectionEnumerator.Current as DocumentBase).Reference != null)
						break;
				this.index ++;
				// With a snapshot count of 2, the first two calls return true and the third
				// returns false.
				return (this.index < this.count);
			}

		}
		#endregion

	}
}
