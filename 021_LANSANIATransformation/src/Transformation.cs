/*
 * Runs a generated transformation that merges a source document into a target document. Merge
 * checks that the properties the transformation touches exist in both document types, then loads
 * the transformation model from the serialized stream. It executes each top-level component
 * against a clone of the target. Only after every component succeeds are the changes merged back
 * into the original target, through an ID table that maps clone IDs to original IDs, with
 * collections optionally pruned. The documents are also written to XML files along the way.
 */
using LANSANIA.Transformation.Data;

namespace LANSANIA.Transformation
{
	using LANSANIA.Adapter.Integration;
	using System;
	using System.IO;
	using System.Xml;
	using System.Reflection;
	using LANSANIA.Adapter.Data;

	public abstract class Transformation : TransformationBase
	{
		#region	Private Fields
		private Assembly	executingAssembly;
		#endregion

		#region	Protected Members
		
		/// <summary>
		/// Merge reads this stream and closes it on every call, through InitializeModel.
		/// </summary>
		protected abstract Stream SerializedModel
		{
			get;
		}

		protected abstract Assembly ExecutingAssembly
		{
			get;
		}
		#endregion

		#region	Public Members
		public Transformation(CollaborationBase parent) : base(parent)
		{

		}

		/// <summary>
		/// Generated transformations hold no resources of their own.
		/// </summary>
		public override void Dispose()
		{
		}

    protected abstract string[] GetAffectedSourceProperties();

    protected abstract string[] GetAffectedTargetProperties();

		public override void Merge(AisDocument sourcedocument, ref AisDocument targetdocument)
		{
			// A null target is rejected before any model is built.
			if(targetdocument == null)
			{
				throw new TransformationException(Resources.ErrorMessages.GetMessage("Message_TargetDocumentNull"));
			}

			executingAssembly = ExecutingAssembly;

			TransformationPropertyModel sourceModel = new TransformationPropertyModel(sourcedocument.GetDocumentType());
			TransformationPropertyModel targetModel = new TransformationPropertyModel(targetdocument.GetDocumentType());
			
			// Both checks throw on the first affected property path that is missing from the
			// document type, before the model is loaded.
			ValidateSourceDocument(sourceModel);
			ValidateTargetDocument(targetModel);

			TransformationModel transformationModel = null;
			try 
			{	
				InitializeModel(sourceModel, targetModel, out transformationModel);
			}
			catch(Exception e) 
			{
				// Any failure while reading or parsing the model is wrapped in a
				// TransformationException with the original as the inner exception.
				throw new TransformationException(Resources.ErrorMessages.GetMessage("Message_ErrorLoadingTransformationModel"), e);
			}

			DocumentXmlWriter.SaveAsXml(sourcedocument, "originalSource.xml");
			DocumentXmlWriter.SaveAsXml(targetdocument, "originalTarget.xml");

			// Components write into a clone, so a component that throws leaves the original target
			// unmerged. The ID table links clone IDs back to original IDs for the later merge.
			AisDocument modifiedtargetdocument = targetdocument.Clone();
			TransformationDocumentMerger.MakeIdTable(targetdocument, modifiedtargetdocument, transformationModel.IdTable);

			TransformationContext context = new TransformationContext(sourcedocument, modifiedtargetdocument, this.executingAssembly, transformationModel);
      
			foreach(TransformationComponent t in transformationModel.TransformationComponents.Values)
			{
				// Only components whose Ref is "0" are run here.
				if (t.Ref == "0")
				{

					// Direct and functoid components use the generated execution instance for
					// their ID. When none exists, they fall back to a generic collection or
					// property transformation, chosen by whether the target is a collection. Every
					// other transformation type is run as a correlated lookup.
					if (t.TransformationType == TransformationType.Direct || t.TransformationType == TransformationType.Functoid)
					{
						try
						{
							ComponentTransformation exec = context.CreateExecutionInstance(t.Id);
							if (exec == null)
							{
								if(t.Target.IsCollection)
								{
									exec = new GenericCollectionTransformation();
								}
                else
								{
									exec = new GenericPropertyTransformation();
								}
							}
							exec.InitializeComponent(Parent, context, t, Context);
							exec.TransformComponent(context.TargetDocument, context.SourceDocument, t.Target, t.Sources);
						}
						catch (Exception e)
						{
							// A failure is wrapped together with its component and ends the loop,
							// so later components do not run and CommitChanges is never reached.
							throw new TransformationExecutionException(t, e);
						}
					}
					else
					{
						try 
						{
							PropertyTransformation exec = new CorrelatedPropertyTransformation();
							exec.InitializeComponent(Parent, context, t, Context);
              exec.TransformComponent(context.TargetDocument, context.SourceDocument, t.Target, t.Sources);
						}
						catch (Exception e)
						{
							throw new TransformationExecutionException(t, e);
						}
					}
				}
			}

			// Committing Changes
			DocumentXmlWriter.SaveAsXml(modifiedtargetdocument, "temporaryTarget.xml");
			// The commit happens only after all components ran. It merges the clone's changes into
			// the caller's target document.
			this.CommitChanges(targetdocument, modifiedtargetdocument, transformationModel.IdTable, this.AffectedTargetProperties, ref transformationModel);
			DocumentXmlWriter.SaveAsXml(targetdocument, "transformedTarget.xml");
		}

