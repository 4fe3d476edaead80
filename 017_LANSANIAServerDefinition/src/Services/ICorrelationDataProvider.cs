/*
 * Source of correlation data, handed over as one DataTable.
 */
using System.Data;

namespace LANSANIA.Server.Definition.Services
{
  public interface ICorrelationDataProvider
  {
    DataTable GetCorrelationData();
  }
}
