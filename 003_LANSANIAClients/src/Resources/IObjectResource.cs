/*
 * Contract for providers that return an untyped object, reached through
 * ResourceFactory.CreateObjectResource.
 */
namespace LANSANIA.Clients.Resources
{
	internal interface IObjectResource
	{
		object GetResource();	
	}
}
