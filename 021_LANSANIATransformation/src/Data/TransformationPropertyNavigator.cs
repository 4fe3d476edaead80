/*
 * Resolves a slash-separated path against a tree of AisDocument nodes and collects the matching
 * documents, properties or collections, optionally creating missing child documents and
 * collections on the way. GetValues splits the path and hands it to two mutually recursive
 * GetValuesInternal overloads: the document one matches the first segment against the node's name
 * and steps into a property, and the collection one fans the remaining segments out over each
 * element. Results accumulate in one shared list.
 */
using System;
using System.Collections;
using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation.Data
{
	/// <summary>
	/// Summary description for TransformationPropertyNavigator.
	/// </summary>
	public class TransformationPropertyNavigator
	{
		public static IAisNode[] GetValues(AisDocument doc, string path, bool createIfNull, FilterCriteriaDelegate matchDelegate)
		{
			ArrayList list = new ArrayList();

			// Only one leading slash is removed, and the first segment must then equal the root
			// document's name, e.g. "/Order/Id" on a document named Order gives [Order, Id].
			if (path.StartsWith("/"))
				path = path.Substring(1, path.Length - 1);

			string[] nodes = path.Split('/');

			GetValuesInternal(doc, nodes, list, createIfNull ,matchDelegate, ((IAisNode)doc).Name);
			
			return list.ToArray(typeof(IAisNode)) as IAisNode[];
		}

		private static string[] CopyPathParts(string[] parts, int idx)
		{
			// Returns the tail starting at idx, e.g. idx 2 on [Order, Lines, Line, Qty] gives
			// [Line, Qty].
			string[] newParts = new string[parts.Length - idx];
			
			for (int i = 0; i < parts.Length - idx; i++)
				newParts[i] = parts[i + idx];

			return newParts;
		}

		private static void GetValuesInternal(AisDocument doc, string[] nodes, ArrayList list, bool createIfNull, FilterCriteriaDelegate matchDelegate, string documentProperty)
		{
			if (doc == null)
				return;

			IAisNode docNode = doc;

			if (nodes.Length == 0)
				return;

			// A name mismatch ends this branch silently, which is how collection elements with
			// another name are skipped.
			if (documentProperty == nodes[0])
			{
				#region If the node is the len of the path parts we have found the document
				if ( nodes.Length == 1)
				{
					if (matchDelegate == null || matchDelegate(doc))
						list.Add(docNode);

					return;
				}
				#endregion

				AisProperty current = doc[nodes[1]];

				#region if node exceeds the node path
				if (nodes.Length == 2)
				{
					// The filter is evaluated on the owning document, not on the property being
					// added.
					if (matchDelegate == null || matchDelegate(doc))
						list.Add(current);

					return;
				}
				#endregion

				string[] newParts;

                switch (current.ValueType)
                {
                    #region we have a document
                    case LANSANIA.Adapter.Data.Definition.AisType.Document:

                        // Dropping only the document name keeps the property name first, so the
                        // recursive call matches it against current.Name.
                        newParts = CopyPathParts(nodes, 1);

                        if (current.Value == null)
                        {
                            if (createIfNull)
                            {
                                current.AddNewDocument();
                                ((IAisNode)(IAisDocument)current.Value).Added = true;

                                current.Updated = true;
                            }
                        }

                        GetValuesInternal(current.Value as AisDocument, newParts, list, createIfNull, matchDelegate, current.Name);
                        break;
                    #endregion

                    #region we have a collection of documents
                    case LANSANIA.Adapter.Data.Definition.AisType.DocumentCollection:
                        // Skips both the document and property names so the next segment is
                        // compared with each element's own name.
                        newParts = CopyPathParts(nodes, 2);

                        if (current.Value == null)
                        {
                            if (createIfNull)
                            {
                                current.AddNewDocumentCollection();
                                current.Updated = true;
                            }
                        }

                        GetValuesInternal(current.Value as AisDocumentCollection, newParts, list, createIfNull, matchDelegate);
                        break;
                    #endregion

                    #region Default
                    default:
                        // Scalar properties are added as they are, and any further path segments
                        // are not consumed.
                        list.Add(current);
                        break;
                    #endregion
                }
			}
		}
		
		private static void GetValuesInternal(AisDocumentCollection docs, string[] nodes, ArrayList list, bool createIfNull, FilterCriteriaDelegate matchDelegate)
		{
            if (docs == null)
                return;

            if (nodes.Length > 0)
            {
                // Every element is visited, but the document overload keeps only those whose Name
                // equals nodes[0].
                for (int i = 0; i < docs.Count; i++)
                    GetValuesInternal(docs[i], nodes, list, createIfNull, matchDelegate, ((IAisNode)docs[i]).Name);
            }
			
			else
				list.Add(docs);
		}
    }

	/// <summary>
	/// Summary description for TransformationPropertyComparer.
	/// </summary>
	public class TransformationPropertyComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			TransformationProperty tpropX = (TransformationProperty)x;
			TransformationProperty tpropY = (TransformationProperty)y;

			// Orders ascending by Index, and an argument that is not a TransformationProperty
			// makes the cast throw.
			return	tpropX.Index.CompareTo(tpropY.Index);
		}
	}
}
