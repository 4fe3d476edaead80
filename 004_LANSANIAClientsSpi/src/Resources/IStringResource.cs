/*
 * Contract for text resources, fetched either plain or with formatting arguments.
 */
namespace LANSANIA.Clients.Spi.Resources {
    internal interface IStringResource {
        string GetResource(params object[] args);
        string GetResource();
    }
}
