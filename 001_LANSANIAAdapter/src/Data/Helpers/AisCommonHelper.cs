/*
 * Static helpers for the AIS data model that apply localized captions from resources to a type
 * set, move documents, document collections and properties to and from XML, convert values between
 * system types, AIS types and XML strings, and deep-clone type definitions and document instances.
 * The XML readers and writers call each other recursively: a document hands each child element to
 * a property reader, which recurses into a nested document or collection. Every reader expects the
 * XmlReader on the start element whose content it consumes, and returns with the reader on that
 * element's end tag so the caller's loop carries on after it. Two reading modes exist: the Import
 * methods skip unknown elements and accept any order, while the Read methods require elements in
 * property order. Cloning builds a new AisTypeSet that holds each complex type once by name, and
 * MergeTypes then copies metadata from the source type set onto a clone's type set.
 */
namespace LANSANIA.Adapter.Data.Helpers
{
  #region Using directives

  using System;
  using System.Globalization;
  using System.Resources;
  using System.Xml;
  using System.Reflection;
  using LANSANIA.Adapter.Data;
  using LANSANIA.Adapter.Data.Definition;
  using LANSANIA.Adapter.Data.Helpers;
  using LANSANIA.Adapter.Data.Resources;
  using LANSANIA.Adapter.Data.Types;

  #endregion

  /// <summary>
  /// Provides common helper methods for AIS.
  /// </summary>
  public sealed class AisCommonHelper
  {
    #region Constructors

    /// <summary>
    /// Initialize a new instance of <see cref="AisCommonHelper"/>.
    /// </summary>
    private AisCommonHelper()
    {
    }

    #endregion

    #region Static methods

