namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all synchronization stream iterator implementations.
	/// </summary>
	public abstract class IteratorBaseJournal : IteratorBase
	{
		/// <summary>
		/// With the token you are able to synchronize the import in an easy way. 
		/// </summary>
		/// <remarks>
		/// There are 3 types of a synchronization token: 
		/// - 'TokenBySequenceNumber': here only the operation sequence number is used; this is a kind of snapshot 
		///    synchronization to allow only "delta" imports of the journal 
		/// - 'TokenByNoWaitMode': is a simple 'token by when notation; here don not care about to much operations, 
		///    simply starting at a point in time and taking the changes which are occurred during that time 
		/// - 'TokenByDocumentObjectKey and TokenByTimeMode': this allows to differentiate between add, update and 
		///    delete for each document object, which has changed 
		/// - the more complex 'TokenByDocumentObjectKey' is returning a list of E-Ids otherwise the 'TokenByNoWaitMode', 
		///    which only returns a simple list of operation sequence numbers. In both cases, the outgoing message is 
		///    a state based AisDocument, which contains no information about the operation type (add|update|delete); 
		///    the state synchronization layer (broker) is necessary to transform the state based outgoing message to an 
		///    incoming operation based one. 
		/// - if you don't want the broker to make that difference all the NotInterestedDeleted documents are missing 
		///    in the state based outgoing messages because they are interpreted as 'add'. But no problem: because an 
		///    add, which could occur when a document moves in the state scope, is mostly not a problem for state
		///    synchronizations. 
		/// - if you want to get information about the operation type (E-ID list) you can use the 'TokenByDocumentObjectKey' 
		///    token type, which then returns a list of Entity-IDs (E-ID); all Ids returned by that token (when you pass 
		///    it to the GetOutgoingMessages method of the CollaborationBase object ) are DocumentObjectKeys, which forces 
		///    the broker to take directly the journal as the outgoing message of the BC, where the broker immediately sends
		///    this change message to the target by calling SetIncomingMessages; because the journal contains the operation 
		///    types, no transformation between state based to operation based messages have to be done. 
		///    </remarks>
		public abstract IJournalToken Token
		{
			// Implementations decide which token kind they return. The broker uses that kind to
			// choose between state-based and operation-based handling of the outgoing messages.
			get;
		}

		/// <summary>
		/// Just prevents from default public constructor usage.
		/// </summary>
		protected IteratorBaseJournal()
		{}
	}
}
