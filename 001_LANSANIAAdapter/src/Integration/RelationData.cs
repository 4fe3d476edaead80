/*
 * Mutable value record of one relation row: source, target and classifier.
 */
namespace LANSANIA.Adapter.Integration
{
	public struct RelationData
	{
		public Identity SourceIdentity;
		public Identity TargetIdentity;
		public string RelationClassifier;
	}
}
