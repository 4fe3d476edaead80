/*
 * Holds the state shared by the transformation designer. This covers the source and target trees
 * and property panels, the diagram, one property model per side built from each tree's document
 * type, and separate contexts for code blocks, correlations, field masks, expressions and filter
 * expressions. The two searches pass straight through to the diagram. Clear empties the diagram
 * and those five contexts. The sort setters raise SortSettingsChanged, and a change of selection
 * raises SelectedItemChanged, so listeners can refresh.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using LANSANIA.Adapter.Integration;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI.Controls;

namespace LANSANIA.Transformation.UI.Data
{
    internal class DesignerControlContext
    {
        private AisDocumentTypeTree sourceTree;
        private AisDocumentTypeTree targetTree;
        private PropertyControl sourceProperties;
        private PropertyControl targetProperties;
        private DiagramForm diagram1;
        private TransformationLanguage language;
        private StringCollection customReferences;
        private Assembly[] aisAssemblies;
        private CollaborationBase collaboration;
        private CodeBlockContext codeBlocks;
        private CorrelationContext correlations;
        private FieldMaskContext fieldMasks;
        private ExpressionContext expressions;
        /// <summary>
        /// This is a second ExpressionContext, independent of the one for expressions; each is
        /// cleared separately by Clear.
        /// </summary>
        private ExpressionContext filterExpressions;
        private DesignerControlHandler controlHandler;
        private TransformationPropertyModel leftModel;
        private TransformationPropertyModel rightModel;
        private ComponentSortType componentSortType;
        private object selectedItem;
        /// <summary>
        /// This untyped ArrayList starts empty and is only ever assigned in the constructor, so
        /// callers fill it through the getter.
        /// </summary>
        private ArrayList expressionFunctiodInfos;

        /// <summary>
        /// Sorting starts ascending, and collection pruning starts enabled.
        /// </summary>
        private bool sortAscending = true;
        private bool pruneCollection = true;

        public event System.EventHandler SortSettingsChanged;
        public event System.EventHandler SelectedItemChanged;

        public DesignerControlContext(AisDocumentTypeTree sourceTree, AisDocumentTypeTree targetTree, PropertyControl sourceProperties, PropertyControl targetProperties, DiagramForm diagram1, TransformationLanguage language, CollaborationBase collaboration)
        {
            codeBlocks = new CodeBlockContext();
            correlations = new CorrelationContext();
            fieldMasks = new FieldMaskContext();
            expressions = new ExpressionContext();
            filterExpressions = new ExpressionContext();

            // DocumentType is read from each tree here, so both trees must be non-null. The models
            // are built once and are not rebuilt if the trees later change.
            leftModel = new TransformationPropertyModel(sourceTree.DocumentType);
            rightModel = new TransformationPropertyModel(targetTree.DocumentType);

            this.sourceTree = sourceTree;
            this.targetTree = targetTree;
            this.sourceProperties = sourceProperties;
            this.targetProperties = targetProperties;
            this.diagram1 = diagram1;
            this.collaboration = collaboration;
            this.language = language;
            this.customReferences = new StringCollection();
            // The assembly list starts as an empty array rather than null, so callers can
            // enumerate ReferencedAssemblies without a null check.
            this.aisAssemblies = new Assembly[0];
            this.controlHandler = new DesignerControlHandler(this);
            this.expressionFunctiodInfos = new ArrayList();
        }

        public AisDocumentTypeTree LeftTree
        {
            get { return this.sourceTree; }
        }

        public AisDocumentTypeTree RightTree
        {
            get { return this.targetTree; }
        }

        public PropertyControl LeftProperties
        {
            get { return this.sourceProperties; }
        }

        public PropertyControl RightProperties
        {
            get { return this.targetProperties; }
        }

        public DiagramForm ForwardDiagram
        {
            get { return this.diagram1; }
        }

        /// <summary>
        /// Unlike the sort settings, changing the language raises no event.
        /// </summary>
        public TransformationLanguage TransformationLanguage
        {
            get
            {
                return this.language;
            }
            set
            {
                this.language = value;
            }
        }

        public bool PruneCollection
        {
            get { return this.pruneCollection; }
            set { this.pruneCollection = value; }
        }

        /// <summary>
        /// There is no setter, so callers add and remove references on this same StringCollection
        /// in place.
        /// </summary>
        public StringCollection CustomReferences
        {
            get { return this.customReferences; }
        }

        public Assembly[] ReferencedAssemblies
        {
            get { return this.aisAssemblies; }
            set
            {
                this.aisAssemblies = value;

                // Assigning null stores an empty array instead, so the getter never returns null.
                if (value == null)
                {
                    this.aisAssemblies = new Assembly[0];
                }
            }
        }
        
        public CollaborationBase Collaboration
        {
            get { return this.collaboration; }
        }

        public TransformationPropertyModel LeftPropertyModel
        {
            get { return this.leftModel; }
        }

        public TransformationPropertyModel RightPropertyModel
        {
            get { return this.rightModel; }
        }

        public CodeBlockContext CodeBlockState
        {
            get { return this.codeBlocks; }
        }

        public CorrelationContext CorrelationState
        {
            get { return this.correlations; }
        }

        public FieldMaskContext FieldMaskState
        {
            get { return this.fieldMasks; }
        }

        public ExpressionContext ExpressionState
        {
            get { return this.expressions; }
        }

        public ExpressionContext FilterExpressionState
        {
            get { return this.filterExpressions; }
        }

        public bool SortAscending
        {
            get
            {
                return this.sortAscending;
            }
            set
            {
                this.sortAscending = value;
                // The event fires on every assignment, even when the value is the same as before.
                this.OnSortSettingsChanged(EventArgs.Empty);
            }
        }

        public ComponentSortType ComponentSortType
        {
            get
            {
                return this.componentSortType;
            }
            set
            {
                this.componentSortType = value;
                // Changing the sort key raises the same SortSettingsChanged event as changing the
                // direction, so a listener cannot tell which setting changed.
                this.OnSortSettingsChanged(EventArgs.Empty);
            }
        }

        public IMappingComponent[] SearchComponentsBySourceProperty(TransformationProperty p, bool recursive)
        {
            // Both the property and the recursive flag are passed unchanged to the diagram's
            // SearchBySource; the target search below mirrors this with SearchByTarget.
            return this.ForwardDiagram.Diagram.SearchBySource(p, recursive);
        }

        public IMappingComponent[] SearchComponentsByTargetProperty(TransformationProperty p, bool recursive)
        {
            return this.ForwardDiagram.Diagram.SearchByTarget(p, recursive);
        }

        /// <summary>
        /// Only the diagram and the five contexts are reset. The trees, property models,
        /// references, assemblies, language, sort settings and SelectedItem stay as they were.
        /// </summary>
        public void Clear()
        {
            this.ForwardDiagram.ClearDiagram();
            this.codeBlocks.Clear();
            this.fieldMasks.Clear();
            this.correlations.Clear();
            this.expressions.Clear();
            this.filterExpressions.Clear();
        }

        public object SelectedItem
        {
            get { return this.selectedItem; }
            set
            {
                object old = this.selectedItem;
                this.selectedItem = value;

                // The comparison is by reference. Reassigning the same object, or null over null,
                // raises nothing, while a distinct object with equal contents raises the event.
                if (this.selectedItem != old)
                {
                    // The null check skips raising the event when there are no subscribers.
                    if (this.SelectedItemChanged != null)
                    {
                        this.SelectedItemChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public ArrayList ExpressionFunctiodInfos
        {
            get
            {
                return this.expressionFunctiodInfos;
            }
        }

        /// <summary>
        /// Both sort setters call this, passing EventArgs.Empty, with this context as the sender.
        /// </summary>
        private void OnSortSettingsChanged(EventArgs e)
        {
            if (this.SortSettingsChanged != null)
            {
                this.SortSettingsChanged(this, e);
            }
        }
    }
}
