/*
 * Lets a component list its dynamic methods and call one by name with untyped arguments.
 */
namespace LANSANIA.Adapter.Integration.Generic
{
	public interface IDynamicMethods
	{
		DynamicMethodInfo[] GetDynamicMethods();
		object ExecuteDynamicMethod(string name, params object[] parameters);
	}
}
