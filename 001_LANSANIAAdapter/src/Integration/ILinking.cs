/*
 * Store of linking requests, each addressed by its own identity through
 * LinkingRequestIdentityProvider. Callers list requests overall or per classifier and read one.
 * They then close it with PromoteLinkingRequest, passing the resulting RelationData, or with
 * FailedLinkingRequest, passing a cause.
 */
namespace LANSANIA.Adapter.Integration
{
	public interface ILinking
	{
		IIdentityProvider LinkingRequestIdentityProvider { get; }
		LinkingRequest GetLinkingRequest(Identity linkingRequestIdentity);
		bool ExistsLinkingRequest(Identity linkingRequestIdentity);
		void PromoteLinkingRequest(Identity linkingRequestIdentity, RelationData relationData);
		void FailedLinkingRequest(Identity linkingRequestIdentity, string cause);
		string GetLinkingRequestHintDescription(string linkingRequestClassifier);
		IteratorBase GetAllLinkingRequests();
		IteratorBase GetLinkingRequestsForClassifier(string linkingRequestClassifier);
	}
}
