/*
 * Report contexts over a ReportInfos collection, exposed through IReportContexts as IReportContext
 * items. The indexers are explicit implementations that reuse ContextCollectionBase's indexers and
 * cast the result, so an element of another type reads as null. Enumeration through
 * IReportContexts or plain IEnumerable uses a ReportContextEnumerator over the ReportInfos kept in
 * the field.
 */
using System.Collections;

using LANSANIA.Adapter.Integration.Runtime.Context;

using LANSANIA.Server.Definition.Models.Contexts;

namespace LANSANIA.Server.Definition.Models.Contexts
{
  public class ReportContexts : ContextCollectionBase, IReportContexts
  {
    private ReportInfos reportInfos;
    public ReportContexts( ReportInfos reportInfos ) : base( reportInfos )
    {
      this.reportInfos = reportInfos;
    }

    #region IReportContexts Members

    IReportContext IReportContexts.this[ int index ]
    {
      get { return ( this[ index ] as IReportContext ); }
    }

    IReportContext IReportContexts.this[ string name ]
    {
      get { return ( this[ name ] as IReportContext ); }
    }

    IReportContextEnumerator IReportContexts.GetEnumerator()
    {
      return ( new ReportContextEnumerator( reportInfos ) );
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return ( ( this as IReportContexts ).GetEnumerator() );
    }

    #endregion

    #region IReportContextEnumerator

    public class ReportContextEnumerator : ContextCollectionBase.ContextCollectionBaseEnumerator, IReportContextEnumerator
    {
      /// <summary>
      /// Internal, so only code in this assembly can create one; outside callers get it from
      /// GetEnumerator.
      /// </summary>
      internal ReportContextEnumerator( ReportInfos reportInfos ) : base( reportInfos )
      {
      }

      #region IReportContextEnumerator Members

      IReportContext IReportContextEnumerator.Current
      {
        get { return ( Current as IReportContext ); }
      }

      #endregion

      #region IEnumerator Members

      void IEnumerator.Reset()
      {
        Reset();
      }

      object IEnumerator.Current
      {
        // Routes through the typed Current, so IEnumerator callers get the same IReportContext
        // cast.
        get { return ( ( this as IReportContextEnumerator ).Current ); }
      }

      bool IEnumerator.MoveNext()
      {
        return ( MoveNext() );
      }

      #endregion
    }

    #endregion
  }
}
