namespace LANSANIA.Transformation.UI.Controls
{
	using LANSANIA.Transformation.Data;

	/// <summary>
	/// The Mapping compoents belong to these unit.
	/// </summary>
	internal interface IMappingContainer
	{
		/// <summary>
		/// This will notify the parent if the height of the container has changed.
		/// </summary>
		void UpdateHeight(int heightDiff);

		/// <summary>
		/// Gets or sets the unique identifier of the container.
		/// </summary>
		string ContainerId {get; set;}
		
		/// <summary>
		/// Inserts a new mapping component to the container.
		/// </summary>
		/// <param name="component">New mapping component.</param>
		void AddComponent(IMappingComponent component);

		/// <summary>
		/// Removes an existing mapping component from the container.
		/// </summary>
		/// <param name="component">Mapping component.</param>
		void RemoveComponent(IMappingComponent component);

		/// <summary>
		/// Determines if a mapping component is contained in the container.
		/// </summary>
		/// <param name="component">Mapping component.</param>
		/// <returns>Indication if the mapping component is contained in the container.</returns>
		bool ContainsComponent(IMappingComponent component);

		/// <summary>
		/// Returns an existing mapping component.
		/// </summary>
		/// <param name="componentId">Component ID.</param>
		/// <returns>Mapping component.</returns>
		IMappingComponent FindComponent(string componentId);
		/// <summary>
		/// A snapshot array of the components currently held by the container.
		/// </summary>
		IMappingComponent[] MappingComponents{get;}
       
		/// <summary>
		/// This event is triggered whenever a mapping component is added.
		/// </summary>
		event MappingComponentEventHandler MappingComponentAdded;

		/// <summary>
		/// This event is triggered whenever a mapping component is removed.
		/// </summary>
		event MappingComponentEventHandler MappingComponentRemoved;

		/// <summary>
		/// With recursive set, the search can extend past this container's own components; it
		/// returns components whose target matches.
		/// </summary>
		IMappingComponent[] SearchByTarget(TransformationProperty target, bool recursive);
		/// <summary>
		/// Returns the components that use the given property among their sources.
		/// </summary>
		IMappingComponent[] SearchBySource(TransformationProperty source, bool recursive);
	}
}
