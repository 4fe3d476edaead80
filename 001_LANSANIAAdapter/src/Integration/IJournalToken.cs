namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The position in a journal from which a journal method lists the changes.
	/// </summary>
	public interface IJournalToken
	{
		/// <summary>
		/// The token value, for example the time or sequence number of the last change read.
		/// </summary>
		object Value { get; }
	}
}
