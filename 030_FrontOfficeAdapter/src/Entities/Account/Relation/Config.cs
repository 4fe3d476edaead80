using System;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;

namespace FrontOffice.Adapter.Entities.Account.Relation
{
	/// <summary>
    /// Configuration of an account relation: holds the application and
    /// identity name of the identity the relation belongs to.
	/// </summary>
	[Serializable]
	public class Config
	{
		/// <summary>
		/// Both values stay null until the property page applies a selection, and they are always
		/// written together from one IdentityProviderName.
		/// </summary>
		private string application;
		private string identity;

		public Config()
		{
		}

		public string Application 
		{
			get { return application; }
			set { application = value; }
		}

		public string Identity 
		{
			get { return identity; }
			set { identity = value; }
		}
	}
}
