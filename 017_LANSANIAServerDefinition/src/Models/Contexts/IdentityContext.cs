/*
 * Identity context that reads its provider flag and provider name from the wrapped IdentityInfo,
 * and reaches its application's context through the document tree.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class IdentityContext : ContextBase, IIdentityContext
	{
		private IdentityInfo identityInfo;
		public IdentityContext(IdentityInfo identityInfo)
			: base(identityInfo)
		{
			this.identityInfo = identityInfo;
		}


		#region IIdentityContext Members

		public bool IsIdentityProvider
		{
			get { return identityInfo.IsIdentityProvider; }
		}

		public string IdentityProviderName
		{
			get { return identityInfo.IdentityProviderName; }
		}

		public IApplicationContext ApplicationContext
		{
			// Goes two levels up from the identity document, to the ApplicationInfo, and returns
			// that document's Context as IApplicationContext.
			get { return ((identityInfo.GetParent().GetParent() as ApplicationInfo).Context as IApplicationContext); }
		}
		#endregion
	}
}
