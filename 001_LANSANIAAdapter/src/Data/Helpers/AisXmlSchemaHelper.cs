using System;
using System.IO;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Schema;

using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Resources;

namespace LANSANIA.Adapter.Data.Helpers
{
	/// <summary>
	/// This class is a helper for dealing with Xml schema creation. 
	/// It contains methods to create new instances of Xml documents according to the described xml schema.
	/// Backwards it contains methods which derive a xml schema from an existing type set or xml document.  
	/// </summary>
	public sealed class AisXmlSchemaHelper
	{
		private AisXmlSchemaHelper()
		{
				//can't create instances
		}

		/// <summary>
		/// Creates an AisDocument according to the provided Xml Schema.
		/// </summary>
		/// <param name="schema"></param>
		/// <returns></returns>
		public static AisDocument CreateAisDocument(string schema)
		{
			XmlSchema xsd;
			// Convert schema string into text reader
			StringReader stringReader = new StringReader(schema);
			// Read in empty schema object
			xsd = XmlSchema.Read(CreateSecureReader(stringReader), new ValidationEventHandler(ValidationEventHandler));
            return CreateAisDocument(xsd);
		}

		/// <summary>
		/// Creates an AisDocument according to the provided Xml Schema.
		/// </summary>
		/// <param name="textReader"></param>
		/// <returns></returns>
		public static AisDocument CreateAisDocument(TextReader textReader)
		{
			// Read in empty schema object
			XmlSchema xsd = XmlSchema.Read(CreateSecureReader(textReader), new ValidationEventHandler(ValidationEventHandler));
			return CreateAisDocument(xsd);
		}

		/// <summary>
		/// Creates an AisDocument according to the provided Xml Schema.
		/// </summary>
		/// <param name="xmlReader"></param>
		/// <returns></returns>
		public static AisDocument CreateAisDocument(XmlReader xmlReader)
		{
			// Read in empty schema object
			XmlSchema xsd = XmlSchema.Read(xmlReader, new ValidationEventHandler(ValidationEventHandler));
			return CreateAisDocument(xsd);
		}

		/// <summary>
		/// Creates an AisDocument according to the provided Xml Schema.
		/// </summary>
		/// <param name="stream"></param>
		/// <returns></returns>
		public static AisDocument CreateAisDocument(Stream stream) 
		{
			// Read in empty schema object
			XmlSchema xsd = XmlSchema.Read(CreateSecureReader(stream), new ValidationEventHandler(ValidationEventHandler));
			return CreateAisDocument(xsd);
		}

		/// <summary>
		/// Creates an AisDocument according to the provided Xml Schema.
		/// </summary>
		/// <param name="xmlSchema"></param>
		/// <returns></returns>
		public static AisDocument CreateAisDocument(XmlSchema xmlSchema)
		{
			// The schema must be compiled before anything else reads it, because ElementType and
			// BaseSchemaType are only filled in by compilation. Without this step the casts below
			// would see null.
			xmlSchema.Compile(new ValidationEventHandler(ValidationEventHandler));
			XmlSchemaElement rootElement = null;

			//find first root element 
			foreach (XmlSchemaElement topLevelElement in xmlSchema.Elements.Values)
			{
				// Only a schema with exactly one top-level element is accepted. The count covers
				// the whole table, so a second global element fails on the first pass of the loop.
				if(xmlSchema.Elements.Count > 1)
				{
					throw new AisDataException(AisRes.GetString("AisXmlSchemaHelper.MoreThanOneRootElement"));
				}

				//found first root element
				rootElement = topLevelElement;
			}

			//gets the root element complex type
			XmlSchemaComplexType rootElementComplexType = (XmlSchemaComplexType) rootElement.ElementType;

			//create aisTypeSet
			AisTypeSet aisTypeSet = CreateAisTypeSet(xmlSchema);

			// Compilation does not interpret attributes from foreign namespaces. They stay in
			// UnhandledAttributes, and this model carries its metadata there.
			if(rootElement.UnhandledAttributes != null)
			{
				foreach(XmlAttribute xmlAttribute in rootElement.UnhandledAttributes)
				{
					// The match is on the qualified name as written in the document, so it only
					// succeeds when the aisdata namespace is bound to the prefix "aisdata". The
					// schema written by DeriveXmlSchema binds exactly that prefix.
					if(xmlAttribute.Name.Equals("aisdata:Creator"))
					{
						aisTypeSet.Creator = xmlAttribute.Value;
					}
				}
			}

			//create the AisDocument and return it
			AisDocument aisDocument = new AisDocument((AisDocumentType) aisTypeSet[rootElementComplexType.Name]);
			return aisDocument;
		}

		/// <summary>
		/// Creates an AisDocumentCollection according to the provided Xml Schema.
		/// </summary>
		/// <param name="schema"></param>
		/// <returns></returns>
		public static AisDocumentCollection CreateAisDocumentCollection(string schema) 
		{
			XmlSchema xsd;
			// Convert schema string into text reader
			StringReader stringReader = new StringReader(schema);
			// Read in empty schema object
			xsd = XmlSchema.Read(CreateSecureReader(stringReader), new ValidationEventHandler(ValidationEventHandler));
			return CreateAisDocumentCollection(xsd);
		}

		/// <summary>
		/// Creates an AisDocumentCollection according to the provided Xml Schema.
		/// </summary>
		/// <param name="textReader"></param>
		/// <returns></returns>
		public static AisDocumentCollection CreateAisDocumentCollection(TextReader textReader)
		{
			// Read in empty schema object
			XmlSchema xsd = XmlSchema.Read(CreateSecureReader(textReader), new ValidationEventHandler(ValidationEventHandler));
			return CreateAisDocumentCollection(xsd);
		}

