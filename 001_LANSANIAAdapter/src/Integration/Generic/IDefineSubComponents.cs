/*
 * Lets a component report the sub-components it defines, as a SubComponentInfo array.
 */
namespace LANSANIA.Adapter.Integration.Generic
{
	public interface IDefineSubComponents
	{
		SubComponentInfo[] GetSubComponents();
	}
}
