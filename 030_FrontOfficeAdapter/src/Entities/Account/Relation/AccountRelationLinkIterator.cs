/*
 * Lists account reference identities involved in relation links: all of them, or only those with a
 * given classifier. Init runs the query and copies each AccountReferenceID into an int Identity in
 * a list. Read then advances an index from -1, and Identity and Description read the element at
 * that index.
 */
namespace FrontOffice.Adapter.Entities.Account.Relation
{
	using System;
    using System.Collections;
	using System.Data;
	using System.Data.Odbc;

	using LANSANIA.Adapter.Integration;

	public class AccountRelationLinkIterator : IteratorBaseIdentity
	{
		private IIdentityProvider identityProvider;
		/// <summary>
		/// Null until an Init method has run.
		/// </summary>
		private ArrayList linkData;
		private int currentLink;
		private string connectionString;

		internal AccountRelationLinkIterator(IIdentityProvider identityProvider, string connectionString) {
			this.identityProvider = identityProvider;
			this.connectionString = connectionString;
			// Starts before the first element, so the first Read selects index 0.
			currentLink = -1;
		}

		internal void InitIteratorGetAll() {
			AccountRelationDataSet st = new AccountRelationDataSet();
			using (OdbcConnection con = new OdbcConnection(connectionString)) {
				OdbcDataAdapter da = new OdbcDataAdapter();
				con.Open();

				da.SelectCommand = st.oleDbSelectAccountLink;
				da.SelectCommand.Connection = con;
				da.Fill(st, "Relations");
			}

			linkData = new ArrayList();
			for (int i = 0; i < st.Tables["Relations"].Rows.Count; i ++) {
				DataRow row = st.Tables["Relations"].Rows[i];
				// Each reference ID is converted to Int32, which throws if the column holds a
				// non-numeric value.
				Identity id = new Identity(identityProvider, Convert.ToInt32(row["AccountReferenceID"]));
				linkData.Add(id);
			}
		}

		internal void InitIteratorGetAllByClassifier (string classifier) {
			AccountRelationDataSet st = new AccountRelationDataSet();
			using (OdbcConnection con = new OdbcConnection(connectionString)) {
				OdbcDataAdapter da = new OdbcDataAdapter();
				con.Open();

				// The classifier is the only parameter; unlike AccountRelationIterator, this query
				// does not filter by provider.
				st.oleDbSelectAccountLinkByClassifier.Parameters["RelationClassifier"].Value = classifier;

				da.SelectCommand = st.oleDbSelectAccountLinkByClassifier;
				da.SelectCommand.Connection = con;
				da.Fill(st, "Relations");
			}

			linkData = new ArrayList();
			for (int i = 0; i < st.Tables["Relations"].Rows.Count; i ++) {
				DataRow row = st.Tables["Relations"].Rows[i];
				Identity id = new Identity(identityProvider, Convert.ToInt32(row["AccountReferenceID"]));
				linkData.Add(id);
			}
		}

		public override void Dispose() {
		}

		public override bool Read() {
			currentLink ++;
			// Returns true while the new index is still inside the list, so an empty result gives
			// false on the first call.
			if (currentLink < linkData.Count)
				return true;
			else
				return false;
		}

		public override Identity Identity {
			get {
				return (Identity) linkData[currentLink];
			}
		}

		public override string Description {
			get {
				// Delegates to the stored Identity's ToString and, like Identity, is valid only
				// after Read has returned true.
				return linkData[currentLink].ToString();
			}
		}
	}
}
