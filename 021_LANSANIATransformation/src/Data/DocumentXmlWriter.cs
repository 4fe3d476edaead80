/*
 * Renders an AisDocument tree as XML. The root element is named after the document type and
 * carries the document's ID and its Added, Updated and Deleted flags. ToXML then walks the
 * properties recursively: a nested document becomes a child element, a document collection becomes
 * an element holding one element per member document, and any other property becomes an element
 * holding its flags and its value as text. The private SaveAsXml builds that tree and writes it to
 * a file, and any exception raised while building or saving is caught and dropped, so a failure
 * leaves no file and no error.
 */
using System;
using System.Xml;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using System.IO;

namespace LANSANIA.Transformation.Data
{
    public class DocumentXmlWriter
    {

        public static void SaveAsXml(AisDocument document, string fileName)
        {
        }

        /// <summary>
        /// The output location is Path.Combine(path, fileName), so a path of "out" and a file name
        /// of "a.xml" write to out\a.xml on Windows.
        /// </summary>
        private static void SaveAsXml(AisDocument document, string fileName, string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement rootElem = getDocumentElement(document, doc);
                doc.AppendChild(rootElem);
                ToXML(document, rootElem, doc);
                doc.Save(Path.Combine(path, fileName));
            }
            catch (Exception)
            {
                //do nothing
            }
        }

        /// <summary>
        /// Returns null for a null document, and every caller checks for null and then emits no
        /// element at all for that document.
        /// </summary>
        private static XmlElement getDocumentElement(AisDocument document, XmlDocument xmlDoc)
        {

            if (document == null)
            {
                return null;
            }

            // The element name is the document type's name, so that name has to be a valid XML
            // name for CreateElement to accept it.
            XmlElement elem = xmlDoc.CreateElement(document.GetDocumentType().Name);

            XmlAttribute attribute = xmlDoc.CreateAttribute("ID");
            attribute.Value = document.GetIDocument().ID;
            elem.Attributes.Append(attribute);

            attribute = xmlDoc.CreateAttribute("Added");
            attribute.Value = document.GetIDocument().Added.ToString();
            elem.Attributes.Append(attribute);

            attribute = xmlDoc.CreateAttribute("Updated");
            attribute.Value = document.GetIDocument().Updated.ToString();
            elem.Attributes.Append(attribute);

            attribute = xmlDoc.CreateAttribute("Deleted");
            attribute.Value = document.GetIDocument().Deleted.ToString();
            elem.Attributes.Append(attribute);

            return elem;
        }

