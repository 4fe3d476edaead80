using System;
using System.Text;
using System.Data.Odbc;
using System.IO;
using System.Reflection;
using System.Data;
using System.Globalization;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.Server.Extension.CorrelationStore.Jet
{
  /// <summary>
  /// This class implements an ICorrelationStore using a SQLite database file, opened through ODBC (driver SQLite3).
  /// </summary>
  [Component("CorrelationJetStore")]
  public class CorrelationJetStore : CorrelationStoreBase, ICorrelationStoreDataProvider, IConfiguration
  {

    #region Fields

    /// <summary>
    /// Holds the folder and file name of the database. The folder is set from the extension path in
    /// the constructor.
    /// </summary>
    private CorrelationJetStoreConfig correlationJetStoreConfig;

    /// <summary>
    /// Set by Initialize and shared with the iterators, which open their own connections with it.
    /// </summary>
    private string connectionString;
 

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the CorrelationJetStore class with the specified parent collaboration base.
    /// </summary>
    /// <param name="collaborationBase">Collaboration base object.</param>
    public CorrelationJetStore(CollaborationBase collaborationBase)
      : base(collaborationBase)
    {
      // The configuration must be filled before Initialize, which combines Path and FileName into
      // the database location.
      correlationJetStoreConfig = new CorrelationJetStoreConfig();
      correlationJetStoreConfig.Path = Parent.Context.ExtensionPath;

      // Runs the whole setup once so the database file and both configuration tables exist before
      // any other member is called. The returned connection is disposed at once because only the
      // side effects are needed.
      using (Initialize()) {};

    }

    #endregion

    #region ICorrelationStore Members

    /// <summary>
    /// Gets the ICorrelationStoreConnection for communication with the underlying update store for the provided correlation name. 
    /// If the store does not exist it will be created on first connection with the parameters provided.
    /// <para>
    /// 'sourceIdentityProvider' and 'targetIdentityProvider' will be referenced for lookup of actual used IIdentityProvider.
    /// But this store is also able to persist the given identity providers and use the persited definitions for subsequent access.  
    /// </para>
    /// </summary>
    /// <param name="correlationName">The name of the correlation that information is provided for (correlationName).</param>
    /// <param name="sourceType">The .Net type that the store should be initiated with for the source in this correlation (sourceType).</param>
    /// <param name="sourceIdentityProvider">The IIdentityProvider that the store should be initiated with for the source in this correlation (sourceIdentityProvider).</param>
    /// <param name="targetType">The .Net type that the store should be initiated with for the target in this correlation (targetType).</param>
    /// <param name="targetIdentityProvider">The IIdentityProvider that should be stored with the correlation as initiation (targetIdentityProvider).</param>
    /// <param name="bidirectional">True if the correlation table should be capable of performing backward lookups (bidirectional).</param>
    /// <returns>A connection to the underlying update store. Store is created on first connect if not existing.</returns>
    public override ICorrelationStoreConnection Initialize(string correlationName, Type sourceType, IIdentityProvider sourceIdentityProvider, Type targetType, IIdentityProvider targetIdentityProvider, bool bidirectional)
    {
      if (null == correlationName) { throw new ArgumentNullException("correlationName", "You must provide a correlation name!"); }

      using (OdbcConnection oleDbConnection = Initialize())
      {
        OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

        try
        {
          // Lookup and creation share one transaction, so a failed CreateCorrelation leaves
          // neither a config row nor a data table behind.
          CorrelationConnection correlationConnection = GetCorrelation(oleDbConnection, oleDbTransaction, correlationName);

          // An existing correlation is returned as stored; the type, provider and bidirectional
          // arguments are then ignored.
          if (correlationConnection == null)
          {
            correlationConnection = CreateCorrelation(oleDbConnection, oleDbTransaction, correlationName, sourceType,
                                                      sourceIdentityProvider, targetType, targetIdentityProvider,
                                                      bidirectional);
          }

          oleDbTransaction.Commit();

          return correlationConnection;
        }
        catch (Exception exception)
        {
          try
          {
            // If the rollback itself fails, its message is added and the original error is kept as
            // the inner exception.
            oleDbTransaction.Rollback();
          }
          catch (OdbcException oleDbException)
          {
            throw new ApplicationException(
              "Failed to initialize CorrelationJetStore for Correlation (" + correlationName + "). Even the rollback failed with the message " +
              oleDbException.Message + ".", exception);
          }
          throw new ApplicationException(
            "Failed to initialize CorrelationJetStore for Correlation (" + correlationName + ").", exception);
        }
      }
    }

    /// <summary>
    /// Gets the ICorrelationStoreConnection for communication with the underlying update store. 
    /// <para>If the specified store does not exist “null” will be returned.</para>
    /// </summary>
    /// <returns>A connection to the underlying update store. “Null” is returned of the store is non-existing.</returns>
    public override ICorrelationStoreConnection GetConnection(string correlationName)
    {
      if (null == correlationName) { throw new ArgumentNullException("correlationName", "You must provide a correlation name!"); }

      using (OdbcConnection oleDbConnection = Initialize())
      {
        OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

        try
        {
          CorrelationConnection correlationConnection = GetCorrelation(oleDbConnection, oleDbTransaction, correlationName);
          oleDbTransaction.Commit();

          return correlationConnection;
        }
        catch (Exception exception)
        {
          try
          {
            oleDbTransaction.Rollback();
          }
          catch (OdbcException oleDbException)
          {
            throw new ApplicationException(
              "Failed to get connection for CorrelationJetStore for Correlation (" + correlationName + "). Even the rollback failed with the message " +
              oleDbException.Message + ".", exception);
          }
          throw new ApplicationException(
            "Failed to get connection for CorrelationJetStore for Correlation (" + correlationName + ").", exception);
        }
      }
    }

    /// <summary>
    /// Rename an correlation table. Apply another name to the update store.
    /// </summary>
    public override void Rename(string oldCorrelationName, string newCorrelationName)
    {
      if (null == oldCorrelationName) { throw new ArgumentNullException("oldCorrelationName", "You must provide a valid correlation name!"); }
      if (null == newCorrelationName) { throw new ArgumentNullException("newCorrelationName", "You must provide a valid correlation name!"); }

      using (OdbcConnection oleDbConnection = Initialize())
      {
        OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

        try
        {
          // An unknown old name is not an error; the transaction commits with no change.
          CorrelationConnection correlationConnection = GetCorrelation(oleDbConnection, oleDbTransaction, oldCorrelationName);

          if (correlationConnection != null)
          {
            string commandText;
            // Only the config row changes. The data table name comes from the ID, so it stays
            // valid after a rename. A new name that is already in use breaks IDX_CorrelationName.
            using (OdbcCommand oleDbCommand = new OdbcCommand(commandText = "UPDATE [CorrelationConfiguration] SET [CorrelationName] = ? WHERE [ID] = ?;", oleDbConnection))
            {
              oleDbCommand.Transaction = oleDbTransaction;
              oleDbCommand.CommandType = CommandType.Text;
              oleDbCommand.Parameters.Add(new OdbcParameter("CorrelationName", OdbcType.VarChar, 80));
              oleDbCommand.Parameters.Add(new OdbcParameter("ID", OdbcType.Int));
              oleDbCommand.Parameters["CorrelationName"].Value = newCorrelationName;
              oleDbCommand.Parameters["ID"].Value = correlationConnection.ID;

              int nbrOfAffectedRows = oleDbCommand.ExecuteNonQuery();

              // Validate the number of affected rows; should equal 1
              if (1 != nbrOfAffectedRows)
              {
                string message = "Invalid number of modified correlations ({0} instead of 1) when renaming correlation '{1}'.";
                string exceptionMessage = string.Format(message, nbrOfAffectedRows, oldCorrelationName);

                throw new ApplicationException(exceptionMessage);
              }
            }

          }

          oleDbTransaction.Commit();
        }
        catch (Exception exception)
        {
          try
          {
            oleDbTransaction.Rollback();
          }
          catch (OdbcException oleDbException)
          {
            string message = "Failed to rename CorrelationJetStore for correlation '{0}'. Even the rollback failed with the message '{1}'.";
            string eMessage = string.Format(message, oldCorrelationName, oleDbException.Message);

            throw new ApplicationException(eMessage, exception);
          }

          string message2 = "Failed to rename CorrelationJetStore for correlation '{0}'.";
          string eMessage2 = string.Format(message2, oldCorrelationName);

          throw new ApplicationException(eMessage2, exception);
        }
      }
    }

    /// <summary>
    /// Removes an instantiated store and deletes all correlation information null.
    /// </summary>
    public override void Remove(string correlationName)
    {
      if (null == correlationName) { throw new ArgumentNullException("correlationName", "You must provide a correlation name!"); }

      using (OdbcConnection oleDbConnection = Initialize())
      {
        OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

        try
        {
          // An unknown name is ignored and commits with nothing removed.
          string correlationTableName = GetCorrelationTableName(oleDbConnection, oleDbTransaction, correlationName);

          if (correlationTableName != null)
          {

            string commandText = "DROP TABLE " + correlationTableName + ";";
            using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
            {
              oleDbCommand.Transaction = oleDbTransaction;
              oleDbCommand.CommandType = CommandType.Text;

              // The data table is dropped before its config row is deleted. Both are in one
              // transaction, so a failure in either keeps both.
              oleDbCommand.ExecuteNonQuery();

              oleDbCommand.CommandText = "DELETE FROM CorrelationConfiguration WHERE [CorrelationName] = ?;";
              oleDbCommand.Parameters.Add(new OdbcParameter("CorrelationName", OdbcType.VarChar, 80));
              oleDbCommand.Parameters["CorrelationName"].Value = correlationName;

              oleDbCommand.ExecuteNonQuery();
            }
          }

          oleDbTransaction.Commit();
        }
        catch (Exception exception)
        {
          try
          {
            oleDbTransaction.Rollback();
          }
          catch (OdbcException oleDbException)
          {
            string message = "Failed to remove CorrelationJetStore for correlation '{0}'. Even the rollback failed with the message '{1}'.";
            string eMessage = string.Format(message, correlationName, oleDbException.Message);

            throw new ApplicationException(eMessage, exception);
          }
          string message2 = "Failed to remove CorrelationJetStore for correlation '{0}'.";
          string eMessage2 = string.Format(message2, correlationName);

          throw new ApplicationException(eMessage2, exception);
        }
      }
    }

    /// <summary>
    /// Add a correlation to this store
    /// </summary>
    /// <param name="connection">A connection to the underlying update store.</param>
    /// <param name="value1">The source value to be stored.
    /// <para>
    /// If 'inverted' is 'false' this value is compared to the source(SourceType) of the correlation.
    /// </para>
    /// <para>
    /// If 'inverted' is 'true' this value is compared to the target(TargetType) of the correlation.
    /// </para>
    /// </param>
    /// <param name="value2">The target value to be stored.
    /// <para>
    /// If 'inverted' is 'false' this value is compared to the target(TargetType) of the correlation.
    /// </para>
    /// <para>
    /// If 'inverted' is 'true' this value is compared to the source(SourceType) of the correlation.
    /// </para>
    /// </param>
    /// <param name="inverted">If 'true' the store in invert mode and value2 will be considered the source and value1 will be considered the target.
    /// <para>
    /// The 'Bidirectional' property must be 'true' to use this mode.
    /// </para>
    /// </param>
    public override void Add(ICorrelationStoreConnection connection, object value1, object value2, bool inverted)
    {
      // A connection of another type is reported the same way as a null one.
      CorrelationConnection correlationConnection = connection as CorrelationConnection;
      if (null == correlationConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string correlationTableName = correlationConnection.TableName;

      // Inverted operations search Value2. Only a bidirectional table has a unique Value2 index,
      // so such searches are refused otherwise.
      if (inverted && !correlationConnection.Bidirectional) { throw new ApplicationException("Not bidirectional"); }

      // Create the command for the Add method
      string commandText = "INSERT INTO " + correlationTableName + " ([Value1], [Value2], [DateCreated]) VALUES (?, ?, ?);";

      using (OdbcConnection oleDbConnection = OpenConnection())
      {
        using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
        {
          oleDbCommand.CommandType = CommandType.Text;
          oleDbCommand.Parameters.Add(new OdbcParameter("Value1", OdbcType.VarChar, 255));
          oleDbCommand.Parameters.Add(new OdbcParameter("Value2", OdbcType.VarChar, 255));
          oleDbCommand.Parameters.Add(new OdbcParameter("DateCreated", OdbcType.DateTime));

          // Inverted input is swapped so Value1 always holds the source and Value2 the target,
          // whichever side the caller starts from.
          if(!inverted)
          {
            oleDbCommand.Parameters["Value1"].Value = ConvertToDatabaseValue(value1);
            oleDbCommand.Parameters["Value2"].Value = ConvertToDatabaseValue(value2);
          }
          else
          {
            oleDbCommand.Parameters["Value1"].Value = ConvertToDatabaseValue(value2);
            oleDbCommand.Parameters["Value2"].Value = ConvertToDatabaseValue(value1);
          }

          // The local time is stored, not UTC.
          oleDbCommand.Parameters["DateCreated"].Value = DateTime.Now;

          // Execute statement
          try
          {
            // Duplicate or null values break the unique indexes; the exception is wrapped with the
            // correlation name.
            oleDbCommand.ExecuteNonQuery();
          }
          catch (Exception exception)
          {
            string message = "Trying to add correlation <'{0}', '{1}'> lead to a failure.";
            string exceptionMessage = string.Format(message, value1, value2);
            throw new CorrelationException(correlationConnection.CorrelationName, exceptionMessage, exception);
          }
        }
      }
    }

    /// <summary>
    /// Updates an existing entry where one of the values in connection is valueSearch.
    /// </summary>
    /// <param name="connection">A connection to the underlying update store.</param>
    /// <param name="valueSearch">The value to be searched for.</param>
    /// <param name="valueSet">The value to be stored instead of value2.
    /// <para>
    /// If ‘inverted’ is ‘false’ this value is compared to the target(TargetType) of the correlation.
    /// </para>
    /// <para>
    /// If ‘inverted’ is ‘true’ this value is compared to the source(SourceType) of the correlation.
    /// </para>
    /// </param>
    /// <param name="inverted">If ‘true’ the store in invert mode and value2 will be considered the source and value1 will be considered the target.
    /// <para>
    /// The ‘Bidirectional’ property must be ‘true’ to use this mode.
    /// </para>
    /// </param>
    public override void Update(ICorrelationStoreConnection connection, object valueSearch, object valueSet, bool inverted)
    {
      CorrelationConnection correlationConnection = connection as CorrelationConnection;
      if (null == correlationConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string correlationTableName = correlationConnection.TableName;

      if (inverted && !correlationConnection.Bidirectional) { throw new ApplicationException("Not bidirectional"); }

      string commandText;

      // Forward updates search the source and replace the target; inverted ones do the opposite.
      // Because the searched column is unique, at most one row changes.
      if (!inverted)
        commandText = "UPDATE " + correlationTableName + " SET [Value2] = ? WHERE [Value1] = ?";
      else
        commandText = "UPDATE " + correlationTableName + " SET [Value1] = ? WHERE [Value2] = ?";

      // Create the command for the Update method
      using (OdbcConnection oleDbConnection = OpenConnection())
      {
        using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
        {
          oleDbCommand.CommandType = CommandType.Text;
          oleDbCommand.Parameters.Add(new OdbcParameter("ValueSet", OdbcType.VarChar, 255));
          oleDbCommand.Parameters.Add(new OdbcParameter("ValueSearch", OdbcType.VarChar, 255));
          oleDbCommand.Parameters["ValueSet"].Value = ConvertToDatabaseValue(valueSet);
          oleDbCommand.Parameters["ValueSearch"].Value = ConvertToDatabaseValue(valueSearch);

          // Execute the command
          int nbrOfAffectedRows = oleDbCommand.ExecuteNonQuery();
          // Zero rows means the search value was absent, which is reported as an error rather than
          // ignored.
          if (nbrOfAffectedRows == 0)
          {
            string message = "Tried to update non-existant value '{0}'.";
            string exceptionMessage = string.Format(message, valueSearch);
            throw new CorrelationException(correlationConnection.CorrelationName, exceptionMessage);
          }
        }
      }
    }

    /// <summary>
    /// Updates an existing entry where both source and target is specified.
    /// </summary>
    /// <param name="connection">A connection to the underlying update store.</param>
    /// <param name="originalSourceValue">The source value to update.</param>
    /// <param name="originalTargetValue">The target value to update.</param>
    /// <param name="updatedSourceValue">The new updated source value.</param>
    /// <param name="updatedTargetValue">The new updated target value.</param>
    /// <remarks>
    /// This is the recommended way to update non-bidirectional stores, because this approach uses both
    /// the source and target values in the lookup.
    /// </remarks>
    public override void Update(ICorrelationStoreConnection connection, object originalSourceValue, object originalTargetValue,
                                object updatedSourceValue, object updatedTargetValue)
    {
      CorrelationConnection correlationConnection = connection as CorrelationConnection;
      if (null == correlationConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string correlationTableName = correlationConnection.TableName;

      // Both values are matched so the update also works on a non-bidirectional table, where
      // Value2 alone may match several rows. The composite unique index still limits the match to
      // one row.
      string commandText = "UPDATE " + correlationTableName + " SET [Value1] = ?, [Value2] = ? WHERE [Value1] = ?  AND [Value2] = ?";

      // Create the command for the Update method
      using (OdbcConnection oleDbConnection = OpenConnection())
      {
        using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
        {
          oleDbCommand.CommandType = CommandType.Text;
          oleDbCommand.Parameters.Add(new OdbcParameter("ValueSet1", OdbcType.VarChar, 255));
          oleDbCommand.Parameters.Add(new OdbcParameter("ValueSet2", OdbcType.VarChar, 255));
          oleDbCommand.Parameters.Add(new OdbcParameter("ValueSearch1", OdbcType.VarChar, 255));
          oleDbCommand.Parameters.Add(new OdbcParameter("ValueSearch2", OdbcType.VarChar, 255));

          oleDbCommand.Parameters["ValueSet1"].Value = ConvertToDatabaseValue(updatedSourceValue);
          oleDbCommand.Parameters["ValueSet2"].Value = ConvertToDatabaseValue(updatedTargetValue);
          oleDbCommand.Parameters["ValueSearch1"].Value = ConvertToDatabaseValue(originalSourceValue);
          oleDbCommand.Parameters["ValueSearch2"].Value = ConvertToDatabaseValue(originalTargetValue);

          // Execute the command
          int nbrOfAffectedRows = oleDbCommand.ExecuteNonQuery();
          // A pair that does not exist throws. If the new values collide with another row, the
          // unique indexes make ExecuteNonQuery throw instead.
          if (nbrOfAffectedRows == 0)
          {
            string message = "Tried to update non-existant value '{0},{1}'.";
            string exceptionMessage = string.Format(message, originalSourceValue, originalTargetValue);
            throw new CorrelationException(correlationConnection.CorrelationName, exceptionMessage);
          }
        }
      }
    }

    /// <summary>
    /// Delete an existing correlation in the store, where one of the values in connection is valueSearch.
    /// </summary>
    /// <param name="connection">A connection to the underlying update store.</param>
    /// <param name="value">The value to be deleted.
    /// <para>
    /// If ‘inverted’ is ‘false’ this value is searched in the source(SourceType) of the correlation.
    /// </para>
    /// <para>
    /// If ‘inverted’ is ‘true’ this value is searched in the target(TargetType) of the correlation.
    /// </para>
    /// </param>
    /// <param name="inverted">If ‘true’ the store in invert mode and value2 will be considered the source and value1 will be considered the target.
    /// <para>
    /// The ‘Bidirectional’ property must be ‘true’ to use this mode.
    /// </para>
    /// </param>
    public override void Delete(ICorrelationStoreConnection connection, object value, bool inverted)
    {
      CorrelationConnection correlationConnection = connection as CorrelationConnection;
      if (null == correlationConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string correlationTableName = correlationConnection.TableName;

      if (inverted && !correlationConnection.Bidirectional) { throw new ApplicationException("Not bidirectional"); }

      string commandText;

      if (!inverted)
        commandText = "DELETE FROM " + correlationTableName + " WHERE [Value1] = ?;";
      else
        commandText = "DELETE FROM " + correlationTableName + " WHERE [Value2] = ?;";

      // Create the command for the Delete method
      using (OdbcConnection oleDbConnection = OpenConnection())
      {
        using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
        {
          oleDbCommand.CommandType = CommandType.Text;
          oleDbCommand.Parameters.Add(new OdbcParameter("Value", OdbcType.VarChar, 255));
          oleDbCommand.Parameters["Value"].Value = ConvertToDatabaseValue(value);

          // Execute the command
          int nbrOfAffectedRows = oleDbCommand.ExecuteNonQuery();
          // Deleting a value that is absent counts as an error.
          if (nbrOfAffectedRows == 0)
          {
            string message = "Tried to delete non-existant value '{0}'.";
            string exceptionMessage = string.Format(message, value);
            throw new CorrelationException(correlationConnection.CorrelationName, exceptionMessage);
          }
        }
      }
    }

    /// <summary>
    /// Check if a correlation entry exist.
    /// </summary>
    /// <param name="connection">A connection to the underlying update store.</param>
    /// <param name="value">The value to check if exist.
    /// <para>
    /// If ‘inverted’ is ‘false’ this value is searched in the source(SourceType) of the correlation.
    /// </para>
    /// <para>
    /// If ‘inverted’ is ‘true’ this value is searched in the target(TargetType) of the correlation.
    /// </para>
    /// </param>
    /// <param name="inverted">If ‘true’ the store in invert mode and value2 will be considered the source and value1 will be considered the target.
    /// <para>
    /// The ‘Bidirectional’ property must be ‘true’ to use this mode.
    /// </para>
    /// </param>
    /// <returns>Returns ‘true’ if the value exist in the store.</returns>
    public override bool Exist(ICorrelationStoreConnection connection, object value, bool inverted)
    {
      CorrelationConnection correlationConnection = connection as CorrelationConnection;
      if (null == correlationConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string correlationTableName = correlationConnection.TableName;

      if (inverted && !correlationConnection.Bidirectional) { throw new ApplicationException("Not bidirectional"); }

      string commandText;

      if (!inverted) 
        commandText = "SELECT [Value2] FROM " + correlationTableName + " WHERE [Value1] = ?;";
      else
        commandText = "SELECT [Value1] FROM " + correlationTableName + " WHERE [Value2] = ?;";

      object returnValue;

      using (OdbcConnection oleDbConnection = OpenConnection())
      {
        using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
        {
          oleDbCommand.CommandType = CommandType.Text;
          oleDbCommand.Parameters.Add(new OdbcParameter("Value", OdbcType.VarChar, 255));
          oleDbCommand.Parameters["Value"].Value = ConvertToDatabaseValue(value);

          // Execute the command
          returnValue = oleDbCommand.ExecuteScalar();
        }
      }

      // Only a row's existence is tested. A row whose other column is NULL would return DBNull,
      // not null, so it still counts as existing.
      return (returnValue != null);
    }

    /// <summary>
    /// Find the corresponding correlation value. 
    /// </summary>
    /// <param name="connection">A connection to the underlying update store.</param>
    /// <param name="value">The value to find a corresponding value for.
    /// <para>
    /// If ‘inverted’ is ‘false’ this value is searched in the source(SourceType) of the correlation.
    /// </para>
    /// <para>
    /// If ‘inverted’ is ‘true’ this value is searched in the target(TargetType) of the correlation.
    /// </para>
    /// </param>
    /// <param name="inverted">If ‘true’ the store in invert mode and value2 will be considered the source and value1 will be considered the target.
    /// <para>
    /// The ‘Bidirectional’ property must be ‘true’ to use this mode.
    /// </para>
    /// </param>
    /// <returns>Returns the corresponding correlation value.</returns>
    public override object Get(ICorrelationStoreConnection connection, object value, bool inverted)
    {
      CorrelationConnection correlationConnection = connection as CorrelationConnection;
      if (null == correlationConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string correlationTableName = correlationConnection.TableName;

      if (inverted && !correlationConnection.Bidirectional) { throw new ApplicationException("Not bidirectional"); }

      string commandText;
      Type type;
      IIdentityProvider identityProvider;

      if (!inverted)
      {
        commandText = "SELECT [Value2] FROM " + correlationTableName + " WHERE [Value1] = ?;";
        // The result is converted to the type of the side being returned: the target type for a
        // forward lookup and the source type for an inverted one.
        type = correlationConnection.TargetType;
        identityProvider = correlationConnection.TargetIdentityProvider;
      }
      else
      {
        commandText = "SELECT [Value1] FROM " + correlationTableName + " WHERE [Value2] = ?;";
        type = correlationConnection.SourceType;
        identityProvider = correlationConnection.SourceIdentityProvider;
      }

      object returnValue;
      using (OdbcConnection oleDbConnection = OpenConnection())
      {
        using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
        {
          oleDbCommand.CommandType = CommandType.Text;
          oleDbCommand.Parameters.Add(new OdbcParameter("Value", OdbcType.VarChar, 255));
          oleDbCommand.Parameters["Value"].Value = ConvertToDatabaseValue(value);

          // Execute the command
          returnValue = oleDbCommand.ExecuteScalar();
        }

        // With no matching row ExecuteScalar gives null, so Get returns null instead of throwing.
        return ConvertFromDatabaseValue(returnValue, type, identityProvider);
      }
    }

    /// <summary>
    /// Find all correlation values.
    /// </summary>
    /// <param name="connection">A connection to the underlying update store.</param>
    /// <param name="inverted">If ‘true’ the store in invert mode and value2 will be considered the source and value1 will be considered the target.
    /// <para>
    /// The ‘Bidirectional’ property must be ‘true’ to use this mode.
    /// </para>
    /// </param>
    /// <returns>Return an IIteratorString to all correlation values.</returns>
    public override IteratorBaseCorrelation CorrelationIterator(ICorrelationStoreConnection connection, bool inverted)
    {
      CorrelationConnection correlationConnection = connection as CorrelationConnection;
      if (null == correlationConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string correlationTableName = correlationConnection.TableName;

      if (inverted && !correlationConnection.Bidirectional) { throw new ApplicationException("Not bidirectional"); }

      string commandText;
      if (!inverted)
        commandText = "SELECT [Value1] AS [CorrelatedValue1], [Value2] AS [CorrelatedValue2] FROM " + correlationTableName + " ORDER BY [Value1];";
      else
        commandText = "SELECT [Value2] AS [CorrelatedValue1], [Value1] AS [CorrelatedValue2] FROM " + correlationTableName + " ORDER BY [Value2];";

      // The command has no connection. The iterator receives the connection string and opens its
      // own connection, so the command outlives this method and is owned by the iterator.
      OdbcCommand oleDbCommand = new OdbcCommand(commandText);

      CorrelationJetIterator correlationJetIterator = new CorrelationJetIterator(connectionString, correlationConnection, oleDbCommand, inverted);

      return correlationJetIterator;
    }

    /// <summary>
    /// Find all correlation values.
    /// </summary>
    /// <param name="connection">A connection to the underlying update store.</param>
    /// <param name="startValue">The start value to produce.
    /// <para>
    /// If ‘inverted’ is ‘false’ this value is searched in the source(SourceType) of the correlation.
    /// </para>
    /// <para>
    /// If ‘inverted’ is ‘true’ this value is searched in the target(TargetType) of the correlation.
    /// </para>
    /// </param>
    /// <param name="maxNumberOfCorrelations">Maximum number of correlations to be returned in the same result.</param>
    /// <param name="inverted">If ‘true’ the store in invert mode and value2 will be considered the source and value1 will be considered the target.
    /// <para>
    /// The ‘Bidirectional’ property must be ‘true’ to use this mode.
    /// </para>
    /// </param>
    /// <returns>Return an IIteratorString to all correlation values.</returns>
    public override IteratorBaseCorrelation CorrelationIterator(ICorrelationStoreConnection connection, object startValue, int maxNumberOfCorrelations, bool inverted)
    {
      CorrelationConnection correlationConnection = connection as CorrelationConnection;
      if (null == correlationConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string correlationTableName = correlationConnection.TableName;

      if (inverted && !correlationConnection.Bidirectional) { throw new ApplicationException("Not bidirectional"); }


      string commandText;
      if (!inverted)
      {
        // LIMIT takes maxNumberOfCorrelations as written. Unlike the filtered overload, this one
        // does not check that it is positive.
        commandText = "SELECT [Value1] AS [CorrelatedValue1], [Value2] AS [CorrelatedValue2] ";
        commandText += "FROM " + correlationTableName + " ";
        if (startValue != null)
          commandText += "WHERE [Value1] > ?";
        commandText += "ORDER BY [Value1] LIMIT " + maxNumberOfCorrelations + ";";
      }
      else
      {
        commandText = "SELECT [Value2] AS [CorrelatedValue1], [Value1] AS [CorrelatedValue2] ";
        commandText += "FROM " + correlationTableName + " ";
        if (startValue != null)
          commandText += "WHERE [Value2] > ?";
        commandText += "ORDER BY [Value2] LIMIT " + maxNumberOfCorrelations + ";";
      }

      OdbcCommand oleDbCommand = new OdbcCommand(commandText);

      // The parameter is added only when the text contains its "?" mark, keeping placeholders and
      // parameters equal in number.
      if (startValue != null)
      {
        // Insert parameter
        oleDbCommand.Parameters.Add(new OdbcParameter("StartValue", OdbcType.VarChar, 255));
        oleDbCommand.Parameters["StartValue"].Value = ConvertToDatabaseValue(startValue);
      }

      CorrelationJetIterator correlationJetIterator = new CorrelationJetIterator(connectionString, correlationConnection, oleDbCommand, inverted);

      return correlationJetIterator;
    }

    /// <summary>
    /// Find all correlation values matching the source and target filters.
    /// <para>
    ///   The '*' and '?' wild cards are valid in the filters.
    /// </para>
    /// </summary>
    /// <param name="connection">A connection to the underlying update store.</param>
    /// <param name="sourcePrefix">Prefix of source values to iterate.
    /// <para>
    /// If ‘inverted’ is ‘false’ this value is compared to the value of the correlations 'Source' property.
    /// </para>
    /// <para>
    /// If ‘inverted’ is ‘true’ this value is compared to the value of the correlations 'Target' property.
    /// </para>
    /// </param>
    /// <param name="targetPrefix">Prefix of target values to iterate.
    /// <para>
    /// If ‘inverted’ is ‘false’ this value is compared to the value of the correlations 'Target' property.
    /// </para>
    /// <para>
    /// If ‘inverted’ is ‘true’ this value is compared to the value of the correlations 'Source' property.
    /// </para>
    /// </param>
    /// <param name="logicalOperator">The logical operator to use for the filtering.
    ///   Valid operator are 'And', 'Or' or 'Not'.
    /// </param>
    /// <param name="inverted">If ‘true’ the store in invert mode and value2 will be considered the source and value1 will be considered the target.
    ///     <para>
    ///       The ‘Bidirectional’ property must be ‘true’ to use this mode.
    ///     </para>
    /// </param>
    /// <returns>Return an IIteratorString to the correlation values matching the criterias.</returns>
    public override IteratorBaseCorrelation CorrelationIteratorFiltered(ICorrelationStoreConnection connection, string sourcePrefix, string targetPrefix, string logicalOperator, bool inverted)
    {
      CorrelationConnection correlationConnection = connection as CorrelationConnection;
      if (null == correlationConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string correlationTableName = correlationConnection.TableName;

      if (inverted && !correlationConnection.Bidirectional) { throw new ApplicationException("Not bidirectional"); }


      string commandText;
      string qOp;

      if (!inverted)
      {
        commandText = "SELECT [Value1] AS [CorrelatedValue1], ";
        commandText += "[Value2] AS [CorrelatedValue2] ";
        commandText += "FROM " + correlationTableName + " ";
        // qOp starts as "WHERE", so the first condition never throws. A second condition throws
        // only when logicalOperator is empty, because qOp has become the operator.
        qOp = "WHERE";

        if (sourcePrefix != null && !"".Equals(sourcePrefix))
        {
          if (qOp == null || "".Equals(qOp))
            throw new ArgumentException("Non-empty operator required but missing", "logicalOperator");

          commandText = commandText + qOp + " [Value1] LIKE ? ";
          qOp = logicalOperator;
        }

        if (targetPrefix != null && !"".Equals(targetPrefix))
        {
          if (qOp == null || "".Equals(qOp))
            throw new ArgumentException("Non-empty operator required but missing", "logicalOperator");

          commandText = commandText + qOp + " [Value2] LIKE ? ";
          qOp = logicalOperator;
        }

        commandText += "ORDER BY [Value1];";
      }
      else
      {
        commandText = "SELECT [Value2] AS [CorrelatedValue1], ";
        commandText += "[Value1] AS [CorrelatedValue2] ";
        commandText += "FROM " + correlationTableName + " ";
        qOp = "WHERE";

        if (sourcePrefix != null && !"".Equals(sourcePrefix))
        {
          if (qOp == null || "".Equals(qOp))
            throw new ArgumentException("Non-empty operator required but missing", "logicalOperator");

          commandText = commandText + qOp + "[Value2] LIKE ? ";
          // Here the operator gets a trailing space, which the non-inverted branch adds with the
          // leading space of " [Value2]". Both produce text such as "WHERE [Value2] LIKE ? And
          // [Value1] LIKE ?".
          qOp = logicalOperator + " ";
        }

        if (targetPrefix != null && !"".Equals(targetPrefix))
        {
          if (qOp == null || "".Equals(qOp))
            throw new ArgumentException("Non-empty operator required but missing", "logicalOperator");

          commandText = commandText + qOp + "[Value1] LIKE ? ";
          qOp = logicalOperator + " ";
        }

        commandText += "ORDER BY [Value2];";
      }

      OdbcCommand oleDbCommand = new OdbcCommand(commandText);

      // Added in the same order as the conditions in the text, because OleDb binds "?" marks by
      // position.
      if (sourcePrefix != null && !"".Equals(sourcePrefix))
      {
        oleDbCommand.Parameters.Add(new OdbcParameter("SourcePrefix", OdbcType.VarChar, 255));
        oleDbCommand.Parameters["SourcePrefix"].Value = sourcePrefix + '%';
      }

      if (targetPrefix != null && !"".Equals(targetPrefix))
      {
        oleDbCommand.Parameters.Add(new OdbcParameter("TargetPrefix", OdbcType.VarChar, 255));
        oleDbCommand.Parameters["TargetPrefix"].Value = targetPrefix + '%';
      }

      CorrelationJetIterator correlationJetIterator = new CorrelationJetIterator(connectionString, correlationConnection, oleDbCommand, inverted);

      return correlationJetIterator;

    }

    /// <summary>
    /// Find all correlation values matching the source and target filters.
    /// <para>
    ///   The '*' and '?' wild cards are valid in the filters.
    /// </para>
    /// </summary>
    /// <param name="connection">A connection to the underlying update store.</param>
    /// <param name="sourcePrefix">Prefix of source values to iterate.
    /// <para>
    /// If ‘inverted’ is ‘false’ this value is compared to the value of the correlations 'Source' property.
    /// </para>
    /// <para>
    /// If ‘inverted’ is ‘true’ this value is compared to the value of the correlations 'Target' property.
    /// </para>
    /// </param>
    /// <param name="targetPrefix">Prefix of target values to iterate.
    /// <para>
    /// If ‘inverted’ is ‘false’ this value is compared to the value of the correlations 'Target' property.
    /// </para>
    /// <para>
    /// If ‘inverted’ is ‘true’ this value is compared to the value of the correlations 'Source' property.
    /// </para>
    /// </param>
    /// <param name="logicalOperator">The logical operator to use for the filtering.
    ///   Valid operator are 'And', 'Or'.
    /// </param>
    /// <param name="startValue">The start value to produce.
    /// <para>
    /// If ‘inverted’ is ‘false’ this value is searched in the source(SourceType) of the correlation.
    /// </para>
    /// <para>
    /// If ‘inverted’ is ‘true’ this value is searched in the target(TargetType) of the correlation.
    /// </para>
    /// </param>
    /// <param name="maxNumberOfCorrelations">Maximum number of correlations to be returned in the same result.</param>
    /// <param name="inverted">If ‘true’ the store in invert mode and value2 will be considered the source and value1 will be considered the target.
    ///     <para>
    ///       The ‘Bidirectional’ property must be ‘true’ to use this mode.
    ///     </para>
    /// </param>
    /// <returns>Return an IIteratorString to the correlation values matching the criterias.</returns>
    public override IteratorBaseCorrelation CorrelationIteratorFiltered(ICorrelationStoreConnection connection, string sourcePrefix, string targetPrefix,
                                                                        string logicalOperator, object startValue, int maxNumberOfCorrelations, bool inverted)
    {
      CorrelationConnection correlationConnection = connection as CorrelationConnection;
      if (null == correlationConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      // This overload requires a positive page size, because the value is written directly into
      // LIMIT.
      if (0 >= maxNumberOfCorrelations) { throw new ArgumentOutOfRangeException("maxNumberOfCorrelations", maxNumberOfCorrelations, "maxNumberOfCorrelations must be larger than zero"); }

      string correlationTableName = correlationConnection.TableName;

      if (inverted && !correlationConnection.Bidirectional) { throw new ApplicationException("Not bidirectional"); }

      string sortOrder;
      string value1;
      string value2;

      if (!inverted)
      {
        value1 = "[Value1]";
        value2 = "[Value2]";
      }
      else
      {
        value1 = "[Value2]";
        value2 = "[Value1]";
      }

      string commandText = "SELECT ";
      commandText += value1 + " AS [CorrelatedValue1], ";
      commandText += value2 + " AS [CorrelatedValue2] ";
      commandText += "FROM " + correlationTableName + " ";

      sortOrder = "";
      bool haveQ = false;

      if (sourcePrefix != null && !"".Equals(sourcePrefix))
      {
        // The operator is needed only between two conditions. With a single prefix, a null or
        // empty logicalOperator is accepted.
        if (haveQ)
        {
          if (logicalOperator == null || "".Equals(logicalOperator))
            throw new ArgumentException("Non-empty operator required but missing", "logicalOperator");

          sortOrder = sortOrder + logicalOperator + " ";
        }

        sortOrder = sortOrder + value1 + " LIKE ? ";
        haveQ = true;
      }

      if (targetPrefix != null && !"".Equals(targetPrefix))
      {
        if (haveQ)
        {
          if (logicalOperator == null || "".Equals(logicalOperator))
            throw new ArgumentException("Non-empty operator required but missing", "logicalOperator");

          sortOrder = sortOrder + logicalOperator + " ";
        }

        sortOrder = sortOrder + value2 + " LIKE ? ";
        haveQ = true;
      }

      if (startValue != null)
      {
        // The filter is wrapped in parentheses before AND so the start value limits the whole
        // filter. Given source "A", target "B", operator "Or" and a start value, the result is
        // "(Value1 LIKE ? Or Value2 LIKE ? ) AND Value1 > ?" rather than letting AND bind only to
        // the second test.
        if (!string.Empty.Equals(sortOrder))
          sortOrder = "(" + sortOrder + ") AND ";

        sortOrder = sortOrder + value1 + " > ? ";
      }

      if (!string.Empty.Equals(sortOrder))
        commandText = commandText + "WHERE " + sortOrder + " ";

      // Ordering on the searched column is what makes "> startValue" paging work. The caller
      // passes the last value of one page as the start value of the next.
      commandText = commandText + "ORDER BY " + value1 + " LIMIT " + maxNumberOfCorrelations + ";";

      OdbcCommand oleDbCommand = new OdbcCommand(commandText);

      // Parameters are positional, so they must be added in the order their "?" marks appear:
      // source prefix, target prefix, then start value.
      if (sourcePrefix != null && !"".Equals(sourcePrefix))
      {
        oleDbCommand.Parameters.Add(new OdbcParameter("SourcePrefix", OdbcType.VarChar, 255));
        // A "%" is appended so the filter matches by prefix. For example, "AB" becomes "AB%" and
        // matches "ABC" as well as "AB". Wildcards already inside the prefix are passed through to
        // LIKE.
        oleDbCommand.Parameters["SourcePrefix"].Value = sourcePrefix + '%';
      }

      if (targetPrefix != null && !"".Equals(targetPrefix))
      {
        oleDbCommand.Parameters.Add(new OdbcParameter("TargetPrefix", OdbcType.VarChar, 255));
        oleDbCommand.Parameters["TargetPrefix"].Value = targetPrefix + '%';
      }

      if (startValue != null)
      {
        oleDbCommand.Parameters.Add(new OdbcParameter("StartValue", OdbcType.VarChar, 255));
        oleDbCommand.Parameters["StartValue"].Value = ConvertToDatabaseValue(startValue);
      }

      CorrelationJetIterator correlationJetIterator = new CorrelationJetIterator(connectionString, correlationConnection, oleDbCommand, inverted);

      return correlationJetIterator;

    }

    /// <summary>
    /// Return an correlation iterator of the correlations matching the supplied value.
    /// </summary>
    /// <param name="connection">T connection of which to perform the equals check.</param>
    /// <param name="value">The value to match with the correlation data.</param>
    /// <param name="inverted">Indicates if the value should be matched with the inverse correlation.</param>
    /// <returns>Returns an correlation iterator containing the correlation data that match the supplied value.</returns>
    public override IteratorBaseCorrelation CorrelationIteratorEquals(ICorrelationStoreConnection connection, object value, bool inverted)
    {
      CorrelationConnection correlationConnection = connection as CorrelationConnection;
      if (null == correlationConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string correlationTableName = correlationConnection.TableName;

      string commandText;
      if (!inverted)
        commandText = "SELECT [Value1] AS [CorrelatedValue1], [Value2] AS [CorrelatedValue2] FROM " + correlationTableName + " WHERE [Value1] = ? ORDER BY [Value2];";
      else
        commandText = "SELECT [Value2] AS [CorrelatedValue1], [Value1] AS [CorrelatedValue2] FROM " + correlationTableName + " WHERE [Value2] = ? ORDER BY [Value1];";

      // Create the command for the lookup
      OdbcCommand oleDbCommand = new OdbcCommand(commandText);
      oleDbCommand.CommandType = CommandType.Text;
      oleDbCommand.Parameters.Add(new OdbcParameter("Value", OdbcType.VarChar, 255));

      // Substitute the command parameters with the real values
      oleDbCommand.Parameters["Value"].Value = ConvertToDatabaseValue(value);

      CorrelationJetIterator correlationJetIterator = new CorrelationJetIterator(connectionString, correlationConnection, oleDbCommand, inverted);

      return correlationJetIterator;
    }

    #endregion

    #region Properties

    #endregion

    #region IManualValueTable

    /// <summary>
    /// Gets the ICorrelationStoreConnection for a store containing a manual value table.
    /// If the store does not exist it will be created on first connection with the parameters provided.
    /// </summary>
    /// <param name="correlationName">The unique of the name of the correlation store (correlationName).</param>
    /// <param name="manualValueTableName">The name of the manual value table (manualValueTableName).</param>
    /// <param name="identityProvider">The IIdentityProvider that the store should be initiated with (identityProvider)</param>
    /// <returns>Returns an initialized ICorrelationStoreConnection.</returns>
    public override ICorrelationStoreConnection InitializeManualValueTable(string correlationName, string manualValueTableName, IIdentityProvider identityProvider)
    {
      if (null == correlationName) { throw new ArgumentNullException("correlationName", "You must provide a correlation name!"); }
      if (null == manualValueTableName) { throw new ArgumentNullException("manualValueTableName", "You must provide a name for the manual value table!"); }
      if (null == identityProvider) { throw new ArgumentNullException("identityProvider", "You must provide an identity provider!"); }

      using (OdbcConnection oleDbConnection = Initialize())
      {
        OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

        try
        {
          // Lookup and creation share one transaction, as in Initialize. The identityProvider
          // given here is attached to the returned connection, not read from the database.
          ManualValueTableConnection manualValueTableConnection = GetManualValueTable(oleDbConnection, oleDbTransaction, correlationName, manualValueTableName, identityProvider);

          if (manualValueTableConnection == null)
          {
            manualValueTableConnection = CreateManualValueTable(oleDbConnection, oleDbTransaction, correlationName, manualValueTableName, identityProvider);
          }

          oleDbTransaction.Commit();

          return manualValueTableConnection;
        }
        catch (Exception exception)
        {
          try
          {
            oleDbTransaction.Rollback();
          }
          catch (OdbcException oleDbException)
          {
            throw new ApplicationException(
              "Failed to initialize CorrelationJetStore for manual value table (" + manualValueTableName + "). Even the rollback failed with the message " +
              oleDbException.Message + ".", exception);
          }
          throw new ApplicationException(
            "Failed to initialize CorrelationJetStore for manual value table (" + manualValueTableName + ").", exception);
        }
      }
    }

    /// <summary>
    /// Gets the ICorrelationStoreConnection for a store containing a manual value table.
    /// If the store does not exist the value null will be returned.
    /// </summary>
    /// <param name="correlationName">The unique of the name of the correlation store (correlationName).</param>
    /// <param name="manualValueTableName">The name of the manual value table (manualValueTableName).</param>
    /// <param name="identityProvider">The IIdentityProvider that the store should be initiated with (identityProvider).</param>
    /// <returns>Returns an existing or null ICorrelationStoreConnection.</returns>
    public override ICorrelationStoreConnection GetConnectionManualValueTable(string correlationName, string manualValueTableName, IIdentityProvider identityProvider)
    {
      if (null == correlationName) { throw new ArgumentNullException("correlationName", "You must provide a correlation name!"); }
      if (null == manualValueTableName) { throw new ArgumentNullException("manualValueTableName", "You must provide a name for the manual value table!"); }

      using (OdbcConnection oleDbConnection = Initialize())
      {
        OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

        try
        {
          ManualValueTableConnection manualValueTableConnection = GetManualValueTable(oleDbConnection, oleDbTransaction, correlationName, manualValueTableName, identityProvider);
          oleDbTransaction.Commit();

          return manualValueTableConnection;
        }
        catch (Exception exception)
        {
          try
          {
            oleDbTransaction.Rollback();
          }
          catch (OdbcException oleDbException)
          {
            throw new ApplicationException(
              "Failed to initialize CorrelationJetStore for manual value table (" + manualValueTableName + "). Even the rollback failed with the message " +
              oleDbException.Message + ".", exception);
          }
          throw new ApplicationException(
            "Failed to initialize CorrelationJetStore for manual value table (" + manualValueTableName + ").", exception);
        }
      }
    }

	/// <summary>
	/// Rename an identity table. Apply another name to the update store.
	/// </summary>
	/// <param name="oldCorrelationName">The old unique of the name of the correlation store (oldCorrelationName).</param>
	/// <param name="oldManualValueTableName">The old name of the manual value table (oldManualValueTableName).</param>
	/// <param name="newCorrelationName">The new unique of the name of the correlation store (newCorrelationName).</param>
	/// <param name="newManualValueTableName">The new name of the manual value table (newManualValueTableName).</param>
    public override void RenameManualValueTable(string oldCorrelationName, string oldManualValueTableName, string newCorrelationName, string newManualValueTableName)
    {
      if (null == oldCorrelationName) { throw new ArgumentNullException("oldCorrelationName", "You must provide a correlation name!"); }
      if (null == oldManualValueTableName) { throw new ArgumentNullException("oldManualValueTableName", "You must provide a name for the manual value table!"); }
      if (null == newCorrelationName) { throw new ArgumentNullException("newCorrelationName", "You must provide a correlation name!"); }
      if (null == newManualValueTableName) { throw new ArgumentNullException("newManualValueTableName", "You must provide a name for the manual value table!"); }

      using (OdbcConnection oleDbConnection = Initialize())
      {
        OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

        try
        {
          // A null provider is enough because only the ID is used from the result.
          ManualValueTableConnection manualValueTableConnection = GetManualValueTable(oleDbConnection, oleDbTransaction, oldCorrelationName, oldManualValueTableName, null);

          if (manualValueTableConnection != null)
          {
            string commandText = "UPDATE [ManualValueTableConfiguration] ";
            commandText += "SET    [CorrelationName] = ?, ";
            commandText += "       [ManualValueTableName] = ? ";
            commandText += "WHERE  [ID] = ?;";

            using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
            {
              oleDbCommand.Transaction = oleDbTransaction;
              oleDbCommand.CommandType = CommandType.Text;
              oleDbCommand.Parameters.Add(new OdbcParameter("CorrelationName", OdbcType.VarChar, 80));
              oleDbCommand.Parameters.Add(new OdbcParameter("ManualValueTableName", OdbcType.VarChar, 80));
              oleDbCommand.Parameters.Add(new OdbcParameter("ID", OdbcType.Int));
              oleDbCommand.Parameters["CorrelationName"].Value = newCorrelationName;
              oleDbCommand.Parameters["ManualValueTableName"].Value = newManualValueTableName;
              oleDbCommand.Parameters["ID"].Value = manualValueTableConnection.ID;

              int nbrOfAffectedRows = oleDbCommand.ExecuteNonQuery();

              // Validate the number of affected rows; should equal 1
              if (1 != nbrOfAffectedRows)
              {
                string message = "Invalid number of modified manual value tables ({0} instead of 1) when renaming manual value table <'{1}', '{2}'>.";
                string exceptionMessage = string.Format(message, nbrOfAffectedRows, oldCorrelationName, oldManualValueTableName);

                throw new ApplicationException(exceptionMessage);
              }
            }
          }

          oleDbTransaction.Commit();
        }
        catch (Exception exception)
        {
          try
          {
            oleDbTransaction.Rollback();
          }
          catch (OdbcException oleDbException)
          {
            string message = "Failed to remove CorrelationJetStore for manual value table <'{0}', '{1}'>. Even the rollback failed with the message '{2}'.";
            string eMessage = string.Format(message, oldCorrelationName, oldManualValueTableName, oleDbException.Message);

            throw new ApplicationException(eMessage, exception);
          }

          string message2 = "Failed to remove CorrelationJetStore for manual value table <'{0}', '{1}'>.";
          string eMessage2 = string.Format(message2, oldCorrelationName, oldManualValueTableName);

          throw new ApplicationException(eMessage2, exception);
        }
      }
    }

    /// <summary>
    /// Remove tehe update store that contains the identity provider values.
    /// </summary>
    /// <param name="correlationName">The unique of the name of the correlation store (correlationName).</param>
    /// <param name="manualValueTableName">The name of the manual value table (manualValueTableName).</param>
    public override void RemoveManualValueTable(string correlationName, string manualValueTableName)
    {
      if (null == correlationName) { throw new ArgumentNullException("correlationName", "You must provide a correlation name!"); }
      if (null == manualValueTableName) { throw new ArgumentNullException("manualValueTableName", "You must provide a name for the manual value table!"); }

      using (OdbcConnection oleDbConnection = Initialize())
      {
        OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

        try
        {
          // An unknown table is ignored and the transaction commits unchanged.
          ManualValueTableConnection manualValueTableConnection = GetManualValueTable(oleDbConnection, oleDbTransaction, correlationName, manualValueTableName, null);

          if (manualValueTableConnection != null)
          {
            string tableName = manualValueTableConnection.TableName;

            string commandText = "DROP TABLE " + tableName + ";";
            using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
            {
              oleDbCommand.Transaction = oleDbTransaction;
              oleDbCommand.CommandType = CommandType.Text;

              // As in Remove, the table and its config row are dropped together or not at all.
              oleDbCommand.ExecuteNonQuery();

              oleDbCommand.CommandText = "DELETE FROM ManualValueTableConfiguration WHERE [CorrelationName] = ? AND [ManualValueTableName] = ?;";
              oleDbCommand.Parameters.Add(new OdbcParameter("CorrelationName", OdbcType.VarChar, 80));
              oleDbCommand.Parameters.Add(new OdbcParameter("ManualValueTableName", OdbcType.VarChar, 80));
              oleDbCommand.Parameters["CorrelationName"].Value = correlationName;
              oleDbCommand.Parameters["ManualValueTableName"].Value = manualValueTableName;

              oleDbCommand.ExecuteNonQuery();
            }
          }

          oleDbTransaction.Commit();
        }
        catch (Exception exception)
        {
          try
          {
            oleDbTransaction.Rollback();
          }
          catch (OdbcException oleDbException)
          {
            throw new ApplicationException(
              "Failed to remove CorrelationJetStore for manual value table  (" + manualValueTableName + "). Even the rollback failed with the message " +
              oleDbException.Message + ".", exception);
          }
          throw new ApplicationException(
            "Failed to remove CorrelationJetStore for manual value table  (" + manualValueTableName + ").", exception);
        }
      }
    }

    #endregion

    #region IManualValueTableCollection

    /// <summary>
    /// Add an identity entry to this store.
    /// </summary>
    /// <param name="connection">An initialized ICorrelationStoreConnection.</param>
    /// <param name="key">The properly typed value to be stored.</param>
    /// <param name="description">Description to afix the store value with.</param>
    public override void AddManualValueTable(ICorrelationStoreConnection connection, object key, string description)
    {
      ManualValueTableConnection manualValueTableConnection = connection as ManualValueTableConnection;
      if (null == manualValueTableConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string tableName = manualValueTableConnection.TableName;

      // Create the command for the Add method
      string commandText = "INSERT INTO " + tableName + " ([Value], [Description], [DateCreated]) VALUES (?, ?, ?);";
      using (OdbcConnection oleDbConnection = OpenConnection())
      {
        using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
        {
          oleDbCommand.CommandType = CommandType.Text;
          oleDbCommand.Parameters.Add(new OdbcParameter("Value", OdbcType.VarChar, 255));
          oleDbCommand.Parameters.Add(new OdbcParameter("Description", OdbcType.VarChar, 255));
          oleDbCommand.Parameters.Add(new OdbcParameter("DateCreated", OdbcType.DateTime));
          oleDbCommand.Parameters["Value"].Value = ConvertToDatabaseValue(key);
          // The description goes through the same string conversion; null is stored as NULL.
          oleDbCommand.Parameters["Description"].Value = ConvertToDatabaseValue(description);
          oleDbCommand.Parameters["DateCreated"].Value = DateTime.Now;

          // Execute statement
          oleDbCommand.ExecuteNonQuery();
        }
      }
    }

    /// <summary>
    /// Deletes an identity entry from this store.
    /// </summary>
    /// <param name="connection">An initialized ICorrelationStoreConnection.</param>
    /// <param name="key">The properly typed value to be deleted from the store.</param>
    public override void DeleteManualValueTable(ICorrelationStoreConnection connection, object key)
    {
      ManualValueTableConnection manualValueTableConnection = connection as ManualValueTableConnection;
      if (null == manualValueTableConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string tablename = manualValueTableConnection.TableName;

      // Create the command for the Delete method
      string commandText = "DELETE FROM " + tablename + " WHERE [Value] = ?;";

      using (OdbcConnection oleDbConnection = OpenConnection())
      {
        using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
        {
          oleDbCommand.CommandType = CommandType.Text;
          oleDbCommand.Parameters.Add(new OdbcParameter("Value", OdbcType.VarChar, 255));
          oleDbCommand.Parameters["Value"].Value = ConvertToDatabaseValue(key);

          // Execute the command
          int nbrOfAffectedRows = oleDbCommand.ExecuteNonQuery();
          // A missing key throws ArgumentException, unlike the correlation Delete, which throws
          // CorrelationException.
          if (nbrOfAffectedRows == 0)
          {
            throw new ArgumentException("Identity value (" + key + ") not found.");
          }
        }
      }
    }

    /// <summary>
    /// Check to see if an identity entry exist is this store.
    /// </summary>
    /// <param name="connection">An initialized ICorrelationStoreConnection.</param>
    /// <param name="key">The properly typed value to check for in the store.</param>
    /// <returns>Returns 'true' if the value exist in the store.</returns>
    public override bool ExistManualValueTable(ICorrelationStoreConnection connection, object key)
    {
      ManualValueTableConnection manualValueTableConnection = connection as ManualValueTableConnection;
      if (null == manualValueTableConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string tableName = manualValueTableConnection.TableName;

      string commandText = "SELECT [Description] FROM " + tableName + " WHERE [Value] = ?;";

      Type type = manualValueTableConnection.ValueType;

      object returnValue;
      using (OdbcConnection oleDbConnection = OpenConnection())
      {
        using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
        {
          oleDbCommand.CommandType = CommandType.Text;
          oleDbCommand.Parameters.Add(new OdbcParameter("Value", OdbcType.VarChar, 255));

          // Substitute the command parameters with the real values
          oleDbCommand.Parameters["Value"].Value = ConvertToDatabaseValue(key);

          // Execute the command
          returnValue = oleDbCommand.ExecuteScalar();
        }
      }

      return (returnValue != null);
    }

    /// <summary>
    /// Gets an entry from the identity table.
    /// </summary>
    /// <param name="connection">An initialized ICorrelationStoreConnection.</param>
    /// <param name="key">The value to be found.</param>
    /// <returns>Returns the Description of the found instance (local source).</returns>
    public override string GetManualValueTable(ICorrelationStoreConnection connection, object key)
    {
      ManualValueTableConnection manualValueTableConnection = connection as ManualValueTableConnection;
      if (null == manualValueTableConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string tableName = manualValueTableConnection.TableName;

      string commandText = "SELECT [Description] FROM " + tableName + " WHERE [Value] = ?;";

      object returnValue;
      using (OdbcConnection oleDbConnection = OpenConnection())
      {
        using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
        {
          oleDbCommand.CommandType = CommandType.Text;
          oleDbCommand.Parameters.Add(new OdbcParameter("Value", OdbcType.VarChar, 255));
          oleDbCommand.Parameters["Value"].Value = ConvertToDatabaseValue(key);

          // Execute command
          returnValue = oleDbCommand.ExecuteScalar();

          // A missing key throws, whereas the correlation Get returns null.
          if (returnValue == null)
            throw new ArgumentException("Identity value (" + key + ") not found.");
        }
      }

      // A key that exists with a NULL description gives DBNull, which converts to null.
      string retVal = (string)ConvertFromDatabaseValue(returnValue, typeof(string), null);

      return retVal;
    }

    /// <summary>
    /// Count the number of entries in the manual value table.
    /// </summary>
    /// <param name="connection">An initialized ICorrelationStoreConnection.</param>
    /// <returns>Returns the number of entries in the store.</returns>
    public override int ManualValueTableCount(ICorrelationStoreConnection connection)
    {
      ManualValueTableConnection manualValueTableConnection = connection as ManualValueTableConnection;
      if (null == manualValueTableConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string tableName = manualValueTableConnection.TableName;

      string commandText = "SELECT COUNT(*) FROM " + tableName + ";";

      Type type = manualValueTableConnection.ValueType;

      object returnValue;
      using (OdbcConnection oleDbConnection = OpenConnection())
      {
        using (OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection))
        {
          oleDbCommand.CommandType = CommandType.Text;

          // Execute command
          returnValue = oleDbCommand.ExecuteScalar();
        }
      }

      // The driver may return COUNT(*) as a 64-bit integer, so it is converted.
      int retVal = Convert.ToInt32(returnValue);

      return retVal;
    }

    /// <summary>
    /// Gets an iterator that will provide all identities in the ManualValueTable.
    /// </summary>
    /// <param name="connection">An initialized ICorrelationStoreConnection.</param>
    /// <returns>Returns an IteratorYBaseIdentity containing all identities in the ManualValueTable.</returns>
    public override IteratorBaseIdentity ManualValueTableIterator(ICorrelationStoreConnection connection)
    {
      ManualValueTableConnection manualValueTableConnection = connection as ManualValueTableConnection;
      if (null == manualValueTableConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string tableName = manualValueTableConnection.TableName;

      string commandText = "SELECT [Value], [Description] FROM " + tableName + " ORDER BY [Value];";
      OdbcCommand oleDbCommand = new OdbcCommand(commandText);

      ManualValueTableJetIterator manualValueTableIterator = new ManualValueTableJetIterator(connectionString, manualValueTableConnection, oleDbCommand);

      return manualValueTableIterator;
    }

    /// <summary>
    /// Gets an iterator that will provide all identities starting from startKey up until "maxNumberOfIdentities" entries are read from the ManualValueTable.
    /// </summary>
    /// <param name="connection">An initialized ICorrelationStoreConnection.</param>
    /// <param name="startKey">The key to start the search from/the first entry to retrieve.</param>
    /// <param name="maxNumberOfIdentities">The maximum number of values to retrieved.</param>
    /// <returns>Returns an IteratorYBaseIdentity containing a range of entries from the ManualValueTable.</returns>
    public override IteratorBaseIdentity ManualValueTableIterator(ICorrelationStoreConnection connection, object startKey, int maxNumberOfIdentities)
    {
      ManualValueTableConnection manualValueTableConnection = connection as ManualValueTableConnection;
      if (null == manualValueTableConnection) { throw new ArgumentNullException("connection", "Connection null or invalid"); }

      string tableName = manualValueTableConnection.TableName;

      // LIMIT takes maxNumberOfIdentities as given; the value is not range-checked here.
      string commandText = "SELECT [Value], [Description] ";
      commandText += "FROM " + tableName + " ";
      // Paging is by "> startKey" over text ordered by Value. Keys are compared as strings, so
      // "10" sorts before "9".
      if (startKey != null)
        commandText += "WHERE [Value] > ? ";
      commandText += "ORDER BY [Value] LIMIT " + maxNumberOfIdentities + ";";

      OdbcCommand oleDbCommand = new OdbcCommand(commandText);

      if (startKey != null)
      {
        // Insert parameter
        oleDbCommand.Parameters.Add(new OdbcParameter("Value", OdbcType.VarChar, 255));
        // The start key is converted like stored keys so both compare as invariant text.
        oleDbCommand.Parameters["Value"].Value = ConvertToDatabaseValue(startKey);
      }

      ManualValueTableJetIterator manualValueTableIterator = new ManualValueTableJetIterator(connectionString, manualValueTableConnection, oleDbCommand);

      return manualValueTableIterator;
    }

    #endregion

    #region CorrelationStore utilities

	/// <summary>
	/// Returns a data table containing the correlation data for the correlation.
	/// </summary>
	/// <param name="correlationName">The correlation name.</param>
    DataTable ICorrelationStoreDataProvider.GetCorrelationData(string correlationName)
    {
      using (OdbcConnection oleDbConnection = Initialize())
      {
        OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

        try
        {
          string tableName = GetCorrelationTableName(oleDbConnection, oleDbTransaction, correlationName);

          // An unknown correlation yields an empty table with no columns rather than an error.
          if (string.IsNullOrEmpty(tableName))
          {
            return new DataTable();
          }

          string commandText = "SELECT * FROM " + tableName + ";";

          OdbcDataAdapter oleDbDataAdapter = new OdbcDataAdapter(commandText, oleDbConnection);
          // The adapter's command must join the open transaction, or Jet refuses it on this
          // connection.
          oleDbDataAdapter.SelectCommand.Transaction = oleDbTransaction;

          DataTable dataTable = new DataTable();
          oleDbDataAdapter.Fill(dataTable);

          oleDbTransaction.Commit();

          return dataTable;
        }
        catch (Exception exception)
        {
          try
          {
            oleDbTransaction.Rollback();
          }
          catch (OdbcException oleDbException)
          {
            throw new ApplicationException("GetCorrelationData for '" + correlationName + "' failed. Even the rollback failed with the message " +
                                           oleDbException.Message + ".", exception);
          }
          throw new ApplicationException("GetCorrelationData for '" + correlationName + "' failed", exception);
        }
      }
    }

    /// <summary>
    /// Writes a whole correlation from a DataTable, creating the correlation by name first if it
    /// does not exist yet.
    /// </summary>
    void ICorrelationStoreDataProvider.SetCorrelationData(string correlationName, DataTable correlationDataTable,
      string sourceType, string sourceIdentityProviderName, string targetType, string targetIdentityProviderName, bool bidirectional)
    {
      using (OdbcConnection oleDbConnection = Initialize())
      {
        OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

        try
        {
          // Try to get the correlation table name
          string tableName = GetCorrelationTableName(oleDbConnection, oleDbTransaction, correlationName);

          // If we could not get he table name, i.e. the table does not exists - create it
          if (string.IsNullOrEmpty(tableName))
          {
            int correlationId;
            DoCreateCorrelation(oleDbConnection, oleDbTransaction, correlationName, sourceType, sourceIdentityProviderName, targetType,targetIdentityProviderName, bidirectional, out correlationId, out tableName);
          }

          // Now the table containing the correlation data exists in the correlation store
          
          // Lets first clean/empty the table
          string commandText = "DELETE FROM " + tableName + ";";

          OdbcCommand oleDbCommand = new OdbcCommand(commandText, oleDbConnection);
          oleDbCommand.Transaction = oleDbTransaction;
          oleDbCommand.CommandType = CommandType.Text;

          oleDbCommand.ExecuteNonQuery();

          // To be able to write the correlation to the correlation store we create a data table
          // ready to hold rows containing correlations
          DataTable dataTableCorrelation = new DataTable();
          commandText = "SELECT * FROM " + tableName + ";";
          OdbcDataAdapter oleDbDataAdapter = new OdbcDataAdapter(commandText, oleDbConnection);
          oleDbDataAdapter.SelectCommand.Transaction = oleDbTransaction;
          // The builder generates the INSERT used by Update. It reads the table's columns, so the
          // SELECT must return all columns.
          OdbcCommandBuilder oleDbCommandBuilder = new OdbcCommandBuilder(oleDbDataAdapter);

          // Filled after the delete, this gives an empty table that carries the schema for the new
          // rows.
          oleDbDataAdapter.Fill(dataTableCorrelation);

          // Now copy the correlations to the store
          foreach (DataRow rowFrom in correlationDataTable.Rows)
          {
            // Create a new row to the TO-dataTable
            DataRow rowTo = dataTableCorrelation.NewRow();

            // Set the table rows items/data to the row containing correclation data 
            rowTo.ItemArray = rowFrom.ItemArray;

            // and insert the row ro the table
            dataTableCorrelation.Rows.Add(rowTo);
          }

          // Commit the changes to the correlation data store
          oleDbDataAdapter.Update(dataTableCorrelation);

          oleDbTransaction.Commit();
        }
        catch (Exception exception)
        {
          try
          {
            oleDbTransaction.Rollback();
          }
          catch (OdbcException oleDbException)
          {
            throw new ApplicationException("SetCorrelationData for '" + correlationName + "' failed. Even the rollback failed with the message " +
                                           oleDbException.Message + ".", exception);
          }
          throw new ApplicationException("SetCorrelationData for '" + correlationName + "' failed", exception);
        }
      }
    }

    #endregion

    #region Public Function

    /// <summary>
    /// Dispose of the instance of the CorrelationJetStore.
    /// </summary>
    public override void Dispose()
    {

    }

    #endregion

    #region IConfiguration Members

    /// <summary>
    /// The store's location settings, edited on CorrelationJetStoreConfigPage.
    /// </summary>
    public object GetConfiguration()
    {
      return correlationJetStoreConfig;
    }

    public bool ValidateConfiguration(object configuration)
    {
      return configuration is CorrelationJetStoreConfig;
    }

    /// <summary>
    /// Takes the new location and makes sure the database there is ready.
    /// </summary>
    public void ApplyConfiguration(object configuration)
    {
      correlationJetStoreConfig = (CorrelationJetStoreConfig)configuration;
      using (Initialize()) {};
    }

    public PropertyPageDescription[] GetPropertyPageDescriptions()
    {
      return new PropertyPageDescription[] { new PropertyPageDescription(LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("CorrelationJetStore.PropertyPageTitle"), typeof(Configuration.CorrelationJetStoreConfigPage)) };
    }

    #endregion

    #region Private Functions

    /// <summary>
    /// Initializes the CorrelationJetStore instance and makes sure that the Jet database is readily accessible
    /// at the specified location. If not, it will be created.
    /// </summary>
    private OdbcConnection Initialize()
    {
      // Create Pathfilename to the mdb file
      string pathDataAccessFilename = Path.Combine(correlationJetStoreConfig.Path, correlationJetStoreConfig.FileName);

      // Create the connection string
      connectionString = "DRIVER=SQLite3;Database=" + pathDataAccessFilename + ";Timeout=10000";

      // Create the database if not existing
      CreateDatabaseFile(pathDataAccessFilename);

      // OpenConnection reads the connectionString field, so Initialize must run at least once
      // before it. The constructor guarantees this, and every later Initialize call sets the field
      // again to the same value.
      OdbcConnection oleDbConnection = OpenConnection();

      // Create erquired tables
      CreateCorrelationConfiguration(oleDbConnection);
      // Both configuration tables are checked on every Initialize, each in its own transaction,
      // before the connection is handed back.
      CreateManualValueTableConfiguration(oleDbConnection);

      return oleDbConnection;
    }

    /// <summary>
    /// Creates a new connection to the access database.
    /// </summary>
    private OdbcConnection OpenConnection()
    {
      OdbcConnection oleDbConnection = new OdbcConnection(connectionString);
      oleDbConnection.Open();

      return oleDbConnection;
    }

    /// <summary>
    /// If the .mdb database file does not exist, the template .mdb file embedded in this assembly
    /// will be used to create the application .mdb file.
    /// </summary>
    /// <param name="pathFileName">The fully qualitfied filename for the .mdb file.</param>
    private void CreateDatabaseFile(string pathFileName)
    {
      // An existing file is never replaced, so earlier data survives restarts.
      FileInfo fileInfo = new FileInfo(pathFileName);

      if (!fileInfo.Exists)
      {
        // Read binary data from the differents compontents in this assembly
        Assembly assembly = Assembly.GetExecutingAssembly();
        using (Stream stream = assembly.GetManifestResourceStream("LANSANIA.Server.Extension.CorrelationStore.Jet.Resource.Correlation.mdb"))
        {
          // read the byte aray into a stream that will be written to the data access file
          if (stream != null)
          {
            // The whole template is read into memory in one buffer sized from the resource length.
            byte[] buffer = new byte[stream.Length];
            BinaryReader binaryReader = new BinaryReader(stream);
            binaryReader.Read(buffer, 0, buffer.Length);

            // CreateNew throws if the file was created between the Exists check and this line,
            // rather than overwriting it.
            using (FileStream outFileStream = new FileStream(pathFileName, FileMode.CreateNew))
            {
              using (BinaryWriter binaryWriter = new BinaryWriter(outFileStream))
              {
                binaryWriter.Write(buffer, 0, buffer.Length);
                binaryWriter.Flush();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates the necessary structures within the data access file to be able to create "Correlation" tables at runtime.
    /// </summary>
    private void CreateCorrelationConfiguration(OdbcConnection oleDbConnection)
    {
      OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

      using (OdbcCommand oleDbCommand = oleDbConnection.CreateCommand())
      {
        oleDbCommand.Transaction = oleDbTransaction;

        string commandText;

        try
        {
          // Check if the ID table exists
          commandText = "SELECT ID FROM CorrelationConfiguration LIMIT 1;";
          oleDbCommand.CommandText = commandText;
          oleDbCommand.CommandType = CommandType.Text;
          // The probe succeeds only if the configuration table exists. Any failure here, not only
          // a missing table, leads to an attempt to create it; if the table does exist, that
          // CREATE fails and the error surfaces from the inner catch.
          oleDbCommand.ExecuteNonQuery();

          oleDbTransaction.Commit();
        }
        catch
        {
          try
          {
            // Runs on the same transaction as the probe. The probe did not commit, so the creation
            // and both indexes are committed or rolled back together.
            commandText = "CREATE TABLE [CorrelationConfiguration] ";
            // The COUNTER ID is the AutoNumber whose values become the "Correlation" table
            // suffixes.
            commandText += "([ID]\t\t\t\t  INTEGER PRIMARY KEY, ";
            commandText += " [CorrelationName]    text (80) NOT NULL, ";
            commandText += " [SourceType]         text (255) NOT NULL, ";
            commandText += " [SourceApplication]  text (80), ";
            commandText += " [SourceIdentity]     text (80), ";
            commandText += " [TargetType]         text (255) NOT NULL, ";
            commandText += " [TargetApplication]  text (80), ";
            commandText += " [TargetIdentity]     text (80), ";
            commandText += " [Bidirectional]      bit, ";
            commandText += " [DateCreated]        datetime NOT NULL);";

            oleDbCommand.CommandText = commandText;
            oleDbCommand.CommandType = CommandType.Text;
            oleDbCommand.ExecuteNonQuery();

            commandText = "CREATE UNIQUE INDEX PK_ID ON [CorrelationConfiguration] ";
            commandText += "([ID]);";

            oleDbCommand.CommandText = commandText;
            oleDbCommand.CommandType = CommandType.Text;
            oleDbCommand.ExecuteNonQuery();

            // The unique index makes the correlation name the lookup key. Because of it,
            // GetCorrelation and GetCorrelationTableName can read a single row, and a second
            // insert with the same name fails inside DoCreateCorrelation.
            commandText = "CREATE UNIQUE INDEX IDX_CorrelationName ON [CorrelationConfiguration] ";
            commandText += "([CorrelationName])";

            oleDbCommand.CommandText = commandText;
            oleDbCommand.CommandType = CommandType.Text;
            oleDbCommand.ExecuteNonQuery();

            oleDbTransaction.Commit();
          }
          catch (Exception exception)
          {
            try
            {
              oleDbTransaction.Rollback();
            }
            catch (OdbcException oleDbException)
            {
              throw new ApplicationException(
                "Failed to initialize instance of CorrelationJetStore for Connection (" + connectionString + "). Even the rollback failed with the message " +
                oleDbException.Message + ".", exception);
            }
            throw new ApplicationException(
              "Failed to initialise instance of CorrelationJetStore for Connection (" + connectionString + ").", exception);
          }
        }
      }
    }

    /// <summary>
    /// Get a persisted correlation specified by the correlation name.
    /// </summary>
    /// <param name="oleDbConnection">The database connection to use.</param>
    /// <param name="oleDbTransaction">The database transaction to use.</param>
    /// <param name="correlationName">The correlation name to lookup.</param>
    private CorrelationConnection GetCorrelation(OdbcConnection oleDbConnection, OdbcTransaction oleDbTransaction, string correlationName)
    {
      using (OdbcCommand oleDbCommand = oleDbConnection.CreateCommand())
      {
        oleDbCommand.Transaction = oleDbTransaction;

        // Look up the specified correlation in the correlation table.
        string commandText = "SELECT [ID],";
        commandText += "       [SourceType], ";
        commandText += "       [SourceApplication], ";
        commandText += "       [SourceIdentity], ";
        commandText += "       [TargetType], ";
        commandText += "       [TargetApplication], ";
        commandText += "       [TargetIdentity], ";
        commandText += "       [Bidirectional] ";
        commandText += "FROM  [CorrelationConfiguration] ";
        commandText += "WHERE [CorrelationName] = ?;";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        oleDbCommand.Parameters.Add(new OdbcParameter("CorrelationName", OdbcType.VarChar, 80));
        // Null is sent as DBNull, which matches no row, so the method returns null.
        oleDbCommand.Parameters["CorrelationName"].Value = (correlationName != null) ? (object)correlationName : DBNull.Value;

        // Execute the SQL statement and retrieve the data
        using (OdbcDataReader oleDbDataReader = oleDbCommand.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.SingleRow))
        {
          // We expact at most a single row from the query
          if (oleDbDataReader.Read())
          {
            // Extract the data
            int id = oleDbDataReader.GetInt32(0);
            // The same derivation as in DoCreateCorrelation: the data table is found only through
            // the config ID, never stored by name.
            string tableName = "Correlation" + Convert.ToString(id, CultureInfo.InvariantCulture);
            // GetString expects non-null text; SourceType and TargetType are declared NOT NULL.
            Type sourceType = GetType(oleDbDataReader.GetString(1));
            string sourceApplication = oleDbDataReader.IsDBNull(2) ? null : oleDbDataReader.GetString(2);
            string sourceIdentity = oleDbDataReader.IsDBNull(3) ? null : oleDbDataReader.GetString(3);
            IIdentityProvider sourceIdentityProvider = GetIdentityProvider(sourceApplication, sourceIdentity);
            Type targetType = GetType((oleDbDataReader.GetString(4)));
            string targetApplication = oleDbDataReader.IsDBNull(5) ? null : oleDbDataReader.GetString(5);
            string targetIdentity = oleDbDataReader.IsDBNull(6) ? null : oleDbDataReader.GetString(6);
            IIdentityProvider targetIdentityProvider = GetIdentityProvider(targetApplication, targetIdentity);
            // GetBoolean requires a value. Every row written by DoCreateCorrelation sets
            // Bidirectional, so the column is never null for those rows.
            bool bidirectional = oleDbDataReader.GetBoolean(7);

            CorrelationConnection correlationConnection = new CorrelationConnection(correlationName,
                                                                                    sourceType, sourceIdentityProvider,
                                                                                    targetType, targetIdentityProvider,
                                                                                    bidirectional,
                                                                                    id, tableName);

            return correlationConnection;
          }
        }
      }

      // No row found
      return null;
    }


    /// <summary>
    /// Get the table name of a persisted correlation specified by the correlation name.
    /// </summary>
    /// <param name="oleDbConnection">The database connection to use.</param>
    /// <param name="oleDbTransaction">The database transaction to use.</param>
    /// <param name="correlationName">The correlation name to lookup.</param>
    private string GetCorrelationTableName(OdbcConnection oleDbConnection, OdbcTransaction oleDbTransaction, string correlationName)
    {
      using (OdbcCommand oleDbCommand = oleDbConnection.CreateCommand())
      {
        oleDbCommand.Transaction = oleDbTransaction;

        // Look up the specified correlation in the correlation table.
        string commandText = "SELECT [ID]";
        commandText += "FROM   [CorrelationConfiguration] ";
        commandText += "WHERE  [CorrelationName] = ?;";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        oleDbCommand.Parameters.Add(new OdbcParameter("CorrelationName", OdbcType.VarChar, 80));
        oleDbCommand.Parameters["CorrelationName"].Value = (correlationName != null) ? (object)correlationName : DBNull.Value;

        // Execute the SQL statement and retrieve the data
        using (OdbcDataReader oleDbDataReader = oleDbCommand.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.SingleRow))
        {
          // Stays null when no row matches, which callers treat as "not found".
          string tableName = null;

          // We expact at most a single row from the query
          if (oleDbDataReader.Read())
          {
            // Extract the data
            int id = oleDbDataReader.GetInt32(0);

            // Create the correlation table name
            tableName = "Correlation" + Convert.ToString(id, CultureInfo.InvariantCulture);
          }
          return tableName;
        }
      }
    }

    /// <summary>
    /// Create a new correlation that will be persisted in the database.
    /// </summary>
    /// <param name="oleDbConnection">The database connection to use.</param>
    /// <param name="oleDbTransaction">The database transaction to use.</param>
    /// <param name="correlationName">The correlation name of the correlation.</param>
    /// <param name="sourceType">The .Net type used for the source values in the correlation.</param>
    /// <param name="sourceIdentityProvider">The identity provider of the source values.</param>
    /// <param name="targetType">The .Net type used for the target values in the correlation.</param>
    /// <param name="targetIdentityProvider">The identity provider of the target values.</param>
    /// <param name="bidirectional">Indicates if the correlation should be "bidirectional"/reverse lookup([Target]=>[Source]).</param>
    private CorrelationConnection CreateCorrelation(OdbcConnection oleDbConnection, OdbcTransaction oleDbTransaction, string correlationName,
                                                    Type sourceType, IIdentityProvider sourceIdentityProvider,
                                                    Type targetType, IIdentityProvider targetIdentityProvider,
                                                    bool bidirectional)
    {
      // Throws NullReferenceException when sourceType is null. Initialize turns that into an
      // ApplicationException and rolls back.
      string sourceTypeName = sourceType.AssemblyQualifiedName;
      // The provider is reduced to its name string so the same DoCreateCorrelation path serves
      // both this method and SetCorrelationData, which receives names only.
      string sourceIdentityProviderName = sourceIdentityProvider == null ? null : sourceIdentityProvider.IdentityProviderName.ToString();
      string targetTypeName = targetType.AssemblyQualifiedName;
      string targetIdentityProviderName = targetIdentityProvider == null ? null : targetIdentityProvider.IdentityProviderName.ToString();

      int outConfigId;
      string outTableName;
      DoCreateCorrelation(oleDbConnection, oleDbTransaction, correlationName,
                               sourceTypeName,
                               sourceIdentityProviderName,
                               targetTypeName,
                               targetIdentityProviderName,
                               bidirectional,
                               out outConfigId,
                               out outTableName);

      CorrelationConnection correlationConnection = new CorrelationConnection(correlationName,
                                                                              sourceType, sourceIdentityProvider,
                                                                              targetType, targetIdentityProvider,
                                                                              bidirectional,
                                                                              outConfigId, outTableName);

      return correlationConnection;
    }

    /// <summary>
    /// Inserts the config row, reads its AutoNumber, and creates the data table and its indexes,
    /// all on the caller's transaction.
    /// </summary>
    private void DoCreateCorrelation(OdbcConnection oleDbConnection, OdbcTransaction oleDbTransaction,
                                     string correlationName, string sourceType, string sourceIdentityProviderName,
                                     string targetType, string targetIdentityProviderName, bool bidirectional,
                                     out int outConfigID, out string outTableName)
    {
      // Run the SQl statement to create the object in the persistence
      using (OdbcCommand oleDbCommand = oleDbConnection.CreateCommand())
      {
        oleDbCommand.Transaction = oleDbTransaction;

        // Insert the correlation in the correlation table
        string commandText = "INSERT INTO [CorrelationConfiguration] ";
        commandText += "([CorrelationName], ";
        commandText += " [SourceType], ";
        commandText += " [SourceApplication], ";
        commandText += " [SourceIdentity], ";
        commandText += " [TargetType], ";
        commandText += " [TargetApplication], ";
        commandText += " [TargetIdentity], ";
        commandText += " [Bidirectional], ";
        commandText += " [DateCreated]) ";
        commandText += "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?);";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        oleDbCommand.Parameters.Add(new OdbcParameter("CorrelationName", OdbcType.VarChar, 80));
        oleDbCommand.Parameters.Add(new OdbcParameter("SourceType", OdbcType.VarChar, 255));
        oleDbCommand.Parameters.Add(new OdbcParameter("SourceApplication", OdbcType.VarChar, 80));
        oleDbCommand.Parameters.Add(new OdbcParameter("SourceIdentity", OdbcType.VarChar, 80));
        oleDbCommand.Parameters.Add(new OdbcParameter("TargetType", OdbcType.VarChar, 255));
        oleDbCommand.Parameters.Add(new OdbcParameter("TargetApplication", OdbcType.VarChar, 80));
        oleDbCommand.Parameters.Add(new OdbcParameter("TargetIdentity", OdbcType.VarChar, 80));
        oleDbCommand.Parameters.Add(new OdbcParameter("Bidirectional", OdbcType.Bit));
        oleDbCommand.Parameters.Add(new OdbcParameter("DateCreated", OdbcType.DateTime));

        oleDbCommand.Parameters["CorrelationName"].Value = correlationName;
        oleDbCommand.Parameters["SourceType"].Value = sourceType;
        // An empty or null provider name stores both columns as NULL, which is the case
        // GetIdentityProvider turns back into null.
        if (string.IsNullOrEmpty(sourceIdentityProviderName))
        {
          oleDbCommand.Parameters["SourceApplication"].Value = DBNull.Value;
          oleDbCommand.Parameters["SourceIdentity"].Value = DBNull.Value;
        }
        else
        {
          // The name is parsed into its application and identity parts, which are stored in
          // separate columns and joined again by GetIdentityProvider.
          oleDbCommand.Parameters["SourceApplication"].Value = IdentityProviderName.Parse(sourceIdentityProviderName).ApplicationName;
          oleDbCommand.Parameters["SourceIdentity"].Value = IdentityProviderName.Parse(sourceIdentityProviderName).IdentityName;
        }
        oleDbCommand.Parameters["TargetType"].Value = targetType;
        if (string.IsNullOrEmpty(targetIdentityProviderName))
        {
          oleDbCommand.Parameters["TargetApplication"].Value = DBNull.Value;
          oleDbCommand.Parameters["TargetIdentity"].Value = DBNull.Value;
        }
        else
        {
          oleDbCommand.Parameters["TargetApplication"].Value = IdentityProviderName.Parse(targetIdentityProviderName).ApplicationName;
          oleDbCommand.Parameters["TargetIdentity"].Value = IdentityProviderName.Parse(targetIdentityProviderName).IdentityName;
        }
        oleDbCommand.Parameters["Bidirectional"].Value = bidirectional;
        oleDbCommand.Parameters["DateCreated"].Value = DateTime.Now;

        // Execute the command
        oleDbCommand.ExecuteNonQuery();

        // Parameters are cleared because the SELECT that follows has no placeholders. Left in
        // place, the nine values would be sent with it.
        oleDbCommand.Parameters.Clear();

        // Get the auto incremented id of the new identity(table name)
        commandText = "SELECT last_insert_rowid() FROM [CorrelationConfiguration];";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        // last_insert_rowid() is read on the same connection and transaction right after the INSERT,
        // so it returns the ID just assigned, as a 64-bit integer that is converted. Every config row
        // derives its data table name from this value.
        int id = Convert.ToInt32(oleDbCommand.ExecuteScalar());

        // Create the actual source and target table appending id value to the table name;  [CorrelationXXXX]
        string tableName = "Correlation" + id.ToString(CultureInfo.InvariantCulture);
        commandText = "CREATE TABLE " + tableName + " ";
        commandText += "([Value1] text (255), ";
        commandText += " [Value2] text (255), ";
        commandText += " [DateCreated] date);";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        oleDbCommand.ExecuteNonQuery();

        // Create two unique indexes to the source and target table(s) to make the lookup possible
        commandText = "CREATE UNIQUE INDEX IDX_Value1_" + tableName + " ON " + tableName + " ([Value1]);";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        oleDbCommand.ExecuteNonQuery();

        // Only a bidirectional correlation gets a unique, non-null Value2. Without it an inverted
        // lookup could match several rows. This is why every inverted operation checks
        // Bidirectional first.
        if (bidirectional)
        {
          commandText = "CREATE UNIQUE INDEX IDX_Value2_" + tableName + " ON " + tableName + " ([Value2]);";
          oleDbCommand.CommandText = commandText;
          oleDbCommand.CommandType = CommandType.Text;
          oleDbCommand.ExecuteNonQuery();
        }

        // Create a 'compensation' unique index to make sure we are not duplicating the correlations
        commandText = "CREATE UNIQUE INDEX IDX_Correlation_" + tableName + " ON " + tableName + " ([Value1], [Value2]);";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        oleDbCommand.ExecuteNonQuery();

        // The out values are set only after every statement succeeds. On failure the caller's
        // transaction rolls back both the config row and the created table.
        outConfigID = id;
        outTableName = tableName;
      }
    }

    /// <summary>
    /// Creates the necessary structures within the data access file to be able to create "ManualValueTable" at runtime.
    /// </summary>
    private void CreateManualValueTableConfiguration(OdbcConnection oleDbConnection)
    {
      OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();

      using (OdbcCommand oleDbCommand = oleDbConnection.CreateCommand())
      {
        oleDbCommand.Transaction = oleDbTransaction;

        string commandText;

        try
        {
          // Check if the ID table exists
          commandText = "SELECT ID FROM ManualValueTableConfiguration LIMIT 1;";
          oleDbCommand.CommandText = commandText;
          oleDbCommand.CommandType = CommandType.Text;
          // As with CorrelationConfiguration, any failure of this probe leads to an attempt to
          // create the table.
          oleDbCommand.ExecuteNonQuery();

          oleDbTransaction.Commit();
        }
        catch
        {
          try
          {
            // If not, create the ID table
            commandText = "CREATE TABLE [ManualValueTableConfiguration] ";
            // ID is an AutoNumber, and its values become the suffixes of the ManualValueTable
            // names.
            commandText += "([ID]\t\t\t\t    INTEGER PRIMARY KEY, ";
            commandText += " [CorrelationName]      text (80) NOT NULL, ";
            commandText += " [ManualValueTableName] text (80) NOT NULL, ";
            commandText += " [ValueType]            text (255) NOT NULL, ";
            commandText += " [DateCreated]          datetime NOT NULL);";
            oleDbCommand.CommandText = commandText;
            oleDbCommand.CommandType = CommandType.Text;
            oleDbCommand.ExecuteNonQuery();

            // Create unique index on ID
            commandText = "CREATE UNIQUE INDEX PK_ManualValueTableConfiguration ON [ManualValueTableConfiguration] ";
            commandText += "([ID]);";
            oleDbCommand.CommandText = commandText;
            oleDbCommand.CommandType = CommandType.Text;
            oleDbCommand.ExecuteNonQuery();

            // Create unique index on CorrelationName, ManualValueTableName combo
            commandText = "CREATE UNIQUE INDEX IDX_Name ON [ManualValueTableConfiguration] ";
            commandText += "([CorrelationName], ";
            commandText += " [ManualValueTableName]);";
            oleDbCommand.CommandText = commandText;
            oleDbCommand.CommandType = CommandType.Text;
            oleDbCommand.ExecuteNonQuery();

            oleDbTransaction.Commit();
          }
          catch (Exception exception)
          {
            try
            {
              oleDbTransaction.Rollback();
            }
            catch (OdbcException oleDbException)
            {
              throw new ApplicationException(
                "Failed to initialize instance of CorrelationJetStore for Connection (" + connectionString + "). Even the rollback failed with the message " +
                oleDbException.Message + ".", exception);
            }
            throw new ApplicationException(
              "Failed to initialise instance of CorrelationJetStore for Connection (" + connectionString + ").", exception);
          }
        }
      }
    }

    /// <summary>
    /// Get a persisted manual value table specified by the correlation and manual value table name.
    /// </summary>
    /// <param name="oleDbConnection">The database connection to use.</param>
    /// <param name="oleDbTransaction">The database transaction to use.</param>
    /// <param name="correlationName">The correlation name to lookup.</param>
    /// <param name="manualValueTableName">The manual value table name to lookup.</param>
    /// <param name="identityProvider">The identity provider of the values.</param>
    private ManualValueTableConnection GetManualValueTable(OdbcConnection oleDbConnection, OdbcTransaction oleDbTransaction, string correlationName, string manualValueTableName, IIdentityProvider identityProvider)
    {
      using (OdbcCommand oleDbCommand = oleDbConnection.CreateCommand())
      {
        oleDbCommand.Transaction = oleDbTransaction;

        // Look up the specified correlation in the manual value table table.
        string commandText = "SELECT [ID],";
        commandText += "       [ValueType] ";
        commandText += "FROM  [ManualValueTableConfiguration] ";
        commandText += "WHERE [CorrelationName] = ? ";
        commandText += "AND [ManualValueTableName] = ?;";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        oleDbCommand.Parameters.Add(new OdbcParameter("CorrelationName", OdbcType.VarChar, 80));
        oleDbCommand.Parameters.Add(new OdbcParameter("ManualValueTableName", OdbcType.VarChar, 80));
        // A null name is sent as DBNull and matches no row.
        oleDbCommand.Parameters["CorrelationName"].Value = (correlationName != null) ? (object)correlationName : DBNull.Value;
        oleDbCommand.Parameters["ManualValueTableName"].Value = (manualValueTableName != null) ? (object)manualValueTableName : DBNull.Value;

        // Execute the SQL statement and retireve the data
        using (OdbcDataReader oleDbDataReader = oleDbCommand.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.SingleRow))
        {
          // We expact at most a single row from the query
          if (oleDbDataReader.Read())
          {
            // Extract the data
            int id = oleDbDataReader.GetInt32(0);
            string tableName = "ManualValueTable" + Convert.ToString(id, CultureInfo.InvariantCulture);
            // The type comes from the stored name and is null if that type can no longer be
            // loaded.
            Type valueType = GetType(oleDbDataReader.GetString(1));

            ManualValueTableConnection identityTable = new ManualValueTableConnection(correlationName, manualValueTableName, valueType,
                                                                                      identityProvider, id, tableName);

            return identityTable;
          }
        }
      }

      // No row found
      return null;
    }


    /// <summary>
    /// Create a new manual value table that will be persisted in the database.
    /// </summary>
    /// <param name="oleDbConnection">The database connection to use.</param>
    /// <param name="oleDbTransaction">The database transaction to use.</param>
    /// <param name="correlationName">The correlation name of the manual value table.</param>
    /// <param name="manualValueTableName">The manual value table name of the manual value table.</param>
    /// <param name="identityProvider">The identity provider of the values.</param>
    private ManualValueTableConnection CreateManualValueTable(OdbcConnection oleDbConnection, OdbcTransaction oleDbTransaction,
                                                              string correlationName, string manualValueTableName, IIdentityProvider identityProvider)
    {
      // Run the SQl statement to create the object in the persistence
      using (OdbcCommand oleDbCommand = oleDbConnection.CreateCommand())
      {
        oleDbCommand.Transaction = oleDbTransaction;

        // Insert the correlation name, manual value table name, type and current date to the manual value table table.
        string commandText = "INSERT INTO [ManualValueTableConfiguration] ";
        commandText += "([CorrelationName], ";
        commandText += " [ManualValueTableName], ";
        commandText += " [ValueType], ";
        commandText += " [DateCreated]) ";
        commandText += "VALUES (?, ?, ?, ?);";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        oleDbCommand.Parameters.Add(new OdbcParameter("CorrelationName", OdbcType.VarChar, 80));
        oleDbCommand.Parameters.Add(new OdbcParameter("ManualValueTableName", OdbcType.VarChar, 80));
        oleDbCommand.Parameters.Add(new OdbcParameter("ValueType", OdbcType.VarChar, 255));
        oleDbCommand.Parameters.Add(new OdbcParameter("DateCreated", OdbcType.DateTime));
        oleDbCommand.Parameters["CorrelationName"].Value = correlationName;
        oleDbCommand.Parameters["ManualValueTableName"].Value = manualValueTableName;
        // The value type is stored as an assembly-qualified name and turned back into a Type by
        // GetType when the table is read again.
        oleDbCommand.Parameters["ValueType"].Value = identityProvider.IdentityValueType.AssemblyQualifiedName;
        oleDbCommand.Parameters["DateCreated"].Value = DateTime.Now;

        // Execute the command
        oleDbCommand.ExecuteNonQuery();

        oleDbCommand.Parameters.Clear();

        // Get the auto incremented id of the new manual value table(table name)
        commandText = "SELECT last_insert_rowid() FROM [ManualValueTableConfiguration];";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        int id = Convert.ToInt32(oleDbCommand.ExecuteScalar());

        // Create the actual value table appending id value to the table name; [ManualValueTableXXXX]
        string tableName = "ManualValueTable" + Convert.ToString(id, CultureInfo.InvariantCulture);
        commandText = "CREATE TABLE " + tableName + " ";
        commandText += "([Value] text (255), ";
        commandText += " [Description] text (255), ";
        commandText += " [DateCreated] date);";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        oleDbCommand.ExecuteNonQuery();

        // Create unique index
        commandText = "CREATE UNIQUE INDEX IDX_Value_" + tableName + " ON " + tableName + " ([Value]);";
        oleDbCommand.CommandText = commandText;
        oleDbCommand.CommandType = CommandType.Text;
        oleDbCommand.ExecuteNonQuery();

        return new ManualValueTableConnection(correlationName, manualValueTableName, identityProvider.IdentityValueType,
                                              identityProvider, id, tableName);
      }
    }

    /// <summary>
    /// Turns any value into the invariant text form stored in the text(255) columns.
    /// </summary>
    private static object ConvertToDatabaseValue(object value)
    {
      // Null becomes DBNull, so a null search value compares with NULL and matches no row, and a
      // null insert is rejected by the DISALLOW NULL indexes.
      if (value == null)
        return DBNull.Value;

      // An exact Identity is reduced to its inner value before conversion, so the column holds
      // only the raw value, not the Identity wrapper. The test uses exact type equality, so a
      // derived type is not unwrapped.
      if (typeof(Identity).Equals(value.GetType()))
        value = ((Identity)value).Value;

      // All values are stored as invariant-culture text. For example, 1.5 becomes "1.5" and not
      // "1,5" under a comma-decimal culture, so stored values read back the same on any server
      // culture.
      return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The reverse of ConvertToDatabaseValue, producing the requested type or an Identity bound to
    /// the provider.
    /// </summary>
    internal static object ConvertFromDatabaseValue(object value, Type type, IIdentityProvider identityProvider)
    {
      // ExecuteScalar returns null when there is no row and DBNull when the column is empty. Both
      // map to null, so Get returns null for a missing correlation instead of throwing.
      if (value == null || DBNull.Value.Equals(value))
        return null;

      // An Identity column is converted to the provider's value type and wrapped again. This needs
      // a non-null identityProvider; a correlation stored without one cannot be read back as
      // Identity.
      if (typeof(Identity).Equals(type))
      {
        value = Convert.ChangeType(value, identityProvider.IdentityValueType, CultureInfo.InvariantCulture);

        return new Identity(identityProvider, value);
      }

      // The stored text is parsed with the invariant culture, mirroring ConvertToDatabaseValue, so
      // "1.5" converts back to 1.5 for a double type.
      return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }


    /// <summary>
    /// Resolves a stored type name, mapping any Identity name to the current Identity type.
    /// </summary>
    private static Type GetType(string typeName)
    {
      // An assembly-qualified name starts with the full type name, so this catches Identity
      // whatever assembly version was recorded. Other names go to Type.GetType, which returns null
      // when the type cannot be loaded.
      if (typeName.StartsWith(typeof(Identity).FullName))
        return typeof(Identity);

      return Type.GetType(typeName);
    }

    /// <summary>
    /// Rebuilds a provider from its two stored name parts and looks it up through the parent.
    /// </summary>
    private IIdentityProvider GetIdentityProvider(string applicationName, string identityName)
    {
      // A provider is resolved only when both halves were stored. Rows written with no provider
      // name have both columns NULL and yield null here.
      if (applicationName == null || identityName == null)
        return null;

      IdentityProviderName identityProviderName = new IdentityProviderName(applicationName, identityName);

      return Parent.GetIdentityProvider(identityProviderName);
    }

    #endregion

  }
}