    /// <summary>
    /// Loads the language specific caption and description texts from the corresponding resource.
    /// </summary>
    /// <param name="aisTypeSet">The type set object to load the resources into.</param>
    /// <param name="resourceName">The name of the resource file.</param>
    /// <param name="assembly">The resource assembly.</param>
    public static void LoadCaption(AisTypeSet aisTypeSet, string resourceName, Assembly assembly)
    {
      // Declared before the outer try; lookups go through it only after it has been created
      // successfully.
      ResourceManager resourceManager = null;

      // Every exception thrown while applying texts is swallowed by the empty catch at the end.
      // Types processed before the failure keep their new texts and the rest keep their old ones.
      // A null type set or resource name ends up here as well.
      try
      {
        // An empty resource name means no localized texts exist, so all captions and descriptions
        // stay as they are.
        if (resourceName.Length == 0)
        {
          return;
        }

        try
        {
          // If the resource manager cannot be built, the method ends quietly and changes nothing.
          resourceManager = new ResourceManager(resourceName, assembly);
        }
        catch
        {
          return;
        }

        AisDocumentType aisDocumentType;
        string caption;
        string description;

        // Keys follow a fixed scheme: "<TypeName>.$Caption" and "<TypeName>.$Description" for a
        // type, and "<DocumentTypeName>.<PropertyName>.$Caption" for a property. For a document
        // type "Order" with a property "Id", the keys are "Order.$Caption" and
        // "Order.Id.$Caption".
        foreach (AisComplexTypeBase aisComplexTypeBase in aisTypeSet.ComplexTypes)
        {
          // Collection types carry only their own caption and description. They have no property
          // texts.
          if (aisComplexTypeBase is AisDocumentCollectionType)
          {
            caption = resourceManager.GetString(aisComplexTypeBase.Name + ".$Caption");

            // GetString returns null when a key is absent. The null check keeps the existing
            // caption instead of clearing it, so a resource may supply only some of the texts.
            if (caption != null)
            {
              aisComplexTypeBase.Caption = caption;
            }

            description = resourceManager.GetString(aisComplexTypeBase.Name + ".$Description");

            if (description != null)
            {
              aisComplexTypeBase.Description = description;
            }
          }

          // Document types get their own texts and, in addition, one caption and one description
          // for each of their property types.
          if (aisComplexTypeBase is AisDocumentType)
          {
            caption = resourceManager.GetString(aisComplexTypeBase.Name + ".$Caption");

            if (caption != null)
            {
              aisComplexTypeBase.Caption = caption;
            }

            description = resourceManager.GetString(aisComplexTypeBase.Name + ".$Description");

            if (description != null)
            {
              aisComplexTypeBase.Description = description;
            }

            aisDocumentType = aisComplexTypeBase as AisDocumentType;

            // The property key is prefixed with the document type name, so two types that share a
            // property name can still carry different texts.
            foreach (AisPropertyType aisPropertyType in aisDocumentType.PropertyTypes)
            {
              caption = resourceManager.GetString(aisDocumentType.Name + "." + aisPropertyType.Name + ".$Caption");

              if (caption != null)
              {
                aisPropertyType.Caption = caption;
              }

              description = resourceManager.GetString(aisDocumentType.Name + "." + aisPropertyType.Name + ".$Description");

              if (description != null)
              {
                aisPropertyType.Description = description;
              }
            }
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Lenient XML import into an existing document. The reader must stand on the document's start
    /// element. Child elements are matched to properties by local name in any order. Unknown
    /// elements are skipped, and properties with no element keep their current values. A
    /// self-closing element imports nothing.
    /// </summary>
    internal static void ImportXmlToDocument(AisDocument aisDocument, XmlReader xmlReader)
    {
      if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.IsEmptyElement)
      {
        return;
      }

      // After Skip the reader already stands on the node that follows the skipped element. The
      // flag makes the loop examine that node instead of calling Read past it. For
      // "<a>1</a><b>2</b>" with "a" unknown, Skip lands on "<b>", and a plain Read would move into
      // b's text and lose the element.
      bool skipped = false;
      while (skipped || xmlReader.Read())
      {
        skipped = false;
        // Only element starts and end tags drive the loop. Whitespace, comments and text between
        // child elements are ignored.
        switch (xmlReader.NodeType)
        {
          case XmlNodeType.Element:
            AisProperty aisProperty;
            string name = xmlReader.LocalName;
            // A null result from the document indexer is treated as an element the document has no
            // property for.
            aisProperty = aisDocument[name];

            if (aisProperty == null)
            {
              // Property not supported yet, skip element. The loop then handles the node Skip
              // landed on without calling Read again.
              xmlReader.Skip();
              skipped = true;
              continue;
            }

            AisDocument aisDocumentChildItem;
            AisDocumentCollection aisDocumentCollectionChildItem;
            bool isNil = false;

            // Only the attribute's local name is compared. Its prefix and its value are not
            // examined.
            while (xmlReader.MoveToNextAttribute())
            {
              if (xmlReader.LocalName == "nil")
              {
                isNil = true;
              }
            }
            // The reader is moved back from the attributes to the element itself, because the
            // child readers test NodeType and IsEmptyElement on the element.
            xmlReader.MoveToElement();

            if (isNil)
            {
              // A nil element sets the property to null, and no child reader is called for it.
              aisProperty.Value = null;
            }
            else
            {
              switch (aisProperty.ValueType)
              {
                // An existing sub-document is reused, so imported values are merged into it. A new
                // one is created through AddNewDocument only when the property is still null.
                case AisType.AisDocument:
                  // Properly initialized sub document,
                  if (aisProperty.Value == null)
                  {
                    aisDocumentChildItem = aisProperty.AddNewDocument();
                  }
                  else
                  {
                    aisDocumentChildItem = (AisDocument)aisProperty.Value;
                  }

                  // The recursive call consumes everything up to the child's end tag, so this loop
                  // resumes with the child's next sibling.
                  ImportXmlToDocument(aisDocumentChildItem, xmlReader);
                  break;
                case AisType.AisDocumentCollection:
                  // Properly initialized sub document,
                  if (aisProperty.Value == null)
                  {
                    // As for single documents, an existing collection is kept. Imported members
                    // are appended to its current members, not put in their place.
                    aisDocumentCollectionChildItem = aisProperty.AddNewDocumentCollection();
                  }
                  else
                  {
                    aisDocumentCollectionChildItem = (AisDocumentCollection)aisProperty.Value;
                  }

                  ImportXmlToDocumentCollection(aisDocumentCollectionChildItem, xmlReader);
                  break;
                default:
                  // Every remaining value type is read as the text content of the element.
                  ImportXmlToProperty(aisProperty, xmlReader);
                  break;
              }
            }
            break;
          // Child readers consume their own end tags, so the end tag met here belongs to this
          // document and ends the import.
          case XmlNodeType.EndElement:
            return;
        }
      }
    }

    /// <summary>
    /// Every child element becomes a new member appended to the collection, whatever its name. A
    /// self-closing collection element adds nothing, and existing members are never removed.
    /// </summary>
    internal static void ImportXmlToDocumentCollection(AisDocumentCollection aisDocumentCollection, XmlReader xmlReader)
    {
      if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.IsEmptyElement)
      {
        return;
      }

      while (xmlReader.Read())
      {
        switch (xmlReader.NodeType)
        {
          case XmlNodeType.Element:
            AisDocument aisDocumentChildItem = aisDocumentCollection.AddNewDocument();
            ImportXmlToDocument(aisDocumentChildItem, xmlReader);
            break;
          case XmlNodeType.EndElement:
            return;
        }
      }
    }

    /// <summary>
    /// Converts the text of one element, or the value of one attribute, into the property's value
    /// type through GetSystemInstanceFromAisType. If the reader stands on neither, MoveToContent
    /// first advances past whitespace, comments and processing instructions to the next content
    /// node.
    /// </summary>
    internal static void ImportXmlToProperty(AisProperty aisProperty, XmlReader xmlReader)
    {
      bool lastNodeWasText = false;

      if (xmlReader.NodeType != XmlNodeType.Element &&
          xmlReader.NodeType != XmlNodeType.Attribute)
      {
        xmlReader.MoveToContent();
      }

      if (xmlReader.NodeType == XmlNodeType.Element)
      {
        // Nodename should correspond to property name
        if (!xmlReader.LocalName.Equals(aisProperty.Name))
        {
          throw new AisDataException(String.Format(AisRes.GetString(
            "AisDocumentHelper.UnsupportedPropertyName"), xmlReader.LocalName));
        }

        if (xmlReader.IsEmptyElement)
        {
          // A self-closing element is converted from an empty string. AisString gets "", AisBinary
          // gets an empty array, and types parsed with XmlConvert reject empty input with an
          // exception.
          aisProperty.Value = AisCommonHelper.GetSystemInstanceFromAisType(aisProperty.ValueType, String.Empty);
          lastNodeWasText = true;
          return;
        }

        // Each text node overwrites the value, so the last one wins. For "<Qty>4<!--x-->2</Qty>"
        // the value is first 4 and then 2. CDATA and whitespace nodes are different node types
        // from Text and are not converted.
        while (xmlReader.Read())
        {
          switch (xmlReader.NodeType)
          {
            case XmlNodeType.Text:
              aisProperty.Value = AisCommonHelper.GetSystemInstanceFromAisType(aisProperty.ValueType, xmlReader.Value);
              lastNodeWasText = true;
              break;
            case XmlNodeType.EndElement:
              // An element that held no text node, for example only a comment, is treated as empty
              // and converted from an empty string.
              if (!lastNodeWasText)
              {
                aisProperty.Value = AisCommonHelper.GetSystemInstanceFromAisType(aisProperty.ValueType, String.Empty);
              }
              return;
            // A scalar property cannot contain child elements, so any nested start tag is
            // rejected.
            case XmlNodeType.Element:
              // Unexpected sub-node.
              throw new AisDataException(String.Format(AisRes.GetString(
                "AisDocumentHelper.UnsupportedSubNodes"), aisProperty.Name));
          }
        }
      }
      else if (xmlReader.NodeType == XmlNodeType.Attribute)
      {
        // Attribute form: the current attribute must carry the property's name, and its value is
        // converted directly without reading further.
        if (!xmlReader.LocalName.Equals(aisProperty.Name))
        {
          throw new AisDataException(String.Format(AisRes.GetString(
            "AisDocumentHelper.UnexpectedNode"), aisProperty.Name, xmlReader.LocalName));
        }

        if (xmlReader.IsEmptyElement)
        {
          aisProperty.Value = AisCommonHelper.GetSystemInstanceFromAisType(aisProperty.ValueType, String.Empty);
          lastNodeWasText = true;
          return;
        }

        aisProperty.Value = AisCommonHelper.GetSystemInstanceFromAisType(aisProperty.ValueType, xmlReader.Value);
        lastNodeWasText = true;
      }
      else
      {
        // No valid node found (e.g. a comment).
        throw new AisDataException(AisRes.GetString("AisDocumentHelper.NoValidNodeFound"));
      }
    }

    /// <summary>
    /// Strict XML read into a document. Child elements must appear in the order of
    /// aisDocument.Properties. Properties may be left out only if they are not Permanent, and each
    /// property that is read is cleared before its new value is assigned. The reader must stand on
    /// the document's start element, as with ImportXmlToDocument.
    /// </summary>
    internal static void ReadXmlToDocument(AisDocument aisDocument, XmlReader xmlReader)
    {
      AisProperty aisProperty;
      AisDocument aisDocumentChildItem;
      AisDocumentCollection aisDocumentCollectionChildItem;
      string name;
      bool isNil;

      // Position in the property list of the next expected element.
      int index = 0;

      if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.IsEmptyElement)
      {
        return;
      }

      while (xmlReader.Read())
      {
        isNil = false;

        switch (xmlReader.NodeType)
        {
          case XmlNodeType.Element:
            name = xmlReader.LocalName;

            // Example with properties [Id, Name, Note, Qty] where only Note is not Permanent. For
            // the elements Id, Name, Qty, index is 2 when Qty arrives with newIndex 3. Note is
            // checked, found not Permanent and passed over, and index becomes 3 and then 4. For
            // the order Name, Id, the element Id gives newIndex 0, which is below index 2, so the
            // read throws.
            int newIndex = aisDocument.Properties.IndexOf(name);
            if (index != newIndex)
            {
              // Moving forward means elements were left out. Each skipped position is checked so
              // that a Permanent property can never be silently absent.
              if (index < newIndex)
              {
                // There is at least one property missing, throw exception if it is permanent
                for (int i = index; i < newIndex; i++)
                {
                  AisProperty aisMissingProperty = aisDocument.Properties[i];
                  if (aisMissingProperty.GetPropertyType().Permanent)
                  {
                    throw new AisDataException(String.Format(AisRes.GetString(
                      "AisDocumentHelper.MissingXmlElement"), aisMissingProperty.Name, index, name));
                  }
                }

                // All missing properties are not permanent. Can be ignored.
                index = newIndex;
              }
              else
              {
                // Different xml sequence than AisDocumentType defines.
                throw new AisDataException(String.Format(AisRes.GetString(
                  "AisDocumentHelper.UnsupportedXmlElement"), name, index));
              }
            }

            // The earlier order check has already found this name in the property list, so the
            // lookup is expected to succeed here.
            aisProperty = aisDocument[name];

            // Clear actual value.
            aisProperty.GetIProperty().Clear();

            // As in the import, an attribute counts as nil by its local name alone.
            while (xmlReader.MoveToNextAttribute())
            {
              if (xmlReader.LocalName == "nil")
              {
                isNil = true;
              }
            }
            xmlReader.MoveToElement();

            if (isNil)
            {
              aisProperty.Value = null;
            }
            else
            {
              switch (aisProperty.ValueType)
              {
                case AisType.AisDocument:
                  // Properly initialized sub document,
                  if (aisProperty.Value == null)
                  {
                    // Same reuse rule as the import: a sub-document that is already present is
                    // filled in, and a new one is created only when the value is null.
                    aisDocumentChildItem = aisProperty.AddNewDocument();
                  }
                  else
                  {
                    aisDocumentChildItem = (AisDocument)aisProperty.Value;
                  }

                  // Nested documents are read with the same strict order rules as their parent.
                  ReadXmlToDocument(aisDocumentChildItem, xmlReader);
                  break;
                case AisType.AisDocumentCollection:
                  // Properly initialized sub document,
                  if (aisProperty.Value == null)
                  {
                    aisDocumentCollectionChildItem = aisProperty.AddNewDocumentCollection();
                  }
                  else
                  {
                    aisDocumentCollectionChildItem = (AisDocumentCollection)aisProperty.Value;
                  }

                  ReadXmlToDocumentCollection(aisDocumentCollectionChildItem, xmlReader);
                  break;
                default:
                  // Scalar values follow the same rules as ImportXmlToProperty.
                  ReadXmlToProperty(aisProperty, xmlReader);
                  break;
              }
            }
            // Moves the expected position past the property just read. A second element with the
            // same name therefore falls below index and is rejected as out of order.
            index++;
            break;
          // The end tag of this document stops the read. Properties after the last element that
          // was read are not compared against the list here.
          case XmlNodeType.EndElement:
            return;
        }
      }
    }

    /// <summary>
    /// Same member handling as ImportXmlToDocumentCollection, but each member is read with the
    /// strict order rules of ReadXmlToDocument.
    /// </summary>
    internal static void ReadXmlToDocumentCollection(AisDocumentCollection aisDocumentCollection, XmlReader xmlReader)
    {
      if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.IsEmptyElement)
      {
        return;
      }

      while (xmlReader.Read())
      {
        switch (xmlReader.NodeType)
        {
          case XmlNodeType.Element:
            AisDocument aisDocumentChildItem = aisDocumentCollection.AddNewDocument();
            ReadXmlToDocument(aisDocumentChildItem, xmlReader);
            break;
          case XmlNodeType.EndElement:
            return;
        }
      }
    }

