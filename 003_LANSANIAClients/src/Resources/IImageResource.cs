/*
 * Contract for providers that return an Image; ResourceFactory.CreateImageResource casts to it.
 */
namespace LANSANIA.Clients.Resources
{
	using System.Drawing;

	internal interface IImageResource
	{
		Image GetResource();	
	}
}
