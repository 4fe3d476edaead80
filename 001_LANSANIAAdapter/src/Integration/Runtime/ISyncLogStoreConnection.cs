namespace LANSANIA.Adapter.Integration.Runtime
{
	/// <summary>
	/// The connection of a synchronization log to its store; the store defines what it holds.
	/// </summary>
	public interface ISyncLogStoreConnection
	{
	}
}
