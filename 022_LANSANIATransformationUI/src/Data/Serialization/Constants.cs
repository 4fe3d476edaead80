/*
 * Holds the element and attribute names used for the transformation xml. The names cover the root
 * element, its sections, the language, prune and custom-reference attributes, and three attributes
 * named ref, property and codeBlockType.
 */
namespace LANSANIA.Transformation.UI.Data.Serialization
{
	/// <summary>
	/// Element and attribute names of the transformation xml; TransformationReader (021) reads the
	/// same names.
	/// </summary>
	internal class Constants
	{
		/// <summary>
		/// XML names are case-sensitive, so any change to a value changes which elements and
		/// attributes are written and matched.
		/// </summary>
		public const string TransfromationSchemaMaster = "Transformation";
		public const string TransfromationSchemaComponents = "Components";
		public const string TransfromationSchemaCodeBlocks = "CodeBlocks";
		public const string TransfromationSchemaCodeBlock = "CodeBlock";
		public const string TransfromationSchemaFieldMaps = "FieldMaps";
		public const string TransfromationSchemaFieldMasks = "FieldMasks";
		public const string TransfromationSchemaCustomReferences = "CustomReferences";
		public const string TransfromationSchemaCorrelations = "Correlations";
		public const string TransfromationSchemaExpressions = "Expressions";
		public const string TransfromationSchemaFilterExpressions = "FilterExpressions";

		public const string TransformationXmlAttributeLanguage = "transformationLanguage";
		public const string TransformationXmlAttributePrune = "pruneCollection";
		public const string TransformationXmlAttributeCustomReferences = "customReferences";

		public const string TransfromationSchemaAttrCompRef = "ref";
		public const string TransfromationSchemaAttrProperty = "property";
		public const string TransfromationSchemaAttrCodeBlockType = "codeBlockType";
	}
}
