/*
 * Typed wrapper over CollectionBase that casts PropertyGridItem values into and out of the untyped
 * InnerList, so callers index, add and insert without casting.
 */
using System.Collections;

namespace AisControls.Data.Collections
{
  public class PropertyGridItemCollection : CollectionBase
    {
        #region Properties

        public PropertyGridItem this[int index]
        {
            get { return (PropertyGridItem)InnerList[index]; }
            set { InnerList[index] = (object)value; }
        }
        #endregion
        #region Method

        public void Insert(int index, PropertyGridItem value)
        {
            // Writing through InnerList bypasses CollectionBase's OnInsert and OnValidate hooks,
            // which only the List view invokes.
            InnerList.Insert(index, (object)value);
        }

        public int Add(PropertyGridItem value)
        {
            return InnerList.Add((object)value);
        }
        #endregion
    }
}
