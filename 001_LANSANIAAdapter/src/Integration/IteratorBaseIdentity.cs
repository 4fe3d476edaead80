namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all iterators over the identities of an identity provider or a query.
	/// </summary>
	public abstract class IteratorBaseIdentity : IteratorBase
	{
		/// <summary>
		/// Just prevents from default public constructor usage.
		/// </summary>
		protected IteratorBaseIdentity()
		{}

		/// <summary>
		/// The description of the last read identity, as shown to the user.
		/// </summary>
		public abstract string Description
		{
			get;
		}
	}
}
