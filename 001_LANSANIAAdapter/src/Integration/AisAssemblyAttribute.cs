using System;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Marks any CLR assembly of the Application Integration Suite.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, Inherited=false, AllowMultiple=false)]
	public class AisAssemblyAttribute : Attribute
	{
		/// <summary>
		/// Initializes any instance of this class.
		/// </summary>
		public AisAssemblyAttribute()
		{}
	}
}
