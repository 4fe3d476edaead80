/*
 * Publishes three account journal operations that return iterators over accounts inserted,
 * updated, or changed in either way since a given point; attributes mark them for the integration
 * runtime. Each operation turns an optional token into a date and builds a new
 * AccountJournalIterator from the stored configuration and the parent's identity provider. It then
 * calls the matching Init method before returning the iterator.
 */
namespace FrontOffice.Adapter.Entities.Account
{
	using System;

	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Types;
	using LANSANIA.Adapter.Integration;
	using LANSANIA.Adapter.Integration.Runtime;

	 using FrontOffice.Adapter.Tools;

	[Component(Const.Entities.Accounts.Journal, Const.Entities.Accounts.Path)]
	public class AccountJournals : JournalBase
	{
		/// <summary>
		/// Holds the connection settings that every iterator created here receives.
		/// </summary>
		private AdapterConfig adapterConfig;
		private EntityBase entityBase;

		public AccountJournals(EntityBase entityBase) 
			: base(entityBase)
		{
			// The entity's parent must implement IConfiguration and return an AdapterConfig;
			// otherwise the casts throw InvalidCastException while the object is being
			// constructed.
			this.adapterConfig = (AdapterConfig) ((IConfiguration) entityBase.Parent).GetConfiguration();
			this.entityBase = entityBase;
		}	
			
		public override void Dispose()
		{
		}
		
		[IntegrationMethod()]
		[ OperationSemanticsAttribute(OperationSemanticsFlag.InsertUpdateDeleteJournal)]
		public IteratorBaseJournal ListAlteredAccountsSince(JournalToken sinceDateTime) 
		{
			// A null token leaves the date as AisDateTime.Null, which goes to the iterator
			// unchanged. A non-null token whose value Convert.ToDateTime cannot convert throws
			// here.
			AisDateTime sinceDate = AisDateTime.Null;
			if (sinceDateTime != null)
				sinceDate = Convert.ToDateTime(sinceDateTime.Value);

			// Each call creates its own iterator, so the results of separate calls share no state.
			AccountJournalIterator iterator = new AccountJournalIterator(adapterConfig, base.Parent.IdentityProvider);
			iterator.InitAlteredAccounts(sinceDate);
			return iterator;
		}
		
		[IntegrationMethod()]
		[OperationSemanticsAttribute(OperationSemanticsFlag.InsertJournal)]
		public IteratorBaseJournal ListInsertedAccountsSince(JournalToken sinceDateTime) 
		{
			AisDateTime sinceDate = AisDateTime.Null;
			if (sinceDateTime != null)
				sinceDate = Convert.ToDateTime(sinceDateTime.Value);

			AccountJournalIterator iterator = new AccountJournalIterator(adapterConfig, base.Parent.IdentityProvider);
			iterator.InitInsertedAccounts(sinceDate);
			return iterator;
		}

		[IntegrationMethod()]
		[OperationSemanticsAttribute(OperationSemanticsFlag.UpdateJournal)]
		public IteratorBaseJournal ListUpdatedAccountsSince(JournalToken sinceDateTime)  
		{
			AisDateTime sinceDate = AisDateTime.Null;
			if (sinceDateTime != null)
				sinceDate = Convert.ToDateTime(sinceDateTime.Value);

			AccountJournalIterator iterator = new AccountJournalIterator(adapterConfig, base.Parent.IdentityProvider);
			iterator.InitUpdatedAccounts(sinceDate);
			return iterator;
		}
	}
}
