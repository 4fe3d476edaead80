/*
 * Cardinality of a relation, with the same values 0–3 as AssociationType's first four members.
 */
namespace LANSANIA.Adapter.Integration
{
	public enum RelationMultiplicity
	{
		OneToOne,
		OneToMany,
		ManyToOne,
		ManyToMany
	}
}
