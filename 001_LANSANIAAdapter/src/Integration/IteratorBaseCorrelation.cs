namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all iterators over the value pairs of a correlation.
	/// </summary>
	public abstract class IteratorBaseCorrelation : IteratorBase
	{
		/// <summary>
		/// Just prevents from default public constructor usage.
		/// </summary>
		protected IteratorBaseCorrelation()
		{}

		/// <summary>
		/// The source value of the last read pair.
		/// </summary>
		public abstract object SourceCorrelatedValue
		{
			get;
		}

		/// <summary>
		/// The target value of the last read pair.
		/// </summary>
		public abstract object TargetCorrelatedValue
		{
			get;
		}
	}
}
