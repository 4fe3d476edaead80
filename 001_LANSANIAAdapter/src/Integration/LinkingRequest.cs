/*
 * Mutable value record of one linking request: source, operation, untyped hint, classifier.
 */
namespace LANSANIA.Adapter.Integration
{
	public struct LinkingRequest
	{
		public Identity SourceIdentity;
		public LinkingOperation LinkingOperation;
		public object LinkingHint;
		public string LinkingRequestClassifier;
	}
}
