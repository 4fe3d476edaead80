/*
 * Contract for resources that produce an Image from GetResource.
 */
using System.Drawing;

namespace LANSANIA.Clients.Spi.Resources {
    internal interface IImageResource {
        Image GetResource();
    }
}
