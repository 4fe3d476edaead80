/*
 * Prepares ten ODBC commands for quotations and their line items: their SQL text and positional
 * parameters are set in the constructor. A connection can be given through the constructor or the
 * OdbcConnection setter, which assigns it to all ten commands at once. Iterators such as
 * QuotationIterator instead take a single command and set its connection themselves. Because ODBC
 * binds parameters by position, the order of each Parameters.Add call must match the order of the
 * "?" markers in that command's text. The names are used only to look parameters up from code.
 */
namespace FrontOffice.Adapter.Entities.Quotation {
	using System;
	using System.Data.Odbc;

	/// <summary>
	/// Typed dataset holding the prepared OLE DB commands for quotations and their line items; the
	/// commands have no connection until one is supplied through the constructor or
	/// OdbcConnection.
	/// </summary>
	public class QuotationDataSet : QuotationSchema {
		internal System.Data.Odbc.OdbcCommand oleDbAllQuotations;

		internal System.Data.Odbc.OdbcCommand oleDbSelectQuotation;

		internal System.Data.Odbc.OdbcCommand oleDbSelectSingleQuotationWithAddress;

		internal System.Data.Odbc.OdbcCommand oleDbSelectSingleQuotation;

		internal System.Data.Odbc.OdbcCommand oleDbSelectAddedQuotation;

		internal System.Data.Odbc.OdbcCommand oleDbSelectSingleQuotationLineItem;

		internal System.Data.Odbc.OdbcCommand oleDbSelectSingleQuotationLineItemWithProductInfo;

		internal System.Data.Odbc.OdbcCommand oleDbDeleteQuotationLineItemsFromAccountID;

		internal System.Data.Odbc.OdbcCommand oleDbDeleteQuotationFromAccountID;
		
		internal System.Data.Odbc.OdbcCommand oleDbRejectSingleQuotation;

		/// <summary>
		/// Kept only so the setter can assign the same connection to every command.
		/// </summary>
		private System.Data.Odbc.OdbcConnection oleDbConnection;

		public QuotationDataSet() {
			oleDbAllQuotations = new System.Data.Odbc.OdbcCommand();
			oleDbSelectQuotation = new System.Data.Odbc.OdbcCommand();
			oleDbSelectSingleQuotationWithAddress = new System.Data.Odbc.OdbcCommand();
			oleDbSelectSingleQuotation = new System.Data.Odbc.OdbcCommand();
			oleDbSelectAddedQuotation = new System.Data.Odbc.OdbcCommand();
			oleDbSelectSingleQuotationLineItem = new System.Data.Odbc.OdbcCommand();
			oleDbSelectSingleQuotationLineItemWithProductInfo = new System.Data.Odbc.OdbcCommand();
			oleDbDeleteQuotationLineItemsFromAccountID = new System.Data.Odbc.OdbcCommand();
			oleDbDeleteQuotationFromAccountID = new System.Data.Odbc.OdbcCommand();
			oleDbRejectSingleQuotation = new System.Data.Odbc.OdbcCommand();

			// Must run after all commands are created, because it sets text and parameters on each
			// of them.
			InitializeParameter();
		}

		public QuotationDataSet(System.Data.Odbc.OdbcConnection oleDbConnection
			) : 
				this() {
			// Goes through the property so that every command receives the connection.
			OdbcConnection = oleDbConnection;
		}

		/// <summary>
		/// The property is set-only; setting it again switches all commands to the new connection.
		/// </summary>
		public System.Data.Odbc.OdbcConnection OdbcConnection {
			set {
				oleDbConnection = value;

				oleDbAllQuotations.Connection = oleDbConnection;
				oleDbSelectQuotation.Connection = oleDbConnection;
				oleDbSelectSingleQuotationWithAddress.Connection = oleDbConnection;
				oleDbSelectSingleQuotation.Connection = oleDbConnection;
				oleDbSelectAddedQuotation.Connection = oleDbConnection;
				oleDbSelectSingleQuotationLineItem.Connection = oleDbConnection;
				oleDbSelectSingleQuotationLineItemWithProductInfo.Connection = oleDbConnection;
				oleDbDeleteQuotationLineItemsFromAccountID.Connection = oleDbConnection;
				oleDbDeleteQuotationFromAccountID.Connection = oleDbConnection;
				oleDbRejectSingleQuotation.Connection = oleDbConnection;
			}
		}

		/// <summary>
		/// Relies on a connection already assigned through the constructor or property, and
		/// ExecuteNonQuery requires that connection to be open.
		/// </summary>
		public void DeleteQuotationFromAccountID(int accountID) {
			oleDbDeleteQuotationLineItemsFromAccountID.Parameters["AccountID"].Value = accountID;
			oleDbDeleteQuotationFromAccountID.Parameters["AccountID"].Value = accountID;
			// Line items go first because their delete finds them through the account's
			// quotations; after the quotations are deleted, that subquery matches nothing.
			oleDbDeleteQuotationLineItemsFromAccountID.ExecuteNonQuery();
			oleDbDeleteQuotationFromAccountID.ExecuteNonQuery();
		}

