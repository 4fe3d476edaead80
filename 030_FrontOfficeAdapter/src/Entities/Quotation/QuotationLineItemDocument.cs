/*
 * Typed view over a quotation line item document. Each property reads its field by name and casts
 * it to an integer or decimal wrapper, and each setter assigns through that field's Value.
 * QuotationLineItemID has no setter here.
 */
using System;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;

namespace FrontOffice.Adapter.Entities.Quotation
{
	[Serializable()]
	public class QuotationLineItemDocument : AisDocument
	{
		public AisInt QuotationLineItemID { get { return (AisInt) this["QuotationLineItemID"]; } }
		/// <summary>
		/// QuotationID and ProductID carry the identity attribute, and
		/// Quotations.GetDocumentTemplate assigns their identity provider names.
		/// </summary>
		[AisIdentity]
		public AisInt QuotationID { get { return (AisInt) this["QuotationID"]; } set { this["QuotationID"].Value = value; } }
		[AisIdentity]
		public AisInt ProductID { get { return (AisInt) this["ProductID"]; } set { this["ProductID"].Value = value; } }
		public AisInt NumberOfUnits { get { return (AisInt) this["NumberOfUnits"]; } set { this["NumberOfUnits"].Value = value; } }
		public AisDecimal ReferencePrice { get { return (AisDecimal) this["ReferencePrice"]; } set { this["ReferencePrice"].Value = value; } }
	}
}
