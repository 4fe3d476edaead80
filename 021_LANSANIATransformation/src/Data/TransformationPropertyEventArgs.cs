/*
 * Carries a single TransformationProperty as the payload of an event, set once in the constructor
 * and exposed through a read-only getter.
 */
using System;

namespace LANSANIA.Transformation.Data
{
    public class TransformationPropertyEventArgs : EventArgs
    {
        //---------------------------------------------------
        private TransformationProperty property;

        //---------------------------------------------------
        public TransformationPropertyEventArgs(TransformationProperty property)
        {
            // The reference is stored as given; null is accepted and returned unchanged by
            // Property.
            this.property = property;
        }

        //---------------------------------------------------
        public TransformationProperty Property
        {
            get
            {
                return property;
            }
        }
        //---------------------------------------------------
    }
}