    /// <summary>
    /// Follows the same rules as ImportXmlToProperty, so both methods need to change together for
    /// the two reading modes to treat scalar values alike.
    /// </summary>
    internal static void ReadXmlToProperty(AisProperty aisProperty, XmlReader xmlReader)
    {
      bool lastNodeWasText = false;

      if (xmlReader.NodeType != XmlNodeType.Element &&
          xmlReader.NodeType != XmlNodeType.Attribute)
      {
        xmlReader.MoveToContent();
      }

      if (xmlReader.NodeType == XmlNodeType.Element)
      {
        // Nodename should correspond to property name
        if (!xmlReader.LocalName.Equals(aisProperty.Name))
        {
          throw new AisDataException(String.Format(AisRes.GetString(
            "AisDocumentHelper.UnsupportedPropertyName"), xmlReader.LocalName));
        }

        if (xmlReader.IsEmptyElement)
        {
          aisProperty.Value = AisCommonHelper.GetSystemInstanceFromAisType(aisProperty.ValueType, String.Empty);
          lastNodeWasText = true;
          return;
        }

        while (xmlReader.Read())
        {
          switch (xmlReader.NodeType)
          {
            case XmlNodeType.Text:
              aisProperty.Value = AisCommonHelper.GetSystemInstanceFromAisType(aisProperty.ValueType, xmlReader.Value);
              lastNodeWasText = true;
              break;
            case XmlNodeType.EndElement:
              if (!lastNodeWasText)
              {
                aisProperty.Value = AisCommonHelper.GetSystemInstanceFromAisType(aisProperty.ValueType, String.Empty);
              }
              return;
            case XmlNodeType.Element:
              // Unexpected sub-node.
              throw new AisDataException(String.Format(AisRes.GetString(
                "AisDocumentHelper.UnsupportedSubNodes"), aisProperty.Name));
          }
        }
      }
      else if (xmlReader.NodeType == XmlNodeType.Attribute)
      {
        if (!xmlReader.LocalName.Equals(aisProperty.Name))
        {
          throw new AisDataException(String.Format(AisRes.GetString(
            "AisDocumentHelper.UnexpectedNode"), aisProperty.Name, xmlReader.LocalName));
        }

        if (xmlReader.IsEmptyElement)
        {
          aisProperty.Value = AisCommonHelper.GetSystemInstanceFromAisType(aisProperty.ValueType, String.Empty);
          lastNodeWasText = true;
          return;
        }

        aisProperty.Value = AisCommonHelper.GetSystemInstanceFromAisType(aisProperty.ValueType, xmlReader.Value);
        lastNodeWasText = true;
      }
      else
      {
        // No valid node found (e.g. a comment).
        throw new AisDataException(AisRes.GetString("AisDocumentHelper.NoValidNodeFound"));
      }
    }

