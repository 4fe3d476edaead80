/*
 * Presents a ScheduleInfos collection as IScheduleContexts through explicit interface members that
 * reuse the base class's indexers and enumeration, casting each item to IScheduleContext. The
 * typed and the untyped GetEnumerator both return a new ScheduleContextEnumerator over the same
 * ScheduleInfos. That enumerator's interface members pass Reset, MoveNext and Current on to the
 * base enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
  public class ScheduleContexts : ContextCollectionBase, IScheduleContexts
  {
    private ScheduleInfos scheduleInfos;

    public ScheduleContexts(ScheduleInfos scheduleInfos) : base(scheduleInfos)
    {
      this.scheduleInfos = scheduleInfos;
    }

    #region IScheduleContexts Members

    /// <summary>
    /// Because of the as-cast, an item that is not an IScheduleContext comes back as null instead
    /// of throwing.
    /// </summary>
    IScheduleContext IScheduleContexts.this[int index]
    {
      get { return this[index] as IScheduleContext; }
    }
    IScheduleContext IScheduleContexts.this[string name]
    {
      get { return this[name] as IScheduleContext; }
    }
    IScheduleContextEnumerator IScheduleContexts.GetEnumerator()
    {
      return new ScheduleContextEnumerator(scheduleInfos);
    }

    #endregion
    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return ((IScheduleContexts)this).GetEnumerator();
    }

    #endregion

    public class ScheduleContextEnumerator : ContextCollectionBaseEnumerator, IScheduleContextEnumerator
    {
      internal ScheduleContextEnumerator(ScheduleInfos scheduleInfos) : base(scheduleInfos)
      {
      }

      #region IScheduleContextEnumerator Members

      IScheduleContext IScheduleContextEnumerator.Current
      {
        get { return Current as IScheduleContext; }
      }

      #endregion
      #region IEnumerator Members

      void IEnumerator.Reset()
      {
        Reset();
      }

      object IEnumerator.Current
      {
        // Goes through the typed Current so that both enumerator views return the same cast
        // object.
        get { return ((IScheduleContextEnumerator)this).Current; }
      }

      bool IEnumerator.MoveNext()
      {
        return MoveNext();
      }
      #endregion
    }
  }
}
