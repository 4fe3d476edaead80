/*
 * Exposes quotations as an entity that is also its own identity provider, keyed by integer
 * QuotationID. Every database access opens a fresh ODBC connection from the configuration read in
 * the constructor. GetDocument fills two tables, first the quotation with its address and then its
 * line items with product info. It copies those rows into a template document, whose identity
 * fields GetDocumentTemplate links to this provider and to the parent's Accounts and Products
 * providers.
 */
using System;
using System.Data;
using System.Data.Odbc;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;

using FrontOffice.Adapter.Tools;

namespace FrontOffice.Adapter.Entities.Quotation
{
	[ComponentAttribute("Quotations","FrontOfficeAdapter")]
	public class Quotations : EntityBase, IIdentityProvider
	{
		AdapterConfig adapterConfig;
		public Quotations(AdapterBase adapterBase) : base(adapterBase)
		{
			adapterConfig = (AdapterConfig)((IConfiguration)adapterBase).GetConfiguration();
		}
    /// <summary>
    /// Returning this makes the entity its own provider, so the IIdentityProvider members below
    /// serve both roles.
    /// </summary>
    public override IIdentityProvider IdentityProvider { get { return this; } }
		public override bool Exists(Identity identity)
		{
			if(null == identity) throw new ArgumentNullException("identity"); 
			if(identity.Provider.IdentityProviderName != IdentityProviderName) throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
			int result;
			using(OdbcConnection connection = new OdbcConnection(adapterConfig.ConnectionString))
			{
				

				connection.Open();            
				OdbcCommand sqlSelectCommand2 = connection.CreateCommand();
				sqlSelectCommand2.CommandText = "SELECT COUNT (*) FROM Quotation WHERE QuotationID = ?";
				sqlSelectCommand2.CommandType = CommandType.Text;
				sqlSelectCommand2.Parameters.Add("QuotationID", OdbcType.Int, 0, "QuotationID");
				sqlSelectCommand2.Parameters["QuotationID"].Value = Convert.ToInt32(identity.Value);
				result = Convert.ToInt32(sqlSelectCommand2.ExecuteScalar());
			}
			// Gives true only for exactly one matching row. A count of zero gives false, and so do
			// duplicate rows with the same QuotationID.
			if(result == 1) return true;
			return false;
		}
		
    public override AisDocument GetDocument(Identity identity)
    {
			if(identity.Provider.IdentityProviderName != IdentityProviderName) throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
    	// Starting from the template means the returned document already carries the identity
    	// provider names set in GetDocumentTemplate.
    	QuotationDocument quotationDocument = (QuotationDocument)this.GetDocumentTemplate();
    	QuotationDataSet quotationDataSet = new QuotationDataSet();
      
      // The connection is not opened explicitly. Fill opens a closed connection itself and closes
      // it again after each call.
      using(OdbcConnection connection = new OdbcConnection(adapterConfig.ConnectionString)) 
      {
      	OdbcDataAdapter quotationDataAdapter = new OdbcDataAdapter();
      	// Both select commands belong to the dataset and get the same QuotationID. Each command is
      	// bound to this connection before its Fill.
      	quotationDataSet.oleDbSelectSingleQuotationWithAddress.Parameters["QuotationID"].Value = Convert.ToInt32(identity.Value);
        quotationDataAdapter.SelectCommand = quotationDataSet.oleDbSelectSingleQuotationWithAddress;
				quotationDataAdapter.SelectCommand.Connection = connection;
        quotationDataAdapter.Fill(quotationDataSet, "QuotationWithAddress");
        quotationDataSet.oleDbSelectSingleQuotationLineItemWithProductInfo.Parameters["QuotationID"].Value = Convert.ToInt32(identity.Value);
        quotationDataAdapter.SelectCommand = quotationDataSet.oleDbSelectSingleQuotationLineItemWithProductInfo;
				quotationDataAdapter.SelectCommand.Connection = connection;
        quotationDataAdapter.Fill(quotationDataSet, "QuotationLineItemWithProductInfo");
      } 
      
      // A missing quotation is detected only after both queries have run. For QuotationID 42 with
      // no header row, the message ends with 42.
      if(quotationDataSet.Tables["QuotationWithAddress"].Rows.Count == 0) throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));
      