    /// <summary>
    /// Writes one document as an element named after the document. Namespace declarations are added
    /// only on the root, and attributes follow the bit flags, each tested with a bitwise AND. Each
    /// property is then written through WritePropertyToXml, and the element is closed and the
    /// writer flushed.
    /// </summary>
    internal static void WriteDocumentToXml(AisDocument aisDocument, XmlWriter xmlWriter,
      AisWriteAttributeFlags aisWriteAttributeFlags, bool isRoot)
    {
      xmlWriter.WriteStartElement(aisDocument.GetIDocument().Name);

      // Nested documents and collections are written with isRoot false, so the prefixes declared
      // here stay in scope for all of their descendants.
      if (isRoot)
      {
        xmlWriter.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
        xmlWriter.WriteAttributeString("xmlns", "xs", null, AisXmlSchemaHelper.W3CSchema);
        xmlWriter.WriteAttributeString("xmlns", "aisdata", null, AisXmlSchemaHelper.AISDataSchema);
      }

      // XmlType wins over AisType when both flags are set, so at most one type attribute is
      // written.
      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.XmlType) > 0)
      {
        xmlWriter.WriteAttributeString("xs", "type", null,
          "aisdata:" + AisType.AisDocument.ToString());
      }
      else if ((aisWriteAttributeFlags & AisWriteAttributeFlags.AisType) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata", "type", null,
          AisType.AisDocument.ToString());
      }

      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Documentation) > 0)
      {
        // The caption comes from the document type, while the description is taken from the
        // document instance and is written only when it is not null.
        xmlWriter.WriteAttributeString("aisdata:caption",
          aisDocument.GetDocumentType().Caption);

        if (aisDocument.GetIDocument().Description != null)
        {
          xmlWriter.WriteAttributeString("aisdata:description",
            aisDocument.GetIDocument().Description);
        }
      }

      // The Added, Updated and Deleted state of the instance is written through XmlConvert, and
      // each one only when its own flag is set.
      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Added) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:added",
          XmlConvert.ToString(aisDocument.GetIDocument().Added));
      }
      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Updated) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:updated",
          XmlConvert.ToString(aisDocument.GetIDocument().Updated));
      }
      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Deleted) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:deleted",
          XmlConvert.ToString(aisDocument.GetIDocument().Deleted));
      }

      // Properties are written in the order of the Properties list, which is the order
      // ReadXmlToDocument requires when the XML is read back.
      foreach (AisProperty aisProperty in aisDocument.Properties)
      {
        WritePropertyToXml(aisProperty, xmlWriter, aisWriteAttributeFlags);
      }

      xmlWriter.WriteEndElement();
      // The writer is flushed after every document, nested ones included.
      xmlWriter.Flush();
    }

    /// <summary>
    /// Same structure as WriteDocumentToXml, with the member documents in place of properties.
    /// </summary>
    internal static void WriteDocumentCollectionToXml(AisDocumentCollection aisDocumentCollection, XmlWriter xmlWriter,
      AisWriteAttributeFlags aisWriteAttributeFlags, bool isRoot)
    {
      xmlWriter.WriteStartElement(aisDocumentCollection.GetIDocumentCollection().Name);

      if (isRoot)
      {
        xmlWriter.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
        xmlWriter.WriteAttributeString("xmlns", "xs", null, AisXmlSchemaHelper.W3CSchema);
        xmlWriter.WriteAttributeString("xmlns", "aisdata", null, AisXmlSchemaHelper.AISDataSchema);
      }

      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.XmlType) > 0)
      {
        xmlWriter.WriteAttributeString("xs", "type", null,
          "aisdata:" + AisType.AisDocumentCollection.ToString());
      }
      else if ((aisWriteAttributeFlags & AisWriteAttributeFlags.AisType) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata", "type", null,
          AisType.AisDocumentCollection.ToString());
      }

      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Documentation) > 0)
      {
        // As for documents, the caption comes from the collection type and the description from
        // the collection instance.
        xmlWriter.WriteAttributeString("aisdata:caption", aisDocumentCollection.GetDocumentCollectionType().Caption);

        if (aisDocumentCollection.GetIDocumentCollection().Description != null)
        {
          xmlWriter.WriteAttributeString("aisdata:description", aisDocumentCollection.GetIDocumentCollection().Description);
        }
      }

      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Added) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:added", XmlConvert.ToString(aisDocumentCollection.GetIDocumentCollection().Added));
      }
      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Updated) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:updated", XmlConvert.ToString(aisDocumentCollection.GetIDocumentCollection().Updated));
      }
      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Deleted) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:deleted", XmlConvert.ToString(aisDocumentCollection.GetIDocumentCollection().Deleted));
      }

      // Each member is written as a full document element with its own document-level attributes.
      // The element is named after the member document's name.
      foreach (AisDocument aisDocument in aisDocumentCollection)
      {
        WriteDocumentToXml(aisDocument, xmlWriter, aisWriteAttributeFlags, false);
      }

      xmlWriter.WriteEndElement();
      xmlWriter.Flush();
    }

    /// <summary>
    /// Writes one property as an element. Properties that are not Permanent are left out entirely,
    /// which matches the strict reader allowing exactly those to be absent. A null value becomes an
    /// empty element with xsi:nil="true", which both readers detect by the local name "nil".
    /// </summary>
    internal static void WritePropertyToXml(AisProperty aisProperty, XmlWriter xmlWriter,
      AisWriteAttributeFlags aisWriteAttributeFlags)
    {
      AisPropertyType aisPropertyType;
      AisDocument aisDocumentChildItem;
      AisDocumentCollection aisDocumentCollectionChildItem;

      aisPropertyType = aisProperty.GetPropertyType();
      if (!aisPropertyType.Permanent)
      {
        return;
      }

      if (aisProperty.Value == null)
      {
        xmlWriter.WriteStartElement(aisPropertyType.Name);
        WritePropertyAttributes(aisProperty, xmlWriter, aisWriteAttributeFlags);
        xmlWriter.WriteAttributeString("xsi:nil", "true");
        xmlWriter.WriteEndElement();
        return;
      }

      switch (aisPropertyType.ValueType)
      {
        // A nested document is written under the property's name, and its properties follow
        // directly as children without document-level attributes. Both readers accept this form
        // because they match child elements by name.
        case AisType.AisDocument:
          xmlWriter.WriteStartElement(aisProperty.Name);
          WritePropertyAttributes(aisProperty, xmlWriter, aisWriteAttributeFlags);
          aisDocumentChildItem = (AisDocument)aisProperty.Value;
          foreach (AisProperty aisChildProperty in aisDocumentChildItem.Properties)
          {
            WritePropertyToXml(aisChildProperty, xmlWriter, aisWriteAttributeFlags);
          }
          xmlWriter.WriteEndElement();
          break;
        // Members of a nested collection go through WriteDocumentToXml, so, unlike a nested
        // document, each member carries document-level attributes.
        case AisType.AisDocumentCollection:
          xmlWriter.WriteStartElement(aisProperty.Name);
          WritePropertyAttributes(aisProperty, xmlWriter, aisWriteAttributeFlags);
          aisDocumentCollectionChildItem = (AisDocumentCollection)aisProperty.Value;
          foreach (AisDocument aisChildDocument in aisDocumentCollectionChildItem)
          {
            WriteDocumentToXml(aisChildDocument, xmlWriter, aisWriteAttributeFlags, false);
          }
          xmlWriter.WriteEndElement();
          break;
        default:
          xmlWriter.WriteStartElement(aisProperty.Name);
          WritePropertyAttributes(aisProperty, xmlWriter, aisWriteAttributeFlags);
          // Scalars use the non-standard formats: DateTime is written with the "R" pattern, which
          // the public GetSystemInstanceFromAisType overload parses back.
          xmlWriter.WriteString(AisCommonHelper.MapAisTypeToXmlString(aisProperty.ValueType, aisProperty.Value));
          xmlWriter.WriteEndElement();
          break;
      }
    }

    /// <summary>
    /// Writes a property's attributes. The type information and metadata come from the property
    /// type, while the Added, Updated and Deleted state comes from the property instance. Each
    /// attribute appears only when its flag is set.
    /// </summary>
    internal static void WritePropertyAttributes(AisProperty aisProperty, XmlWriter xmlWriter,
      AisWriteAttributeFlags aisWriteAttributeFlags)
    {
      AisPropertyType aisPropertyType = aisProperty.GetPropertyType();

      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.XmlType) > 0)
      {
        // For scalar types this writes the bare local name, for example "int" for AisInt.
        // Documents and collections get the prefixed "aisdata:AisDocument" or
        // "aisdata:AisDocumentCollection".
        xmlWriter.WriteAttributeString("xs", "type", null,
          AisCommonHelper.MapAisPropertyTypeToXmlQualifiedName(aisPropertyType));
      }
      else if ((aisWriteAttributeFlags & AisWriteAttributeFlags.AisType) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata", "type", null,
          aisPropertyType.ValueType.ToString());
      }

      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.ReadOnly) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:readOnly",
          XmlConvert.ToString(aisPropertyType.ReadOnly));
      }

      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Required) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:required",
          XmlConvert.ToString(aisPropertyType.Required));
      }

      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.MaxLength) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:maxLength",
          XmlConvert.ToString(aisPropertyType.MaxLength));
      }

      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Documentation) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:caption", aisPropertyType.Caption);

        // The description is written only when it is neither null nor empty. The document-level
        // writers check for null alone.
        if ((aisPropertyType.Description != null) && (aisPropertyType.Description != String.Empty))
        {
          xmlWriter.WriteAttributeString("aisdata:description", aisPropertyType.Description);
        }
      }

      // The default value and the default type are separate attributes, so either one can appear
      // without the other.
      if (((aisWriteAttributeFlags & AisWriteAttributeFlags.Default) > 0) && (aisPropertyType.DefaultValue != null))
      {
        xmlWriter.WriteAttributeString("aisdata:default",
          AisCommonHelper.MapAisTypeToXmlString(aisPropertyType.ValueType, aisPropertyType.DefaultValue));
      }
      if (((aisWriteAttributeFlags & AisWriteAttributeFlags.Default) > 0) &&
        (aisPropertyType.DefaultValueType != AisDefaultValueType.None))
      {
        xmlWriter.WriteAttributeString("aisdata:defaultType",
          aisPropertyType.DefaultValueType.ToString());
      }

      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Nullable) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:nillable",
          XmlConvert.ToString(aisPropertyType.Nullable));
      }

      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Added) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:added",
          XmlConvert.ToString(aisProperty.GetIProperty().Added));
      }
      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Updated) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:updated",
          XmlConvert.ToString(aisProperty.GetIProperty().Updated));
      }
      if ((aisWriteAttributeFlags & AisWriteAttributeFlags.Deleted) > 0)
      {
        xmlWriter.WriteAttributeString("aisdata:deleted",
          XmlConvert.ToString(aisProperty.GetIProperty().Deleted));
      }
    }

    /// <summary>
    /// Converts a system type to an ADA <see cref="AisValueType"/> object.
    /// </summary>
    /// <param name="type">The type to convert.</param>
    /// <returns>An <see cref="AisValueType"/> object.</returns>
    /// <exception cref="AisDataDefinitionException">Thrown when there is no mapping
    /// from the type to an <see cref="AisValueType"/> object.</exception>
    public static AisValueType MapSystemTypeToAisValueType(Type type)
    {
      // Types are matched by exact equality, so derived types and nullable value types do not
      // match. For example, typeof(int?) is Nullable<int>, not Int32, and ends in the exception.
      // Both the AIS wrapper type and its system counterpart map to the same AisValueType.
      if (type.Equals(typeof(AisString)) || type.Equals(typeof(string)))
      {
        return AisValueType.AisString;
      }
      else if (type.Equals(typeof(AisBoolean)) || type.Equals(typeof(Boolean)))
      {
        return AisValueType.AisBoolean;
      }
      else if (type.Equals(typeof(AisByte)) || type.Equals(typeof(Byte)))
      {
        return AisValueType.AisByte;
      }
      else if (type.Equals(typeof(AisDateTime)) || type.Equals(typeof(DateTime)))
      {
        return AisValueType.AisDateTime;
      }
      else if (type.Equals(typeof(AisDecimal)) || type.Equals(typeof(Decimal)))
      {
        return AisValueType.AisDecimal;
      }
      else if (type.Equals(typeof(AisDouble)) || type.Equals(typeof(Double)))
      {
        return AisValueType.AisDouble;
      }
      else if (type.Equals(typeof(AisGuid)) || type.Equals(typeof(Guid)))
      {
        return AisValueType.AisGuid;
      }
      else if (type.Equals(typeof(AisShort)) || type.Equals(typeof(Int16)))
      {
        return AisValueType.AisShort;
      }
      else if (type.Equals(typeof(AisInt)) || type.Equals(typeof(Int32)))
      {
        return AisValueType.AisInt;
      }
      else if (type.Equals(typeof(AisLong)) || type.Equals(typeof(Int64)))
      {
        return AisValueType.AisLong;
      }
      else if (type.Equals(typeof(AisSingle)) || type.Equals(typeof(Single)))
      {
        return AisValueType.AisSingle;
      }
      else if (type.Equals(typeof(AisBinary)) || type.Equals(typeof(Byte[])))
      {
        return AisValueType.AisBinary;
      }
      else
      {
        throw new AisDataDefinitionException(string.Format(
          AisRes.GetString("AisReflectionHelper.UnsupportedType"), type.Name));
      }
    }

    /// <summary>
    /// Provides ADA objects from system instances.
    /// </summary>
    /// <param name="aisProperty">An <see cref="AisProperty"/>object.</param>
    /// <returns>An <see cref="AisBaseType"/> object which can be cast to the appropriate type.</returns>
    public static object GetAisInstanceFromAisProperty(AisProperty aisProperty)
    {
      // Each case casts the property to the wrapper type that matches its value type. Documents,
      // collections and any other value type yield null.
      switch (aisProperty.AisPropertyType.ValueType)
      {
        case AisType.AisString:
          return (AisString)aisProperty;
        case AisType.AisBoolean:
          return (AisBoolean)aisProperty;
        case AisType.AisByte:
          return (AisByte)aisProperty;
        case AisType.AisDateTime:
          return (AisDateTime)aisProperty;
        case AisType.AisDecimal:
          return (AisDecimal)aisProperty;
        case AisType.AisDouble:
          return (AisDouble)aisProperty;
        case AisType.AisGuid:
          return (AisGuid)aisProperty;
        case AisType.AisShort:
          return (AisShort)aisProperty;
        case AisType.AisInt:
          return (AisInt)aisProperty;
        case AisType.AisLong:
          return (AisLong)aisProperty;
        case AisType.AisSingle:
          return (AisSingle)aisProperty;
        case AisType.AisBinary:
          return (AisBinary)aisProperty;
        default:
          return null;
      }
    }

    /// <summary>
    /// Provides system instances for a specified ADA type.
    /// </summary>
    /// <param name="aisType">An <see cref="AisType"/> object.</param>
    /// <returns>A system object which can be cast to the appropriate type.</returns>
    public static object GetSystemInstanceFromAisType(AisType aisType)
    {
      // Placeholder values for an empty instance. The numeric types return MinValue rather than
      // zero, except AisByte, which returns 0. AisGuid returns a new random GUID on every call, so
      // two calls never give equal placeholders. Complex types return null.
      switch (aisType)
      {
        case AisType.AisString:
          return string.Empty;
        case AisType.AisBoolean:
          return false;
        case AisType.AisByte:
          return (byte)0;
        case AisType.AisDateTime:
          return DateTime.MinValue;
        case AisType.AisDecimal:
          return decimal.MinValue;
        case AisType.AisDouble:
          return double.MinValue;
        case AisType.AisGuid:
          return Guid.NewGuid();
        case AisType.AisShort:
          return short.MinValue;
        case AisType.AisInt:
          return int.MinValue;
        case AisType.AisLong:
          return long.MinValue;
        case AisType.AisSingle:
          return float.MinValue;
        case AisType.AisBinary:
          return new byte[0];
        default:
          return null;
      }
    }

    /// <summary>
    /// Converts an XmlString to a specific ADA type.
    /// </summary>
    /// <param name="aisType">An <see cref="AisType"/> object.</param>
    /// <param name="xmlString">The XmlString to be converted.</param>
    /// <returns>A system object which can be cast to the appropriate system type.</returns>
    public static object GetSystemInstanceFromAisType(AisType aisType, string xmlString)
    {
      // The public overload always uses the non-standard formats, the same as
      // MapAisTypeToXmlString's public overload, so values written by one can be parsed back by
      // the other.
      return GetSystemInstanceFromAisType(aisType, false, xmlString);
    }

    internal static object GetSystemInstanceFromAisType(AisType aisType, bool useStandardXmlTypes, string xmlString)
    {
      // A null string means "no value" for every type and gives null instead of a conversion
      // error.
      if (xmlString == null)
      {
        return null;
      }

      switch (aisType)
      {
        case AisType.AisBoolean:
          // XmlConvert accepts only the XML Schema boolean forms "true", "false", "1" and "0".
          return XmlConvert.ToBoolean(xmlString);
        case AisType.AisByte:
          return XmlConvert.ToByte(xmlString);
        case AisType.AisDateTime:
          if (useStandardXmlTypes)
          {
            return XmlConvert.ToDateTime(xmlString, XmlDateTimeSerializationMode.RoundtripKind);

          }

          // Without standard XML types, dates use the RFC 1123 "R" pattern, parsed with the
          // invariant culture. The writer and the reader must therefore use the same mode.
          return DateTime.ParseExact(xmlString, "R", CultureInfo.InvariantCulture);
        case AisType.AisDecimal:
          return XmlConvert.ToDecimal(xmlString);
        case AisType.AisDouble:
          // XmlConvert uses XML Schema spellings, so "INF", "-INF" and "NaN" are accepted where
          // culture-based parsing would fail.
          return XmlConvert.ToDouble(xmlString);
        case AisType.AisGuid:
          return XmlConvert.ToGuid(xmlString);
        case AisType.AisShort:
          return XmlConvert.ToInt16(xmlString);
        case AisType.AisInt:
          return XmlConvert.ToInt32(xmlString);
        case AisType.AisLong:
          return XmlConvert.ToInt64(xmlString);
        case AisType.AisSingle:
          return XmlConvert.ToSingle(xmlString);
        case AisType.AisBinary:
          // Binary values travel as base64 text, and an empty string gives an empty array.
          return Convert.FromBase64String(xmlString);
        case AisType.AisString:
          // Strings pass through unchanged, including the empty string.
          return xmlString;
        default:
          return null;
      }
    }

    /// <summary>
    /// Converts a value to its XML string representation.
    /// </summary>
    /// <param name="aisType">The ADA type of the objects value.</param>
    /// <param name="param">The object value to be converted.</param>
    /// <returns>A xml string.</returns>
    /// <exception cref="AisDataDefinitionException">Thrown when the <see cref="AisType"/>
    /// has no XML representation or cannot be cast to a XML string.</exception>
    public static string MapAisTypeToXmlString(AisType aisType, object param)
    {
      // The public overload uses the non-standard formats, which matches the parsing done by the
      // public GetSystemInstanceFromAisType overload.
      return MapAisTypeToXmlString(aisType, false, param);
    }

    /// <summary>
    /// Each branch unboxes param with an exact cast, so the boxed value must have exactly the type
    /// that matches aisType. An int passed for AisLong raises InvalidCastException, and a null
    /// param fails for every value type. AisString returns the reference as it is, null included.
    /// Complex types have no string form and throw.
    /// </summary>
    internal static string MapAisTypeToXmlString(AisType aisType, bool useStandardXmlTypes, object param)
    {
      if (aisType == AisType.AisBoolean)
      {
        return XmlConvert.ToString((bool)param);
      }
      else if (aisType == AisType.AisByte)
      {
        return XmlConvert.ToString((byte)param);
      }
      else if (aisType == AisType.AisDateTime)
      {

        if (useStandardXmlTypes)
        {
          return XmlConvert.ToString((DateTime)param, XmlDateTimeSerializationMode.RoundtripKind);
        }

        // The "R" pattern formats the stored date and time fields as they are, without converting
        // time zones, and the parser uses the same pattern, so values round-trip between these two
        // methods.
        return ((DateTime)param).ToString("R", CultureInfo.InvariantCulture);
      }
      else if (aisType == AisType.AisDecimal)
      {
        return XmlConvert.ToString((decimal)param);
      }
      else if (aisType == AisType.AisDouble)
      {
        return XmlConvert.ToString((double)param);
      }
      else if (aisType == AisType.AisGuid)
      {
        return XmlConvert.ToString((Guid)param);
      }
      else if (aisType == AisType.AisShort)
      {
        return XmlConvert.ToString((short)param);
      }
      else if (aisType == AisType.AisInt)
      {
        return XmlConvert.ToString((int)param);
      }
      else if (aisType == AisType.AisLong)
      {
        return XmlConvert.ToString((long)param);
      }
      else if (aisType == AisType.AisSingle)
      {
        return XmlConvert.ToString((float)param);
      }
      else if (aisType == AisType.AisBinary)
      {
        return Convert.ToBase64String((byte[])param);
      }
      else if (aisType == AisType.AisString)
      {
        return (string)param;
      }
      else
      {
        throw new AisDataDefinitionException(AisRes.GetString("AisReflectionHelper.NoConversionToXmlString"));
      }
    }

    /// <summary>
    /// Converts an <see cref="AisPropertyType"/> to a XML string.
    /// </summary>
    /// <param name="aisPropertyType">An <see cref="AisPropertyType"/> object.</param>
    /// <returns>A XML string.</returns>
    /// <exception cref="AisDataDefinitionException">Thrown when
    /// <see cref="AisPropertyType"/> cannot be cast to a <see cref="System.Xml.XmlQualifiedName"/>.</exception>
    public static string MapAisPropertyTypeToXmlQualifiedName(AisPropertyType aisPropertyType)
    {
      // Only the local Name of each XmlQualifiedName is returned, so the W3C schema namespace is
      // dropped from the result. Complex types return names with the "aisdata:" prefix instead.
      XmlQualifiedName xmlQualifiedName;

      switch (aisPropertyType.ValueType)
      {
        case AisType.AisDocument:
          return
            "aisdata:" + AisType.AisDocument.ToString();
        case AisType.AisDocumentCollection:
          return
            "aisdata:" + AisType.AisDocumentCollection.ToString();
        case AisType.AisBoolean:
          xmlQualifiedName = new XmlQualifiedName("boolean", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        case AisType.AisByte:
          xmlQualifiedName = new XmlQualifiedName("byte", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        case AisType.AisDateTime:
          xmlQualifiedName = new XmlQualifiedName("dateTime", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        case AisType.AisDecimal:
          xmlQualifiedName = new XmlQualifiedName("decimal", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        case AisType.AisDouble:
          xmlQualifiedName = new XmlQualifiedName("double", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        case AisType.AisGuid:
          // Guids have no XML Schema type of their own and are described as "string".
          xmlQualifiedName = new XmlQualifiedName("string", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        case AisType.AisShort:
          xmlQualifiedName = new XmlQualifiedName("short", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        case AisType.AisInt:
          xmlQualifiedName = new XmlQualifiedName("int", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        case AisType.AisLong:
          xmlQualifiedName = new XmlQualifiedName("long", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        case AisType.AisSingle:
          xmlQualifiedName = new XmlQualifiedName("float", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        case AisType.AisBinary:
          xmlQualifiedName = new XmlQualifiedName("base64Binary", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        case AisType.AisString:
          xmlQualifiedName = new XmlQualifiedName("string", AisXmlSchemaHelper.W3CSchema);
          return xmlQualifiedName.Name;
        default:
          throw new AisDataDefinitionException(String.Format(AisRes.GetString(
            "AisReflectionHelper.UnsupportedMapping"), aisPropertyType.ValueType, "XmlQualifiedName"));
      }
    }

    /// <summary>
    /// Clones a <see cref="AisComplexTypeBase"/> object to a new one.
    /// </summary>
    /// <param name="aisComplexTypeBase">An <see cref="AisComplexTypeBase"/> object.</param>
    /// <returns>A new <see cref="AisComplexTypeBase"/>.</returns>
    public static AisComplexTypeBase CloneAisComplexTypeBase(AisComplexTypeBase aisComplexTypeBase)
    {
      // Builds a separate type set that shares only the Creator with the source, and clones the
      // given type and every complex type it references into it. Any other subclass of
      // AisComplexTypeBase gives null.
      AisTypeSet aisTypeSetClone;
      AisComplexTypeBase result = null;

      aisTypeSetClone = new AisTypeSet();
      aisTypeSetClone.Creator = aisComplexTypeBase.TypeSet.Creator;

      if (aisComplexTypeBase is AisDocumentType)
      {
        result = CloneAisDocumentType(aisTypeSetClone, (AisDocumentType)aisComplexTypeBase);
      }

      if (aisComplexTypeBase is AisDocumentCollectionType)
      {
        result = CloneAisDocumentCollectionType(aisTypeSetClone, (AisDocumentCollectionType)aisComplexTypeBase);
      }

      return result;
    }

    /// <summary>
    /// Clones a <see cref="AisDocumentType"/> object to a new one.
    /// </summary>
    /// <param name="aisTypeSet">An <see cref="AisTypeSet"/> object.</param>
    /// <param name="aisDocumentType">An <see cref="AisDocumentType"/> object.</param>
    /// <returns>A new <see cref="AisDocumentType"/>.</returns>
    private static AisDocumentType CloneAisDocumentType(AisTypeSet aisTypeSet, AisDocumentType aisDocumentType)
    {
      // A type already in the target set under the same name is returned as it is, so a type
      // referenced from several places is not cloned again.
      if (aisTypeSet.ComplexTypes.Contains(aisDocumentType.Name))
      {
        return (AisDocumentType)aisTypeSet.ComplexTypes[aisDocumentType.Name];
      }

      AisDocumentType aisDocumentTypeClone;
      AisPropertyType aisPropertyType;

      aisDocumentTypeClone = new AisDocumentType(aisDocumentType.Name, aisTypeSet);
      aisDocumentTypeClone.SetSystemType(aisDocumentType.SystemType);
      aisDocumentTypeClone.Caption = aisDocumentType.Caption;
      aisDocumentTypeClone.Description = aisDocumentType.Description;
      aisDocumentTypeClone.AisExtensions = AisCommonHelper.CloneAisExtensions(aisDocumentType.AisExtensions);

      foreach (AisPropertyType aisPropertyTypeOld in aisDocumentType.PropertyTypes)
      {
        if (aisPropertyTypeOld.ValueType == AisType.AisDocument)
        {
          // Nested types are looked up in the source type set by ComplexTypeName and cloned into
          // the target set before the property that refers to them is added.
          aisPropertyType = aisDocumentTypeClone.PropertyTypes.Add(aisPropertyTypeOld.Name,
            AisCommonHelper.CloneAisDocumentType(aisTypeSet,
            (AisDocumentType)aisDocumentType.TypeSet[aisPropertyTypeOld.ComplexTypeName]));
        }
        else if (aisPropertyTypeOld.ValueType == AisType.AisDocumentCollection)
        {
          aisPropertyType = aisDocumentTypeClone.PropertyTypes.Add(aisPropertyTypeOld.Name,
            AisCommonHelper.CloneAisDocumentCollectionType(aisTypeSet,
            (AisDocumentCollectionType)aisDocumentType.TypeSet[aisPropertyTypeOld.ComplexTypeName]));
        }
        else
        {
          // AisType is converted to AisValueType by member name, so both enums need identically
          // named members. For example, AisType.AisInt becomes "AisInt" and then
          // AisValueType.AisInt. Enum.Parse throws ArgumentException for a name that does not
          // exist.
          aisPropertyType = aisDocumentTypeClone.PropertyTypes.Add(aisPropertyTypeOld.Name,
            (AisValueType)System.Enum.Parse(typeof(AisValueType), aisPropertyTypeOld.ValueType.ToString()));
        }

        // All metadata is copied after Add, because Add receives only the name and the type.
        aisPropertyType.Caption = aisPropertyTypeOld.Caption;
        aisPropertyType.Description = aisPropertyTypeOld.Description;
        aisPropertyType.Permanent = aisPropertyTypeOld.Permanent;
        aisPropertyType.Nullable = aisPropertyTypeOld.Nullable;
        aisPropertyType.ReadOnly = aisPropertyTypeOld.ReadOnly;
        aisPropertyType.Required = aisPropertyTypeOld.Required;
        aisPropertyType.MaxLength = aisPropertyTypeOld.MaxLength;
        aisPropertyType.DefaultValue = aisPropertyTypeOld.DefaultValue;
        aisPropertyType.DefaultValueType = aisPropertyTypeOld.DefaultValueType;
        aisPropertyType.Identity = aisPropertyTypeOld.Identity;
        aisPropertyType.IdentityProviderName = aisPropertyTypeOld.IdentityProviderName;
        aisPropertyType.PrimaryIdentity = aisPropertyTypeOld.PrimaryIdentity;
        aisPropertyType.AisExtensions = AisCommonHelper.CloneAisExtensions(aisPropertyTypeOld.AisExtensions);
      }

      return aisDocumentTypeClone;
    }

    /// <summary>
    /// Clones a <see cref="AisDocumentCollectionType"/> object to a new one.
    /// </summary>
    /// <param name="aisTypeSet">An <see cref="AisTypeSet"/> object.</param>
    /// <param name="aisDocumentCollectionType">An <see cref="AisDocumentCollectionType"/> object.</param>
    /// <returns>A new <see cref="AisDocumentCollectionType"/>.</returns>
    private static AisDocumentCollectionType CloneAisDocumentCollectionType(AisTypeSet aisTypeSet,
      AisDocumentCollectionType aisDocumentCollectionType)
    {
      if (aisTypeSet.ComplexTypes.Contains(aisDocumentCollectionType.Name))
      {
        return (AisDocumentCollectionType)aisTypeSet.ComplexTypes[aisDocumentCollectionType.Name];
      }

      // The clone refers to its member document type by name, so the loop below makes sure that
      // type exists in the target set.
      AisDocumentCollectionType aisDocumentCollectionTypeClone = new AisDocumentCollectionType(
        aisDocumentCollectionType.Name, aisTypeSet, aisDocumentCollectionType.GetDocumentType().Name);

      aisDocumentCollectionTypeClone.SetSystemType(aisDocumentCollectionType.SystemType);
      aisDocumentCollectionTypeClone.Caption = aisDocumentCollectionType.Caption;
      aisDocumentCollectionTypeClone.Description = aisDocumentCollectionType.Description;
      aisDocumentCollectionTypeClone.AisExtensions = AisCommonHelper.CloneAisExtensions(
        aisDocumentCollectionType.AisExtensions);

      if (aisTypeSet.ComplexTypes.Contains(aisDocumentCollectionType.GetDocumentType().Name))
      {
        _ = (AisDocumentType)aisTypeSet.ComplexTypes[aisDocumentCollectionType.GetDocumentType().Name];
      }
      else
      {
        // The member document type is cloned only when the target set does not already hold it.
        AisCommonHelper.CloneAisDocumentType(aisTypeSet, aisDocumentCollectionType.GetDocumentType());
      }

      return aisDocumentCollectionTypeClone;
    }

    /// <summary>
    /// Clones a <see cref="AisExtensionCollection"/> object to a new one.
    /// </summary>
    /// <param name="aisExtensionCollection">An <see cref="AisExtensionCollection"/> object.</param>
    /// <returns>A new <see cref="AisExtensionCollection"/>.</returns>
    public static AisExtensionCollection CloneAisExtensions(AisExtensionCollection aisExtensionCollection)
    {
      // Every extension and every entry is added to a new container, keeping the order of
      // enumeration. The entry values are passed to Add as they come from the source.
      AisExtensionCollection aisExtensionsClone = new AisExtensionCollection();
      AisExtension aisExtensionCollectionClone;

      foreach (AisExtension aisExtension in aisExtensionCollection)
      {
        aisExtensionCollectionClone = new AisExtension(aisExtension.Name);

        foreach (AisExtensionEntry aisExtensionEntry in aisExtension)
        {
          aisExtensionCollectionClone.Add(aisExtensionEntry.Name, aisExtensionEntry.Value);
        }

        aisExtensionsClone.Add(aisExtensionCollectionClone);
      }

      return aisExtensionsClone;
    }

    /// <summary>
    /// Clones a <see cref="AisComplexBase"/> object with the underlying <see cref="AisTypeSet"/> object.
    /// </summary>
    /// <param name="aisComplexBase">An <see cref="AisComplexBase"/> object.</param>
    /// <returns>A new <see cref="AisComplexBase"/>.</returns>
    public static AisComplexBase CloneAisComplexBase(AisComplexBase aisComplexBase)
    {
      // Clones a document or a collection as a new top-level object. Nested documents and
      // collections are cloned recursively through the clone's own properties. Any other subclass
      // of AisComplexBase gives null.
      if (aisComplexBase is AisDocument)
      {
        AisDocument aisDocumentClone;
        AisDocument aisDocument = (AisDocument)aisComplexBase;

        aisDocumentClone = AisCommonHelper.CloneAisDocument(null, aisDocument);

        // A clone created from a system type gets its type set from that type. MergeTypes then
        // copies the source's captions, descriptions, flags and extensions onto it. A clone
        // without a system type is constructed from the source's own type object.
        if (aisDocumentClone.GetDocumentType().SystemType != null)
        {
          AisCommonHelper.MergeTypes(aisDocumentClone.GetDocumentType().TypeSet,
            aisDocument.GetDocumentType().TypeSet);
        }

        return aisDocumentClone;
      }

      if (aisComplexBase is AisDocumentCollection)
      {
        AisDocumentCollection aisDocumentCollectionClone;
        AisDocumentCollection aisDocumentCollection = (AisDocumentCollection)aisComplexBase;

        aisDocumentCollectionClone = AisCommonHelper.CloneAisDocumentCollection(null, aisDocumentCollection);

        if (aisDocumentCollectionClone.GetDocumentCollectionType().SystemType != null)
        {
          AisCommonHelper.MergeTypes(aisDocumentCollectionClone.GetDocumentCollectionType().TypeSet,
            aisDocumentCollection.GetDocumentCollectionType().TypeSet);
        }

        return aisDocumentCollectionClone;
      }

      return null;
    }

    /// <summary>
    /// Clones a <see cref="AisDocument"/> object to a new one.
    /// </summary>
    /// <param name="parent">The parent <see cref="AisDocument"/> object,
    /// <see cref="AisDocumentCollection"/> object or <see cref="AisProperty"/> object.</param>
    /// <param name="aisDocument">An <see cref="AisDocument"/> object.</param>
    /// <returns>A new <see cref="AisDocument"/>.</returns>
    private static AisDocument CloneAisDocument(object parent, AisDocument aisDocument)
    {
      // Where the clone is created depends on parent. With null it becomes a new top-level object,
      // with an AisProperty it is added as that property's document, and with anything else parent
      // is used as an AisDocumentCollection.
      AisDocument aisDocumentClone = null;

      if (parent == null)
      {
        if (aisDocument.GetDocumentType().SystemType == null)
        {
          aisDocumentClone = new AisDocument(aisDocument.GetDocumentType());
        }
        else
        {
          // Activator calls the public parameterless constructor of the system type, so such types
          // need one.
          aisDocumentClone = (AisDocument)System.Activator.CreateInstance(
            aisDocument.GetDocumentType().SystemType);
        }
      }
      else
      {
        if (parent is AisProperty)
        {
          aisDocumentClone = (parent as AisProperty).AddNewDocument();
        }
        else
        {
          aisDocumentClone = (parent as AisDocumentCollection).AddNewDocument();
        }
      }

      // Instance state is copied before the properties, so the clone starts with the same Added,
      // Updated and Deleted state as the source.
      aisDocumentClone.GetIDocument().Added = aisDocument.GetIDocument().Added;
      aisDocumentClone.GetIDocument().Updated = aisDocument.GetIDocument().Updated;
      aisDocumentClone.GetIDocument().Deleted =
        aisDocument.GetIDocument().Deleted;
      aisDocumentClone.AisExtensions = AisCommonHelper.CloneAisExtensions(aisDocument.AisExtensions);

      AisProperty aisProperty;
      foreach (AisProperty aisPropertyOld in aisDocument.Properties)
      {
        // Properties are matched by name, so the clone's type must define every property name of
        // the source.
        aisProperty = aisDocumentClone[aisPropertyOld.Name];

        // Nested documents and collections are cloned into the clone's own property, so they are
        // created through that property. A null nested value falls through to the plain assignment
        // and stays null.
        if ((aisPropertyOld.ValueType == AisType.AisDocument) && (aisPropertyOld.Value != null))
        {
          AisCommonHelper.CloneAisDocument(aisProperty, (AisDocument)aisPropertyOld.Value);
        }
        else if ((aisPropertyOld.ValueType == AisType.AisDocumentCollection) && (aisPropertyOld.Value != null))
        {
          AisCommonHelper.CloneAisDocumentCollection(aisProperty, (AisDocumentCollection)aisPropertyOld.Value);
        }
        else
        {
          aisProperty.Value = aisPropertyOld.Value;
        }

        aisProperty.IdentityProviderName = aisPropertyOld.IdentityProviderName;
        aisProperty.Added = aisPropertyOld.Added;
        aisProperty.Updated = aisPropertyOld.Updated;
        aisProperty.Deleted = aisPropertyOld.Deleted;
        aisProperty.AisExtensions = AisCommonHelper.CloneAisExtensions(aisPropertyOld.AisExtensions);
      }

      // Cloned is called only after all properties and nested objects are filled in, so it sees
      // the complete copy.
      aisDocumentClone.Cloned(aisDocument);

      return aisDocumentClone;
    }

    /// <summary>
    /// Clones a <see cref="AisDocumentCollection"/> object to a new one.
    /// </summary>
    /// <param name="parent">The parent <see cref="AisDocument"/> object,
    /// <see cref="AisDocumentCollection"/> object or <see cref="AisProperty"/> object.</param>
    /// <param name="aisDocumentCollection">An <see cref="AisDocumentCollection"/> object.</param>
    /// <returns>A new <see cref="AisDocumentCollection"/>.</returns>
    private static AisDocumentCollection CloneAisDocumentCollection(object parent,
      AisDocumentCollection aisDocumentCollection)
    {
      AisDocumentCollection aisDocumentCollectionClone = null;

      if (parent == null)
      {
        if (aisDocumentCollection.GetDocumentCollectionType().SystemType == null)
        {
          aisDocumentCollectionClone = new AisDocumentCollection(aisDocumentCollection.GetDocumentCollectionType());
        }
        else
        {
          aisDocumentCollectionClone = (AisDocumentCollection)System.Activator.CreateInstance(
            aisDocumentCollection.GetDocumentCollectionType().SystemType);
        }
      }
      else
      {
        // Collections are only ever nested through a property. Member documents receive the
        // collection itself as their parent instead.
        aisDocumentCollectionClone = (parent as AisProperty).AddNewDocumentCollection();
      }

      aisDocumentCollectionClone.GetIDocumentCollection().Added =
        aisDocumentCollection.GetIDocumentCollection().Added;
      aisDocumentCollectionClone.GetIDocumentCollection().Updated =
        aisDocumentCollection.GetIDocumentCollection().Updated;
      aisDocumentCollectionClone.GetIDocumentCollection().Deleted =
        aisDocumentCollection.GetIDocumentCollection().Deleted;
      aisDocumentCollectionClone.AisExtensions = AisCommonHelper.CloneAisExtensions(
        aisDocumentCollection.AisExtensions);

      foreach (AisDocument aisDocument in aisDocumentCollection)
      {
        // Each member is appended to the clone through the collection's AddNewDocument, in the
        // source's enumeration order.
        AisCommonHelper.CloneAisDocument(aisDocumentCollectionClone, aisDocument);
      }

      // As with documents, the Cloned call comes last, after every member has been copied.
      aisDocumentCollectionClone.Cloned(aisDocumentCollection);

      return aisDocumentCollectionClone;
    }

    /// <summary>
    /// Merges two <see cref="AisTypeSet"/> objects.
    /// </summary>
    /// <param name="aisTypeSetClone">An <see cref="AisTypeSet"/> object which will be changed.</param>
    /// <param name="aisTypeSet">An <see cref="AisTypeSet"/> object.</param>
    public static void MergeTypes(AisTypeSet aisTypeSetClone, AisTypeSet aisTypeSet)
    {
      // Only types present in both sets, matched by name, are updated. Types found only in the
      // source are ignored, and no type is added to or removed from the clone set.
      foreach (AisComplexTypeBase aisComplexTypeBase in aisTypeSet.ComplexTypes)
      {
        if (aisTypeSetClone.ComplexTypes.Contains(aisComplexTypeBase.Name))
        {
          if (aisComplexTypeBase is AisDocumentType)
          {
            AisCommonHelper.MergeDocumentTypes((AisDocumentType)aisTypeSetClone[aisComplexTypeBase.Name],
              (AisDocumentType)aisComplexTypeBase);
          }
          else if (aisComplexTypeBase is AisDocumentCollectionType)
          {
            AisCommonHelper.MergeDocumentCollectionTypes((AisDocumentCollectionType)aisTypeSetClone[aisComplexTypeBase.Name],
              (AisDocumentCollectionType)aisComplexTypeBase);
          }
        }
      }
    }

    /// <summary>
    /// Copies the type's texts and extensions, then the metadata of each property type, which is
    /// looked up in the clone by property name. Properties that exist only in the clone are left
    /// unchanged.
    /// </summary>
    private static void MergeDocumentTypes(AisDocumentType aisDocumentTypeClone, AisDocumentType aisDocumentType)
    {
      aisDocumentTypeClone.Caption = aisDocumentType.Caption;
      aisDocumentTypeClone.Description = aisDocumentType.Description;
      aisDocumentTypeClone.AisExtensions = AisCommonHelper.CloneAisExtensions(aisDocumentType.AisExtensions);

      AisPropertyType aisPropertyTypeClone;

      foreach (AisPropertyType aisPropertyType in aisDocumentType.PropertyTypes)
      {
        aisPropertyTypeClone = aisDocumentTypeClone[aisPropertyType.Name];

        aisPropertyTypeClone.Caption = aisPropertyType.Caption;
        aisPropertyTypeClone.Description = aisPropertyType.Description;
        aisPropertyTypeClone.Permanent = aisPropertyType.Permanent;
        aisPropertyTypeClone.Nullable = aisPropertyType.Nullable;
        aisPropertyTypeClone.ReadOnly = aisPropertyType.ReadOnly;
        aisPropertyTypeClone.Required = aisPropertyType.Required;
        aisPropertyTypeClone.MaxLength = aisPropertyType.MaxLength;
        aisPropertyTypeClone.DefaultValue = aisPropertyType.DefaultValue;
        aisPropertyTypeClone.DefaultValueType = aisPropertyType.DefaultValueType;
        aisPropertyTypeClone.Identity = aisPropertyType.Identity;
        aisPropertyTypeClone.IdentityProviderName = aisPropertyType.IdentityProviderName;
        aisPropertyTypeClone.PrimaryIdentity = aisPropertyType.PrimaryIdentity;
        aisPropertyTypeClone.AisExtensions = AisCommonHelper.CloneAisExtensions(aisPropertyType.AisExtensions);
      }
    }

    /// <summary>
    /// Collection types carry no property types, so only the caption, the description and the
    /// extensions are copied.
    /// </summary>
    private static void MergeDocumentCollectionTypes(AisDocumentCollectionType aisDocumentCollectionTypeClone,
      AisDocumentCollectionType aisDocumentCollectionType)
    {
      aisDocumentCollectionTypeClone.Caption = aisDocumentCollectionType.Caption;
      aisDocumentCollectionTypeClone.Description = aisDocumentCollectionType.Description;
      aisDocumentCollectionTypeClone.AisExtensions = AisCommonHelper.CloneAisExtensions(aisDocumentCollectionType.AisExtensions);
    }

    #endregion
  }
}
