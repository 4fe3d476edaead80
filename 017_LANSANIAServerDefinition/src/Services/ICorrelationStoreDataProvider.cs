/*
 * Reads and writes the data of named correlations as DataTables; writes also take source and
 * target details and a bidirectional flag.
 */
using System.Data;

namespace LANSANIA.Server.Definition.Services
{
  public interface ICorrelationStoreDataProvider
  {
    DataTable GetCorrelationData( string correlationName );
    void SetCorrelationData( string correlationName, DataTable dataTable, string sourceType, string sourceIdentityProviderName, string targetType, string targetIdentityProviderName, bool bidirectional );
  }
}
