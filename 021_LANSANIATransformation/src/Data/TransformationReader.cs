/*
 * Reads an XML transformation definition into a TransformationModel, resolving field paths through
 * two TransformationPropertyModel tables, one for the source document type and one for the target.
 * ReadTransformation reads the root attributes, then expressions, code blocks, components,
 * correlations and filter expressions, in that order. The order matters: ReadComponent checks the
 * code blocks already loaded and adds default expressions into the same table that ReadExpressions
 * filled. TransformationPropertyModel flattens a document type tree into a path-keyed table once,
 * in its constructor, and each lookup returns a Clone of the stored entry.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data.Types;

namespace LANSANIA.Transformation.Data
{
	public class TransformationReader
	{		
		/// <summary>
		/// Lookup tables for source and target paths; the collaboration supplies the functoid
		/// contexts and is passed on to ExpressionReader.
		/// </summary>
		private TransformationPropertyModel sourceModel, targetModel;
		private CollaborationBase collaboration;
        public TransformationReader(TransformationPropertyModel sourceModel, TransformationPropertyModel targetModel, CollaborationBase collaboration)
		{
			this.sourceModel = sourceModel;
			this.targetModel = targetModel;
            this.collaboration = collaboration;
		}

        /// <summary>
        /// Every section element is optional and is skipped when absent. Each reader fills a table
        /// on the returned model.
        /// </summary>
        public TransformationModel ReadTransformation(XmlDocument doc)
		{
			TransformationModel transformation = new TransformationModel();

			XmlElement componentsNode		= (XmlElement)doc.SelectSingleNode("/Transformation/Components");
			XmlElement codeBlocksNode		= (XmlElement)doc.SelectSingleNode("/Transformation/CodeBlocks");
			XmlElement fieldMapsNode		= (XmlElement)doc.SelectSingleNode("/Transformation/FieldMaps");
			XmlElement fieldMasksNode		= (XmlElement)doc.SelectSingleNode("/Transformation/FieldMasks");
			XmlElement correlationsNode		= (XmlElement)doc.SelectSingleNode("/Transformation/Correlations");
			XmlElement expressionsNode		= (XmlElement)doc.SelectSingleNode("/Transformation/Expressions");
            XmlElement filterExpressionsNode = (XmlElement)doc.SelectSingleNode("/Transformation/FilterExpressions");

			// These lookups assume a root element named Transformation; without one they throw a
			// NullReferenceException.
			XmlAttribute transformationLanguage = doc.SelectSingleNode("/Transformation").Attributes["transformationLanguage"];
			XmlAttribute pruneCollection = doc.SelectSingleNode("/Transformation").Attributes["pruneCollection"];
            XmlAttribute customReferencesAttribute = doc.SelectSingleNode("/Transformation").Attributes["customReferences"];

			if (transformationLanguage != null)
			{
				// The parse ignores case; a value that is not a TransformationLanguage name throws
				// ArgumentException.
				transformation.TransformationLanguage = (TransformationLanguage) Enum.Parse(typeof(TransformationLanguage), transformationLanguage.Value,true);
			}

			// Only the text "false", in any case, turns pruning off; any other value leaves the
			// model's default.
			if (pruneCollection != null && pruneCollection.Value.ToLower() == "false")
			{
                transformation.PruneCollection = false;
			}
            
			if (customReferencesAttribute != null && customReferencesAttribute.Value != null)
			{
                string str = customReferencesAttribute.Value.Trim();
                if (str.Length > 0)
				{
                    // The value is trimmed before splitting, so only outer whitespace goes; for
                    // example "a;b;" gives three entries, the last one empty.
                    transformation.CustomReferences = str.Split(new char[] { ';' });
				}
			}

			if (expressionsNode != null)
			{
				// Expressions are read before components, so a default expression that
				// ReadComponent later adds under an id already present here makes Hashtable.Add
				// throw.
				ReadExpressions(expressionsNode, transformation.TransformationExpressions);
			}

			if (codeBlocksNode != null)
			{
				ReadCodeBlocks(codeBlocksNode, transformation.TransformationCodeBlocks);
                // Both readers scan the same children; each keeps only its own codeBlockType.
                ReadFilterCriteriaCodeBlocks(codeBlocksNode, transformation.TransformationFilterCriterias);
			}

			if (componentsNode != null)
			{
				// Components must follow the code blocks, because ReadComponent only adds a
				// default expression when no code block has the component's id.
				ReadComponents(componentsNode, transformation);
			}

			if (correlationsNode != null)
			{
				ReadCorrelations(correlationsNode, transformation.TransformationCorrelations);
			}

            if (filterExpressionsNode != null)
            {
                // Filter expressions go into their own table, keyed by ref, apart from the
                // component expressions.
                ReadExpressions(filterExpressionsNode, transformation.TransformationFilterExpressions);
            }

			return transformation;
		}

		private void ReadComponents(XmlNode componentsNode, TransformationModel model)
		{
			foreach (XmlNode componentNode in componentsNode.ChildNodes)
			{
				ReadComponent(componentNode, model);
			}
		}

		/// <summary>
		/// Sources are the children of the component's first child node. A constant source becomes
		/// a new property on the component, and every other source is a copy looked up by path in
		/// the source model.
		/// </summary>
		private void ReadComponent(XmlNode node, TransformationModel model)
		{
			int    constantCount = 0;
			bool   hasFunctoid = false;
			bool	   isMultipleSources = false;

			
			TransformationComponent component = new TransformationComponent();
			XmlAttribute targetAttr         = node.Attributes["target"];
			XmlAttribute idAttr             = node.Attributes["id"];
			XmlAttribute refAttr            = node.Attributes["ref"];
			XmlAttribute transformationType = node.Attributes["transformationType"];

			TransformationProperty[] sources = new TransformationProperty[node.FirstChild.ChildNodes.Count];
			// A target path missing from the model yields null, which is stored as the component
			// target.
			TransformationProperty target = targetModel.GetProperty(targetAttr.Value);

			isMultipleSources = ( sources.Length > 1 );

			for (int n=0; n < sources.Length; n++)
			{
				XmlNode sourceNode = node.FirstChild.ChildNodes[n];
				if (sourceNode.Attributes["type"] != null && sourceNode.Attributes["type"].Value.ToLower() == "constant") // constant
				{
                    AisValueType valueType = (AisValueType)Enum.Parse(typeof(AisValueType), sourceNode.Attributes["valueType"].Value);
                    string propertyName = sourceNode.InnerText;
                    // The literal in the value attribute is wrapped in AisString and converted to
                    // the declared valueType, to serve as the constant's default value.
                    object constDefValue = TransformationProperty.Convert((AisType)27, valueType, new AisString(sourceNode.Attributes["value"].Value));

					// The constant is registered on the component under ParentConstant and named
					// by the node's inner text.
					sources[n] = new TransformationProperty(component.ParentConstant, component.AddPropertyType(propertyName, valueType));

                    // set the default value with the constant value retrieved
                    ((AisPropertyType)sources[n].Type).DefaultValue = constDefValue;
					
					sources[n].IsConstant = true; 
                    constantCount++;
				} 
				else // field mapping
				{
					// An unknown path returns null, so the Functoid access below throws for it.
					sources[n] = sourceModel.GetProperty(sourceNode.InnerText);
					if (sourceNode.Attributes["functoid"] != null)
					{
						sources[n].Functoid = sourceNode.Attributes["functoid"].Value;
					}
					if (sources[n].Functoid != null)
					{
						// Each mapped source overwrites the flag, so only the last source with a
						// non-null Functoid decides it; functoids "f" then "" leave it false.
						hasFunctoid = (sources[n].Functoid != "");
					}
				}

			}
            // Called after the loop so that the constants document includes every constant added
            // above.
            component.BuildConstantsDocument();
            string id	= idAttr.Value;
            string re	= refAttr.Value;
            component.Id = id;
			component.Ref = re;
			component.Target = target;
			component.Sources = sources;
            // The id, ref and transformationType attributes are required; a missing one throws
            // NullReferenceException here.
            component.TransformationType = (TransformationType) Enum.Parse(typeof(TransformationType),transformationType.Value,true);
                        
			// A default functoid expression is generated only when the component names no type and
			// no code block has its id.
			if ( component.TransformationType == TransformationType.None && !model.TransformationCodeBlocks.ContainsKey(id))
			{
				// no codeblock

				if (constantCount > 0  || isMultipleSources || hasFunctoid) 
				{
					// add a standard ExpressionInfo that resolves multiple source Keys or constants correctly
                    component.TransformationType = TransformationType.Functoid;
					
					ExpressionInfo standardExpression = new ExpressionInfo();
                    // The expression is built from the full source list, constants included,
                    // before the constants are dropped from the component.
                    standardExpression.SetDefaultExpression(target,sources,collaboration.Context.FunctoidContexts);

					// Sized for the mapped sources only; three sources with one constant give an
					// array of two.
					TransformationProperty[] constFunctoidSources = new TransformationProperty[sources.Length - constantCount];

					int newSourceIndex = 0;
					foreach (TransformationProperty source in sources)
					{
						if (!source.IsConstant)
						{
							// Functoids are cleared because the default expression now handles
							// these sources.
							source.Functoid = "";
							constFunctoidSources[newSourceIndex] = source;
							newSourceIndex++;
						}
					}
				
					component.Sources = constFunctoidSources;

					model.TransformationExpressions.Add(id, standardExpression);
				}
			}
			// Hashtable.Add throws when two components share an id.
			model.TransformationComponents.Add(id,component);
		}

		/// <summary>
		/// Keeps children whose codeBlockType is "transformation", in any case, keyed by ref; a
		/// later block with the same ref replaces an earlier one. A matching child whose first node
		/// is not CDATA throws on valueNode.Data.
		/// </summary>
		private void ReadCodeBlocks(XmlNode node, Hashtable table) 
		{
			foreach (XmlNode codeBlockNode in node.ChildNodes)
			{				
				XmlAttribute idAttr = codeBlockNode.Attributes["ref"];
				XmlAttribute typeAttr = codeBlockNode.Attributes["codeBlockType"];
				XmlCDataSection valueNode = codeBlockNode.FirstChild as XmlCDataSection;

				if (idAttr != null && typeAttr != null && typeAttr.Value.ToLower() == "transformation")
				{
					TransformationCodeBlock block = new TransformationCodeBlock();
					block.Ref = idAttr.Value;
					block.CodeBlock = valueNode.Data;
					table[block.Ref] = block;
				}
			}
		}

        private void ReadFilterCriteriaCodeBlocks(XmlNode node, Hashtable table)
        {
            foreach (XmlNode codeBlockNode in node.ChildNodes)
            {
                XmlAttribute idAttr = codeBlockNode.Attributes["ref"];
                XmlAttribute sourcePropertyAttr = codeBlockNode.Attributes["property"];
                XmlAttribute typeAttr = codeBlockNode.Attributes["codeBlockType"];
                XmlCDataSection valueNode = codeBlockNode.FirstChild as XmlCDataSection;

                if (idAttr != null && typeAttr != null && sourcePropertyAttr != null && typeAttr.Value.ToLower() == "filtercriteria")
                {
                    TransformationCodeBlock block = new TransformationCodeBlock();
                    block.Ref = idAttr.Value;
                    block.CodeBlock = valueNode.Data;
                    // The key joins ref and property with '#', for example "c1#Name", so one ref
                    // can hold a block for each source property.
                    table[block.Ref + "#" + sourcePropertyAttr.Value] = block;
                }
            }
        }

		/// <summary>
		/// The ref, source, target and name attributes are required. Inverted, application, entity
		/// and relationType fall back to false, empty strings and Correlation.
		/// </summary>
		private void ReadCorrelations(XmlNode node, Hashtable table)
		{
			int count = node.ChildNodes.Count;
			if (count == 0)
				return;

			foreach (XmlNode corrNode in node.ChildNodes)
			{
				string corrId		= corrNode.Attributes["ref"].Value;
				string source	= corrNode.Attributes["source"].Value;
				string target	= corrNode.Attributes["target"].Value;
				string corrName	= corrNode.Attributes["name"].Value;

                string app		= "";
                string ent = "";
                RelationType relType = RelationType.Correlation;
                bool inverted = false;

                if (corrNode.Attributes["inverted"] != null)
                    inverted = Boolean.Parse(corrNode.Attributes["inverted"].Value);

                if (corrNode.Attributes["application"] != null)
                    app = corrNode.Attributes["application"].Value;

                if (corrNode.Attributes["entity"] != null)
                    ent = corrNode.Attributes["entity"].Value;

                if (corrNode.Attributes["relationType"] != null)
                    relType = (RelationType)Enum.Parse(typeof(RelationType), corrNode.Attributes["relationType"].Value, true);

				// A later correlation with the same ref replaces the earlier one.
				table[corrId] = new TransformationCorrelationInfo(corrName, relType, app, ent, source,target,corrId,inverted);
			}
			
		}
		


		/// <summary>
		/// One ExpressionReader parses every child, and each result is stored under the child's
		/// required ref attribute, replacing any earlier entry with that key.
		/// </summary>
		private void ReadExpressions(XmlNode node, Hashtable table)
		{
			int count = node.ChildNodes.Count;
			if (count == 0)
				return;

            ExpressionReader reader = new ExpressionReader(sourceModel, targetModel, collaboration);
			ExpressionInfo expression;
			string id;

			int i = 1;
			foreach (XmlNode exprNode in node.ChildNodes)
			{
				id = exprNode.Attributes["ref"].Value;
                expression = reader.getExpression(exprNode);
				table[id] = expression;
				i++;
			}
	
		}
	}

	

	/// <summary>
	/// Maps each property path of a document type to its TransformationProperty, covering nested
	/// documents and collection elements.
	/// </summary>
	public class TransformationPropertyModel
	{
		private Hashtable transformationProperties;
		private AisDocumentType documentType;
		

		public TransformationPropertyModel(AisDocumentType type)
		{
			transformationProperties = new Hashtable();
			documentType = type;

			// The root document gets a null parent, and it keeps its own name because no name is
			// passed.
			BuildDocument(documentType, null, null);
		}

		TransformationProperty CreateProperty(TransformationProperty parent, IAisNodeType type) 
		{
			return new TransformationProperty(parent,type);
		}

		private void AddProperty(TransformationProperty p)
		{
			// Entries are keyed by Path, so a later property with the same path replaces an
			// earlier one.
			transformationProperties[ p.Path ] = p;
		}

		public TransformationProperty GetProperty(string path)
		{
			TransformationProperty p = transformationProperties[path] as TransformationProperty;
			if (p != null) 
			{
				// A copy is returned so that changes such as ReadComponent setting Functoid are
				// made on that copy and not on the stored table entry.
				return p.Clone() as TransformationProperty;
			} 
			else 
			{
				return null;
			}
		}

		public System.Collections.ICollection Properties 
		{
			get 
			{
                // Hashtable values come in no defined order.
                return transformationProperties.Values;
			}
		}
		
		private void BuildDocument(AisDocumentType t, TransformationProperty parent, string propertyName)
		{
			if (t != null)
			{
				TransformationProperty tp = CreateProperty(parent, t);
				if (propertyName != null)
				{
					// A nested document is named after the property that holds it rather than
					// after its type.
					tp.Name = propertyName;
				}
				AddProperty(tp);

				foreach (AisPropertyType propType in t.PropertyTypes)
				{
					BuildProperty(propType, tp);
				}
			}
		}

		/// <summary>
		/// Adds a node for the collection property itself, then builds its element document type
		/// beneath it without renaming it.
		/// </summary>
		private void BuildDocumentCollection(AisPropertyType t, TransformationProperty parent)
		{
			TransformationProperty tp = CreateProperty(parent, t);

			AddProperty(tp);

            BuildDocument(t.GetDocumentCollectionType().GetDocumentType(), tp, null);
		}

		/// <summary>
		/// Document properties recurse into their type, collections get an extra level, and every
		/// other value type becomes a leaf entry.
		/// </summary>
		private void BuildProperty(AisPropertyType t, TransformationProperty parent)
		{
			if (t.ValueType == AisType.Document)
			{
				BuildDocument(t.GetDocumentType(), parent, t.Name);
			}
			else if (t.ValueType == AisType.DocumentCollection)
			{
				BuildDocumentCollection(t, parent);
			}
			else
			{
				TransformationProperty p = CreateProperty(parent, t);				
				AddProperty(p);
			}
		}
	}
}
