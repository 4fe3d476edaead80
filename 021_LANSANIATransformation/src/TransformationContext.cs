/*
 * Holds the source and target documents, the transformation model and an assembly, and indexes
 * that assembly's types by attribute when it is constructed. Code-block, expression-filter and
 * document-filter types each go into their own table. The Create methods later instantiate these
 * types by component id. GetSourceCollection resolves a short path against the source document.
 */
using System;
using System.Collections;
using System.Reflection;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Transformation.Data;

namespace LANSANIA.Transformation
{
	public class TransformationContext
	{
        public AisDocument		sourceDocument;
        public AisDocument		targetDocument;
        public Assembly			executingAssembly;
        public TransformationModel model;

        /// <summary>
        /// Maps component id to type for classes carrying CodeBlockAttribute.
        /// </summary>
        private Hashtable		typeTable;
		private Hashtable		expressionFilterTypeTable;
		/// <summary>
		/// Keyed by component id and collection property joined with #, for example C1#Items.
		/// </summary>
		private Hashtable		criteriaTable; 
		
        public TransformationContext (AisDocument sourceDocument, AisDocument targetDocument, Assembly executingAssembly, TransformationModel model)
        {     
            this.sourceDocument     = sourceDocument; 
            this.targetDocument     = targetDocument;
            this.executingAssembly = executingAssembly;
            this.model              = model;          
            
            this.typeTable              = new Hashtable ();
			this.expressionFilterTypeTable = new Hashtable ();
			this.criteriaTable          = new Hashtable ();
            
            // Both scans read ExecutingAssembly, so the fields above must be set first.
            ReflectExecutionTypes ();
			ReflectFilterCriteriaTypes ();
        }
 
 
        public AisDocumentCollection GetSourceCollection (string path)
        {		
			// A leading slash is dropped and exactly two segments are required. For example,
			// "/Root/Orders" becomes Root and Orders and returns the Orders property's collection,
			// while one or three segments give null. The first segment is not compared with
			// anything.
			if (path.StartsWith ("/"))
				path = path.Substring (1, path.Length-1);
			
			string[] args = path.Split ('/');
			if (args.Length != 2)
				return null;

			AisProperty source = this.sourceDocument.Properties[args[1]];
			
			// A property that is not a document collection gives null.
			if (source.ValueType == AisType.DocumentCollection)
                return source.Value as AisDocumentCollection;
            
            return null;
        }
 
 
        private void ReflectExecutionTypes ()
        {
            foreach (Type type in this.ExecutingAssembly.GetTypes())
            {
                // Only the first attribute of each kind is used, and a later type with the same
                // component id replaces an earlier one in the table.
                object[] attrib = type.GetCustomAttributes(typeof(LANSANIA.Transformation.CodeBlockAttribute), false);

                if (attrib != null && attrib.Length > 0)
                    typeTable[((CodeBlockAttribute)attrib[0]).ComponentId] = type;

				attrib = type.GetCustomAttributes(typeof(LANSANIA.Transformation.ExpressionFilter), false);

				if (attrib != null && attrib.Length > 0)
					expressionFilterTypeTable[((ExpressionFilter) attrib[0]).ComponentId] = type;
            }
        }
 

		private void ReflectFilterCriteriaTypes ()
		{
			foreach (Type type in this.ExecutingAssembly.GetTypes())
			{
				object[] attribs = type.GetCustomAttributes(typeof (LANSANIA.Transformation.DocumentFilterAttribute), false);
				if (attribs != null && attribs.Length > 0)
                    criteriaTable[((DocumentFilterAttribute) attribs[0]).ComponentId+"#"+((DocumentFilterAttribute) attribs[0]).CollectionProperty] = type;
            }
		}


		internal Type GetExecutionType (string componentId, string x)
		{
			return (Type) typeTable[componentId];
		}


		internal Type GetFilterCriteriaType (string componentId, string property)
		{
			return (Type) criteriaTable[componentId+"#"+property];
		}


        internal ComponentTransformation CreateExecutionInstance (string componentId)
		{
            Type type = typeTable[componentId] as Type;

            // CreateInstance is called by full name with case-sensitive matching and the type's
            // public parameterless constructor. An unknown id, or a type that is not a
            // ComponentTransformation, gives null.
            if (type != null)
				return ExecutingAssembly.CreateInstance(type.FullName, false) as ComponentTransformation;
			else
				return null;
		}
 

		internal ExpressionFilterCriteria CreateExpressionFilterCriteriaInstance (string componentId)
		{
			Type type = expressionFilterTypeTable[componentId] as Type;

			if (type != null)
				return ExecutingAssembly.CreateInstance(type.FullName, false) as ExpressionFilterCriteria;
			else
				return null;
		}

		internal IFilterCriteria CreateFilterCriteriaInstance (string componentId, string property)
		{
			// Uses the same componentId#property key that ReflectFilterCriteriaTypes fills.
			Type type = GetFilterCriteriaType (componentId, property);
			if (type != null)
				return ExecutingAssembly.CreateInstance(type.FullName, false) as IFilterCriteria;
			else
				return null;
		}

	

		public AisDocument SourceDocument
		{
			get	{return sourceDocument;}
		}

		public AisDocument TargetDocument
		{
			get	{return targetDocument;}
		}

		internal Assembly ExecutingAssembly
		{
			get	{return executingAssembly;}
		}

		internal TransformationModel Model
		{
			get	{return model;}
		}
	}
}
