/*
 * Contract for providers that return an Icon, reached through ResourceFactory.CreateIconResource.
 */
namespace LANSANIA.Clients.Resources
{
    using System.Drawing;

	internal interface IIconResource
	{
		Icon GetResource();	
	}
}
