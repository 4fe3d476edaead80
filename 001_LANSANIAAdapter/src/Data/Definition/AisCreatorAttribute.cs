using System;

namespace LANSANIA.Adapter.Data.Definition
{
	/// <summary>
	/// Creator marker attribute to define the Dynamically Created Ais Type
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited=false, AllowMultiple=false)]
	public class AisCreatorAttribute : Attribute {
		#region Local Variables
		/// <summary>
		/// The name is given by the constructor and may be replaced later through the Name setter.
		/// </summary>
		private string name;
		#endregion // Local Variables

		#region Constructors
		/// <summary>
		/// The constructor of the AisCreatorAttribute
		/// </summary>
		public AisCreatorAttribute(string name) {
			this.name = name;
		}
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// Get or sets the name of the class
		/// </summary>
		public string Name {
			get {
				return this.name;
			}
			set {
				this.name = value;
			}
		}
		#endregion // Properties
	}
}
