/*
 * Compiles a transformation model through CodeFactory.Current and, when asked, adds validation
 * errors for the target document's fields. BuildTransformationAssembly reads the transformation
 * XML into a model, using property models of the source and target document types. It then
 * compiles that model without field validation. The XML is saved next to the output file only when
 * compilation reported no errors. The string overload parses the XML first and then delegates to
 * the XmlDocument overload.
 */
using System.Xml;
using System.CodeDom.Compiler;
using LANSANIA.Transformation.Data;
using System.Reflection;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Transformation.CodeGen
{
  public class TransformationCompiler
  {
    public TransformationCompiler()
    {
    }

    /// <summary>
    /// Returns true when any component's target path equals the given property's path, meaning the
    /// model assigns that property. An empty component table yields false.
    /// </summary>
    private static bool CheckRequiredField(TransformationModel model, TransformationProperty target)
    {
      if (model.TransformationComponents.Count > 0)
      {
        foreach (TransformationComponent component in model.TransformationComponents.Values)
        {
          if (component.Target.Path == target.Path)
          {
            return true;
          }
        }
      }
      return false;
    }

    public static CompilerResults CompileTransformation(AisDocumentType sourceType, AisDocumentType targetType, TransformationModel model, 
      TransformationLanguage language, bool validateFields, string filename, XmlDocument transformationXml, Assembly[] customAssemblies)
    {
      // Compilation runs first, so the field checks below append to the same error collection the
      // compiler filled. A validation error alone is enough to make Errors.HasErrors true.
      CompilerResults results = CodeFactory.Current.CompileTransformation(model, language, filename, transformationXml, customAssemblies);
      TransformationPropertyModel targetModel = new TransformationPropertyModel(targetType);

      if (validateFields)
      {
        foreach (TransformationProperty property in targetModel.Properties)
        {
          if (property.PropertyInformation.Required)
          {
            if (!CheckRequiredField(model, property))
            {
              results.Errors.Add(new CompilerError(System.IO.Path.GetFileNameWithoutExtension(filename) + ".xml", 0, 0, "0002",
                string.Format(LANSANIA.Transformation.Resources.ErrorMessages.GetMessage("Message_RequiredFieldMissing"), property.Path)));
            } 
          }
          if (property.PropertyInformation.ReadOnly)
          {
            if (CheckRequiredField(model, property))
            {
              results.Errors.Add(new CompilerError(System.IO.Path.GetFileNameWithoutExtension(filename) + ".xml", 0, 0, "0001",
                string.Format(LANSANIA.Transformation.Resources.ErrorMessages.GetMessage("Message_ReadonlyFieldAssigned"), property.Path)));
            }
          }
        }
      }

      return results;
    }

		public static bool BuildTransformationAssembly(AisDocument sourceDocument, AisDocument targetDocument, XmlDocument transformationXml, string filename, Assembly[] customAssemblies, CollaborationBase collaboration)
		{
			CompilerResults results;
			TransformationPropertyModel sourceModel = new TransformationPropertyModel(sourceDocument.GetDocumentType());
			TransformationPropertyModel targetModel = new TransformationPropertyModel(targetDocument.GetDocumentType());
			TransformationReader reader = new TransformationReader(sourceModel, targetModel, collaboration);
			TransformationModel model = reader.ReadTransformation(transformationXml);

			// Validation is passed as false here, so only compiler errors decide the result. The
			// language is taken from the model that was just read.
			results = CompileTransformation(sourceDocument.GetDocumentType(), targetDocument.GetDocumentType(), model, model.TransformationLanguage, false, filename, transformationXml, customAssemblies);
			if (!results.Errors.HasErrors)
			{
				// ChangeExtension replaces the extension of filename; for example "Map.dll"
				// becomes "Map.xml", so the transformation XML is written beside the build output.
				transformationXml.Save(System.IO.Path.ChangeExtension(filename, ".xml"));
			}

			return (!results.Errors.HasErrors);
		}

		public static bool BuildTransformationAssembly(AisDocument sourceDocument, AisDocument targetDocument, string transformationXml, string filename, Assembly[] customAssemblies, CollaborationBase collaboration)
		{
			XmlDocument doc = new XmlDocument();
			// With a null XmlResolver, LoadXml does not resolve external entities or DTDs
			// referenced in the string.
			doc.XmlResolver = null;
			doc.LoadXml(transformationXml);
			return BuildTransformationAssembly(sourceDocument, targetDocument, doc, filename, customAssemblies, collaboration);
		}
  }
}