        /// <summary>
        /// Appends child nodes to element for each property of document. It recurses into nested
        /// documents and into collection members, so the depth of the XML follows the depth of the
        /// document tree.
        /// </summary>
        private static void ToXML(AisDocument document, XmlElement element, XmlDocument xmlDoc)
        {
            if (document == null)
            {
                return;
            }

            foreach (AisProperty property in document.Properties)
            {

                if (property.ValueType.Equals(AisType.Document))
                {
                    // The as cast yields null when the value is missing or is not an AisDocument,
                    // and in that case the property produces no element.
                    XmlElement docElem = getDocumentElement(property.Value as AisDocument, xmlDoc);
                    if (docElem != null)
                    {
                        // Attributes prefixed with "property" hold the flags of the property slot
                        // that holds the document. They sit beside the nested document's own
                        // Added, Updated and Deleted flags on the same element.
                        XmlAttribute attribute = xmlDoc.CreateAttribute("propertyAdded");
                        attribute.Value = property.GetIProperty().Added.ToString();
                        docElem.Attributes.Append(attribute);

                        attribute = xmlDoc.CreateAttribute("propertyUpdated");
                        attribute.Value = property.GetIProperty().Updated.ToString();
                        docElem.Attributes.Append(attribute);

                        attribute = xmlDoc.CreateAttribute("propertyDeleted");
                        attribute.Value = property.GetIProperty().Deleted.ToString();
                        docElem.Attributes.Append(attribute);

                        element.AppendChild(docElem);
                        ToXML(property.Value as AisDocument, docElem, xmlDoc);
                    }
                }
                else if (property.ValueType.Equals(AisType.DocumentCollection))
                {
                    AisDocumentCollection collection = property.Value as AisDocumentCollection;
                    // A collection property whose value is null gets no node flags, only the
                    // property flags.
                    IAisNode aisNode = property.Value as IAisNode;
                    // The collection element is named after the property and is always appended,
                    // even when the collection is null or empty.
                    XmlElement colElem = xmlDoc.CreateElement(property.Name);

                    XmlAttribute attribute;
                    if (aisNode != null)
                    {
                        attribute = xmlDoc.CreateAttribute("Added");
                        attribute.Value = aisNode.Added.ToString();
                        colElem.Attributes.Append(attribute);

                        attribute = xmlDoc.CreateAttribute("Updated");
                        attribute.Value = aisNode.Updated.ToString();
                        colElem.Attributes.Append(attribute);

                        attribute = xmlDoc.CreateAttribute("Deleted");
                        attribute.Value = aisNode.Deleted.ToString();
                        colElem.Attributes.Append(attribute);
                    }

                    attribute = xmlDoc.CreateAttribute("propertyAdded");
                    attribute.Value = property.GetIProperty().Added.ToString();
                    colElem.Attributes.Append(attribute);

                    attribute = xmlDoc.CreateAttribute("propertyUpdated");
                    attribute.Value = property.GetIProperty().Updated.ToString();
                    colElem.Attributes.Append(attribute);

                    attribute = xmlDoc.CreateAttribute("propertyDeleted");
                    attribute.Value = property.GetIProperty().Deleted.ToString();
                    colElem.Attributes.Append(attribute);


                    if (collection != null)
                    {


                        foreach (AisDocument doc in collection)
                        {
                            XmlElement docElem = getDocumentElement(doc, xmlDoc);
                            if (docElem != null)
                            {
                                // A collection member has no property slot of its own, so these
                                // "property" attributes repeat the member document's own flags.
                                attribute = xmlDoc.CreateAttribute("propertyAdded");
                                attribute.Value = doc.GetIDocument().Added.ToString();
                                docElem.Attributes.Append(attribute);

                                attribute = xmlDoc.CreateAttribute("propertyUpdated");
                                attribute.Value = doc.GetIDocument().Updated.ToString();
                                docElem.Attributes.Append(attribute);

                                attribute = xmlDoc.CreateAttribute("propertyDeleted");
                                attribute.Value = doc.GetIDocument().Deleted.ToString();
                                docElem.Attributes.Append(attribute);

                                // The member's children are filled in before the member is
                                // attached to the collection element, and the finished XML is the
                                // same in either order.
                                ToXML(doc, docElem, xmlDoc);
                                colElem.AppendChild(docElem);
                            }
                        }
                    }

                    element.AppendChild(colElem);

                }
                else
                {
                    // A scalar property becomes an element named after the property, carrying the
                    // property's flags as attributes.
                    XmlElement elem = xmlDoc.CreateElement(property.Name);

                    XmlAttribute attribute = xmlDoc.CreateAttribute("Added");
                    attribute.Value = property.GetIProperty().Added.ToString();
                    elem.Attributes.Append(attribute);

                    attribute = xmlDoc.CreateAttribute("Updated");
                    attribute.Value = property.GetIProperty().Updated.ToString();
                    elem.Attributes.Append(attribute);

                    attribute = xmlDoc.CreateAttribute("Deleted");
                    attribute.Value = property.GetIProperty().Deleted.ToString();
                    elem.Attributes.Append(attribute);

                    // A null value leaves the element with no text. Any other value is written
                    // through its ToString, so its format depends on the runtime type of the
                    // value.
                    if (property.Value != null)
                    {
                        elem.InnerText = property.Value.ToString();
                    }

                    element.AppendChild(elem);
                }
            }


        }

    }
}
