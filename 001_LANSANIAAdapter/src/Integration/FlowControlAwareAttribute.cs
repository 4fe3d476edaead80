using System;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Use this attribute, if you want to telement user defined flow control.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited=false, AllowMultiple=false)]
	public class FlowControlAwareAttribute : Attribute
	{
		/// <summary>
		/// Initializes an instance of the attribute.
		/// </summary>
		public FlowControlAwareAttribute()
		{}
	}
}
