using System;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Use this method attribute to make adapters exposeable.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited=false, AllowMultiple=false)]
	public class ExposeViaWebServiceAttribute : Attribute
	{
		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		/// <param name="isExposeable">Indicates whether the web method is exposeable or not.</param>
		public ExposeViaWebServiceAttribute(bool isExposeable)
		{
			// Unlike most attributes here, this flag also has a public setter, so it can be given
			// as a named argument as well.
			this.isExposeable = isExposeable;
		}

		private bool isExposeable;

		/// <summary>
		/// Gets or sets a value indicating whether the web method is exposeable.
		/// </summary>
		/// <value>True if the web method is exposeable; otherwise, false.</value>
		public bool IsExposeable
		{
			get
			{
				return isExposeable;
			}
			set
			{
				// A change made through this setter affects only the attribute instance being
				// modified, not the metadata stored for the method.
				isExposeable = value;
			}
		}
	}
}
