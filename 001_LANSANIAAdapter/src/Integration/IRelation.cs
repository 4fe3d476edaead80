/*
 * Persistence contract for one named relation between identities from a source provider and a
 * target provider, with a declared multiplicity. RelationData rows are added, updated, deleted and
 * tested for existence. They are read all at once, per classifier, or per source identity, and
 * GetAllClassifers lists the classifiers in use.
 */
namespace LANSANIA.Adapter.Integration
{
	using LANSANIA.Adapter.Integration.UI;


	#region Persistence API

	public interface IRelation
	{
		string Name { get; }
		string DisplayName { get; }
		RelationMultiplicity Multiplicity { get; }
		IIdentityProvider SourceIdentityProvider { get; }
		IIdentityProvider TargetIdentityProvider { get; }

		void Add(RelationData relationData);
		/// <summary>
		/// Update receives both the original row and its replacement, since a row carries no key
		/// beyond its three fields.
		/// </summary>
		void Update(RelationData originalRelationData, RelationData updatedRelationData);
		void Delete(RelationData relationData);
		bool Exists(RelationData relationData);

		RelationIteratorBase GetAllRelations();
		RelationIteratorBase GetRelationsForClassifier(string classifier);
		string[] GetAllClassifers();

		RelationData[] GetRelationsWithSource(Identity sourceIdentity);
		Identity[] GetRelatedTargetsWithSourceByClassifier(Identity sourceIdentity, string classifier);
		bool ExistsOneRelationSource(Identity sourceIdentity);
	}

	#endregion
}
