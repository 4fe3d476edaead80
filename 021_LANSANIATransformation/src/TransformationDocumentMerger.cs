/*
 * Merges a transformed copy of a document tree back into the original, only along the listed
 * affected property paths, and marks what was updated, added or deleted with node flags.
 * MakeIdTable maps each clone document ID to its original ID; MergeDocuments uses that map to pair
 * collection items. MergeDocuments walks the paths level by level, copying changed values and
 * recursing into nested documents and items, and returns the greatest flag upward.
 * PruneDocumentCollections removes items still flagged deleted.
 */
using System.Collections;
using LANSANIA.Transformation.Data;
using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation
{
	internal class TransformationDocumentMerger
	{
		public static void MergeDocuments (IAisDocument original, IAisDocument modified, Hashtable idTable, string[] affectedProperties)
		{
			ArrayList usedProperties = new ArrayList ();

			// Depth 3 with parent "/" selects first-level properties. "/Doc/Name" splits into an
			// empty segment, Doc and Name; its first three segments rebuild "/Doc/Name/", so
			// property Name is merged.
			Flags flags = MergeDocuments (original, modified, idTable, affectedProperties, 3, ref usedProperties, "/");
			if (original != null)
				NodeFlag.SetNodeFlag (original, flags);
		}
	
 
		static Flags MergeDocuments (IAisDocument original, IAisDocument modified, Hashtable idTable, string[] affectedProperties, int depth, ref ArrayList usedProperties, string parentProperty)
		{
			Flags ret = Flags.None;
			Flags maxComponentUpdate = Flags.None;

			if (original == null || modified == null || idTable == null)
				return Flags.None;

			char[] separator = {'/'};
			foreach (string affPropString in affectedProperties)
			{
				
				string[] affectedPropertyArray = affPropString.Split (separator);
				if (affectedPropertyArray.Length >= depth)
				{
					string affectedProperty = "";
					for (int i=0; i<depth; i++)
					{
						affectedProperty = affectedProperty + affectedPropertyArray[i] + "/";
					}

					// A path counts only under the current parent prefix and only once per level.
					// For example, "/Doc/Addr/City" and "/Doc/Addr/Zip" both yield "/Doc/Addr/" at
					// depth 3, and the single nested merge handles both.
					if (affectedProperty.IndexOf (parentProperty) == 0 && !usedProperties.Contains (affectedProperty))
					{
						if (!usedProperties.Contains (affectedProperty))
							usedProperties.Add (affectedProperty);

						AisProperty originalProperty = original.Properties[affectedPropertyArray[depth - 1]];
						AisProperty transformedProperty = modified.Properties[affectedPropertyArray[depth - 1]];
			
						if (originalProperty != null && transformedProperty != null)
						{
							if (originalProperty.ValueType.Equals (LANSANIA.Adapter.Data.Definition.AisType.Document))
							{
								// Goes one level deeper for a nested document. Its flag is stamped
								// on both the property and the document, and raises the result if
								// greater.
								maxComponentUpdate = MergeDocuments (originalProperty.Value as IAisDocument, transformedProperty.Value as IAisDocument, idTable, affectedProperties, depth+1, ref usedProperties, affectedProperty);
								NodeFlag.SetNodeFlag (originalProperty, maxComponentUpdate);
								NodeFlag.SetNodeFlag (originalProperty.Value as IAisDocument, maxComponentUpdate);
							    if (maxComponentUpdate > ret)
									ret = maxComponentUpdate;
							} 
							else if (originalProperty.ValueType.Equals (LANSANIA.Adapter.Data.Definition.AisType.DocumentCollection))
							{
								// Empty collections are created on both sides so the pairing below
								// has collections to walk.
								if (originalProperty.Value == null)
									originalProperty.AddNewDocumentCollection ();

								if (transformedProperty.Value == null)
									transformedProperty.AddNewDocumentCollection ();

								AisDocumentCollection originalCollection = originalProperty.Value as AisDocumentCollection;
								AisDocumentCollection transformedCollection = transformedProperty.Value as AisDocumentCollection;
								AisDocumentCollection newCollection = new AisDocumentCollection (originalCollection.GetDocumentCollectionType ());

								Hashtable collectionHash = new Hashtable ();
								// Maps each original item ID to its index; duplicate IDs in one
								// collection make Hashtable.Add throw.
								for (int i=0; i<originalCollection.Count; i++)
									collectionHash.Add (originalCollection[i].GetIDocument ().ID, i);

								//First mark everything as deleted, but retain the current flags..
								foreach (AisDocument doc in originalCollection)
								{
									NodeFlag.SetNodeFlag (doc.GetIDocument (), Flags.Deleted);
									NodeFlag.SetNodeFlag (doc, Flags.Deleted);
								}

								//Make the structure complete
								foreach (AisDocument transformedDocument in transformedCollection)
								{
									// An item whose ID maps through idTable to an original in this
									// collection is merged into that original. Any other item is
									// cloned into the list of new items.
									string transformedDocumentID =  transformedDocument.GetIDocument ().ID;

									bool addDocument = true;
									if (idTable.Contains (transformedDocumentID))
									{
										string originalDocumentID = (string) idTable[transformedDocumentID];
										if (collectionHash.Contains (originalDocumentID))
										{
											addDocument = false;

											// A paired item flagged as deleted in the transformed
											// tree is not merged, so its original keeps the
											// Deleted mark.
											if (!((IAisNode) transformedDocument).Deleted)
											{
												AisDocument originalDocument = originalCollection[(int) collectionHash[originalDocumentID]];
												ArrayList tmpUsedProperties = new ArrayList ();
												// Depth grows by two because item paths carry the
												// collection property and then an item segment, as
												// in "/Doc/Items/Item/Qty". Each item gets a fresh
												// used-list, so every item sees the same paths.
												maxComponentUpdate = MergeDocuments (originalDocument, transformedDocument, idTable, affectedProperties, depth+2, ref tmpUsedProperties, affectedProperty);
												addDocument = false;
												
												// Clearing first removes the Deleted mark set above
												// before the merge result is applied.
												NodeFlag.ClearNodeFlag (originalDocument);
												NodeFlag.SetNodeFlag (originalDocument, maxComponentUpdate);
												NodeFlag.SetNodeFlag (originalDocument.GetIDocument (), maxComponentUpdate);
												NodeFlag.SetNodeFlag (originalCollection, maxComponentUpdate);
											}
										}
									}

									if (addDocument)
										newCollection.Add (transformedDocument.Clone ());
								}

								foreach (AisDocument addedDocument in newCollection)
								{
									// New items are flagged Added, and a clone of each is appended
									// to the original collection.
									NodeFlag.SetNodeFlag (addedDocument, Flags.Added);
									originalCollection.Add (addedDocument.Clone ());
								}

								IAisNode _node = originalProperty;
								foreach (AisDocument doc in originalCollection)
								{
									IAisNode node = doc;
									if (node != null)
									{
										// One item left deleted, added or updated is enough to
										// mark the collection and its property Updated.
										if (node.Deleted || node.Added || node.Updated)
										{
											NodeFlag.SetNodeFlag (originalCollection, Flags.Updated);
											NodeFlag.SetNodeFlag (_node, Flags.Updated);
											ret = Flags.Updated;
											break;
										}
									}
								}
							} 
							else if ((transformedProperty.Value == null && originalProperty.Value != null) || (transformedProperty.Value !=null && !transformedProperty.Value.Equals (originalProperty.Value)))
							{
								originalProperty.Value = transformedProperty.Value;
								NodeFlag.SetNodeFlag (originalProperty, Flags.Updated);
								if (ret < Flags.Updated)
									ret = Flags.Updated;
							}
						}
					}
				}
			}
			return ret;
		}


		/// <summary>
		/// Removes collection items whose document node is flagged Deleted, recursing into nested
		/// documents and into the items that stay.
		/// </summary>
		public static void PruneDocumentCollections (AisDocument transformed)
		{
			if (transformed == null) return;

			foreach (AisProperty prop in transformed.Properties)
			{
				if (prop.ValueType.Equals (LANSANIA.Adapter.Data.Definition.AisType.Document))
					PruneDocumentCollections (prop.Value as AisDocument);

				if (prop.ValueType.Equals (LANSANIA.Adapter.Data.Definition.AisType.DocumentCollection))
				{
					AisDocumentCollection col = prop.Value as AisDocumentCollection;
					if (col != null)
					{
						// Runs backwards so RemoveAt does not shift items not yet visited.
						for (int j=col.Count-1;j>=0;j--)
						{
							if (((IAisNode) col[j].GetIDocument()).Deleted)
								col.RemoveAt (j);
							else
								PruneDocumentCollections (col[j]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks original and clone side by side, so each clone collection must hold at least as
		/// many items as its original, in the same order. Collections whose original value is null
		/// are skipped.
		/// </summary>
		public static void MakeIdTable (AisDocument original, AisDocument clone, Hashtable idTable)
		{
			if (original != null && clone != null && idTable != null)
			{
				idTable[clone.GetIDocument ().ID] = original.GetIDocument ().ID;
				
				foreach (AisProperty property in original.Properties)
				{
					if (property.ValueType == LANSANIA.Adapter.Data.Definition.AisType.Document)
					{
						MakeIdTable (original[property.Name].Value as AisDocument, clone[property.Name].Value as AisDocument, idTable);
					}

					if (property.ValueType == LANSANIA.Adapter.Data.Definition.AisType.DocumentCollection && property.Value != null)
					{
						AisDocumentCollection _original = (AisDocumentCollection) property.Value;
						AisDocumentCollection _clone = (AisDocumentCollection) clone[property.Name].Value;
						for (int i=0; i<_original.Count; i++)
						{
							MakeIdTable (_original[i], _clone[i], idTable);
						}
					}
				}
			}
		}


		/// <summary>
		/// Moves a mapping from the first document's ID to the second's; nothing happens if the
		/// first ID has no mapping.
		/// </summary>
		private static void UpdateIdTable (AisDocument o, AisDocument n, Hashtable idTable)
		{	
			if (idTable != null && idTable.ContainsKey (o.GetIDocument().ID))
			{
				idTable[n.GetIDocument().ID] = idTable[o.GetIDocument().ID];
				idTable.Remove (o.GetIDocument().ID);
			}
		}

	}
}
