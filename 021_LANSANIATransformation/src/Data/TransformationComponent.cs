/*
 * Describes one transformation step: its target and source properties, and a constants document
 * built from a document type that AddPropertyType extends.
 */
using System;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;

namespace LANSANIA.Transformation.Data
{
	[Serializable]
	public class TransformationComponent
	{
		public string Id;
		public string Ref;
		public TransformationProperty Target;
		public TransformationProperty[] Sources;
		public TransformationType TransformationType;
		public TransformationProperty ParentConstant;
		public AisDocument ConstantsDocument;

		/// <summary>
		/// The parent constant starts with a new document type named Constants. AddPropertyType
		/// adds to it and BuildConstantsDocument instantiates it.
		/// </summary>
		public TransformationComponent () 
		{			
			AisDocumentType definitionType = new AisDocumentType ("Constants");		
			TransformationProperty defaultParentCons = new TransformationProperty (null, definitionType);
			ParentConstant = defaultParentCons;
		}
		public AisPropertyType AddPropertyType (string name, AisValueType type)
		{
			AisDocumentType definitionType = ParentConstant.Type as AisDocumentType;
			return definitionType.PropertyTypes.Add (name, type);
		}
		public void BuildConstantsDocument ()
		{
			AisDocumentType documentType = ParentConstant.Type as AisDocumentType;
			ConstantsDocument = new AisDocument (documentType );
		}
	}
}
