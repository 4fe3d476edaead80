/*
 * Gives the integration runtime three journal queries on customers: customers inserted since a
 * time, customers inserted since a time in one country, and customers deleted since a time. Each
 * method turns the optional journal token into a date. It then builds a new
 * CustomerJournalIterator from the settings read once in the constructor and the parent's identity
 * provider, sets it up for its query and returns it unread.
 */
using System;

using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using BackOffice.Adapter.Tools;

namespace BackOffice.Adapter.Entities.Customer
{
	[Component("CustomerJournals", "BackOfficeAdapter.Customers")]
	public class CustomerJournals : JournalBase
	{
		private AdapterConfig adapterConfig;
		public CustomerJournals(EntityBase entityBase) : base(entityBase)
		{
			// The parent entity is cast to IConfiguration and its configuration to AdapterConfig,
			// so a parent of any other kind makes construction throw.
			adapterConfig = (AdapterConfig)((LANSANIA.Adapter.Integration.IConfiguration)entityBase.Parent).GetConfiguration();
		}

		public override void Dispose() { }

		[IntegrationMethod, OperationSemantics(OperationSemanticsFlag.Insert)]
		public IteratorBaseJournal ListInsertedCustomers(JournalToken sinceDateTime)
		{
			AisDateTime dt = AisDateTime.Null;
			// A null token leaves dt as AisDateTime.Null. Otherwise the token value goes through
			// Convert.ToDateTime before it is stored as an AisDateTime.
			if (sinceDateTime != null) dt = Convert.ToDateTime(sinceDateTime.Value);

			CustomerJournalIterator iterator = new CustomerJournalIterator(adapterConfig, this.Parent.IdentityProvider);
			iterator.InitInsertedCustomers(dt);
			return iterator;
		}

        [IntegrationMethod, OperationSemantics(OperationSemanticsFlag.Insert)]
        public IteratorBaseJournal ListInsertedCustomersByCountry(JournalToken sinceDateTime, AisString Country)
        {
            AisDateTime dt = AisDateTime.Null;
            if (sinceDateTime != null) dt = Convert.ToDateTime(sinceDateTime.Value);

            CustomerJournalIterator iterator = new CustomerJournalIterator(adapterConfig, this.Parent.IdentityProvider);
            iterator.InitInsertedCustomersByCountry(dt, Country);
            return iterator;
        }

        [IntegrationMethod, OperationSemantics(OperationSemanticsFlag.Delete)]
		public IteratorBaseJournal ListDeletedCustomers(JournalToken sinceDateTime)
		{
			AisDateTime dt = AisDateTime.Null;
			if (sinceDateTime != null) dt = Convert.ToDateTime(sinceDateTime.Value);

			CustomerJournalIterator iterator = new CustomerJournalIterator(adapterConfig, this.Parent.IdentityProvider);
			iterator.InitDeletedCustomers(dt);
			return iterator;
		}
	}
}
