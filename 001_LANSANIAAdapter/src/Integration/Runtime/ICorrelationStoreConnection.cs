namespace LANSANIA.Adapter.Integration.Runtime
{
	/// <summary>
	/// The connection of a correlation to its correlation store; the store defines what it holds.
	/// </summary>
	public interface ICorrelationStoreConnection
	{
	}
}
