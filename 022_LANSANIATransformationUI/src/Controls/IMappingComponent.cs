namespace LANSANIA.Transformation.UI.Controls
{
	using System;

	using LANSANIA.Transformation.Data;

	/// <summary>
	/// Every component which shall appear on a mapping container implements this interface.
	/// </summary>
	internal interface IMappingComponent
	{
		// ATTRIBUTES.
		/// <summary>
		/// The unique id for the mapping component.
		/// </summary>
		string ComponentId {get; set;}

		/// <summary>
		/// Gets or sets the mapping container that contains the mapping component.
		/// </summary>
		IMappingContainer MappingSite {get; set;}

		// EVENTS.
		/// <summary>
		/// This event is triggerd after a mapping component has been removed.
		/// </summary>
		event EventHandler MappingComponentRemove;

		/// <summary>
		/// This event is triggerd after a mapping component has been changed.
		/// </summary>
		event EventHandler MappingComponentChanged;

		/// <summary>
		/// A component maps one or more sources onto exactly one target, handed back through the
		/// out parameters.
		/// </summary>
		void ExtractProperties(out TransformationProperty target, out TransformationProperty[] sources);
	}
}