		/// <summary>
		/// Creates an AisDocumentCollection according to the provided Xml Schema.
		/// </summary>
		/// <param name="xmlReader"></param>
		/// <returns></returns>
		public static AisDocumentCollection CreateAisDocumentCollection(XmlReader xmlReader)
		{
			// Read in empty schema object
			XmlSchema xsd = XmlSchema.Read(xmlReader, new ValidationEventHandler(ValidationEventHandler));
			return CreateAisDocumentCollection(xsd);
		}

		/// <summary>
		/// Creates an AisDocumentCollection according to the provided Xml Schema.
		/// </summary>
		/// <param name="stream"></param>
		/// <returns></returns>
		public static AisDocumentCollection CreateAisDocumentCollection(Stream stream) 
		{
			// Read in empty schema object
			XmlSchema xsd = XmlSchema.Read(CreateSecureReader(stream), new ValidationEventHandler(ValidationEventHandler));
			return CreateAisDocumentCollection(xsd);
		}

		/// <summary>
		/// Creates an AisDocumentCollection according to the provided Xml Schema.
		/// </summary>
		/// <param name="xmlSchema"></param>
		/// <returns></returns>
		public static AisDocumentCollection CreateAisDocumentCollection(XmlSchema xmlSchema)
		{
			xmlSchema.Compile(new ValidationEventHandler(ValidationEventHandler));
			XmlSchemaElement rootElement = null;

			//find first root element 
			foreach (XmlSchemaElement topLevelElement in xmlSchema.Elements.Values)
			{
				if(xmlSchema.Elements.Count > 1)
				{
					throw new AisDataException(AisRes.GetString("AisXmlSchemaHelper.MoreThanOneRootElement"));
				}

				//found first root element
				rootElement = topLevelElement;
			}

			//gets the root element complex type
			XmlSchemaComplexType rootElementComplexType = (XmlSchemaComplexType) rootElement.ElementType;

			//create aisTypeSet
			AisTypeSet aisTypeSet = CreateAisTypeSet(xmlSchema);

			// Compilation does not interpret attributes from foreign namespaces. They stay in
			// UnhandledAttributes, and the model's creator metadata is kept there.
			if(rootElement.UnhandledAttributes != null)
			{
				foreach(XmlAttribute xmlAttribute in rootElement.UnhandledAttributes)
				{
					if(xmlAttribute.Name.Equals("aisdata:Creator"))
					{
						aisTypeSet.Creator = xmlAttribute.Value;
					}
				}
			}

			//create the AisDocumentCollection and return it
			AisDocumentCollection aisDocument = new AisDocumentCollection((AisDocumentCollectionType) aisTypeSet[rootElementComplexType.Name]);
			return aisDocument;
		}

		private static XmlReader CreateSecureReader(TextReader textReader)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			// DTDs are parsed rather than rejected. With no XmlResolver set, external entities and
			// DTD files are not fetched, so only internal declarations take effect.
			settings.DtdProcessing = DtdProcessing.Parse;
			settings.XmlResolver = null;
			return XmlReader.Create(textReader, settings);
		}

