/*
 * Merges a modified document tree back into an original one, copying changed values and setting
 * the Updated, Added and Deleted flags so the original records what changed. MergeDocuments walks
 * the modified document's properties and hands each to MergeProperties, which handles scalar
 * values, nested documents and collections. MergeDocumentCollections matches collection members by
 * ID, either directly or through an ID table that maps clone IDs to original IDs. MakeIdTable
 * fills that table by walking an original and its clone in parallel, and UpdateIdTable moves an
 * entry to a new key.
 */
using System;
using LANSANIA.Adapter.Data;
using LANSANIA.Transformation.Data;

namespace LANSANIA.Transformation
{
	internal class CollectionDocumentMerger
	{
		public static void MergeDocuments(IAisDocument original, IAisDocument modified)
		{
			// The public entry passes no ID table, so collection members are matched only when
			// their IDs are equal.
			MergeDocuments(original, modified, null);
		}

		private static void MergeDocuments(IAisDocument original, IAisDocument modified, System.Collections.Hashtable idTable)
		{
			bool changed = false;

			foreach (AisProperty property in modified.Properties)
			{
				// Each property of the modified document is looked up by name in the original, so
				// both documents need the same property names.
				AisProperty originalProperty = original.Properties[property.Name];
				MergeProperties(originalProperty, property, idTable);
				if (originalProperty.Updated) 
				{
					changed = true;
				}
			}

			if (changed)
			{
				// The original document is flagged updated when at least one property merge left
				// Updated set. Otherwise its flag is not touched.
				NodeFlag.SetNodeFlag(original, Flags.Updated);
			}
		}

		private static void MergeProperties(AisProperty original, AisProperty modified, System.Collections.Hashtable idTable)
		{
			// Properties whose Updated flag is clear on the modified side are skipped entirely, so
			// only touched values are merged.
			if (modified.Updated)
			{
				switch(modified.ValueType)
				{
					case Adapter.Data.Definition.AisType.AisDocument:
					{
						if(modified.Value != null)
						{
							if (original.Value == null)
							{
								// A missing nested document is created and flagged Added before
								// merging into it, which lets new subtrees be told apart from
								// changed ones.
								original.AddNewDocument();
								((IAisNode)original.Value).Added = true;
							}
                    
							MergeDocuments((IAisDocument)original.Value, (IAisDocument)modified.Value, idTable);
							
							if(((IAisNode)(IAisDocument)original.Value).Updated)
							{
								original.Updated = true;
							}
						}
						else
						{
							if(original.Value != null)
							{
								original.Updated = true;
							}
							original.Value = null;
						}
						break;
					}
												
					case Adapter.Data.Definition.AisType.AisDocumentCollection:
					{
						if(modified.Value != null)
						{
							if (original.Value == null)
							{
								original.AddNewDocumentCollection();
								original.Updated = true;
							}

							MergeDocumentCollections((AisDocumentCollection)original.Value, (AisDocumentCollection)modified.Value, idTable);

							if(((IAisNode)(IAisDocumentCollection)original.Value).Updated)
							{
								original.Updated = true;
							}
						}
						else
						{
							if(original.Value != null)
							{
								original.Updated = true;
							}
							original.Value = null;
						}
						break;
					}

					default:
					{
						// Scalars are compared with Equals. A value replacing null, null replacing
						// a value, or two unequal values each set Updated and copy the value.
						// Equal values leave the flag as it was, and null over null clears it.
						if(original.Value == null)
						{
							if(modified.Value != null)
							{
								original.Updated = true;
								original.Value = modified.Value;
							}
							else
							{
								original.Updated = false;
							}
						}
						else 
						{
							if (modified.Value == null)
							{
								original.Updated = true;
								original.Value = null;
							}
							else
							{
								if(!original.Value.Equals(modified.Value))
								{
									original.Updated = true;
									original.Value = modified.Value;
								}
							}
						}
						break;
					}
				}
			}
		}
	
