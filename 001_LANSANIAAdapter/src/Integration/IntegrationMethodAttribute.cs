using System;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Use this attribute, if you want to make a method of a persistent component or a correlation store 
	/// callable via Web service.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited=false, AllowMultiple=false)]
	public class IntegrationMethodAttribute : Attribute
	{
		/// <summary>
		/// Initializes an instance of the attribute.
		/// </summary>
		public IntegrationMethodAttribute()
		{}
	}
}
