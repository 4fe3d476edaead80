using System;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Indicates if a method is thread safe or not.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited=false, AllowMultiple=false)]
	public class ThreadsafeAttribute : Attribute
	{
		/// <summary>
		/// Initializes an instance of this class. By default, the attribute specified that a method is threadsafe.
		/// </summary>
		public ThreadsafeAttribute()
		{
			// Without an argument the method is marked as thread-safe, so the attribute has to be
			// given false explicitly to mark a method unsafe.
			isSafe = true;
		}

		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		/// <param name="isSafe">Indicates the thread safeness of the method.</param>
		public ThreadsafeAttribute(bool isSafe)
		{
			this.isSafe = isSafe;
		}

		private bool isSafe;

		/// <summary>
		/// Indicates the thread safeness of the method.
		/// </summary>
		/// <value>Indicates the thread safeness of the method.</value>
		public bool IsSafe
		{
			get
			{
				return isSafe;
			}
			set
			{
				// The setter affects only this instance. The declared metadata value is not
				// changed.
				isSafe = value;
			}
		}
	}
}
