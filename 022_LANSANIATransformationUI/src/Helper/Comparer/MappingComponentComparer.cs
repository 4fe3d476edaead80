/*
 * Abstract IComparer base for sorting mapping controls held by a host control. The object Compare
 * casts both arguments to IMappingComponent, then picks one of four typed overloads depending on
 * whether each side is a SimpleMapControl, so subclasses decide the order for every pairing. Any
 * side that is not a SimpleMapControl is cast to CollectionControl, so only these two types can be
 * sorted. The result is negated while Ascending is true.
 */
using System.Collections;
using System.Windows.Forms;
using LANSANIA.Transformation.UI.Controls;

namespace LANSANIA.Transformation.UI.Helper.Comparer {
    internal abstract class MappingComponentComparer : IComparer {
        /// <summary>
        /// The host control whose Controls collection the sorted components must belong to.
        /// </summary>
        private Control control;

        public MappingComponentComparer(Control control) {
            this.control = control;
        }

        abstract protected int Compare(SimpleMapControl controlA, SimpleMapControl controlB);
        abstract protected int Compare(CollectionControl controlA, CollectionControl controlB);
        abstract protected int Compare(SimpleMapControl controlA, CollectionControl controlB);
        abstract protected int Compare(CollectionControl controlA, SimpleMapControl controlB);

        private bool ascending = true;

        public bool Ascending {
            get { return ascending; }
            set { ascending = value; }
        }

        #region IComparer Member

        public int Compare(object x, object y) {
            IMappingComponent componentX = (IMappingComponent)x;
            IMappingComponent componentY = (IMappingComponent)y;
            return Compare(componentX, componentY);
        }

        private int Compare(IMappingComponent componentA, IMappingComponent componentB) {
            int returnValue = 0;

            // GetChildIndex throws ArgumentException when a component is not a child of the host
            // control, so every item being sorted must sit in its Controls collection.
            int index_testA = control.Controls.GetChildIndex((Control)componentA);
            int index_testB = control.Controls.GetChildIndex((Control)componentB);

            if (componentA is SimpleMapControl) {
                if (componentB is SimpleMapControl)
                    returnValue = Compare((SimpleMapControl)componentA, (SimpleMapControl)componentB);
                else
                    returnValue = Compare((SimpleMapControl)componentA, (CollectionControl)componentB);
            }
            else {
                if (componentB is SimpleMapControl)
                    returnValue = Compare((CollectionControl)componentA, (SimpleMapControl)componentB);
                else
                    returnValue = Compare((CollectionControl)componentA, (CollectionControl)componentB);
            }

            // With Ascending true the subclass result is flipped: if a subclass returns -1 for A
            // against B, this returns 1 and B sorts before A.
            if (ascending)
                returnValue = -1 * returnValue;
            return returnValue;
        }

        #endregion
    }
}
