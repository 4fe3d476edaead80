using System.Reflection;
using System.Xml;

using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Transformation.Data;
using LANSANIA.Adapter.Integration;

using System.Windows.Forms;

namespace LANSANIA.Transformation.UI
{
	/// <summary>
	/// Represents an object which enable managing a transformation's designer window.
	/// </summary>
	/// <seealso cref="ITransformationDesigner"/>
	public class Designer
	{
		/// <summary>
		/// Holds the open form only while a dialog is shown, so Activate can bring it to the front.
		/// </summary>
		private DesignerForm designerForm;

		#region Designer methods

		private DesignerResult OpenTransformation(AisDocument sourceDocument, AisDocument targetDocument, 
			XmlDocument transformationXml, Assembly[] customReferences, CollaborationBase collaboration,
			string transformationDisplayName, string sourceApplicationDisplayName, string targetApplicationDisplayName,
			string sourceEntityDisplayName, string targetEntityDisplayName)
		{
			designerForm = new DesignerForm(
				sourceDocument.GetDocumentType(), 
				targetDocument.GetDocumentType(),
				customReferences,
				collaboration,
				transformationDisplayName,
				sourceApplicationDisplayName,
				targetApplicationDisplayName,
				sourceEntityDisplayName,
				targetEntityDisplayName);
			// The existing transformation is assigned before the dialog opens so the form shows it
			// from the start.
			designerForm.TransformationXml = transformationXml;
			DialogResult dr = designerForm.ShowDialog();

			// Results are read before Dispose, since the form's properties are taken from it.
			DesignerResult result = new DesignerResult(dr, 
				designerForm.TransformationXml, designerForm.OutputAssembly);

			designerForm.Dispose();
			// Cleared so a later Activate call does nothing once the dialog has closed.
			designerForm = null;

			return result;
		}

		/// <summary>
		/// Opens an exiting transformation.
		/// </summary>
		/// <param name="sourceDocument">Source document.</param>
		/// <param name="targetDocument">Target document.</param>
		/// <param name="xml">Existing <see cref="Transformation"/> xml representation as string.</param>
		/// <param name="customReferences">Custom referenced assemblies.</param>
		/// <param name="collaboration">A collaboration object.</param>
		/// <param name="transformationDisplayName">Displayed name.</param>
		/// <param name="sourceApplicationDisplayName">Source application displayed name.</param>
		/// <param name="targetApplicationDisplayName">Target application displayed name.</param>
		/// <param name="sourceEntityDisplayName">Source entity displayed name.</param>
		/// <param name="targetEntityDisplayName">Target entity displayed name.</param>
		/// <returns>Information about the designer's results.</returns>
		/// <seealso cref="DesignerResult"/>
		/// <seealso cref="Transformation"/>
		public DesignerResult OpenTransformation(AisDocument sourceDocument, AisDocument targetDocument, string xml, 
			Assembly[] customReferences, CollaborationBase collaboration,
			string transformationDisplayName, string sourceApplicationDisplayName, string targetApplicationDisplayName,
			string sourceEntityDisplayName, string targetEntityDisplayName)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// Malformed xml throws here, before any form is created.
			xmlDoc.LoadXml(xml);

			DesignerResult result = OpenTransformation(
				sourceDocument, 
				targetDocument,
				xmlDoc,
				customReferences,
				collaboration,
				transformationDisplayName,
				sourceApplicationDisplayName,
				targetApplicationDisplayName,
				sourceEntityDisplayName,
				targetEntityDisplayName);
			xmlDoc = null;

			return result;
		}		

		/// <summary>
		/// Opens a new transformation.
		/// </summary>
		/// <param name="sourceDocument">Source document.</param>
		/// <param name="targetDocument">Target document.</param>
		/// <param name="language">Resulting transformation language</param>
		/// <param name="customReferences">Custom referenced assemblies.</param>
		/// <param name="collaboration">A collaboration object.</param>
		/// <param name="transformationDisplayName">Displayed name.</param>
		/// <param name="sourceApplicationDisplayName">Source application displayed name.</param>
		/// <param name="targetApplicationDisplayName">Target application displayed name.</param>
		/// <param name="sourceEntityDisplayName">Source entity displayed name.</param>
		/// <param name="targetEntityDisplayName">Target entity displayed name.</param>
		/// <returns>Information about the designer's results.</returns>
		/// <seealso cref="DesignerResult"/>
		/// <seealso cref="TransformationLanguage"/>
		public DesignerResult NewTransformation(AisDocument sourceDocument, AisDocument targetDocument, 
			TransformationLanguage language, Assembly[] customReferences, CollaborationBase collaboration,
			string transformationDisplayName, string sourceApplicationDisplayName, string targetApplicationDisplayName,
			string sourceEntityDisplayName, string targetEntityDisplayName)
		{
			designerForm = new DesignerForm(
				sourceDocument.GetDocumentType(), 
				targetDocument.GetDocumentType(), 
				TransformationLanguage.CSharp,
				customReferences,
				collaboration,
				transformationDisplayName,
				sourceApplicationDisplayName,
				targetApplicationDisplayName,
				sourceEntityDisplayName,
				targetEntityDisplayName);

			DialogResult dr = designerForm.ShowDialog();

			DesignerResult result = new DesignerResult(
				dr, 
				designerForm.TransformationXml,
				designerForm.OutputAssembly);

			designerForm.Dispose();
			designerForm = null;

			return result;
		}

		/// <summary>
		/// Activates a transformation designer window.
		/// </summary>
		public void Activate()
		{
			if(designerForm!=null)
			{
				designerForm.Activate();
			}
		}
		#endregion Designer methods
	}
}
