namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Whether a correlation matches by expression or by a table.
	/// </summary>
	public enum CorrelationType
	{
		ExpressionBased,
		TableBased
	}
}
