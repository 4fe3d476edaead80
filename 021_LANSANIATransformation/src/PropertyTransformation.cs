/*
 * Base class for transformations that compute one scalar target property from several source
 * properties. TransformComponent finds the target property and remembers its type and the source
 * descriptors. It then collects one source property for each descriptor, either by scanning a
 * source collection for the first row an expression filter accepts or by resolving each descriptor
 * through constants, filter criteria with default elements, or plain lookups. If any source cannot
 * be found it returns without touching the target. Otherwise ProcessTransformation converts every
 * value to its typed wrapper, lets the subclass's TransformProperty compute the result, stores
 * that result and marks the target updated.
 */
using System;

using LANSANIA.Transformation.Data;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;


namespace LANSANIA.Transformation
{
    public abstract class PropertyTransformation : ComponentTransformation
    {

        /// <summary>
        /// Overwritten on each TransformComponent call, so Target describes the most recent target.
        /// </summary>
        private AisPropertyInformation targetInformation;
        private TransformationProperty[] sourceTProperties;

        public PropertyTransformation()
        {


        }

        public AisPropertyInformation Target
        {
            get
            {
                return this.targetInformation;
            }
        }

        public override void TransformComponent(AisDocument targetDocument, AisDocument sourceDocument, TransformationProperty targetProperty, TransformationProperty[] sourceProperties)
        {

            object target;

            int i;

            IFilterCriteria filter = null;
            ExpressionFilterCriteria expFilter = null;

            // A depth above zero means the target lies inside a collection. It is then resolved
            // against the targetDocument passed in, which is the current item, instead of the
            // context's top-level target document.
            int destPropDepth = targetProperty.CollectionDepth;

            AisProperty[] sources = new AisProperty[sourceProperties.Length];

            if (destPropDepth > 0)
            {
                target = targetProperty.GetValueFromCollection(targetDocument, true) as AisProperty;
            }
            else
            {
                target = targetProperty.GetValue(this.TransformationContext.TargetDocument, true) as AisProperty;
            }

            // The target must resolve to a property; a null here ends in NullReferenceException
            // when GetPropertyType is called.
            this.targetInformation = new AisPropertyInformation(((AisProperty)target).GetPropertyType());

            this.sourceTProperties = sourceProperties;

            AisDocumentCollection sourceColl = null;
            // The expression-filter path runs only when the context returns a criteria instance
            // for this component id. Otherwise the per-source branch below handles the sources.
            expFilter = this.TransformationContext.CreateExpressionFilterCriteriaInstance(this.ComponentId);
            if (expFilter != null)
            {
                expFilter.InitializeCriteria(this.Collaboration, this.TransformationContext, this.Context);
                string sourcePath = string.Empty;
                //Get Source Collection Path for Expression Transformation
                for (i = sourceProperties.Length - 1; i >= 0; i--)
                {
                    if (sourceProperties[i].CollectionDepth > 0)
                    {
                        sourcePath = sourceProperties[i].ParentCollection.Path;
                        i = -1;
                    }
                }
                sourceColl = TransformationContext.GetSourceCollection(sourcePath);
                if (sourceColl != null)
                {

                    // Fills sources from each row in turn and stops at the first row the
                    // expression accepts, so sources keep that row's values. If no row matches,
                    // the array holds the last row's values.
                    foreach (AisDocument sourceColDoc in sourceColl)
                    {

                        for (i = sourceProperties.Length - 1; i >= 0; i--)
                        {
                            if (sourceProperties[i].CollectionDepth > 0)
                            {
                                // Looks up the descriptor's short path relative to the current row
                                // and keeps only the first node found.
                                IAisNode[] props = TransformationPropertyNavigator.GetValues(sourceColDoc, sourceProperties[i].GetShortPath("/"), true, null);
                                sources[i] = props[0] as AisProperty;
                            }
                            else
                            {
                                sources[i] = sourceProperties[i].GetValue(this.TransformationContext.SourceDocument, false) as AisProperty;
                            }
                        }

                        if (expFilter.Match(sources))
                        {
                            break;
                        }
                    }
                }

                // A null source collection, an empty one, or a row missing any value leaves a null
                // entry, and that ends the transformation with the target unchanged.
                if (Array.IndexOf(sources, null) >= 0)
                {
                    return;
                }
            }

            else
            {
                // Resolves the sources from the last to the first. Returning at the first
                // unresolved one means lower-indexed sources are never looked up.
                for (i = sourceProperties.Length - 1; i >= 0; i--)
                {
                    if (sourceProperties[i].IsConstant)
                    {
                        // Constant sources are taken by name from the component's
                        // ConstantsDocument instead of from either document.
                        sources[i] = this.Component.ConstantsDocument[sourceProperties[i].Name] as AisProperty;
                    }
                    else if (sourceProperties[i].CollectionDepth > 0)
                    {



                        // A filter is created for each source for its parent collection path, and
                        // a null result means the rows are not filtered.
                        filter = this.TransformationContext.CreateFilterCriteriaInstance(this.ComponentId, sourceProperties[i].ParentCollection.Path);

                        if (destPropDepth > 0)
                        {

                            if (filter != null)
                            {

                                // Only the concrete FilterCriteria type gets initialized. Other
                                // IFilterCriteria implementations are used as they are.
                                if (filter is FilterCriteria)
                                {
                                    ((FilterCriteria)filter).InitializeCriteria(this.Collaboration, this.TransformationContext, this.Context);
                                }

                                sources[i] = sourceProperties[i].GetValueFromCollection(sourceDocument, new FilterCriteriaDelegate(filter.Match), false) as AisProperty;

                                //find default value if not found value return null
                                if (sources[i] == null)
                                {
                                    // When no row passes the filter, a blank document of the same
                                    // type is built and the filter's UseDefaultElement decides
                                    // whether it serves as the default row. The value is then read
                                    // from it without a filter.
                                    AisDocument doc = new AisDocument(sourceDocument.GetDocumentType());
                                    if (filter.UseDefaultElement(doc))
                                    {
                                        sources[i] = sourceProperties[i].GetValueFromCollection(doc, (FilterCriteriaDelegate)null, false) as AisProperty;
                                    }
                                }

                            }
                            else
                            {
                                sources[i] = sourceProperties[i].GetValueFromCollection(sourceDocument, false) as AisProperty;
                            }


                        }
                        else
                        {

                            if (filter != null)
                            {
                                if (filter is FilterCriteria)
                                {
                                    ((FilterCriteria)filter).InitializeCriteria(this.Collaboration, this.TransformationContext, this.Context);
                                }

                                sources[i] = sourceProperties[i].GetValue(this.TransformationContext.SourceDocument, new FilterCriteriaDelegate(filter.Match), false) as AisProperty;

                                //find default value if not found value return null
                                if (sources[i] == null)
                                {
                                    // At top level the blank default row takes its type from the
                                    // element type of the source's parent collection.
                                    AisDocument doc = new AisDocument(((AisPropertyType)sourceProperties[i].ParentCollection.Type).GetDocumentCollectionType().GetDocumentType());
                                    if (filter.UseDefaultElement(doc))
                                    {
                                        sources[i] = sourceProperties[i].GetValueFromCollection(doc, (FilterCriteriaDelegate)null, false) as AisProperty;
                                    }
                                }

                            }
                            else
                            {
                                sources[i] = sourceProperties[i].GetValue(this.TransformationContext.SourceDocument, false) as AisProperty;
                            }
                        }

                    }
                    else
                    {

                        sources[i] = sourceProperties[i].GetValue(this.TransformationContext.SourceDocument, false) as AisProperty;
                    }


                    // A missing source stops the whole transformation here and leaves the target
                    // value and its Updated flag untouched.
                    if (sources[i] == null)
                    {

                        return;
                    }
                }
            }

            ProcessTransformation(target as AisProperty, sources);
        }

