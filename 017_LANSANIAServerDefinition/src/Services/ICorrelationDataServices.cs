/*
 * Gets a named correlation's data provider and pulls a provider's data into another named
 * correlation.
 */
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.Server.Definition.Services
{
  public interface ICorrelationDataServices
  {
    ICorrelationDataProvider GetCorrelationDataProvider( string correlationName );
    void RetrieveCorrelationData( ICorrelationDataProvider sourceCorrelationDataProvider, string destinationCorrelationName );
  }
}
