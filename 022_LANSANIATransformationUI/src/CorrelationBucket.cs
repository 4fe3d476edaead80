/*
 * Holds one relation entry for the UI, filled from either a correlation or an association, plus a
 * comparer for sorting such entries. Setting Correlation or Association rewrites the name, display
 * name, description and type, and clears the other reference, so whichever setter ran last decides
 * what the bucket represents. Ratings and the inverted flag are set separately by callers.
 * CorrelationBucketComparer orders buckets by source rating, then target rating, then name, then
 * the inverted flag, through the non-generic IComparer interface.
 */
using System;
using System.Collections;

namespace LANSANIA.Transformation.UI
{
    public class CorrelationBucket
    {
        private String                 name;
        private String                 displayName;
        private string                 description;
        private String                 application;
        private String                 entity;
        private RelationType           relationType;
        private Boolean                inverted;
        private Adapter.Integration.CorrelationBase     correlation;
        private Adapter.Integration.AssociationBase     association;
        /// <summary>
        /// Both ratings start at -1 until a caller assigns them, so in an ascending sort unrated
        /// buckets come before any bucket rated zero or higher.
        /// </summary>
        private Int32                  sourceRating = -1;
        private Int32                  targetRating = -1;

        public Int32 SourceRating
        {
            get
            {
                return sourceRating;
            }
            set
            {
                sourceRating = value;
            }
        }
        public Int32 TargetRating
        {
            get
            {
                return targetRating;
            }
            set
            {
                targetRating = value;
            }
        }
        public Boolean Inverted
        {
            get
            {
                return inverted;
            }
            set
            {
                inverted = value;
            }
        }
        public String Name
        {
            get
            {
                return name;
            }
        }
        public String DisplayName
        {
            get
            {
                return displayName;
            }
        }
        public String Description
        {
            get
            {
                return description;
            }
        }
        public String Application
        {
            get
            {
                return application;
            }
        }
        public String Entity
        {
            get
            {
                return entity;
            }
        }
        public RelationType Type
        {
            get
            {
                return relationType;
            }
        }
        public Adapter.Integration.CorrelationBase Correlation
        {
            set
            {
                // A correlation has no application or entity, so both are reset to empty strings
                // rather than kept from an earlier association.
                this.association = null;
                this.application = "";
                this.entity = "";
                this.relationType = RelationType.Correlation;
                this.correlation = value;
                this.name = this.correlation.Name;
                this.displayName = this.correlation.DisplayName;
                this.description = this.correlation.Context.Description;
                
            }
        }
        public Adapter.Integration.AssociationBase  Association
        {
            set
            {
                this.correlation = null;
                this.relationType = RelationType.Association;
                this.association = value;
                this.name = this.association.Name;
                // The association's parent is used as the entity and the parent's parent as the
                // application, so both levels must be non-null or this setter throws.
                this.application = this.association.Parent.Parent.Name;
                this.entity = this.association.Parent.Name;
                this.displayName = this.association.DisplayName;
                this.description = this.association.Context.Description;
            }
        }
    }

    public class CorrelationBucketComparer : IComparer
    {
        public int Compare(Object x, Object y)
        {
            // Each argument is cast to CorrelationBucket, so an object of any other type throws
            // InvalidCastException.
            return Compare((CorrelationBucket)x, (CorrelationBucket)y);
        }
        public int Compare(CorrelationBucket x, CorrelationBucket y)
        {
            Int32 result;
            // Example: buckets rated (1, 5, "A") and (1, 3, "B") tie on source, then 5 against 3
            // gives a positive result, so the second bucket sorts first.
            result = x.SourceRating.CompareTo(y.SourceRating);
            if(result == 0)
            {
                result = x.TargetRating.CompareTo(y.TargetRating);
                if(result == 0)
                {
                    result = x.Name.CompareTo(y.Name);
                }
                if(result == 0)
                {
                    // When name also ties, false sorts before true, so a bucket and its inverted
                    // twin sit side by side.
                    result = x.Inverted.CompareTo(y.Inverted);
                }
            }
            return result;
        }
    }
}