        internal TransformationProperty[] SourceTransformationProperties
        {
            get
            {
                return this.sourceTProperties;
            }
        }

        /// <summary>
        /// Converts each source to its typed wrapper in the same order as sources, then assigns the
        /// result. The target is marked Updated even when TransformProperty returns null, which the
        /// base implementation always does.
        /// </summary>
        protected virtual void ProcessTransformation(AisProperty target, AisProperty[] sources)
        {
            object destProperty = GetInstanceFromProperty(target);
            object[] properties = new object[sources.Length];
            for (int i = 0; i < properties.Length; i++)
            {
                properties[i] = GetInstanceFromProperty(sources[i]);
            }

            target.Value = TransformProperty(properties);
            target.Updated = true;
        }

        /// <summary>
        /// Subclasses override this. The sources array keeps the order of the source descriptors,
        /// and an entry is null when that source's type has no mapping in GetInstanceFromProperty.
        /// </summary>
        protected virtual object TransformProperty(object[] sources)
        {

            return null;
        }




        /// <summary>
        /// Picks a typed wrapper by the property's ValueType. Guid values map to AisString, and any
        /// type not listed, such as a document or a collection, yields null.
        /// </summary>
        protected object GetInstanceFromProperty(AisProperty aisProperty)
        {


            switch (aisProperty.ValueType)
            {
                case AisType.binary:
                    return (AisBinary)aisProperty;

                case AisType.boolean:
                    return (AisBoolean)aisProperty;

                case AisType.@byte:
                    return (AisByte)aisProperty;

                case AisType.dateTime:
                    return (AisDateTime)aisProperty;

                case AisType.@decimal:
                    return (AisDecimal)aisProperty;

                case AisType.@double:
                    return (AisDouble)aisProperty;

                case AisType.@string:
                    return (AisString)aisProperty;

                case AisType.guid:
                    return (AisString)aisProperty;

                case AisType.@short:
                    return (AisShort)aisProperty;

                case AisType.@int:
                    return (AisInt)aisProperty;

                case AisType.@long:
                    return (AisLong)aisProperty;

                case AisType.single:
                    return (AisSingle)aisProperty;
                default:
                    return null;

            }
        }



    }
}
