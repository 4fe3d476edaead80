/*
 * Extends IRelation with target-side lookups that mirror its source-side ones: the rows for a
 * target, the sources related by classifier, and a single existence check.
 */
namespace LANSANIA.Adapter.Integration
{
	using LANSANIA.Adapter.Integration.UI;


	public interface IBidirectionalRelation : IRelation
	{
		RelationData[] GetRelationsWithTarget(Identity targetIdentity);
		Identity[] GetRelatedSourcesWithTargetByClassifier(Identity targetIdentity, string classifier);
		bool ExistsOneRelationTarget(Identity targetIdentity);
	}
}
