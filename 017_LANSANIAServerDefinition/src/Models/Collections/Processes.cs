/*
 * Collection of processes over a ProcessInfos document collection, seen through IProcesses as
 * ProcessBase items. Every IProcesses member is an explicit implementation that forwards to
 * CollectionBase's own Contains, Count and indexers and casts the result, so an element that is
 * not a ProcessBase reads as null. Enumeration through IProcesses or plain IEnumerable runs on a
 * ProcessEnumerator built over this collection and the same ProcessInfos.
 */
using System;
using System.Collections;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Collections
{
  public class Processes : CollectionBase, IProcesses
  {
    private ProcessInfos processInfos;
    public Processes( ProcessInfos processInfos ) : base( processInfos )
    {
      this.processInfos = processInfos;
    }

    #region IProcesses Members

    bool IProcesses.Contains( string name )
    {
      return ( Contains( name ) );
    }

    int IProcesses.Count
    {
      get { return Count; }
    }

    ProcessBase IProcesses.this[ int index ]
    {
      get { return ( this[ index ] as ProcessBase ); }
    }

    ProcessBase IProcesses.this[ string name ]
    {
      get { return ( this[ name ] as ProcessBase ); }
    }

    IProcessEnumerator IProcesses.GetEnumerator()
    {
      return ( new ProcessEnumerator( this, processInfos ) );
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      // Going through the IProcesses enumerator means a plain foreach also yields ProcessBase
      // items.
      return ( ( this as IProcesses ).GetEnumerator() );
    }

    #endregion

    #region IProcessEnumerator

    public class ProcessEnumerator : CollectionBase.CollectionBaseEnumerator, IProcessEnumerator
    {
      public ProcessEnumerator( Processes processes, DocumentCollectionBase documentCollectionBase ) : base( processes, documentCollectionBase )
      {
      }

      #region IProcessEnumerator Members

      ProcessBase IProcessEnumerator.Current
      {
        get { return ( Current as ProcessBase ); }
      }
      #endregion

      #region IEnumerator Members

      void IEnumerator.Reset()
      {
        Reset();
      }

      object IEnumerator.Current
      {
        // Goes through the typed Current, so both views return the same cast item.
        get { return ( ( this as IProcessEnumerator ).Current ); }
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
