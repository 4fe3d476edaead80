/*
 * Holds the settings for a correlation's manual value table as an ICorrelationStoreConnection: the
 * manual table's name, the value type and its identity provider, plus a numeric id and a table
 * name. All six values come from the constructor unchecked and stay read-only, unlike
 * CorrelationConnection, whose identity providers can be replaced.
 */
using System;

using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Extension.CorrelationStore.Jet
{
  internal class ManualValueTableConnection : ICorrelationStoreConnection
  {
    private string correlationName;
    private string manualValueTableName;
    private Type valueType;
    private IIdentityProvider identityProvider;
    private int id;
    private string tableName;

    internal ManualValueTableConnection(
      string correlationName, 
      string manualValueTableName,
      Type valueType,
      IIdentityProvider identityProvider,
      int id,
      string tableName)
    {
      this.correlationName = correlationName;
      this.manualValueTableName = manualValueTableName;
      this.valueType = valueType;
      this.identityProvider = identityProvider;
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

    /// <summary>
    /// Kept separate from TableName; the constructor takes both strings and each property returns
    /// its own unchanged.
    /// </summary>
    internal string ManualValueTableName
    {
      get
      {
        return this.manualValueTableName;
      }
    }

    internal Type ValueType
    {
      get
      {
        return this.valueType;
      }
    }

    internal IIdentityProvider IdentityProvider
    {
      get
      {
        return this.identityProvider;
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
