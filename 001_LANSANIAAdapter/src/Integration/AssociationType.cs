namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Cardinality of an association between two entities.
	/// </summary>
	public enum AssociationType
	{
		OneToOne,
		OneToMany,
		ManyToOne,
		ManyToMany,
		/// <summary>
		/// How the association is kept rather than its cardinality: stored links, or a relation.
		/// </summary>
		Persistent,
		Relation
	}
}
