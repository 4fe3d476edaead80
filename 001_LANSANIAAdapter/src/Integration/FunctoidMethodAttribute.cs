using System;
namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Indicates the name of the functoid method and the description of the function performed by the functoid method.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method), Obsolete("Don't use this attribute. Functoid methods are now defined " +
				 "by using the standard '[IntegrationMethod]' attribute", true)]
	public class FunctoidMethodAttribute : Attribute
	{
		/// <summary>
		/// This attribute is marked Obsolete with error set to true, so applying it is a compile
		/// error. Functoid methods are declared with IntegrationMethod instead.
		/// </summary>
		private string name;
		private string description;

		/// <summary>
		/// Sets the functoid name and the functoid description.
		/// </summary>
		/// <param name="name">The name of the functoid.</param>
		/// <param name="description">Function to be performed by the functoid.</param>
		public FunctoidMethodAttribute( string name , string description)
		{
			// Name and description are stored unvalidated and are read-only after construction.
			this.name = name;
			this.description = description;
		}

		/// <summary>
		/// The name of the functoid.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// The function performed by the functoid.
		/// </summary>
		public string Description
		{
			get
			{
				return description;
			}
		}
	}
}
