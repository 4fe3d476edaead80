using System;
using System.Collections;
using LANSANIA.Adapter.Data.Resources;

namespace LANSANIA.Adapter.Data.Definition
{
	/// <summary>
	/// This describes a definition of complex types, which are mostly used in 'DataArea' elements.
	/// </summary>
	/// <remarks>
	/// Therefore you should add standard complex types on a per 'DataArea' basis. In addition you
	/// have to provide a complex type for the document root element in any case and call the 
	/// 'SetRootElement()' method.
	/// </remarks>
	[Serializable]
	public class AisTypeSet
	{
		private Guid id;
		private AisComplexTypeBaseCollection aisComplexTypeBaseCollection;
		private string creator;

		/// <summary>
		/// Creates a new AisTypeSet and adds the 'AisComplexType.AisDocument' that must be added by default.
		/// </summary>
		internal AisTypeSet()
		{
			// A new GUID is drawn for each set, so two type sets never share an ID, even if their
			// contents are identical.
			id = Guid.NewGuid();
			aisComplexTypeBaseCollection = new AisComplexTypeBaseCollection(this);
			creator = String.Empty;

			// Add the standard plugin complex type for the ais document
			AisDocumentType aisDocumentType = new AisDocumentType(AisComplexType.AisDocument.ToString(), this);
			// This must come after the document type is created, because the collection type is
			// built around the registered AisDocument entry.
			AisDocumentCollectionType aisDocumentCollectionType = 
				new AisDocumentCollectionType(AisComplexType.AisDocumentCollection.ToString(), 
											  this,
											  (AisDocumentType)aisComplexTypeBaseCollection[AisComplexType.AisDocument.ToString()]);
		}

		/// <summary>
		/// Access to the complex type collection of this instance.
		/// </summary>
		/// <value>The complex type collection.</value>
		public AisComplexTypeBaseCollection ComplexTypes
		{
			get
			{
				return aisComplexTypeBaseCollection;
			}
		}

		/// <summary>
		/// Access to the creator of the type set. From a runtime perspective this is irrelevant.
		/// </summary>
		/// <value>The creator of the type set.</value>
		public string Creator
		{
			get
			{
				return creator;
			}
			set
			{
				creator = value;
			}
		}

		internal string ID
		{
			get
			{
				return id.ToString();
			}
		}

		/// <summary>
		/// Make new complex types available to that type set. 
		/// Sharing these types are e.g. usefull for DataArea sharing.
		/// </summary>
		/// <param name="aisComplexTypeBase">A complex type whose type set's complex types are added.</param>
		public void AddComplexType(AisComplexTypeBase aisComplexTypeBase)
		{
			// Merging a set into itself returns early, which avoids enumerating the collection
			// that is about to be modified.
			if(ReferenceEquals(this,aisComplexTypeBase.TypeSet))
			{
				return; // skip, same set
			}

			ArrayList pluginComplexTypesToAdd = new ArrayList();
			// The scan checks every name before anything is added. A conflict therefore throws
			// with this set still unchanged.
			foreach(AisComplexTypeBase aisComplexTypeBaseNew in aisComplexTypeBase.TypeSet.ComplexTypes)
			{
				if(aisComplexTypeBaseCollection.Contains(aisComplexTypeBaseNew.Name))
				{
					// A type whose name already exists is skipped when Equals reports it equal. It
					// is rejected only when its definition differs.
					if(!(aisComplexTypeBaseCollection[aisComplexTypeBaseNew.Name]).Equals(aisComplexTypeBaseNew))
					{
						throw new AisDataDefinitionException(String.Format(AisRes.GetString("AisTypeSet.ComplextTypeWithDifferentFormatAlreadyExists"),aisComplexTypeBaseNew.Name));
					}
				}
				else
				{
					pluginComplexTypesToAdd.Add(aisComplexTypeBaseNew);
				}
			}

			// Adding happens after the enumeration has finished, so the source collection is not
			// modified while it is being iterated.
			for(int i = 0; i<pluginComplexTypesToAdd.Count; i++)
			{
				AisComplexTypeBase aisComplexTypeBaseNew = (AisComplexTypeBase)pluginComplexTypesToAdd[i];
				aisComplexTypeBaseCollection.Add(aisComplexTypeBaseNew);
				// Each added type is reassigned to this set, so its TypeSet no longer points at
				// the set it came from.
				aisComplexTypeBaseNew.SetAisTypeSet(this);
			}
		}
		
		#region Collection indexer with name and index constants

		/// <summary>
		/// The collection indexer with a zero-based index.
		/// </summary>
		/// <value>The single complex type.</value>
		public AisComplexTypeBase this[int index]
		{
			get
			{
				return aisComplexTypeBaseCollection[index];
			}
		}

		/// <summary>
		/// The collection indexer with a string index search.
		/// </summary>
		/// <value>The single complex type.</value>
		public AisComplexTypeBase this[string name]
		{
			get
			{
				return aisComplexTypeBaseCollection[name];
			}
		}
		#endregion
	}
}
