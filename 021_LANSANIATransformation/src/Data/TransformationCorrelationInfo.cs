/*
 * Holds one correlation definition. It records a name, a relation type, an application and entity,
 * the paths of a source property and a target property, a component id and an inverted flag. Its
 * two Is…Property methods tell whether a given TransformationProperty sits at the stored source
 * path or the stored target path.
 */
using System;



namespace LANSANIA.Transformation.Data
{
    public class TransformationCorrelationInfo
    {
        public string Name           = @"";
        public string SourceProperty = @"";
        public string TargetProperty = @"";
        public string ComponentId    = @"";
        public bool   Inverted       = false;
        public RelationType Type;
        public string Application;
        public string Entity;

        /// <summary>
        /// This is the only constructor, and it assigns every field, so the field initializers
        /// above are always overwritten, even with null.
        /// </summary>
        public TransformationCorrelationInfo(string name, RelationType relationType, string application, string entity, string sourceProperty, string targetProperty, string componentId, bool inverted)
        {
            Name = name;
            Type = relationType;
            Entity = entity;
            Application = application;
            SourceProperty = sourceProperty;
            TargetProperty = targetProperty;
            ComponentId = componentId;
            Inverted = inverted;
        }

        /// <summary>
        /// Uses ordinal, case-sensitive string equality on Path, so "Order/Id" does not match
        /// "order/id". A null argument throws NullReferenceException.
        /// </summary>
        public bool IsSourceProperty(TransformationProperty source)
        {
            return source.Path == this.SourceProperty;
        }

        public bool IsTargetProperty(TransformationProperty target)
        {
            return target.Path == this.TargetProperty;
        }
    }
}
