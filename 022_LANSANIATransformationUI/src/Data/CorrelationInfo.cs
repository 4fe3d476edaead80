namespace LANSANIA.Transformation.UI.Data 
{
	using System;
	using System.ComponentModel.Design;

	using LANSANIA.Adapter;
	using LANSANIA.Transformation.Data;

	/// <summary>
	/// Summary description for CorrelationInfo.
	/// </summary>
	public class CorrelationInfo
	{
		//ATTRIBUTES
        public String Name;
		/// <summary>
		/// Property paths compared by exact string equality against TransformationProperty.Path.
		/// </summary>
		public String SourceProperty;
		public String TargetProperty;
		public String ComponentId;
		/// <summary>
		/// True when the link was drawn from target to source; the stored source and target are not
		/// swapped.
		/// </summary>
		public bool Inverted;
		/// <summary>
		/// Distinguishes an association from a correlation; both are kept in this same record.
		/// </summary>
		public RelationType Type;
		public String Application;
		public String Entity;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sourceProperty">Source property.</param>
		/// <param name="targetProperty">Target property.</param>
		/// <param name="componentId">Component identifier.</param>
		/// <param name="inverted">True if the correlation was set from target to source, False otherwise.</param>
		public CorrelationInfo(String name, RelationType relationType, String application, String entity, String sourceProperty, String targetProperty, String componentId, bool inverted)
		{
            Name = name;
			Application = application;
			Entity = entity;
			Type = relationType;
			SourceProperty = sourceProperty;
			TargetProperty = targetProperty;
			ComponentId = componentId;
			Inverted = inverted;
		}

		// METHODS.
		/// <summary>
		/// Determines if the correlation is associated with a specific source.
		/// </summary>
		/// <param name="source">Source.</param>
		/// <returns>Indication if the correlation is associated with the source.</returns>
		public bool IsSourceProperty(TransformationProperty source)
		{
			// Ordinal, case-sensitive comparison; a null source throws.
			return (source.Path == SourceProperty);
		}

		/// <summary>
		/// Determines if the correlation is associated with a specific target.
		/// </summary>
		/// <param name="target">Target.</param>
		/// <returns>Indication if the correlation is associated with the target.</returns>
		public bool IsTargetProperty(TransformationProperty target)
		{
			return (target.Path == TargetProperty);
		}
	}
}
