/*
 * Single-member contract telling whether a value is null; IAisValueType inherits it.
 */
namespace LANSANIA.Adapter.Data.Types
{
	public interface INullable
	{
		bool IsNull { get; }
	}
}
