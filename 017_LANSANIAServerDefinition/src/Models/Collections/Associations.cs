/*
 * Adapts a CollectionBase built over an AssociationInfos collection to the IAssociations interface
 * by casting each stored element to AssociationBase. The same infos object passed to the base is
 * also kept, so GetEnumerator can give a nested enumerator both this wrapper and that collection.
 * The enumerator's typed Current applies the same cast during iteration.
 */
using System.Collections;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Collections
{
  public class Associations : CollectionBase, IAssociations
  {
    private AssociationInfos associationInfos;

    public Associations(AssociationInfos associationInfos)
      : base(associationInfos)
    {
      this.associationInfos = associationInfos;
    }

    #region IAssociations Members

    bool IAssociations.Contains(string name)
    {
      return Contains(name);
    }

    int IAssociations.Count
    {
      get { return Count; }
    }

    AssociationBase IAssociations.this[int index]
    {
      // The as cast yields null instead of throwing when the element at that position is not an
      // AssociationBase.
      get { return base[index] as AssociationBase; }
    }

    AssociationBase IAssociations.this[string name]
    {
      get { return base[name] as AssociationBase; }
    }

    IAssociationEnumerator IAssociations.GetEnumerator()
    {
      return new AssociationEnumerator(this, associationInfos);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      // Non-generic enumeration, such as a foreach over IEnumerable, goes to the typed enumerator,
      // so both paths share one iteration.
      return (this as IAssociations).GetEnumerator();
    }

    #endregion

    public class AssociationEnumerator : CollectionBaseEnumerator, IAssociationEnumerator
    {
      public AssociationEnumerator(Associations associations, DocumentCollectionBase documentCollectionBase)
        : base(associations, documentCollectionBase)
      {
      }

      #region IAssociationEnumerator Members

      AssociationBase IAssociationEnumerator.Current
      {
        get { return base.Current as AssociationBase; }
      }

      #endregion

      #region IEnumerator Members

      void IEnumerator.Reset()
      {
        base.Reset();
      }

      object IEnumerator.Current
      {
        get { return (this as IAssociationEnumerator).Current; }
      }

      bool IEnumerator.MoveNext()
      {
        return base.MoveNext();
      }

      #endregion
    }
  }
}
