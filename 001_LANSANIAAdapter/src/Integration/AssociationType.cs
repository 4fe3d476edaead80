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
		ManyToMany
	}
}
