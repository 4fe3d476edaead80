namespace LANSANIA.Transformation.UI.Controls
{
	using System;

	/// <summary>
	/// Summary description for MappingComponentEventArgs.
	/// </summary>
	internal class MappingComponentEventArgs: EventArgs 
	{
		/// <summary>
		/// Public fields set once by the constructor; handlers see the component together with the
		/// container it was added to or removed from.
		/// </summary>
		public IMappingComponent Component;
		public IMappingContainer Container;

		/// <summary>
		/// Initializes a new instance of the MappingComponentEventArgs class.
		/// </summary>
		/// <param name="component">Mapping component</param>
		/// <param name="container">Mapping container</param>
		public MappingComponentEventArgs(IMappingComponent component, IMappingContainer container)
		{
			this.Component = component;
			this.Container = container;
		}
	}
}
