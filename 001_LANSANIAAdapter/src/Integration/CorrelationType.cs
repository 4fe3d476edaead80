namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Whether a correlation matches by expression or by a table.
	/// </summary>
	public enum CorrelationType
	{
		// 013 reads its display text under "CorrelationType." + ToString(); with the aliases in
		// this order Mono's ToString (a binary search) still gives ExpressionBased and TableBased.
		ExpressionDriven = ExpressionBased,
		ExpressionBased = 0,
		TableBased,
		TableDriven = TableBased,
	}
}
