/*
 * Internal string resource, read either plain or with an argument list.
 */
namespace LANSANIA.Adapter.Integration.Resources
{
	internal interface IStringResource
	{
		string GetResource();
		string GetResource(params object[] args);
	}
}
