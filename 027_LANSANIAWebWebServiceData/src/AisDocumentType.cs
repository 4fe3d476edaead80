/*
 * Converts documents and document collections between the web-service data classes and the
 * adapter's core classes. The TypeConverter overrides hand off to static FromCoreType and
 * ToCoreType helpers. Converting from the core side copies names and passes properties to
 * AisPropertyCollectionTypeConverter. Converting to the core side builds a document type property
 * by property, recursing through nested documents and collections. The two converters call each
 * other's helpers, and one DocumentTypeMapper created per top-level ConvertTo is passed down the
 * whole recursion.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace LANSANIA.Web.WebService.Data
{
    // Inside the namespace, so that the alias Adapter is found before the namespace LANSANIA.Adapter.
    using Adapter = LANSANIA.Adapter.Data;
    using AdapterDefinition = LANSANIA.Adapter.Data.Definition;
    using AdapterTypes = LANSANIA.Adapter.Data.Types;

    /// <summary>
    /// Accepts only the adapter AisDocument as the other side; any other source or destination type
    /// falls through to the base TypeConverter.
    /// </summary>
    public class AisDocumentTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // The type test is exact equality, so a subclass of the adapter document is not
            // accepted here and goes to the base check.
            if (typeof(Adapter.AisDocument).Equals(sourceType))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Values that are not adapter documents, null included, go to the base ConvertFrom,
            // which throws NotSupportedException when it cannot convert them.
            Adapter.AisDocument qDocument = value as Adapter.AisDocument;
            if (qDocument != null)
            {
                return FromCoreType(qDocument);
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Builds the web-service form from just two parts: the name read through GetIDocument and
        /// the property collection converted by AisPropertyCollectionTypeConverter.
        /// </summary>
        internal static AisDocument FromCoreType(Adapter.AisDocument doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            AisDocument dbiDocument = new AisDocument();
            dbiDocument.Name = doc.GetIDocument().Name;
            dbiDocument.Properties =
                AisPropertyCollectionTypeConverter.FromCoreType(doc.Properties);

            return dbiDocument;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (typeof(Adapter.AisDocument).Equals(destinationType))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            AisDocument soapAisDocument = value as AisDocument;

            if (typeof(Adapter.AisDocument).Equals(destinationType))
            {
                // A fresh mapper per top-level call, passed into every nested ToCoreType so all
                // levels resolve type names through the same instance.
                DocumentTypeMapper typeMapper = new DocumentTypeMapper();
                return ToCoreType(soapAisDocument, typeMapper);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        internal static Adapter.AisDocument ToCoreType(AisDocument soapAisDocument, DocumentTypeMapper typeMapper)
        {
            // The document is built on the type the mapper returns for its name, and the loop
            // below adds one property type per property to the document's type, in property order.
            AdapterDefinition.AisDocumentType dt = typeMapper.GetDocumentType(soapAisDocument.Name);

            Adapter.AisDocument doc = new Adapter.AisDocument(dt);

            foreach (AisProperty property in soapAisDocument.Properties)
            {
                switch (property.Type)
                {
                    // The nested document is converted first, so its complete type, with all of
                    // its own properties, is what gets registered under this property name.
                    case AisPropertyValueType.AisDocument:
                        {
                            AisDocument subDoc = (AisDocument)property.Value;
                            Adapter.AisDocument coreSubDoc = ToCoreType(subDoc, typeMapper);
                            doc.GetDocumentType().PropertyTypes.Add(property.Name, coreSubDoc.GetDocumentType());
                            doc[property.Name].Value = coreSubDoc;
                            break;
                        }
                    // Same pattern for a collection: convert it, register its collection type
                    // under the property name, then store the converted collection as the value.
                    case AisPropertyValueType.AisDocumentCollection:
                        {
                            AisDocumentCollection subDocs = (AisDocumentCollection)property.Value;
                            Adapter.AisDocumentCollection coreSubDocs =
                                AisDocumentCollectionTypeConverter.ToCoreType(subDocs, typeMapper);

                            doc.GetDocumentType().PropertyTypes.Add(property.Name, coreSubDocs.GetDocumentCollectionType());
                            doc[property.Name].Value = coreSubDocs;
                            break;
                        }
                    // All scalar kinds share one branch, because the web-service member names are
                    // mapped to adapter value types by name.
                    case AisPropertyValueType.AisBoolean:
                    case AisPropertyValueType.AisByte:
                    case AisPropertyValueType.AisDateTime:
                    case AisPropertyValueType.AisDecimal:
                    case AisPropertyValueType.AisDouble:
                    case AisPropertyValueType.AisGuid:
                    case AisPropertyValueType.AisShort:
                    case AisPropertyValueType.AisInt:
                    case AisPropertyValueType.AisLong:
                    case AisPropertyValueType.AisSingle:
                    case AisPropertyValueType.AisBinary:
                    case AisPropertyValueType.AisString:
                        {
                            // For example AisPropertyValueType.AisInt gives the string AisInt,
                            // which parses to the adapter member of that name; Enum.Parse throws
                            // ArgumentException if the adapter enum has no such member.
                            AdapterTypes.AisValueType valueType = (AdapterTypes.AisValueType)Enum.Parse(typeof(AdapterTypes.AisValueType), property.Type.ToString());
                            doc.GetDocumentType().PropertyTypes.Add(property.Name, valueType);
                            // Scalar values are stored as received, with no conversion to the
                            // registered value type.
                            doc[property.Name].Value = property.Value;
                            break;
                        }
                    default:
                        // Reached only for a value outside the fourteen named members, such as an
                        // integer cast to the enum.
                        throw new Exception("Internal error: unhandled property type");
                }
            }

            return doc;
        }
    }

    /// <summary>
    /// Counterpart of the document converter for collections, built on AisDocumentTypeConverter's
    /// helpers for each element.
    /// </summary>
    public class AisDocumentCollectionTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (typeof(Adapter.AisDocumentCollection).Equals(sourceType))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            Adapter.AisDocumentCollection docColl = value as Adapter.AisDocumentCollection;

            if (docColl != null)
            {
                return FromCoreType(docColl);
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// The web-service collection keeps only the name from GetIDocumentCollection and an array
        /// of converted documents; an empty core collection gives an empty array.
        /// </summary>
        internal static AisDocumentCollection FromCoreType(Adapter.AisDocumentCollection docColl)
        {
            if (docColl == null)
            {
                throw new ArgumentNullException("docColl");
            }

            AisDocumentCollection soapAisDocCollection = new AisDocumentCollection();
            soapAisDocCollection.Name = docColl.GetIDocumentCollection().Name;
            soapAisDocCollection.Documents = new AisDocument[docColl.Count];

            // The array is sized from Count and filled in enumeration order, so the index tracks
            // the position of each document.
            int i = 0;
            foreach (Adapter.AisDocument doc in docColl)
            {
                soapAisDocCollection.Documents[i] = AisDocumentTypeConverter.FromCoreType(doc);
                i++;
            }

            return soapAisDocCollection;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (typeof(Adapter.AisDocumentCollection).Equals(destinationType))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            AisDocumentCollection soapDocColl = value as AisDocumentCollection;

            if (typeof(Adapter.AisDocumentCollection).Equals(destinationType))
            {
                // As for single documents, one mapper serves the whole conversion, including every
                // document in the collection.
                DocumentTypeMapper typeMapper = new DocumentTypeMapper();
                return ToCoreType(soapDocColl, typeMapper);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        internal static Adapter.AisDocumentCollection ToCoreType(AisDocumentCollection soapAisDocumentCollection, DocumentTypeMapper typeMapper)
        {
            // The element document type is taken from the first document only; later documents are
            // assumed to share its definition. The documents are converted first, because each one
            // gets its properties on its own copy of the type. An empty collection uses the
            // placeholder name "_EmptyDocument", so it still gets a collection type.
            Adapter.AisDocument[] documents = new Adapter.AisDocument[soapAisDocumentCollection.Documents.Length];
            for (int i = 0; i < documents.Length; i++)
            {
                documents[i] = AisDocumentTypeConverter.ToCoreType(soapAisDocumentCollection.Documents[i], typeMapper);
            }

            AdapterDefinition.AisDocumentType documentType = documents.Length > 0 ? documents[0].GetDocumentType() : typeMapper.GetDocumentType("_EmptyDocument");
            AdapterDefinition.AisDocumentCollectionType documentCollectionType =
                typeMapper.GetDocumentCollectionType(soapAisDocumentCollection.Name, documentType);

            // The collection is created with its type before the already converted documents are
            // added, keeping their original order.
            Adapter.AisDocumentCollection docColl = new Adapter.AisDocumentCollection(documentCollectionType);

            foreach (Adapter.AisDocument document2 in documents)
            {
                docColl.Add(document2);
            }

            return docColl;
        }
    }
}
