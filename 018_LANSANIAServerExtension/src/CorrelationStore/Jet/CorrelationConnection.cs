/*
 * Holds the settings of one correlation between a source type and a target type, each paired with
 * an identity provider, plus a numeric id and a table name, as an ICorrelationStoreConnection. The
 * constructor copies all eight values as given, with no null or range checks. Internal properties
 * expose the values, and only the two identity providers can be changed afterwards.
 */
using System;

using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Extension.CorrelationStore.Jet
{
  internal class CorrelationConnection : ICorrelationStoreConnection
  {
    private string correlationName;
    private Type sourceType;
    private IIdentityProvider sourceIdentityProvider;
    private Type targetType;
    private IIdentityProvider targetIdentityProvider;
    private bool bidirectional;
    private int id;
    private string tableName;

    internal CorrelationConnection(
      string correlationName, 
      Type sourceType, 
      IIdentityProvider sourceIdentityProvider, 
      Type targetType, 
      IIdentityProvider targetIdentityProvider, 
      bool bidirectional,
      int id,
      string tableName)
    {
      this.correlationName = correlationName;
      this.sourceType = sourceType;
      this.sourceIdentityProvider = sourceIdentityProvider;
      this.targetType = targetType;
      this.targetIdentityProvider = targetIdentityProvider;
      this.bidirectional = bidirectional;
      this.id = id;
      this.tableName = tableName;
    }

    internal string CorrelationName
    {
      get
      {
        return this.correlationName;
      }
    }

    internal Type SourceType
    {
      get
      {
        return this.sourceType;
      }
    }

    /// <summary>
    /// Unlike the other properties, the two identity providers can be swapped after construction.
    /// Code holding this object may therefore see a different provider than the one passed to the
    /// constructor.
    /// </summary>
    internal IIdentityProvider SourceIdentityProvider
    {
      get
      {
        return this.sourceIdentityProvider;
      }
      set
      {
        this.sourceIdentityProvider = value;
      }
    }

    internal Type TargetType
    {
      get
      {
        return this.targetType;
      }
    }

    internal IIdentityProvider TargetIdentityProvider
    {
      get
      {
        return this.targetIdentityProvider;
      }
      set
      {
        this.targetIdentityProvider = value;
      }
    }

    /// <summary>
    /// Set only through the constructor and never changed afterwards.
    /// </summary>
    internal bool Bidirectional
    {
      get
      {
        return this.bidirectional;
      }
    }

    internal int ID
    {
      get
      {
        return this.id;
      }
    }

    internal string TableName
    {
      get
      {
        return this.tableName;
      }
    }
  }
}
