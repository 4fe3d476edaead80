namespace BackOffice.Adapter.Entities.Customer
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Definition;
	using LANSANIA.Adapter.Data.Helpers;
	using LANSANIA.Adapter.Data.Types;

	/// <summary>
	/// Model of a Customer
	/// </summary>
	[Serializable]
	public class CustomerDocument : AisDocument
	{
		/// <summary>
		/// The identity of the current Customer.
		/// </summary>
		[AisIdentity(true)]
		public AisInt CustomerID
		{
			// CustomerID has a getter only and is marked as the primary identity, so it is set
			// from stored data and not by callers.
			get {return (AisInt) this["CustomerID"];}
		}
		
		/// <summary>
		/// The name of the current Customer.
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString Name
		{
			get {return (AisString) this["Name"];}
			set {this["Name"].Value = value;}
		}
		
		/// <summary>
		/// The Street of the billing address of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString M_Street
		{
			get {return (AisString) this["M_Street"];}
			set {this["M_Street"].Value = value;}
		}

		/// <summary>
		/// The Number of the billing address of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString M_Number
		{
			get {return (AisString) this["M_Number"];}
			set {this["M_Number"].Value = value;}
		}

		/// <summary>
		/// The City of the billing address of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString M_City
		{
			get {return (AisString) this["M_City"];}
			set {this["M_City"].Value = value;}
		}

		/// <summary>
		/// The PostalCode of the billing address of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString M_PostalCode
		{
			get {return (AisString) this["M_PostalCode"];}
			set {this["M_PostalCode"].Value = value;}
		}

		/// <summary>
		/// The Country of the billing address of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString M_Country
		{
			get {return (AisString) this["M_Country"];}
			set {this["M_Country"].Value = value;}
		}

		/// <summary>
		/// The Street of the shipping address of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString S_Street
		{
			get {return (AisString) this["S_Street"];}
			set {this["S_Street"].Value = value;}
		}

		/// <summary>
		/// The Number of the shipping address of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString S_Number
		{
			get {return (AisString) this["S_Number"];}
			set {this["S_Number"].Value = value;}
		}

		/// <summary>
		/// The City of the shipping address of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString S_City
		{
			get {return (AisString) this["S_City"];}
			set {this["S_City"].Value = value;}
		}

		/// <summary>
		/// The PostalCode of the shipping address of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString S_PostalCode
		{
			get {return (AisString) this["S_PostalCode"];}
			set {this["S_PostalCode"].Value = value;}
		}

		/// <summary>
		/// The Country of the shipping address of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString S_Country
		{
			get {return (AisString) this["S_Country"];}
			set {this["S_Country"].Value = value;}
		}

		/// <summary>
		/// The TaxCode of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString TaxCode
		{
			get {return (AisString) this["TaxCode"];}
			set {this["TaxCode"].Value = value;}
		}

		/// <summary>
		/// The PaymentTerms of the current Customer
		/// </summary>
		[AisProperty(MaxLength=50)]
		public AisString PaymentTerms
		{
			get {return (AisString) this["PaymentTerms"];}
			set {this["PaymentTerms"].Value = value;}
		}

		/// <summary>
		/// The CreditLimit of the current Customer
		/// </summary>
		public AisDecimal CreditLimit
		{
			// CreditLimit has no length limit or other attribute; only the string fields carry
			// MaxLength.
			get {return (AisDecimal) this["CreditLimit"];}
			set {this["CreditLimit"].Value = value;}
		}

		/// <summary>
		/// The AvailableCredit of the current Customer
		/// </summary>
		public AisDecimal AvailableCredit
		{
			get {return (AisDecimal) this["AvailableCredit"];}
			set {this["AvailableCredit"].Value = value;}
		}

		/// <summary>
		/// The CreateDate of the current Customer
		/// </summary>
		public AisDateTime CreateDate
		{
			// CreateDate has a getter only, so callers cannot change it through this model, unlike
			// DeleteDate.
			get {return (AisDateTime) this["CreateDate"];}
		}

		/// <summary>
		/// The DeleteDate of the current Customer
		/// </summary>
		public AisDateTime DeleteDate
		{
			get {return (AisDateTime) this["DeleteDate"];}
			set {this["DeleteDate"].Value = value;}
		}
	}
}
