using System;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all iterators over the relations of an <see cref="IRelation"/>.
	/// </summary>
	public abstract class RelationIteratorBase : MarshalByRefObject, IDisposable
	{
		/// <summary>
		/// Reads the next relation.
		/// </summary>
		/// <returns>True if a relation was read, otherwise False.</returns>
		public abstract bool Read();

		/// <summary>
		/// The last read relation.
		/// </summary>
		public abstract RelationData RelationData
		{
			get;
		}

		/// <summary>
		/// Releases the resources of the iterator.
		/// </summary>
		public abstract void Dispose();
	}
}
