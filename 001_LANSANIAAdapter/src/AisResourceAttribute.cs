using System;

namespace LANSANIA.Adapter
{
	/// <summary>
	///	Attribute to assign resoures to AIS assemblies, classes
	///	and operations.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, Inherited=false, AllowMultiple=false)]
	public class AisResourceAttribute: Attribute
	{		
		/// <summary>
		/// Holds the resource key given in the attribute's constructor.
		/// </summary>
		private string name; //= "xxx" in AisResourceAttribute[xxx]

		/// <summary>
		///	Constructor
		/// </summary>
		/// <param name="name">The attribute value</param>
		public AisResourceAttribute(string name)
		{
			this.name = name;
		}

		/// <summary>
		///	The resource key
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}
	}
}
