/*
 * Internal contract for a resource that yields a System.Drawing Icon.
 */
namespace LANSANIA.Adapter.Integration.Resources
{
	using System.Drawing;

	internal interface IIconResource
	{
		Icon GetResource();
	}
}
