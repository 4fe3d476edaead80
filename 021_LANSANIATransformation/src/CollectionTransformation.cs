/*
 * Maps a source document collection onto a target document collection. TransformComponent fetches
 * the target collection, creating an empty one if it is missing, and takes the source collection
 * from the first source property. ProcessCollection builds fresh transformed documents by running
 * the matching model components on each source document. It then reconciles them with the existing
 * target members through the subclass's Match: every member is first flagged Deleted, matched
 * members are merged and flagged Updated, and unmatched results are flagged Added and appended as
 * clones. Updated flags are finally pushed up from the collection to the property and then to the
 * owning document.
 */
using System;
using LANSANIA.Transformation.Data;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;

namespace LANSANIA.Transformation
{
    public abstract class CollectionTransformation : ComponentTransformation
    {
        //---------------------------------------------------
        public CollectionTransformation() : base()
        {

        }

        //---------------------------------------------------
        public override void TransformComponent(AisDocument targetDocument, AisDocument sourceDocument, TransformationProperty targetProperty, TransformationProperty[] sourceProperties)
        {
            AisProperty d;
            AisProperty objAisTarget = (AisProperty)targetProperty.GetValue(targetDocument, true);

            // A null value means no collection exists yet; creating one marks the property as
            // changed even if no documents are added afterwards.
            if (objAisTarget.Value == null)
            {
                objAisTarget.AddNewDocumentCollection();
                objAisTarget.Updated = true;
            }

            AisDocumentCollection targetCollection = (AisDocumentCollection)objAisTarget.Value;

            AisDocumentCollection sourceCollection = null;

            // Only the first source property is read. With no sources, or when that property's
            // value is null (casting null yields null), sourceCollection stays null and
            // ProcessCollection takes its single-document branch.
            if ((sourceProperties != null) && (sourceProperties.Length > 0))
            {
                d = (AisProperty)sourceProperties[0].GetValue(sourceDocument, false);

                sourceCollection = (AisDocumentCollection)d.Value;
            }

            this.ProcessCollection(targetCollection, sourceCollection);

            // Change marks propagate upward in two steps, from collection to property and from
            // property to owning document, so a change in any member makes the containing document
            // report Updated.
            if (targetCollection.GetIDocumentCollection().Updated)
                objAisTarget.Updated = true;

            if (objAisTarget.Updated)
                targetDocument.GetIDocument().Updated = true;

        }
        //---------------------------------------------------
        private void ProcessCollection(AisDocumentCollection targetCollection, AisDocumentCollection sourceCollection)
        {
            // result is a cleared clone used as a scratch collection, so transformed documents can
            // be built through AddNewDocument without touching targetCollection before matching.
            AisDocumentCollection result = targetCollection.Clone();
            result.Clear();

            System.Collections.ArrayList addQueue = new System.Collections.ArrayList();

            AisDocument targetDocument;
            
            if (sourceCollection != null)
            {
                foreach (AisDocument sourceDocument in sourceCollection)
                {
                    targetDocument = result.AddNewDocument();
                    if (targetDocument != null)
                    {
                        TransformProperties(targetDocument, sourceDocument);
                    }
                }
            }
            else
            {
                // With no source collection, exactly one document is still produced, so the
                // component mappings run once with a null source.
                targetDocument = result.AddNewDocument();
                if (targetDocument != null)
                {
                    TransformProperties(targetDocument, null);

                    if (targetDocument.GetIDocument().Updated)
                        targetCollection.GetIDocumentCollection().Updated = true;
                }
            }
            bool matched = false;

            // Every existing member starts flagged Deleted; only the members matched below receive
            // the Updated flag afterwards.
            foreach (AisDocument td in targetCollection)
                NodeFlag.SetNodeFlag(td.GetIDocument(), Flags.Deleted);

            foreach (AisDocument tdr in result)
            {
                matched = false;
                foreach (AisDocument td in targetCollection)
                {
                    // A result may match several target members, and each match merges into that
                    // member, so Match must be selective enough to avoid merging one result into
                    // many rows.
                    if (this.Match(tdr, td))
                    {
                        CollectionDocumentMerger.MergeDocuments(td, tdr);
                        NodeFlag.SetNodeFlag(td.GetIDocument(), Flags.Updated);
                        matched = true;
                    }
                }

                if (!matched)
                {
                    NodeFlag.SetNodeFlag(tdr.GetIDocument(), Flags.Added);
                    addQueue.Add(tdr);
                }
            }

            // Additions are applied after both loops, so targetCollection is not modified while it
            // is enumerated and new members are never matched against later results. Clones are
            // added rather than the scratch documents from result.
            foreach (AisDocument aisDocument in addQueue)
            {
                targetDocument = aisDocument.Clone();
                targetCollection.Add(targetDocument);
            }
        }
        //---------------------------------------------------
        protected void TransformProperties(AisDocument targetDocument, AisDocument sourceDocument)
        {
            ComponentTransformation transformation;

            // Runs every model component whose Ref equals this component's id. Direct and Functoid
            // kinds use the context's execution instance, or GenericPropertyTransformation when
            // the context returns none; all other kinds use CorrelatedPropertyTransformation.
            foreach (TransformationComponent tc in this.TransformationContext.Model.TransformationComponents.Values)
            {
                if (tc.Ref == this.ComponentId)
                {
                    if (tc.TransformationType == Data.TransformationType.Direct ||
                        tc.TransformationType == Data.TransformationType.Functoid)
                    {
                        try
                        {
                            transformation = this.TransformationContext.CreateExecutionInstance(tc.Id);
                            if (transformation == null)
                            {
                                transformation = new GenericPropertyTransformation();
                            }
                            transformation.InitializeComponent(this.Collaboration, this.TransformationContext, tc, this.Context);
                            transformation.TransformComponent(targetDocument, sourceDocument, tc.Target, tc.Sources);
                        }
                        catch (Exception e)
                        {
                            // Any exception from creating, initialising or running the component
                            // is rethrown as TransformationExecutionException, which carries that
                            // component along with the original exception.
                            throw new TransformationExecutionException(tc, e);
                        }
                    }
                    else
                    {
                        try
                        {
                            transformation = new CorrelatedPropertyTransformation();
                            transformation.InitializeComponent(this.Collaboration, this.TransformationContext, tc, this.Context);
                            transformation.TransformComponent(targetDocument, sourceDocument, tc.Target, tc.Sources);
                        }
                        catch (Exception e)
                        {
                            throw new TransformationExecutionException(tc, e);
                        }
                    }
                }
            }
        }
        //---------------------------------------------------
        protected abstract bool Match(AisDocument transformedSource, AisDocument targetCollectionMember);
        //---------------------------------------------------
    }
}