      // Only the first header row is copied, so any further rows in that table are ignored.
      DataRow quotationRow = quotationDataSet.Tables["QuotationWithAddress"].Rows[0];
      Helper.CopyValuesFromDataRow2AisDocument(quotationDocument ,quotationRow);

      
      foreach(DataRow quotationLineItemRow in quotationDataSet.Tables["QuotationLineItemWithProductInfo"].Rows)
      {
        // Each line item row gets its own new document in the QuotationLineItems collection before
        // its values are copied in.
        AisDocument sampleDocument = quotationDocument.QuotationLineItems.AddNewDocument();
        Helper.CopyValuesFromDataRow2AisDocument(sampleDocument, quotationLineItemRow);
      }
      
      return quotationDocument;
    }

    public override void Dispose()
    {
    }

		public override AisDocument GetDocumentSample()
		{
			return this.GetDocumentTemplate();
		}
		
		public override AisDocument GetDocumentTemplate()
		{
			QuotationDocument sampleDocument = new QuotationDocument();
			AisDocumentType mainTemplate = sampleDocument.GetDocumentType();
			AisPropertyType p;
			
			// Set IdentityProvider for identification properties
			p = mainTemplate["QuotationID"];
	        // The header's QuotationID and each line item's QuotationID share this entity's
	        // provider name, so both resolve back to Quotations.
	        p.IdentityProviderName = this.IdentityProviderName.ToString();

			p = mainTemplate["AccountID"];
	        // Relies on entities named Accounts and Products being present in the parent's
	        // Entities.
	        p.IdentityProviderName = this.Parent.Entities["Accounts"].IdentityProvider.IdentityProviderName.ToString();

			// Set IdentityProvider for subordinated documents
			p = mainTemplate["QuotationLineItems"];
			AisDocumentCollectionType lineItemsTemplate = p.GetDocumentCollectionType();
			AisDocumentType lineitemTemplate = lineItemsTemplate.GetDocumentType();
			AisPropertyType p2;

			// QuotationLineItemID is fetched but gets no provider name, so it is not linked to any
			// identity provider.
			p2 = lineitemTemplate["QuotationLineItemID"];
			
			p2 = lineitemTemplate["QuotationID"];
			p2.IdentityProviderName = this.IdentityProviderName.ToString();;
			
			p2 = lineitemTemplate["ProductID"];
			p2.IdentityProviderName = this.Parent.Entities["Products"].IdentityProvider.IdentityProviderName.ToString();			
			
		    return sampleDocument;
		}

		public override AisDocument GetThumbnailSample()
		{
		  return GetThumbnailTemplate();
		}
		
		public override AisDocument GetThumbnailTemplate()
		{
			return null;
		}

	/// <summary>
	/// Counts every Quotation row with no filter, unlike Exists, which matches a single ID.
	/// </summary>
	public int NumberOfIdentities {
		get {
			int retVal;
			using(OdbcConnection connection = new OdbcConnection(adapterConfig.ConnectionString))
			{

				connection.Open();            
				OdbcCommand SqlSelectCommand3 = connection.CreateCommand();
				SqlSelectCommand3.CommandText = "SELECT COUNT (*) FROM Quotation";
				SqlSelectCommand3.CommandType = CommandType.Text;
				retVal = Convert.ToInt32(SqlSelectCommand3.ExecuteScalar());
			}
			return retVal;
		}
	}

	public string GetIdentityDescription(Identity identity)
	{
		if(identity.Provider.IdentityProviderName != IdentityProviderName) throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
		return Convert.ToString(identity.Value);
	}
	
	/// <summary>
	/// Built from the parent's name and an identity name the helper derives from this entity's
	/// Name. Exists, GetDocument and GetIdentityDescription reject identities whose provider name
	/// differs from this one.
	/// </summary>
	public IdentityProviderName IdentityProviderName { get { return new IdentityProviderName(this.Parent.Name,FrontOffice.Adapter.Tools.Helper.GetIdentityName(this.Name)); } }

	IteratorBaseIdentity IIdentityProvider.GetIdentityIterator(Identity startIdentity, int maxNumberOfIdentities)
	{
		return null;
	}
	IteratorBaseIdentity IIdentityProvider.GetIdentityIterator()
	{
		// This iterator receives the whole configuration and the provider, and it is returned
		// without a separate initialization call.
		QuotationIterator quotationIterator = new QuotationIterator(adapterConfig, this.IdentityProvider);
		return quotationIterator;
	}

	public Type IdentityValueType{ get{ return typeof(int); } }

	}
}
