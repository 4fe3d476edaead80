/*
 * Typed collection of quotation line item documents. Both Add overloads pass the document to the
 * base collection. The indexer casts each stored item back to QuotationLineItemDocument, which
 * throws InvalidCastException for an item of any other type.
 */
using System;using LANSANIA.Adapter.Data;
namespace FrontOffice.Adapter.Entities.Quotation{

[Serializable]
public class QuotationLineItemCollection : AisDocumentCollection
{
    public void Add(QuotationLineItemDocument quotationLineItemDocument)
    {
        base.Add(quotationLineItemDocument);
    }
    public void Add(QuotationLineItemDocument quotationLineItemDocument, string name)
    {
        base.Add(quotationLineItemDocument);
    }
    public new QuotationLineItemDocument this[int index]
    {
        get
        {
            return (QuotationLineItemDocument)(base[index]);
        }
    }
}
}
