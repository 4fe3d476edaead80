/*
 * Declares two interfaces hidden from COM. One hands out an IntegrationMethodInfo. The other pairs
 * an IIdentityProvider with its name, value type, identity values, their count and a check for
 * whether a given Identity exists.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using ICSharpCode.SharpZipLib.Zip;

using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;


namespace LANSANIA.MMC.SnapIn.Configuration.Models.Providers
{
	#region IIntegrationMethodProvider interface

	/// <summary>
	/// Interface for integration methods.
	/// </summary>
	[ComVisible(false)]
	public interface IIntegrationMethodProvider
	{
		IntegrationMethodInfo IntegrationMethodInfo{ get; }
	}

	#endregion
	
	#region IIdentityProviderModel interface

	/// <summary>
	/// Interface for identities.
	/// </summary>
	[ComVisible(false)]
	public interface IIdentityProviderModel
	{
		string IdentityProviderName{ get; }

		Type IdentityValueType{ get; }
		
		bool Exists(Identity identity);

		/// <summary>
		/// Values come back typed only as object, so callers must cast each element themselves.
		/// </summary>
		object[] GetIdentityValues();
	
		int NumberOfIdentities{ get; }

		IIdentityProvider IdentityProvider{ get; }
	}

	#endregion
}
