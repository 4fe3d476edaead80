/*
 * Contract for resources that produce an Icon from GetResource.
 */
using System.Drawing;

namespace LANSANIA.Clients.Spi.Resources {
    internal interface IIconResource {
        Icon GetResource();
    }
}
