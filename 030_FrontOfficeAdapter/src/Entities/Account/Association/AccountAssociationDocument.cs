/*
 * Describes an account association record as a serializable document whose typed properties read
 * and write named fields of the base document. The attributes mark AccountReferenceID, AccountID
 * and IdentityValue as identity fields and cap the three string fields at 50 characters.
 */
using System;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;

namespace FrontOffice.Adapter.Entities.Account.Association
{
	[Serializable]
	public class AccountAssociationDocument : AisDocument 
	{
		/// <summary>
		/// Only this identity attribute passes true, which sets it apart from the other two
		/// identity fields.
		/// </summary>
		[AisIdentity(true)]
		public AisInt AccountReferenceID
		{
			get { return (AisInt)base["AccountReferenceID"]; }
			set { base["AccountReferenceID"].Value = value; }
		}

		[AisIdentity]
		public  AisInt AccountID
		{
			get { return (AisInt)base["AccountID"]; }
			set { base["AccountID"].Value = value; }
		}

		[AisProperty(MaxLength=50)]
		public AisString IdentityApplicationName
		{
			get { return (AisString)base["IdentityApplicationName"]; }
			set { base["IdentityApplicationName"].Value = value; }
		}

		[AisProperty(MaxLength=50)]
		public AisString IdentityName
		{
			get { return (AisString)base["IdentityName"]; }
			set { base["IdentityName"].Value = value; }
		}

		[AisIdentity]
		[AisProperty(MaxLength=50)]
		public AisString IdentityValue
		{
			get { return (AisString)base["IdentityValue"]; }
			set { base["IdentityValue"].Value = value; }
		}
	}
}
