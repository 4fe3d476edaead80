/*
 * Contract for resources whose GetResource returns an untyped object.
 */
namespace LANSANIA.Clients.Spi.Resources {
    internal interface IObjectResource {
        object GetResource();
    }
}
