/*
 * Internal contract for a resource that yields an untyped object.
 */
namespace LANSANIA.Adapter.Integration.Resources
{
	internal interface IObjectResource
	{
		object GetResource();
	}
}
