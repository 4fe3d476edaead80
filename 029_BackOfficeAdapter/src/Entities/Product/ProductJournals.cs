/*
 * Gives the integration runtime one journal query, products inserted or updated since a given
 * time. The query runs through a ProductJournalIterator built from the configured settings and the
 * parent's identity provider.
 */
using System;

using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using BackOffice.Adapter.Tools;

namespace BackOffice.Adapter.Entities.Product
{
	[Component("ProductJournals", "BackOfficeAdapter.Products")]
	public class ProductJournals : JournalBase
	{
		private AdapterConfig adapterConfig;

		public ProductJournals(EntityBase entityBase) : base(entityBase)
		{
			adapterConfig = (AdapterConfig)((LANSANIA.Adapter.Integration.IConfiguration)entityBase.Parent).GetConfiguration();
		}

		public override void Dispose() { }

		[OperationSemantics(OperationSemanticsFlag.Insert | OperationSemanticsFlag.Update), 
		IntegrationMethod]
		public IteratorBaseJournal ListModifiedSince(JournalToken sinceDateTimeToken)
		{
			DateTime sinceDateTime;
			// With no token the start falls back to DateTime.MinValue. A present token is cast
			// rather than converted, so its value must already be a DateTime.
			if (sinceDateTimeToken == null)
				sinceDateTime = DateTime.MinValue;
			else
				sinceDateTime = (DateTime)sinceDateTimeToken.Value;

			ProductJournalIterator iterator = new ProductJournalIterator(adapterConfig, this.Parent.IdentityProvider);
			iterator.InitModifiedProductIDsIterator(sinceDateTime);
			return iterator;
		}
	}
}
