/*
 * Loads account relations from the database into a list of RelationData objects. Each object pairs
 * a source account identity with a target identity of another provider and adds a classifier. Both
 * Init methods filter by the target provider's application and identity name, and one also filters
 * by classifier. Rows are converted when Init runs, not while reading. Read and RelationData then
 * walk the list with an index that starts before the first element.
 */
namespace FrontOffice.Adapter.Entities.Account.Relation
{
	using System;
    using System.Collections;
	using System.Data;
	using System.Data.Odbc;

	using LANSANIA.Adapter.Integration;

	public class AccountRelationIterator : RelationIteratorBase
	{
		private IIdentityProvider sourceIdentityProvider;
		private IIdentityProvider targetIdentityProvider;
		/// <summary>
		/// Null until an Init method has filled it, so Read requires a prior Init.
		/// </summary>
		private ArrayList relationData;
		/// <summary>
		/// -1 means positioned before the first relation, so the first Read moves to index 0.
		/// </summary>
		private int currentRelation;
		private string connectionString;

		public AccountRelationIterator (IIdentityProvider sourceIdentityProvider, IIdentityProvider targetIdentityProvider, string connectionString) {
			this.sourceIdentityProvider = sourceIdentityProvider;
			this.targetIdentityProvider = targetIdentityProvider;
			this.connectionString = connectionString;
			currentRelation = -1;
		}

		internal void InitIteratorGetAll() {
			AccountRelationDataSet st = new AccountRelationDataSet();
            using (OdbcConnection con = new OdbcConnection(connectionString)) {
				OdbcDataAdapter da = new OdbcDataAdapter();
				con.Open();

				// Only relations whose target belongs to this target provider are selected.
				st.oleDbSelectAccountRelationByTarget.Parameters["IdentityApplicationName"].Value = targetIdentityProvider.IdentityProviderName.ApplicationName;
				st.oleDbSelectAccountRelationByTarget.Parameters["IdentityName"].Value = targetIdentityProvider.IdentityProviderName.IdentityName;
				da.SelectCommand = st.oleDbSelectAccountRelationByTarget;
				da.SelectCommand.Connection = con;
				da.Fill(st, "Relations");
			}

			relationData = new ArrayList();
			for (int i = 0; i < st.Tables["Relations"].Rows.Count; i ++) {
				DataRow row = st.Tables["Relations"].Rows[i];
				// The source is always built as an int identity from the AccountID column.
				Identity sourceIdentity = new Identity(sourceIdentityProvider, Convert.ToInt32(row["AccountID"]));

				Identity targetIdentity;
				// The target provider's value type decides the conversion: an int provider turns
				// "42" into 42, and any other provider keeps the text "42".
				if (targetIdentityProvider.IdentityValueType.Equals(typeof(int))) 
					targetIdentity = new Identity(targetIdentityProvider, Convert.ToInt32(row["IdentityValue"]));
				else
					targetIdentity = new Identity(targetIdentityProvider, Convert.ToString(row["IdentityValue"]));

				// A DBNull classifier becomes an empty string, so RelationClassifier is never null
				// for these rows.
				string relationClassifier = "";
				if (!(row["RelationClassifier"] is DBNull))
					relationClassifier = Convert.ToString(row["RelationClassifier"]);
				RelationData data = new RelationData();

				data.RelationClassifier = relationClassifier;
				data.SourceIdentity = sourceIdentity;
				data.TargetIdentity = targetIdentity;
				
				relationData.Add(data);
			}
		}

		internal void InitIteratorGetAllWithClassifier(string classifier) {
			AccountRelationDataSet st = new AccountRelationDataSet();
			using (OdbcConnection con = new OdbcConnection(connectionString)) {
				OdbcDataAdapter da = new OdbcDataAdapter();
				con.Open();

				st.oleDbSelectAccountRelationByTargetWithClassifier.Parameters["IdentityApplicationName"].Value = targetIdentityProvider.IdentityProviderName.ApplicationName;
				st.oleDbSelectAccountRelationByTargetWithClassifier.Parameters["IdentityName"].Value = targetIdentityProvider.IdentityProviderName.IdentityName;
				// The classifier is a query parameter here, so every row returned carries it.
				st.oleDbSelectAccountRelationByTargetWithClassifier.Parameters["RelationClassifier"].Value = classifier;
				da.SelectCommand = st.oleDbSelectAccountRelationByTargetWithClassifier;
				da.SelectCommand.Connection = con;
				da.Fill(st, "Relations");
			}

			relationData = new ArrayList();
			for (int i = 0; i < st.Tables["Relations"].Rows.Count; i ++) {
				DataRow row = st.Tables["Relations"].Rows[i];
				Identity sourceIdentity = new Identity(sourceIdentityProvider, Convert.ToInt32(row["AccountID"]));

				Identity targetIdentity;
				if (targetIdentityProvider.IdentityValueType.Equals(typeof(int))) 
					targetIdentity = new Identity(targetIdentityProvider, Convert.ToInt32(row["IdentityValue"]));
				else
					targetIdentity = new Identity(targetIdentityProvider, Convert.ToString(row["IdentityValue"]));

				RelationData data = new RelationData();
				// Takes the classifier from the argument instead of the row; the filter guarantees
				// both are the same.
				data.RelationClassifier = classifier;
				data.SourceIdentity = sourceIdentity;
				data.TargetIdentity = targetIdentity;

				relationData.Add(data);
			}
		}

		public override void Dispose() {
		}

		/// <summary>
		/// With two relations, successive calls move the index to 0 and 1, returning true, then to
		/// 2, returning false.
		/// </summary>
		public override bool Read() {
			currentRelation ++;
			if (currentRelation < relationData.Count)
				return true;
			else
				return false;
		}

		public override RelationData RelationData {
			get {
				// Valid only after Read has returned true; any other index makes ArrayList throw
				// ArgumentOutOfRangeException.
				return (RelationData) relationData[currentRelation];
			}
		}
	}
}
