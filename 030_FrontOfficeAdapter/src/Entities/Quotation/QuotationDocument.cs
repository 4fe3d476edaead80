/*
 * Gives quotation fields typed access over the base document's entries, which are looked up by
 * name. Scalar getters cast the named entry to its Ais type, and setters write through that
 * entry's IAisProperty.Value. Two properties carry AisIdentity: QuotationID with true and
 * AccountID without an argument. QuotationID has only a getter. The line-item collection is
 * reached through the entry's Value rather than the entry itself.
 */
using System;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;

namespace FrontOffice.Adapter.Entities.Quotation
{
	/// <summary>
	/// Quotation Document
	/// </summary>
	[Serializable]
	public class QuotationDocument : AisDocument
	{		
		#region Properties

		/// <summary> QuotationID
		/// </summary>
		[AisIdentity(true)]
		public LANSANIA.Adapter.Data.Types.AisInt QuotationID
		{
			// With no setter, QuotationID cannot be assigned through this class; only the entry
			// stored under "QuotationID" is returned.
			get { return (LANSANIA.Adapter.Data.Types.AisInt)this["QuotationID"]; }
		}


		/// <summary> AccountID
		/// </summary>
		[AisIdentity]		
		public LANSANIA.Adapter.Data.Types.AisInt AccountID
		{
			get { return (LANSANIA.Adapter.Data.Types.AisInt)this["AccountID"]; }
			// The setter updates the existing entry's Value instead of replacing the entry, so the
			// key string must match the getter's key exactly.
			set {((IAisProperty)this["AccountID"]).Value = value; }
		}


		/// <summary> DateOfEntry
		/// </summary>		
		public LANSANIA.Adapter.Data.Types.AisDateTime DateOfEntry
		{
			get { return (LANSANIA.Adapter.Data.Types.AisDateTime)this["DateOfEntry"]; }
			set {((IAisProperty)this["DateOfEntry"]).Value = value; }
		}


		/// <summary> S_Street
		/// </summary>		
		public LANSANIA.Adapter.Data.Types.AisString S_Street
		{
			get { return (LANSANIA.Adapter.Data.Types.AisString)this["S_Street"]; }
			set {((IAisProperty)this["S_Street"]).Value = value; }
		}


		/// <summary> S_Number
		/// </summary>		
		public LANSANIA.Adapter.Data.Types.AisString S_Number
		{
			get { return (LANSANIA.Adapter.Data.Types.AisString)this["S_Number"]; }
			set {((IAisProperty)this["S_Number"]).Value = value; }
		}


		/// <summary> S_City
		/// </summary>		
		public LANSANIA.Adapter.Data.Types.AisString S_City
		{
			get { return (LANSANIA.Adapter.Data.Types.AisString)this["S_City"]; }
			set {((IAisProperty)this["S_City"]).Value = value; }
		}


		/// <summary> S_PostalCode
		/// </summary>		
		public LANSANIA.Adapter.Data.Types.AisString S_PostalCode
		{
			get { return (LANSANIA.Adapter.Data.Types.AisString)this["S_PostalCode"]; }
			set {((IAisProperty)this["S_PostalCode"]).Value = value; }
		}


		/// <summary> S_Country
		/// </summary>		
		public LANSANIA.Adapter.Data.Types.AisString S_Country
		{
			get { return (LANSANIA.Adapter.Data.Types.AisString)this["S_Country"]; }
			set {((IAisProperty)this["S_Country"]).Value = value; }
		}


		/// <summary> QuotationLineItems
		/// </summary>
		[AisProperty(AisDefaultValueType.CreateInstance)]
		public QuotationLineItemCollection QuotationLineItems
		{
			// Unlike the scalar getters, which cast the entry itself, this getter reads the
			// entry's Value and casts that to QuotationLineItemCollection; the setter writes the
			// same Value.
			get { return (QuotationLineItemCollection)((IAisProperty)this["QuotationLineItems"]).Value; }
			set {((IAisProperty)this["QuotationLineItems"]).Value = value; }
		}

		#endregion
	}
}
