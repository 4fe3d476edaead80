/*
 * Serves a journal of added quotations. It turns a journal token into an integer quotation ID and
 * hands it to QuotationJournalIterator, which loads the matching quotations at once and gives each
 * row's QuotationID as its token.
 */
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Integration;
using System;
using System.Data.Odbc;
using FrontOffice.Adapter.Tools;

namespace FrontOffice.Adapter.Entities.Quotation
{
	/// <summary>
	/// Code behind for the QuotationJournals component.
	/// </summary>
	[Component("QuotationJournals", "FrontOfficeAdapter.Quotations")]
	public class QuotationJournals : JournalBase
	{
		private AdapterConfig adapterConfig;

		public QuotationJournals(EntityBase entityBase) : 
			base(entityBase)
		{
			adapterConfig = (AdapterConfig) entityBase.Parent.GetConfiguration();
		}

		public override void Dispose()
		{
		}

		[IntegrationMethod, OperationSemantics(OperationSemanticsFlag.Read)]
		public IteratorBaseJournal ListAddedQuotations(JournalToken lastSubmittedQuotationID)
		{
			int id;
			// A null token becomes ID 0; otherwise the token's value goes through Convert.ToInt32,
			// which throws on a non-numeric value.
			if(lastSubmittedQuotationID == null)
				id = 0;
			else
				id = Convert.ToInt32(lastSubmittedQuotationID.Value);
			return new QuotationJournalIterator(id, adapterConfig, Parent.IdentityProvider);
		}
	}
}