		private void InitializeParameter() {

			this.oleDbAllQuotations.CommandText = "SELECT Quotation.QuotationID FROM Quotation ";

			// The inner join leaves out quotations without line items. The line item's QuotationID
			// is aliased Expr1 so that it does not clash with Quotation.QuotationID.
			this.oleDbSelectQuotation.CommandText = "SELECT Quotation.AccountID, Quotation.DateOfEntry, Quotation.QuotationID," +
				" QuotationLineItem.NumberOfUnits, QuotationLineItem.ProductID, QuotationLineItem.QuotationID AS Expr1," +
				" QuotationLineItem.QuotationLineItemID FROM (Quotation INNER JOIN QuotationLineItem ON" +
				" Quotation.QuotationID = QuotationLineItem.QuotationID)";

			// Joins Account to add the S_ address columns; a quotation whose AccountID has no
			// Account row returns nothing.
			this.oleDbSelectSingleQuotationWithAddress.CommandText = "SELECT Quotation.AccountID as AccountID, Quotation.DateOfEntry, " +
				" Quotation.QuotationID, S_Street, S_Number, S_City, S_PostalCode, S_Country " +
				" FROM Quotation " +
				" INNER JOIN Account ON Account.AccountID = Quotation.AccountID" +
				" WHERE Quotation.QuotationID = ?";
			// The size 0 on an Int parameter leaves the size to the type. The last argument maps
			// the parameter to the QuotationID source column.
			this.oleDbSelectSingleQuotationWithAddress.Parameters.Add(
				new System.Data.Odbc.OdbcParameter("QuotationID", System.Data.Odbc.OdbcType.Int, 0, "QuotationID"));

			this.oleDbSelectSingleQuotation.CommandText = "SELECT Quotation.AccountID, " +
				" Quotation.DateOfEntry," +
				" Quotation.QuotationID " +
				" FROM Quotation " +
				" WHERE Quotation.QuotationID = ?";
			this.oleDbSelectSingleQuotation.Parameters.Add(
				new System.Data.Odbc.OdbcParameter("QuotationID", System.Data.Odbc.OdbcType.Int, 0, "QuotationID"));

			this.oleDbSelectSingleQuotationLineItem.CommandText = "SELECT QuotationLineItem.QuotationID, QuotationLineItem.NumberOfUnits, " +
				" QuotationLineItem.ProductID, QuotationLineItem.QuotationID, " +
				" QuotationLineItem.QuotationLineItemID " +
				" FROM QuotationLineItem " +
				" WHERE QuotationLineItem.QuotationID = ?";
			this.oleDbSelectSingleQuotationLineItem.Parameters.Add(
				new System.Data.Odbc.OdbcParameter("QuotationID", System.Data.Odbc.OdbcType.Int, 0, "QuotationID"));

			// The inner join with Product drops line items whose ProductID has no Product row, and
			// it adds Product.ReferencePrice.
			this.oleDbSelectSingleQuotationLineItemWithProductInfo.CommandText = "SELECT QuotationLineItem.QuotationID, QuotationLineItem.NumberOfUnits, " +
				" QuotationLineItem.ProductID, QuotationLineItem.QuotationID, " +
				" QuotationLineItem.QuotationLineItemID, Product.ReferencePrice " +
				" FROM QuotationLineItem INNER JOIN Product ON QuotationLineItem.ProductID = Product.ProductID" +
				" WHERE QuotationLineItem.QuotationID = ?";
			this.oleDbSelectSingleQuotationLineItemWithProductInfo.Parameters.Add(
				new System.Data.Odbc.OdbcParameter("QuotationID", System.Data.Odbc.OdbcType.Int, 0, "QuotationID"));

			// The subquery limits the delete to line items of that account's quotations.
			this.oleDbDeleteQuotationLineItemsFromAccountID.CommandText = "DELETE " +
				" FROM QuotationLineItem" +
				" WHERE QuotationID IN (SELECT QuotationID FROM Quotation WHERE AccountID = ? )";
			this.oleDbDeleteQuotationLineItemsFromAccountID.Parameters.Add(
				new System.Data.Odbc.OdbcParameter("AccountID", System.Data.Odbc.OdbcType.Int, 0, "AccountID"));

			this.oleDbDeleteQuotationFromAccountID.CommandText = "DELETE FROM Quotation" +
				" WHERE AccountID = ? ";
			this.oleDbDeleteQuotationFromAccountID.Parameters.Add(
				new System.Data.Odbc.OdbcParameter("AccountID", System.Data.Odbc.OdbcType.Int, 0, "AccountID"));
			
			// Treats quotations with an ID greater than the given one as added; for example,
			// passing 100 returns 101, 102 and so on.
			this.oleDbSelectAddedQuotation.CommandText = "SELECT DateOfEntry, " +
				" QuotationID" +
				" FROM Quotation" +
				" WHERE QuotationID > ?";
			this.oleDbSelectAddedQuotation.Parameters.Add(
				new System.Data.Odbc.OdbcParameter("QuotationID", System.Data.Odbc.OdbcType.Int, 0, "QuotationID"));
			
			// Sets the rejected flag and reason on one quotation. Parameters are added as
			// Rejected, Reason and QuotationID, matching the three "?" markers from left to right.
			this.oleDbRejectSingleQuotation.CommandText = "Update Quotation set Rejected=?, Reason=?" +
				" WHERE (QuotationID = ?) ";
			this.oleDbRejectSingleQuotation.Parameters.Add(
				new System.Data.Odbc.OdbcParameter("Rejected", System.Data.Odbc.OdbcType.Bit, 0, "Rejected"));
			// Reason is declared as VarChar with a size of 255.
			this.oleDbRejectSingleQuotation.Parameters.Add(
				new System.Data.Odbc.OdbcParameter("Reason", System.Data.Odbc.OdbcType.VarChar, 255, "Reason"));
			this.oleDbRejectSingleQuotation.Parameters.Add(
				new System.Data.Odbc.OdbcParameter("QuotationID", System.Data.Odbc.OdbcType.Int, 0, "QuotationID"));
		}
	}
}
