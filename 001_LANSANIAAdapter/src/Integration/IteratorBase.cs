using System;
using LANSANIA.Adapter.Integration.Runtime;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all iterator classes used by collaborations.
	/// </summary>
	public abstract class IteratorBase : MarshalByRefObject, IDisposable
	{
		/// <summary>
		/// Just prevents from default public constructor usage.
		/// </summary>
		protected IteratorBase()
		{}

		/// <summary>
		/// Gives the iterator an infinite remoting lifetime.
		/// </summary>
		/// <returns>Always null.</returns>
		public override object InitializeLifetimeService()
		{
			// Returning null gives the iterator an infinite lease. It stays alive until the
			// framework calls Dispose or the remoting proxy is disconnected.
			return null;
		}

		#region Methods that have to be implemented

		/// <summary>
		/// Reads the "next" composite entity.
		/// </summary>
		/// <remarks>
		/// You will have to pass over the <see cref="Identity"/> of that entity afterwards.
		/// </remarks>
		/// <returns>True if there are records in the iterator, otherwise False.</returns>
		public abstract bool Read();

		/// <summary>
		/// The identity of the last read composite entity.
		/// </summary>
		public abstract Identity Identity
		{
			// The value is meaningful only after Read has returned true. Its value before the
			// first Read, or after Read returns false, is left to the implementation.
			get;
		}

		/// <summary>
		/// You should implement this method to release all resources explicitly
		/// instead of leaving it to the garbage collector.
		/// </summary>
		/// <remarks>
		/// This is important because the method will be called by the data integration
		/// project framework explicitly to release the resources of this component instance
		/// quickly and not when he thinks that is time has come.
		/// </remarks>
		public abstract void Dispose();
		#endregion
	}
}
