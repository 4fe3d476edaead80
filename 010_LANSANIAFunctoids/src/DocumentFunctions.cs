/*
 * Compares property values across AisDocument instances and serializes documents to XML. The
 * equality methods look up properties by name and compare their Value objects with Equals. They
 * report false for a null document, a missing property or an exception. MatchDocument uses
 * EqualsPropertyValue to find a matching document in a collection, or appends a new one.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Helpers;
using System;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace LANSANIA.Functoids
{
	[Component("AISDocumentFunctions")]
	public class DocumentFunctions : FunctoidBase
	{
		public DocumentFunctions(CollaborationBase collaborationBase) : base(collaborationBase)
		{
		}

		[IntegrationMethod]
		public bool EqualsPropertyValue( AisDocument x, AisDocument y, string xProperty, string yProperty )
		{
			if ( x != null && y != null && x[xProperty] != null && y[yProperty] != null )
			{
				AisProperty px = x[xProperty];
				AisProperty py = y[yProperty];

				// Exceptions from the comparison are swallowed, so any failure reads as not equal.
				try
				{
					return CompareAisInstances(px.ValueType, px, py);
				}
				catch( Exception )
				{
				}
			}

			return false;
		}

		[IntegrationMethod]
		public bool CompareDocuments(AisDocument x, AisDocument y, string property)
		{
			return EqualsPropertyValue(x, y, property, property);
		}

		[IntegrationMethod]
		public bool EqualsValue( AisDocument x, string xProperty, object val )
		{
			if ( x != null && val != null && x[xProperty] != null )
			{
				AisProperty px = x[xProperty];

				try
				{
					return CompareAisInstanceValues(px.ValueType, px, val);
				}
				catch( Exception )
				{
				}
			}

			return false;
		}

		[IntegrationMethod]
		public AisDocument MatchDocument(AisDocumentCollection targetCollection, AisDocument sourceDocument, string targetProperty, string sourceProperty)
		{
			if (targetCollection == null)
				return null;

			if (sourceDocument != null)
			{
				foreach (AisDocument document in targetCollection)
				{
					if (EqualsPropertyValue(document, sourceDocument, targetProperty, sourceProperty))
						return document;
				}
			}

			// Reached when nothing matched or sourceDocument is null; the returned document is
			// newly added to targetCollection, so each miss grows the collection.
			return targetCollection.AddNewDocument();
		}

		[IntegrationMethod]
		public AisString WriteXml(AisDocument doc)
		{
			return (AisString)AisDocumentHelper.WriteXml(doc);
		}

		[IntegrationMethod]
		public AisString WriteXmlWithTypeInformation(AisDocument doc)
		{
			// Same as WriteXml, but asks the helper to write type attributes as well.
			return (AisString)AisDocumentHelper.WriteXml(doc, AisWriteAttributeFlags.AisWriteAttributeTypes);
		}


		private bool CompareAisInstanceValues(AisType t, AisProperty x, object y)
		{
			if ( x.Value != null )
			{
				if( y != null )
				{
					return x.Value.Equals( y );
				}
			}
			else
			{
				if( y == null )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Two null values count as equal, and a single null never equals a value; non-null values
		/// use the left value's Equals.
		/// </summary>
		private bool CompareAisInstances(AisType t, AisProperty x, AisProperty y)
		{
			if ( x.Value != null )
			{
				if( y.Value != null )
				{
					return x.Value.Equals( y.Value );
				}
			}
			else
			{
				if( y.Value == null )
				{
					return true;
				}
			}

			return false;
		}

		public override void Dispose()
		{
		}
	}
}
