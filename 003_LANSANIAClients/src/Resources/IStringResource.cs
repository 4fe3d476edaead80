/*
 * Contract for string providers: one overload takes format arguments and one takes none.
 */
namespace LANSANIA.Clients.Resources
{
	using System;

	internal interface IStringResource
	{
		String GetResource(params object[] args);	
		String GetResource();	
	}
}