		private static XmlReader CreateSecureReader(Stream stream)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Parse;
			settings.XmlResolver = null;
			return XmlReader.Create(stream, settings);
		}

		/// <summary>
		/// Builds one model type for every named complex type in the compiled schema. The two
		/// abstract base types themselves are skipped, because the model only holds types derived
		/// from them.
		/// </summary>
		private static AisTypeSet CreateAisTypeSet(XmlSchema xmlSchema)
		{
			//create aisTypeSet
			AisTypeSet aisTypeSet = new AisTypeSet();

			// SchemaTypes is only populated after Compile, so callers must compile the schema
			// before calling this method.
			foreach (XmlSchemaType schemaTypes in xmlSchema.SchemaTypes.Values)
			{
				if (schemaTypes is XmlSchemaComplexType)
				{
					XmlSchemaComplexType xmlSchemaComplexType = (XmlSchemaComplexType) schemaTypes;

					//Handle complex types that are derived from AisDocumentType
					if(!xmlSchemaComplexType.Name.Equals(AisComplexType.AisDocument.ToString()) && !xmlSchemaComplexType.Name.Equals(AisComplexType.AisDocumentCollection.ToString()))
					{
						//get basis type of complex type and determine what kind of type it is
						//only complex types that of type AisDocument or AisDocumentCollection of the AIS Data
						//Schema should be the basis type
						if(xmlSchemaComplexType.BaseSchemaType != null)
						{
							if(((XmlSchemaComplexType)xmlSchemaComplexType.BaseSchemaType).Name.Equals(AisComplexType.AisDocument.ToString()))
							{
								// The return value is not needed here, because the call registers
								// the new type in aisTypeSet as a side effect.
								GetAisDocumentTypeFromXmlSchemaElement(xmlSchema, xmlSchemaComplexType, aisTypeSet);
							}
							else if(((XmlSchemaComplexType)xmlSchemaComplexType.BaseSchemaType).Name.Equals
								(AisComplexType.AisDocumentCollection.ToString()))
							{
								GetAisDocumentCollectionTypeFromXmlSchemaElement(xmlSchema, xmlSchemaComplexType, aisTypeSet);
							}
							else
							{
								throw new Exception("Complex type has no valid base type.");
							}
						}
						else 
						{
							throw new Exception("Complex type has no base type.");
						}
					}
				}
			}
			return aisTypeSet;
		}

		/// <summary>
		/// Converts a complex type that extends AisDocument into an AisDocumentType. The type is
		/// added to aisTypeSet by its constructor, which is why the cache check above works for
		/// later lookups.
		/// </summary>
		private static AisDocumentType GetAisDocumentTypeFromXmlSchemaElement(XmlSchema xmlSchema, XmlSchemaComplexType xmlSchemaComplexType, AisTypeSet aisTypeSet)
		{
			//is AisDocumentType allready in the cache?
			if(aisTypeSet.ComplexTypes.Contains(xmlSchemaComplexType.Name))
			{
				// A type can be reached several times, both from the loop over SchemaTypes and
				// from property elements that refer to it. Returning the cached instance keeps one
				// object per name.
				return (AisDocumentType) aisTypeSet[xmlSchemaComplexType.Name];
			}

			//create AisDocumentType
			AisDocumentType aisDocumentType = new AisDocumentType(xmlSchemaComplexType.Name, aisTypeSet);

			//check for unhandled attributes
			if(xmlSchemaComplexType.UnhandledAttributes != null)
			{
				foreach(XmlAttribute xmlAttribute in xmlSchemaComplexType.UnhandledAttributes)
				{
					if(xmlAttribute.Name.Equals("aisdata:Caption"))
					{
						aisDocumentType.Caption = xmlAttribute.Value;
					}

					if(xmlAttribute.Name.Equals("aisdata:Description"))
					{
						aisDocumentType.Description = xmlAttribute.Value;
					}
				}
			}

			//get complex content model
			XmlSchemaComplexContent xmlSchemaComplexContent = (XmlSchemaComplexContent)xmlSchemaComplexType.ContentModel;
			// The type is expected to have the form complexContent, then extension, then sequence.
			// Any other content model fails on these casts.
			XmlSchemaComplexContentExtension xmlSchemaComplexContentExtension = (XmlSchemaComplexContentExtension)xmlSchemaComplexContent.Content;
			XmlSchemaSequence xmlSchemaSequence= (XmlSchemaSequence)xmlSchemaComplexContentExtension.Particle;

			//foreach sub element create a new AisPropertyType
			foreach(XmlSchemaObject xmlSchemaObject in xmlSchemaSequence.Items)
			{
				//should be an XmlSchemaLement
				XmlSchemaParticle xmlSchemaParticle = (XmlSchemaParticle)xmlSchemaObject;
				// Only plain elements are allowed in the sequence. Nested choices, sequences or
				// xs:any are rejected.
				if(xmlSchemaParticle is XmlSchemaElement)
				{
					XmlSchemaElement xmlSchemaElement = (XmlSchemaElement)xmlSchemaParticle;
					GetAisPropertyTypeFromSchemaElement(xmlSchema, xmlSchemaElement, aisDocumentType);
				}
				else 
				{
					//error, has to be an XmlSchemaElement
					throw new Exception("Invalid sub element contained AisDocument type.");
				}
			}
			return aisDocumentType;
		}

		/// <summary>
		/// Converts a complex type that extends AisDocumentCollection. Its member document type is
		/// taken from the element or elements of its sequence.
		/// </summary>
		private static AisDocumentCollectionType GetAisDocumentCollectionTypeFromXmlSchemaElement(XmlSchema xmlSchema, XmlSchemaComplexType complexType, AisTypeSet aisTypeSet)
		{
			AisDocumentType documentType = null;

			//is AisDocumentType allready in the cache?
			if(aisTypeSet.ComplexTypes.Contains(complexType.Name))
			{
				return (AisDocumentCollectionType) aisTypeSet[complexType.Name];
			}

			//get complex content model
			XmlSchemaComplexContent xmlSchemaComplexContent = (XmlSchemaComplexContent)complexType.ContentModel;
			XmlSchemaComplexContentExtension xmlSchemaComplexContentExtension = (XmlSchemaComplexContentExtension)xmlSchemaComplexContent.Content;
			XmlSchemaSequence xmlSchemaSequence= (XmlSchemaSequence)xmlSchemaComplexContentExtension.Particle;

			// If the sequence holds several elements, the last one decides the document type.
			foreach(XmlSchemaObject xmlSchemaObject in xmlSchemaSequence.Items)
			{
				//should be an XmlSchemaLement
				XmlSchemaParticle xmlSchemaParticle = (XmlSchemaParticle)xmlSchemaObject;
				if(xmlSchemaParticle is XmlSchemaElement)
				{
					XmlSchemaElement xmlSchemaElement = (XmlSchemaElement)xmlSchemaParticle;

					//is AisDocumentType allready in the cache?
					if(aisTypeSet.ComplexTypes.Contains(xmlSchemaElement.SchemaTypeName.Name))
					{
						documentType = (AisDocumentType) aisTypeSet[xmlSchemaElement.SchemaTypeName.Name];
					}
					else 
					{
						// The member type is built on demand, because SchemaTypes is enumerated in
						// no fixed order and the collection may be visited before its document
						// type.
						XmlSchemaType xmlSchemaType = (XmlSchemaType) xmlSchema.SchemaTypes[xmlSchemaElement.SchemaTypeName];
						documentType = GetAisDocumentTypeFromXmlSchemaElement(xmlSchema, (XmlSchemaComplexType)xmlSchemaType, aisTypeSet);
					}
				}
				else
				{
					throw new Exception("Invalid sub element contained in AisDocumentCollection type.");
				}
			}

			// A collection with an empty sequence has no member type and is rejected.
			if(documentType == null)
			{
				throw new Exception("");
			}
			
			//create AisDocumentCollectionType
			AisDocumentCollectionType aisDocumentCollectionType = new AisDocumentCollectionType(complexType.Name, aisTypeSet, documentType);

			//check for unhandled attributes
			if(complexType.UnhandledAttributes != null)
			{
				foreach(XmlAttribute xmlAttribute in complexType.UnhandledAttributes)
				{
					if(xmlAttribute.Name.Equals("aisdata:Caption"))
					{
						aisDocumentCollectionType.Caption = xmlAttribute.Value;
					}

					if(xmlAttribute.Name.Equals("aisdata:Description"))
					{
						aisDocumentCollectionType.Description = xmlAttribute.Value;
					}
				}
			}
			
			return aisDocumentCollectionType;
		}

		/// <summary>
		/// Adds one property to aisDocumentType for a sequence element, then applies occurrence,
		/// default and aisdata metadata to it. Each element name must be unique within the type, or
		/// Add fails.
		/// </summary>
		private static void GetAisPropertyTypeFromSchemaElement(XmlSchema xmlSchema, XmlSchemaElement xmlSchemaElement, AisDocumentType aisDocumentType)
		{
			AisComplexTypeBase aisComplexTypeBase = null;

			#region XmlSchemaDatatype
			//check for known xml data types
			if(xmlSchemaElement.ElementType is XmlSchemaDatatype)
			{
				// The built-in types are matched by local name alone. A simple type outside this
				// list, for example xs:date or a restricted type, adds no property, and the lookup
				// after the region then fails.
				if(xmlSchemaElement.SchemaTypeName.Name.Equals("boolean"))
				{
					aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, AisValueType.AisBoolean);
				}
				if(xmlSchemaElement.SchemaTypeName.Name.Equals("byte"))
				{
					aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, AisValueType.AisByte);
				}
				if(xmlSchemaElement.SchemaTypeName.Name.Equals("dateTime"))
				{
					aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, AisValueType.AisDateTime);
				}
				if(xmlSchemaElement.SchemaTypeName.Name.Equals("decimal"))
				{
					aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, AisValueType.AisDecimal);
				}
				if(xmlSchemaElement.SchemaTypeName.Name.Equals("double"))
				{
					aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, AisValueType.AisDouble);
				}
				// Guid properties arrive here as xs:string. They are switched to a Guid later,
				// when the DataType attribute is read.
				if(xmlSchemaElement.SchemaTypeName.Name.Equals("string"))
				{
					aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, AisValueType.AisString);
				}
				if(xmlSchemaElement.SchemaTypeName.Name.Equals("short"))
				{
					aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, AisValueType.AisShort);
				}
				if(xmlSchemaElement.SchemaTypeName.Name.Equals("int"))
				{
					aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, AisValueType.AisInt);
				}
				if(xmlSchemaElement.SchemaTypeName.Name.Equals("long"))
				{
					aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, AisValueType.AisLong);
				}
				if(xmlSchemaElement.SchemaTypeName.Name.Equals("float"))
				{
					aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, AisValueType.AisSingle);
				}
				if(xmlSchemaElement.SchemaTypeName.Name.Equals("base64Binary"))
				{
					aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, AisValueType.AisBinary);
				}
			} 
			#endregion
			#region XmlSchemaComplexType
			//check for own complex types
			else if (xmlSchemaElement.ElementType is XmlSchemaComplexType) 
			{
				//elementType should be a XmlSchemaComplexType with a base type of AisDocument
				XmlSchemaComplexType xmlSchemaComplexType = (XmlSchemaComplexType)xmlSchemaElement.ElementType;

				//Check for recursivness. Analyze the element type name. If it is an complex type
				//that is named by Ais.Document or Ais.DocumentCollection give no further support
				if(xmlSchemaComplexType.Name.Equals(AisComplexType.AisDocument.ToString()) ||
					xmlSchemaComplexType.Name.Equals(AisComplexType.AisDocumentCollection.ToString()))
				{
					throw new Exception();
				}

				// The base type is only consulted when the type is not yet in the set. Any base
				// other than the two known ones leaves aisComplexTypeBase null.
				XmlSchemaComplexType baseType = (XmlSchemaComplexType)xmlSchemaComplexType.BaseSchemaType;

				//determine type of complex type. Check if allready exists in the aisTypeSet
				if(aisDocumentType.TypeSet.ComplexTypes.Contains(xmlSchemaComplexType.Name))
				{
					// The type set is reached through the document type here, so nested types land
					// in the same set as the root.
					aisComplexTypeBase = aisDocumentType.TypeSet[xmlSchemaComplexType.Name];
				} 
				else if(baseType.Name.Equals(AisComplexType.AisDocument.ToString()))
				{
					aisComplexTypeBase = GetAisDocumentTypeFromXmlSchemaElement(xmlSchema, 
						xmlSchemaComplexType,
						aisDocumentType.TypeSet);
						
				} 
				else if(baseType.Name.Equals(AisComplexType.AisDocumentCollection.ToString()))
				{
					aisComplexTypeBase = GetAisDocumentCollectionTypeFromXmlSchemaElement(xmlSchema, 
						xmlSchemaComplexType,
						aisDocumentType.TypeSet);
				}
				aisDocumentType.PropertyTypes.Add(xmlSchemaElement.Name, aisComplexTypeBase);
			}
			#endregion

			// The property is fetched by name to apply the remaining settings, whichever branch
			// above created it.
			AisPropertyType aisPropertyType = aisDocumentType.PropertyTypes[xmlSchemaElement.Name];

			//determine whether or not the element nullable
			if(xmlSchemaElement.MinOccurs == 0) 
			{
				aisPropertyType.Permanent = false;
			}

			//nillable
			aisPropertyType.Nullable = xmlSchemaElement.IsNillable;

			//default value (only for non complex types)
			if (!(xmlSchemaElement.ElementType is XmlSchemaComplexType) && 
				(xmlSchemaElement.DefaultValue != null && xmlSchemaElement.DefaultValue.Length > 0))
			{
				// The value type is still the type from the XSD name at this point, so a Guid
				// property's default is parsed as a string. The DataType attribute is only
				// processed after this step.
				aisPropertyType.DefaultValue = AisCommonHelper.GetSystemInstanceFromAisType(aisPropertyType.ValueType, true, xmlSchemaElement.DefaultValue);
			}

			#region UnhandledAttributes handling
			//check for unhandled attributes
			if(xmlSchemaElement.UnhandledAttributes != null)
			{
				foreach(XmlAttribute xmlAttribute in xmlSchemaElement.UnhandledAttributes)
				{
					// Caption
					if(xmlAttribute.Name.Equals("aisdata:Caption"))
					{
						aisPropertyType.Caption = xmlAttribute.Value;
					}
					// Description
					if(xmlAttribute.Name.Equals("aisdata:Description"))
					{
						aisPropertyType.Description = xmlAttribute.Value;
					}
					// ReadOnly
					if(xmlAttribute.Name.Equals("aisdata:ReadOnly"))
					{
						// XmlConvert accepts only "true", "false", "1" or "0". Any other value
						// throws and aborts the schema conversion.
						aisPropertyType.ReadOnly = XmlConvert.ToBoolean(xmlAttribute.Value);
					}
					// Required
					if(xmlAttribute.Name.Equals("aisdata:Required"))
					{
						aisPropertyType.Required = XmlConvert.ToBoolean(xmlAttribute.Value);
					}
					// MaxLength
					if(xmlAttribute.Name.Equals("aisdata:MaxLength"))
					{
						// An unparsable number, or one outside the Int32 range, throws.
						aisPropertyType.MaxLength = XmlConvert.ToInt32(xmlAttribute.Value);
					}
					// Default
					if(xmlAttribute.Name.Equals("aisdata:Default"))
					{
						// Enum.Parse is case sensitive here, so the value must match an
						// AisDefaultValueType member name exactly, as written by
						// DeriveXmlSchemaElementFromAisPropertyType.
						aisPropertyType.DefaultValueType = (AisDefaultValueType) Enum.Parse(typeof(AisDefaultValueType), xmlAttribute.Value);
					}
					// Identity
					if(xmlAttribute.Name.Equals("aisdata:Identity"))
					{
						aisPropertyType.Identity = XmlConvert.ToBoolean(xmlAttribute.Value);
					}
					// IdentityProviderName
					if(xmlAttribute.Name.Equals("aisdata:IdentityProviderName"))
					{
						aisPropertyType.IdentityProviderName = xmlAttribute.Value;
					}
					// PrimaryIdentity
					if(xmlAttribute.Name.Equals("aisdata:PrimaryIdentity"))
					{
						aisPropertyType.PrimaryIdentity = XmlConvert.ToBoolean(xmlAttribute.Value);
					}
					// DataType
					if(xmlAttribute.Name.Equals("aisdata:DataType") && xmlAttribute.Value.Equals("Guid"))
					{
						aisPropertyType.SetAisType(AisType.AisGuid);
					}
				}
			}
			#endregion
		}

		/// <summary> 
		/// Derives the schema from an existing Ais Document.
		/// </summary>
		/// <param name="aisDocument"></param>
		/// <returns></returns>
		public static string DeriveSchema(AisDocument aisDocument)
		{
			return DeriveSchema(aisDocument.GetDocumentType().TypeSet, aisDocument.GetDocumentType().Name, aisDocument.GetIDocument().Name);
		}

		/// <summary>
		/// Derives the schema from an existing Ais Document Collection.
		/// </summary>
		/// <param name="aisDocumentCollection"></param>
		/// <returns></returns>
		public static string DeriveSchema(AisDocumentCollection aisDocumentCollection) 
		{
			return DeriveSchema(aisDocumentCollection.GetDocumentCollectionType().TypeSet, aisDocumentCollection.GetDocumentCollectionType().Name, aisDocumentCollection.GetIDocumentCollection().Name);
		}

		/// <summary>
		/// Derives the schema from an existing Ais TypeSet.
		/// </summary>
		/// <param name="aisTypeSet"></param>
		/// <param name="aisTypeName"></param>
		/// <param name="rootElementName"></param>
		/// <returns></returns>
		public static string DeriveSchema(AisTypeSet aisTypeSet, string aisTypeName, string rootElementName)
		{
			XmlSchema xsd;
			// Create the XmlSchema object
			StringWriter stringWriter = new StringWriter();
			xsd = DeriveXmlSchema(aisTypeSet, aisTypeName, rootElementName);
			xsd.Write(stringWriter);
			string schema = stringWriter.ToString();
			stringWriter.Close();
			return schema;
		}

		/// <summary>
		/// Derives the schema from an existing Ais TypeSet.
		/// </summary>
		/// <param name="aisTypeSet"></param>
		/// <param name="aisTypeName"></param>
		/// <param name="rootElementName"></param>
		/// <returns></returns>
		public static XmlSchema DeriveXmlSchema(AisTypeSet aisTypeSet, string aisTypeName, string rootElementName)
		{
			//look up the type name within the given type set
			object rootComplexType = aisTypeSet.ComplexTypes[aisTypeName];

			//create new empty XmlSchema
			XmlSchema xsd = new XmlSchema();
			xsd.TargetNamespace = AISDataSchema;
			//the schema is elementformdefault qualified
			xsd.ElementFormDefault = XmlSchemaForm.Qualified;

			//create default root element this should be derived from a AisDocument type
			XmlSchemaElement rootSchemaElement = new XmlSchemaElement();
			rootSchemaElement.Name = rootElementName;
			// The type is referenced by name, and the named type is added to Items in the loop
			// below. Compile resolves the reference at the end.
			rootSchemaElement.SchemaTypeName = new XmlQualifiedName(aisTypeName, AISDataSchema);

			//Check unhandled attributes
			XmlDocument xmlDocument = new XmlDocument();
			ListDictionary unhandledAttributes = new ListDictionary();

			//If the Ais.TypeSet.Creator is set derive the correct unhandled attribute
			if(aisTypeSet.Creator != null && aisTypeSet.Creator.Length > 0)
			{
				// The attribute is created in the aisdata namespace. Once "aisdata" is bound
				// below, it serialises as aisdata:Creator, the name CreateAisDocument looks for
				// when reading.
				XmlAttribute creatorAttribute = xmlDocument.CreateAttribute("Creator", AISDataSchema);
				creatorAttribute.Value = aisTypeSet.Creator;
				unhandledAttributes.Add("Creator", creatorAttribute);
			}
			if(unhandledAttributes.Count > 0)
			{
				XmlAttribute[] xmlAttributes = new XmlAttribute[unhandledAttributes.Count];
				unhandledAttributes.Values.CopyTo(xmlAttributes, 0);
				rootSchemaElement.UnhandledAttributes = xmlAttributes;
			}

			//add the root element to the xml schema
			xsd.Items.Add(rootSchemaElement);

			//if type name does not belong to the type set throw exception
			if(!aisTypeSet.ComplexTypes.Contains(aisTypeName))
			{
				throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisComplexTypeBaseCollection.ComplexTypeDoesNotExists"), aisTypeName));
			}

			//foreach complex type within the set derive an xml schema complex element
			foreach(AisComplexTypeBase aisComplexTypeBase in aisTypeSet.ComplexTypes)
			{
				// Only the two document kinds produce schema types. Any other node type in the set
				// is skipped.
				switch(aisComplexTypeBase.Type)
				{
					case AisNodeType.AisDocument:
						xsd.Items.Add(DeriveXmlSchemaElementFromAisDocumentType(aisComplexTypeBase));
						break;
					case AisNodeType.AisDocumentCollection:
						xsd.Items.Add(DeriveXmlSchemaElementFromAisDocumentCollectionType(aisComplexTypeBase));
						break;
				}
			}

			//add namespaces used by Ais
			xsd.Namespaces.Add("xs", W3CSchema);
			// The prefix must be exactly "aisdata", because the reading side matches attribute
			// names such as "aisdata:Caption" literally.
			xsd.Namespaces.Add("aisdata", AISDataSchema);

			// Compiling here reports inconsistencies, such as references to types missing from the
			// set, through ValidationEventHandler as an exception.
			xsd.Compile(new ValidationEventHandler(ValidationEventHandler));

			return xsd;
		}

		/// <summary>
		/// Writes one document type as a complex type that extends aisdata AisDocument. The base
		/// type itself is written as an abstract type with an empty sequence, which every concrete
		/// document type extends.
		/// </summary>
		private static XmlSchemaComplexType DeriveXmlSchemaElementFromAisDocumentType(AisComplexTypeBase aisComplexTypeBase)
		{
			//cast to document type
			AisDocumentType aisDocumentType = (AisDocumentType)aisComplexTypeBase;

			//create a new complex type from the document type
			XmlSchemaComplexType xmlSchemaComplexType = new XmlSchemaComplexType();
			xmlSchemaComplexType.Name = aisDocumentType.Name;

			//check for system complextypes
			if(aisDocumentType.Name.Equals(AisComplexType.AisDocument.ToString()))
			{
				// The base type is abstract so that no instance element can use it directly. It
				// carries no properties or attributes, so the method returns early.
				xmlSchemaComplexType.IsAbstract = true;
				
				//System default types don't implement a complex content
				XmlSchemaSequence systemSchemaSequence = new XmlSchemaSequence();
				xmlSchemaComplexType.Particle = systemSchemaSequence;

				return xmlSchemaComplexType;
			}

			//create the complex content schema element
			XmlSchemaComplexContent xmlSchemaComplexContent = new XmlSchemaComplexContent();
			xmlSchemaComplexType.ContentModel = xmlSchemaComplexContent;

			//derive from Ais.Document
			XmlSchemaComplexContentExtension xmlSchemaComplexContentExtension = new XmlSchemaComplexContentExtension();
			xmlSchemaComplexContentExtension.BaseTypeName = new XmlQualifiedName(AisComplexType.AisDocument.ToString(), AISDataSchema);
			xmlSchemaComplexContent.Content = xmlSchemaComplexContentExtension;

			//add property types as sub element as xml schema particles of the occurrence indicators
			XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
			xmlSchemaComplexContentExtension.Particle = xmlSchemaSequence;

			//derive the sub element schema elements
			foreach (AisPropertyType aisPropertyType in aisDocumentType.PropertyTypes)
			{
				// Property order is kept in the sequence, and the reading side walks the sequence
				// in the same order.
				xmlSchemaSequence.Items.Add(DeriveXmlSchemaElementFromAisPropertyType(aisPropertyType));
			}
		
			//derive unhandled attributes like Caption, Description
			XmlDocument xmlDocument = new XmlDocument();
			ListDictionary unhandledAttributes = new ListDictionary();

			//check for caption attribute
			if(aisDocumentType.Caption != aisDocumentType.Name)
			{
				XmlAttribute captionAttribute = xmlDocument.CreateAttribute("Caption", AISDataSchema);
				captionAttribute.Value = aisDocumentType.Caption;
				unhandledAttributes.Add("Caption", captionAttribute);
			}

			//check for description attribute
			if(aisDocumentType.Description != null && !aisDocumentType.Description.Equals(string.Empty))
			{
				XmlAttribute descriptionAttribute = xmlDocument.CreateAttribute("Description", AISDataSchema);
				descriptionAttribute.Value = aisDocumentType.Description;
				unhandledAttributes.Add("Description", descriptionAttribute);
			}

			if(unhandledAttributes.Count > 0)
			{
				XmlAttribute[] xmlAttributes = new XmlAttribute[unhandledAttributes.Count];
				unhandledAttributes.Values.CopyTo(xmlAttributes, 0);
				xmlSchemaComplexType.UnhandledAttributes = xmlAttributes;
			}

			return xmlSchemaComplexType;
		}

		/// <summary>
		/// Writes one collection type. The abstract base holds an unbounded, optional AisDocument
		/// element. Concrete collections extend it with an unbounded, optional element named after
		/// their document type.
		/// </summary>
		private static XmlSchemaComplexType DeriveXmlSchemaElementFromAisDocumentCollectionType(AisComplexTypeBase aisComplexTypeBase)
		{
			//cast to document collection type
			AisDocumentCollectionType aisDocumentCollectionType = (AisDocumentCollectionType)aisComplexTypeBase;

			//create a new complex type from the document type
			XmlSchemaComplexType xmlSchemaComplexType = new XmlSchemaComplexType();
			xmlSchemaComplexType.Name = aisDocumentCollectionType.Name;

			//check for system complextypes
			if(aisDocumentCollectionType.Name.Equals(AisComplexType.AisDocumentCollection.ToString()))
			{
				xmlSchemaComplexType.IsAbstract = true;
				//System default types don't implement a complex content
				XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
				xmlSchemaComplexType.Particle = xmlSchemaSequence;

				//add document sub element
				XmlSchemaElement docSchemaElement = new XmlSchemaElement();
				docSchemaElement.Name = AisComplexType.AisDocument.ToString();
				// The element and its type share the name AisDocument, which is allowed because
				// element and type names live in separate symbol spaces.
				docSchemaElement.SchemaTypeName = new XmlQualifiedName(AisComplexType.AisDocument.ToString(), AISDataSchema);
				docSchemaElement.MinOccurs = 0;
				docSchemaElement.MaxOccursString = "unbounded";
				xmlSchemaSequence.Items.Add(docSchemaElement);
			}
			else
			{
				//create the complex content schema element
				XmlSchemaComplexContent xmlSchemaComplexContent = new XmlSchemaComplexContent();
				xmlSchemaComplexType.ContentModel = xmlSchemaComplexContent;

				//derive from Ais.DocumentCollection
				XmlSchemaComplexContentExtension xmlSchemaComplexContentExtension = new XmlSchemaComplexContentExtension();
				xmlSchemaComplexContentExtension.BaseTypeName = new XmlQualifiedName(AisComplexType.AisDocumentCollection.ToString(), AISDataSchema);
				xmlSchemaComplexContent.Content = xmlSchemaComplexContentExtension;

				//add property types as sub element as xml schema particles of the occurrence indicators
				XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
				xmlSchemaComplexContentExtension.Particle = xmlSchemaSequence;
			
				//add document type sub element
				XmlSchemaElement xmlSchemaElement = new XmlSchemaElement();
				// The element name equals the document type name. The reader resolves the member
				// type from the element's type name, not from this element name.
				xmlSchemaElement.Name = aisDocumentCollectionType.GetDocumentType().Name;
				xmlSchemaElement.SchemaTypeName = new XmlQualifiedName(aisDocumentCollectionType.GetDocumentType().Name, AISDataSchema);
				xmlSchemaElement.MinOccurs = 0;
				xmlSchemaElement.MaxOccursString = "unbounded";
				xmlSchemaSequence.Items.Add(xmlSchemaElement);
			}
		
			//derive unhandled attributes like Caption, Description
			XmlDocument xmlDocument = new XmlDocument();
			ListDictionary unhandledAttributes = new ListDictionary();
			XmlAttribute xmlAttribute;

			//check for caption attribute
			if(aisDocumentCollectionType.Caption != aisDocumentCollectionType.Name)
			{
				xmlAttribute = xmlDocument.CreateAttribute("Caption", AISDataSchema);
				xmlAttribute.Value = aisDocumentCollectionType.Caption;
				unhandledAttributes.Add("Caption", xmlAttribute);
			}

			//check for description attribute
			if(aisDocumentCollectionType.Description != null && !aisDocumentCollectionType.Description.Equals(string.Empty))
			{
				xmlAttribute = xmlDocument.CreateAttribute("Description", AISDataSchema);
				xmlAttribute.Value = aisDocumentCollectionType.Description;
				unhandledAttributes.Add("Description", xmlAttribute);
			}

			if(unhandledAttributes.Count > 0)
			{
				XmlAttribute[] xmlAttributes = new XmlAttribute[unhandledAttributes.Count];
				unhandledAttributes.Values.CopyTo(xmlAttributes, 0);
				xmlSchemaComplexType.UnhandledAttributes = xmlAttributes;
			}

			return xmlSchemaComplexType;
		}

		/// <summary>
		/// Maps one property to a sequence element. The type comes from the value type, nullability
		/// and permanence become nillable and minOccurs, and all other metadata goes into aisdata
		/// attributes.
		/// </summary>
		private static XmlSchemaElement DeriveXmlSchemaElementFromAisPropertyType(AisPropertyType aisPropertyType)
		{
			//create a new xml schema element for the appropriate ais property type
			XmlSchemaElement xmlSchemaElement = new XmlSchemaElement();
			xmlSchemaElement.Name = aisPropertyType.Name;

			//set correct xml schema type and namespace for complex types
			switch (aisPropertyType.ValueType)
			{
				// Complex properties refer to their type by ComplexTypeName in the aisdata
				// namespace, and that type is emitted separately by DeriveXmlSchema.
				case AisType.AisDocument:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName(aisPropertyType.ComplexTypeName, AISDataSchema);
					break;
				case AisType.AisDocumentCollection:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName(aisPropertyType.ComplexTypeName, AISDataSchema);
					break;
				case AisType.AisBoolean:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("boolean", W3CSchema);
					break;
				case AisType.AisByte:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("byte", W3CSchema);
					break;
				case AisType.AisDateTime:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("dateTime", W3CSchema);
					break;
				case AisType.AisDecimal:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("decimal", W3CSchema);
					break;
				case AisType.AisDouble:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("double", W3CSchema);
					break;
				// XSD has no Guid type, so a Guid is written as xs:string. The DataType attribute
				// added below lets the reader restore AisGuid.
				case AisType.AisGuid:				// Watch out for the DataType unhandled attribute in the next section
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("string", W3CSchema);
					break;
				case AisType.AisShort:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("short", W3CSchema);
					break;
				case AisType.AisInt:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("int", W3CSchema);
					break;
				case AisType.AisLong:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("long", W3CSchema);
					break;
				case AisType.AisSingle:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("float", W3CSchema);
					break;
				case AisType.AisBinary:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("base64Binary", W3CSchema);
					break;
				case AisType.AisString:
					xmlSchemaElement.SchemaTypeName = new XmlQualifiedName("string", W3CSchema);
					break;
			}

			//Nillable
			if(aisPropertyType.Nullable)
				xmlSchemaElement.IsNillable = true;
			else 
				xmlSchemaElement.IsNillable = false;

			//permanent 
			if(!aisPropertyType.Permanent)
			{
				xmlSchemaElement.MinOccurs = 0;
			}

			//set default
			if ((aisPropertyType.ValueType != AisType.AisUndefined && aisPropertyType.ValueType != AisType.AisDocumentCollection) && aisPropertyType.DefaultValue != null)
			{
					xmlSchemaElement.DefaultValue = AisCommonHelper.MapAisTypeToXmlString(aisPropertyType.ValueType, true, aisPropertyType.DefaultValue);
			}

			//setting unhandled attributes. That means all meta information are stored this way
			//in Xml Schema.
			XmlDocument xmlDocument = new XmlDocument();
			ListDictionary unhandledAttributes = new ListDictionary();
			XmlAttribute xmlAttribute;

			//check for caption attribute
			if(aisPropertyType.Caption != aisPropertyType.Name)
			{
				xmlAttribute = xmlDocument.CreateAttribute("Caption", AISDataSchema);
				xmlAttribute.Value = aisPropertyType.Caption;
				unhandledAttributes.Add("Caption", xmlAttribute);
			}

			//check for description attribute
			if(aisPropertyType.Description != null && !aisPropertyType.Description.Equals(string.Empty))
			{
				xmlAttribute = xmlDocument.CreateAttribute("Description", AISDataSchema);
				xmlAttribute.Value = aisPropertyType.Description;
				unhandledAttributes.Add("Description", xmlAttribute);
			}

			//check for read only attribute
			if(aisPropertyType.ReadOnly)
			{
				xmlAttribute = xmlDocument.CreateAttribute("ReadOnly", AISDataSchema);
				xmlAttribute.Value = "true";
				unhandledAttributes.Add("ReadOnly", xmlAttribute);
			}

			//check for required
			if(aisPropertyType.Required)
			{
				xmlAttribute = xmlDocument.CreateAttribute("Required", AISDataSchema);
				xmlAttribute.Value = "true";
				unhandledAttributes.Add("Required", xmlAttribute);
			}
			
			//check for maxlength
			if(aisPropertyType.MaxLength != Int32.MaxValue && aisPropertyType.MaxLength > 0)
			{
				xmlAttribute = xmlDocument.CreateAttribute("MaxLength", AISDataSchema);
				xmlAttribute.Value = XmlConvert.ToString(aisPropertyType.MaxLength);
				unhandledAttributes.Add("MaxLength", xmlAttribute);
			}

			//check for defaultvaluetype
			if(aisPropertyType.DefaultValueType != AisDefaultValueType.None)
			{
				xmlAttribute = xmlDocument.CreateAttribute("Default", AISDataSchema);
				xmlAttribute.Value = aisPropertyType.DefaultValueType.ToString();
				unhandledAttributes.Add("Default", xmlAttribute);
			}
			
			//check for identity
			if(aisPropertyType.Identity)
			{
				xmlAttribute = xmlDocument.CreateAttribute("Identity", AISDataSchema);
				xmlAttribute.Value = "true";
				unhandledAttributes.Add("Identity", xmlAttribute);

				//check for IdentityProviderName
				if(aisPropertyType.IdentityProviderName != null && aisPropertyType.IdentityProviderName.Length > 0 )
				{
					xmlAttribute = xmlDocument.CreateAttribute("IdentityProviderName", AISDataSchema);
					xmlAttribute.Value = aisPropertyType.IdentityProviderName.ToString();
					unhandledAttributes.Add("IdentityProviderName", xmlAttribute);
				}
	
				//check for PrimaryIdentity
				if(aisPropertyType.PrimaryIdentity)
				{
					xmlAttribute = xmlDocument.CreateAttribute("PrimaryIdentity", AISDataSchema);
					xmlAttribute.Value = "true";
					unhandledAttributes.Add("PrimaryIdentity", xmlAttribute);
				}
			}

			//check for DataType
			if(aisPropertyType.ValueType == AisType.AisGuid)
			{
				xmlAttribute = xmlDocument.CreateAttribute("DataType", AISDataSchema);
				xmlAttribute.Value = "Guid";
				// The dictionary key differs from the attribute name, but only the attribute's own
				// name reaches the schema.
				unhandledAttributes.Add("Guid", xmlAttribute);
			}

			if(unhandledAttributes.Count > 0)
			{
				XmlAttribute[] xmlAttributes = new XmlAttribute[unhandledAttributes.Count];
				unhandledAttributes.Values.CopyTo(xmlAttributes, 0);
				xmlSchemaElement.UnhandledAttributes = xmlAttributes;
			}

			return xmlSchemaElement;

		}

		/// <summary>
		/// Schema addition for ValidationEventHandler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private static void ValidationEventHandler(object sender, ValidationEventArgs args)
		{
			// Any schema warning or error reported during Read or Compile ends the whole
			// conversion here, because the handler turns every event, warnings included, into an
			// exception.
			throw new Exception(args.Message);
		}

		/// <summary>
		/// Represents the W3C XmlSchema namespace address.
		/// </summary>
		internal static string W3CSchema = "http://www.w3.org/2001/XMLSchema";
		/// <summary>
		/// Represents the Ais Document schema namespace address.
		/// </summary>
		internal static string AISDataSchema = "urn:schemas-ais-com:xml-aisdata";
	}
}
