using System;
using System.Data;
using System.Data.Odbc;
using FrontOffice.Adapter.Entities.Quotation;
using LANSANIA.Adapter.Integration;

namespace FrontOffice.Adapter.Entities.Quotation
{
	/// <summary>
	/// Diese Komponente stellt Services bereit, um Angebote für temporär Mitarbeiter
	/// im System AMICUS abzulehnen.
	/// </summary>
	[Component("QuotationServices","FrontOfficeAdapter.Quotations")]
	public class QuotationServices : ServiceBase
	{
		private AdapterConfig adapterConfig;

		public QuotationServices(EntityBase entityBase) : base(entityBase)
		{
			// The parent must implement IConfiguration and return an AdapterConfig; otherwise the
			// cast throws and the component is not created.
			adapterConfig = (AdapterConfig)((IConfiguration)entityBase.Parent).GetConfiguration();	// StammConfiguration rausholen
		}

		/// <summary>
		/// Diese Methode erhält das Angebot zurück und aktualisiert den
		/// Datensatz in der AMICUS-DB.
		/// </summary>
		/// <param name="localIdentity"></param>
		/// <param name="message"> Grund der Ablehnung</param>
		[IntegrationMethod]
		public void RejectQuotation(Identity localIdentity, string message)
		{
			// Prüfe ob der Identity-Provider dem der Identity-Schema im Component entspricht
			if(localIdentity.Provider.IdentityProviderName != this.Parent.IdentityProvider.IdentityProviderName)
			{
				// An identity from any other provider is refused before the record number is
				// parsed or the database is touched.
				throw new System.ApplicationException("IdentityProvider not supported: " + localIdentity.Provider.IdentityProviderName);
			}

			// aus Identity Datensatznummer extrahieren
			int quotationID = Convert.ToInt32(localIdentity.Value);

			// DataSet vorbereiten
			QuotationDataSet oDataSet = new QuotationDataSet();
			// Parameters are set by name, so these names must exist on the command. Rejected is
			// always true here.
			oDataSet.oleDbRejectSingleQuotation.Parameters["QuotationID"].Value = quotationID;
			oDataSet.oleDbRejectSingleQuotation.Parameters["Rejected"].Value = true;
			oDataSet.oleDbRejectSingleQuotation.Parameters["Reason"].Value = message;

			// Ablehnung updaten
			OdbcConnection connection = new OdbcConnection(adapterConfig.ConnectionString);	// Connection neu erstellen wegen nativ-SQL-Aufruf (PrefetchCommand [?] funktioniert mit nativen SQL-Anweisungen nicht)

			try
			{
				// Opening inside try lets the finally block release the connection even when Open
				// fails.
				connection.Open();

				// OdbcConnection bekannt machen
				oDataSet.oleDbRejectSingleQuotation.Connection = connection;

				// Update
				oDataSet.oleDbRejectSingleQuotation.ExecuteNonQuery();
			}
			finally
			{
				if(connection != null) connection.Dispose();
			}
		}

		public override void Dispose() {}
	}
}
