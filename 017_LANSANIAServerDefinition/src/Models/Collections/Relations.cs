/*
 * Remotable, in-memory list of IRelation items with lookup by position or by name, filled only
 * through the internal Add in call order. Name lookups scan from the start and return the first
 * exact match, so with duplicate names the earlier relation wins, and Contains just tests that
 * lookup for non-null. The nested enumerator reads the live list by index, and
 * InitializeLifetimeService returning null gives remoting proxies an unlimited lease.
 */
using System;
using System.Collections;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Collections
{
  public class Relations : MarshalByRefObject, LANSANIA.Adapter.Integration.Runtime.Collections.IRelations
  {
    private ArrayList models;
    public Relations()
    {
      models = new ArrayList();
    }

    internal void Add( IRelation relation )
    {
      models.Add( relation );
    }
   
    #region IRelations Members

    public bool Contains( string name )
    {
      return ( this[ name ] != null );
    }

    public int Count
    {
      get { return models.Count; }
    }

    public IRelation this[ int index ]
    {
      get { return ( models[ index ] as IRelation ); }
    }

    public IRelation this[ string name ]
    {
      get { return ( FindRelationWithName( name ) ); }
    }

    IRelationEnumerator IRelations.GetEnumerator()
    {
      return ( new RelationEnumerator( this ) );
    }
    #endregion

    #region Helpermethods

    /// <summary>
    /// Linear scan with case-sensitive string.Equals; it returns null when nothing matches, e.g.
    /// "a" looked up against a relation named "A".
    /// </summary>
    IRelation FindRelationWithName( string name )
    {
      foreach ( IRelation relation in models )
      {
        if ( relation.Name.Equals( name ) )
          return ( relation );
      }
      return ( null );
    }

    #endregion

    #region IRelationEnumerator

    public class RelationEnumerator : MarshalByRefObject, IRelationEnumerator
    {
      private IRelations relations;

      private int index;
      private bool hasNext;
      private IRelation currentModel;

      public RelationEnumerator( IRelations relations )
      {
        this.relations = relations;

        // Starts before the first item, so MoveNext must be called before Current.
        index = -1;
        hasNext = false;
        currentModel = null;
      }
      #region IRelationEnumerator Members

      IRelation IRelationEnumerator.Current
      {
        get
        {
          // Guards Current both before the first MoveNext and after MoveNext has returned false.
          if ( !hasNext )
            throw new InvalidOperationException();
          return ( currentModel );
        }
      }

      public void Reset()
      {
        index = -1;
        hasNext = false;
        currentModel = null;
      }

      public bool MoveNext()
      {
        // With Count 2, calls reach indexes 0 and 1 as true and then 2 as false; further calls
        // keep counting up and stay false until Reset.
        index++;
        hasNext = index < relations.Count;
        if ( hasNext )
          currentModel = relations[ index ];
        return ( hasNext );
      }

      #endregion

      #region IEnumerator Members

      void IEnumerator.Reset()
      {
        Reset();
      }

      object IEnumerator.Current
      {
        get { return ( ( this as IRelationEnumerator ).Current ); }
      }

      bool IEnumerator.MoveNext()
      {
        return ( MoveNext() );
      }

      #endregion
    }
    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return ( ( this as IRelations ).GetEnumerator() );
    }

    #endregion
    public override object InitializeLifetimeService()
    {
      return null;
    }
  }
}