		private static void MergeDocumentCollections(AisDocumentCollection original, AisDocumentCollection modified, System.Collections.Hashtable idTable)
		{
			bool changed = ((IAisNode)original.GetIDocumentCollection()).Updated;

			// Every existing member is first marked Deleted. Each one matched by a modified member
			// below is unmarked again, so members still marked afterwards are those absent from
			// the modified collection.
			foreach (AisDocument document in original)
			{
				((IAisNode)document.GetIDocument()).Deleted = true;
			}
		
			int i = 0;
			foreach (IAisDocument document in modified)
			{
				IAisDocument documentInstance;

				if (idTable != null)
				{
					documentInstance = GetDocumentInstance(original, document.ID, idTable);
				}
				else
				{
					documentInstance = GetDocumentInstance(original, document.ID);
				}				

				if(documentInstance == null)
				{
					// A modified member with no match gets a new document in the original, flagged
					// Added.
					documentInstance = original.AddNewDocument();
					((IAisNode)documentInstance).Added = true;
					changed = true;
				}
            
				((IAisNode)documentInstance).Deleted = false;
				MergeDocuments(documentInstance, document, idTable);

				if (((IAisNode)documentInstance).Updated)
				{
					changed = true;
				}
				i++;
			}

			// i counts the modified members. If the original holds more than that, for example 5
			// against 3, then unmatched members are still marked Deleted, so the collection counts
			// as changed. Count here also includes members added in the loop above.
			if (original.Count > i)
			{
				changed = true;
			}
			((IAisNode)original.GetIDocumentCollection()).Updated = changed;
		}

		private static IAisDocument GetDocumentInstance(AisDocumentCollection docs, string id)
		{
			foreach (IAisDocument document in docs)
			{
				if(document.ID == id)
				{
					return document;
				}
			}
			return null;
		}

		private static IAisDocument GetDocumentInstance(AisDocumentCollection docs, string id, System.Collections.Hashtable idTable)
		{
			// The modified member's ID is translated through the table to the original's ID. An ID
			// missing from the Hashtable gives null, and the search then matches only a member
			// whose ID is null.
			return GetDocumentInstance(docs, idTable[id] as string);
		}

		private static void MakeIdTable(AisDocument original, AisDocument clone, System.Collections.Hashtable idTable)
		{
			if (original != null && clone != null && idTable != null)
			{
				// Keys are clone IDs and values are original IDs, the direction
				// GetDocumentInstance reads. Nested documents and collection members are paired by
				// position, so the clone must have the same shape as the original.
				idTable[clone.GetIDocument().ID] = original.GetIDocument().ID;
			
				foreach (AisProperty property in original.Properties)
				{
					if (property.ValueType == Adapter.Data.Definition.AisType.AisDocument)
					{
						CollectionDocumentMerger.MakeIdTable(original[property.Name].Value as AisDocument, clone[property.Name].Value as AisDocument, idTable);
					}

					if (property.ValueType == Adapter.Data.Definition.AisType.AisDocumentCollection && property.Value != null)
					{
						AisDocumentCollection originalDocumentCollection = (AisDocumentCollection)property.Value;
						AisDocumentCollection cloneDocumentCollection = (AisDocumentCollection)clone[property.Name].Value;
						for(int i = 0; i < originalDocumentCollection.Count; i++)
						{
							CollectionDocumentMerger.MakeIdTable(originalDocumentCollection[i], cloneDocumentCollection[i], idTable);
						}
					}
				}
			}
		}

		public static void UpdateIdTable(AisDocument o, AisDocument n, System.Collections.Hashtable idTable)
		{
			if (idTable != null && idTable.ContainsKey(o.GetIDocument().ID))
			{
				// Re-keys an entry from the old document's ID to the new document's ID, keeping
				// the mapped original ID. Nothing happens when the old ID is not in the table.
				idTable[n.GetIDocument().ID] = idTable[o.GetIDocument().ID];
				idTable.Remove(o.GetIDocument().ID);
			}
		}
	}
}
