/*
 * Exposes a CollectionBase built over CompositeReportletInfos through the ICompositeReportlets
 * interface, turning each element into a CompositeReportletBase with an as cast. The infos object
 * given to the base is also stored, so GetEnumerator can build a nested enumerator from the
 * wrapper and that same collection. The enumerator's object Current goes through its typed
 * Current, so both enumeration paths apply the same cast.
 */
using System.Collections;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Collections
{
  public class CompositeReportlets : CollectionBase, ICompositeReportlets
  {
    private CompositeReportletInfos compositeReportletInfos;

    public CompositeReportlets(CompositeReportletInfos compositeReportletInfos)
      : base(compositeReportletInfos)
    {
      this.compositeReportletInfos = compositeReportletInfos;
    }

    #region ICompositeReportlets Members

    bool ICompositeReportlets.Contains(string name)
    {
      return Contains(name);
    }

    int ICompositeReportlets.Count
    {
      get { return Count; }
    }

    CompositeReportletBase ICompositeReportlets.this[int index]
    {
      get { return base[index] as CompositeReportletBase; }
    }

    CompositeReportletBase ICompositeReportlets.this[string name]
    {
      // Name and index lookups share the cast: an element that is not a CompositeReportletBase
      // comes back as null.
      get { return base[name] as CompositeReportletBase; }
    }

    ICompositeReportletEnumerator ICompositeReportlets.GetEnumerator()
    {
      return new CompositeReportletEnumerator(this, compositeReportletInfos);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return (this as ICompositeReportlets).GetEnumerator();
    }

    #endregion

    public class CompositeReportletEnumerator : CollectionBaseEnumerator, ICompositeReportletEnumerator
    {
      public CompositeReportletEnumerator(CompositeReportlets compositeReportlets, DocumentCollectionBase documentCollectionBase)
        : base(compositeReportlets, documentCollectionBase)
      {
      }

      #region ICompositeReportletEnumerator Members

      CompositeReportletBase ICompositeReportletEnumerator.Current
      {
        get { return base.Current as CompositeReportletBase; }
      }

      #endregion

      #region IEnumerator Members

      void IEnumerator.Reset()
      {
        // Explicit interface members cannot be reached by simple name, so this.Reset() binds to
        // the Reset inherited from CollectionBaseEnumerator; MoveNext below binds the same way.
        this.Reset();
      }

      object IEnumerator.Current
      {
        get { return (this as ICompositeReportletEnumerator).Current; }
      }

      bool IEnumerator.MoveNext()
      {
        return this.MoveNext();
      }

      #endregion
    }
  }
}
