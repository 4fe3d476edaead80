using System;
using System.Threading;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Executes the method in a native thread of the specified COM concurrency model.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited=false, AllowMultiple=false)]
	public class ExecutionApartmentStateAttribute : Attribute
	{
		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		/// <param name="apartmentState">The apartment state model to use for execution of the method.</param>
		public ExecutionApartmentStateAttribute(ApartmentState apartmentState)
		{
			// The apartment state is stored without validation, so ApartmentState.Unknown is
			// accepted as well.
			this.apartmentState = apartmentState;
		}

		private ApartmentState apartmentState;

		/// <summary>
		/// The apartment state model to use for execution of the method.
		/// </summary>
		/// <value>The apartment state model.</value>
		public ApartmentState ApartmentState
		{
			get
			{
				return apartmentState;
			}
			set
			{
				// The setter changes only this attribute instance. Later reflection calls produce
				// fresh instances carrying the declared value.
				apartmentState = value;
			}
		}
	}
}
