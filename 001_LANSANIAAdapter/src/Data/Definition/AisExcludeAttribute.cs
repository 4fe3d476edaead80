namespace LANSANIA.Adapter.Data.Definition
{
	using System;

	/// <summary>
	/// Defines the Ais exclusion
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
	public class AisExcludeAttribute : Attribute {
		#region Constructors

		/// <summary>
		/// The constructor of the AisExcludeAttribute
		/// </summary>
		public AisExcludeAttribute() {}

		#endregion // Constructors

	}
}
