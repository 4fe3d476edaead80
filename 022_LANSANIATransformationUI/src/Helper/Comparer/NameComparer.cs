/*
 * Orders mapping controls by caption. By default it compares the caption of each control's target,
 * a TargetCollection or a TargetItem.Property. With CompareSourceItems set, every pairing goes
 * through CompareSources, which uses the source properties returned by ExtractProperties instead.
 * The base class negates the result when Ascending is set.
 */
using LANSANIA.Transformation.UI.Controls;
using LANSANIA.Transformation.Data;
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Helper.Comparer {
    internal class NameComparer : MappingComponentComparer {
        /// <summary>
        /// Public switch read on every comparison, so changing it between sorts changes the sort
        /// key without creating a new comparer.
        /// </summary>
        public bool CompareSourceItems = false;

        public NameComparer(Control control) : base(control) {
        }

        /// <summary>
        /// Compares the caption of the last source property on each side; for example, "Beta"
        /// against "Alpha" gives a positive result. A component with sources ranks after one
        /// without, and the target captions are compared only when neither side has sources.
        /// </summary>
        private int CompareSources(IMappingComponent componentA, IMappingComponent componentB) {
            TransformationProperty[] propsSourceA;
            TransformationProperty[] propsSourceB;
            TransformationProperty propTargetA;
            TransformationProperty propTargetB;

            componentA.ExtractProperties(out propTargetA, out propsSourceA);
            componentB.ExtractProperties(out propTargetB, out propsSourceB);

            // string.CompareTo uses the current culture, so the caption order can differ between
            // cultures.
            if (propsSourceA.Length > 0) {
                if (propsSourceB.Length > 0)
                    return propsSourceA[propsSourceA.Length - 1].Caption.CompareTo(propsSourceB[propsSourceB.Length - 1].Caption);
                else
                    return 1;
            }

            if (propsSourceB.Length > 0)
                return -1;

            return propTargetA.Caption.CompareTo(propTargetB.Caption);
        }

        protected override int Compare(CollectionControl controlA, CollectionControl controlB) {
            if (CompareSourceItems)
                return CompareSources(controlA, controlB);
            else
                return controlA.TargetCollection.Caption.CompareTo(controlB.TargetCollection.Caption);
        }

        protected override int Compare(CollectionControl controlA, SimpleMapControl controlB) {
            if (CompareSourceItems)
                return CompareSources(controlA, controlB);
            else
                return controlA.TargetCollection.Caption.CompareTo(controlB.TargetItem.Property.Caption);
        }

        protected override int Compare(SimpleMapControl controlA, CollectionControl controlB) {
            if (CompareSourceItems)
                return CompareSources(controlA, controlB);
            else
                return controlA.TargetItem.Property.Caption.CompareTo(controlB.TargetCollection.Caption);
        }

        protected override int Compare(SimpleMapControl controlA, SimpleMapControl controlB) {
            if (CompareSourceItems)
                return CompareSources(controlA, controlB);
            else
                return controlA.TargetItem.Property.Caption.CompareTo(controlB.TargetItem.Property.Caption);
        }
    }
}
