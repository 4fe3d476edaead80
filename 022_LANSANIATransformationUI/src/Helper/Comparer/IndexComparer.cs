/*
 * Orders mapping controls by the dotted index of their target: a collection's
 * TargetCollection.Index or a simple map's TargetItem.Property.Index. CompareIndex does the
 * numeric work for all four type pairings.
 */
using LANSANIA.Transformation.UI.Controls;
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Helper.Comparer {
    internal class IndexComparer : MappingComponentComparer {
        public IndexComparer(Control control) : base(control) {
        }

        protected override int Compare(CollectionControl controlA, CollectionControl controlB) {
            return this.CompareIndex(controlA.TargetCollection.Index, controlB.TargetCollection.Index);
        }

        protected override int Compare(CollectionControl controlA, SimpleMapControl controlB) {
            return this.CompareIndex(controlA.TargetCollection.Index, controlB.TargetItem.Property.Index);
        }

        protected override int Compare(SimpleMapControl controlA, CollectionControl controlB) {
            return this.CompareIndex(controlA.TargetItem.Property.Index, controlB.TargetCollection.Index);
        }

        protected override int Compare(SimpleMapControl controlA, SimpleMapControl controlB) {
            return this.CompareIndex(controlA.TargetItem.Property.Index, controlB.TargetItem.Property.Index);
        }

        /// <summary>
        /// Each part must parse as an int; an empty part, as in "1..2", makes int.Parse throw a
        /// FormatException.
        /// </summary>
        private int GetInt(string index) {
            return int.Parse(index.Replace(".", ""));
        }

        /// <summary>
        /// Compares dotted indexes part by part as integers, so "1.10" follows "1.2" because 10
        /// &gt; 2. When one index is a prefix of the other, the shorter one comes first, so "1.2"
        /// sorts before "1.2.1". The base class still negates the result when Ascending is set.
        /// </summary>
        private int CompareIndex(string indexA, string indexB) {
            string[] partsA = indexA.Split('.');
            string[] partsB = indexB.Split('.');
            for (int i = 0; i < partsA.Length && i < partsB.Length; i++) {
                int result = this.GetInt(partsA[i]).CompareTo(this.GetInt(partsB[i]));
                if (result != 0) {
                    return result;
                }
            }
            return partsA.Length.CompareTo(partsB.Length);
        }
    }
}