		private void InitializeModel(TransformationPropertyModel sourceModel, TransformationPropertyModel targetModel, out TransformationModel transformationModel)
		{
			Stream modelStream = SerializedModel;
			XmlDocument modelDocument = new XmlDocument();
			// A null XmlResolver keeps Load from resolving external entities in the model XML.
			modelDocument.XmlResolver = null;
			TransformationReader reader = new TransformationReader(sourceModel, targetModel, this.Parent);
			
			modelDocument.Load(modelStream);
			modelStream.Close();

			transformationModel = reader.ReadTransformation(modelDocument);
		}

		private string ValidateModel(TransformationPropertyModel propertyModel, string[] properties)
		{
			// Returns the first listed property path missing from the model, or the empty string
			// when all are present; an empty list also gives the empty string.
			foreach (string property in properties)
			{
				if (propertyModel.GetProperty(property) == null)
				{
					return property;
				}
			}
			return string.Empty;
		}

		private void ValidateSourceDocument(TransformationPropertyModel sourceModel)
		{
			string missingProperty = ValidateModel(sourceModel, this.AffectedSourceProperties);
			if (missingProperty != string.Empty)
			{
				throw new TransformationException(string.Format(Resources.ErrorMessages.GetMessage("Message_MandatorySourceFieldMissing"), missingProperty));
			}
		}

		private void ValidateTargetDocument(TransformationPropertyModel targetModel)
		{
			string missingProperty = ValidateModel(targetModel, this.AffectedTargetProperties);
			if (missingProperty != string.Empty)
			{
				throw new TransformationException(string.Format(Resources.ErrorMessages.GetMessage("Message_MandatoryTargetFieldMissing"), missingProperty));
			}
		}
		#endregion

		/// <summary>
		/// These overrides validate one document on its own, throwing for null before building the
		/// property model.
		/// </summary>
		protected override void ValidateTargetDocument(AisDocument targetDocument)
		{
			if (targetDocument == null)
			{
				throw new TransformationException(Resources.ErrorMessages.GetMessage("Message_TargetDocumentNull"));
			}

			TransformationPropertyModel targetModel = new TransformationPropertyModel(targetDocument.GetDocumentType());
			ValidateTargetDocument(targetModel);
		}

		protected override void ValidateSourceDocument(AisDocument sourceDocument)
		{
			if (sourceDocument == null)
			{
				throw new TransformationException(Resources.ErrorMessages.GetMessage("Message_SourceDocumentNull"));
			}

			TransformationPropertyModel sourceModel = new TransformationPropertyModel(sourceDocument.GetDocumentType());
			this.ValidateSourceDocument(sourceModel);
		}

		protected override string[] AffectedSourceProperties
		{
			get
			{
        return GetAffectedSourceProperties();
			}
		}

		protected override string[] AffectedTargetProperties
		{
			get
			{
        return GetAffectedTargetProperties();
			}
		}

		private void CommitChanges(AisDocument original, AisDocument modified, System.Collections.Hashtable idTable, string[] affectedProperties, ref TransformationModel transformationModel)
		{
			try 
			{
				TransformationDocumentMerger.MergeDocuments(original, modified, idTable, this.AffectedTargetProperties);
				// Pruning runs only after the merge and only when the model asks for it. A failure
				// in either step is rethrown as a commit TransformationException.
				if(transformationModel.PruneCollection)
				{
					TransformationDocumentMerger.PruneDocumentCollections(original);
				}
			}
			catch(Exception e) 
			{
				throw new TransformationException(Resources.ErrorMessages.GetMessage("Message_CommitFailed"), e);
			}
		}
	}
}
