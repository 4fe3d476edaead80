/*
 * Internal contract for a resource that yields a System.Drawing Image.
 */
namespace LANSANIA.Adapter.Integration.Resources
{
	using System.Drawing;

	internal interface IImageResource
	{
		Image GetResource();
	}
}
