/*
 * Exposes correlation data for named correlations: one method builds a data provider from a
 * correlation's store name and the server URL of the current application domain, and another
 * copies a source provider's table into the destination correlation's store, using the type,
 * identity provider and direction settings stored in that correlation's info.
 */
using System;
using System.Data;

using LANSANIA.Server.Definition.Services;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Diagnostics.Logging;

using LANSANIA.Server.Services.Common;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.Server.Services
{
	public class CorrelationDataServices : ServicesBase, ICorrelationDataServices
	{
		private CoreCollaborationServer coreCollaborationServer;

		public CorrelationDataServices (CoreCollaborationServer coreCollaborationServer)
		{
			this.coreCollaborationServer = coreCollaborationServer;
		}

		/// <summary>
		/// Null and empty names both raise ArgumentNullException. The server name is read from the
		/// application domain data "URL".
		/// </summary>
		ICorrelationDataProvider ICorrelationDataServices.GetCorrelationDataProvider (string correlationName)
		{
			if (correlationName == null || correlationName.Length == 0) throw new ArgumentNullException("correlationName");
			string serverName = (string)System.AppDomain.CurrentDomain.GetData("URL");
			CorrelationInfo correlationInfo = coreCollaborationServer.CorrelationInfoServices.GetCorrelationInfo (correlationName);
			return new CorrelationDataProvider (serverName, correlationInfo.CorrelationStoreName, correlationName);
		}

		/// <summary>
		/// The destination store must exist and implement ICorrelationStoreDataProvider, otherwise
		/// an ApplicationException names the store; the whole source table is read first and then
		/// written in one call.
		/// </summary>
		void ICorrelationDataServices.RetrieveCorrelationData (ICorrelationDataProvider sourceCorrelationDataProvider, string destinationCorrelationName)
		{
			CorrelationInfo destinationCorrelationInfo = coreCollaborationServer.CorrelationInfoServices.GetCorrelationInfo (destinationCorrelationName);
			CorrelationStoreBase destinationCorrelationStore = ((ICorrelationStoreInfoServices)coreCollaborationServer.CorrelationStoreInfoServices).GetCorrelationStoreInstance (destinationCorrelationInfo.CorrelationStoreName);
			if (destinationCorrelationStore == null) throw new ApplicationException ("Destination data store '" + destinationCorrelationInfo.CorrelationStoreName + "' not found.");
			ICorrelationStoreDataProvider dataProvider = destinationCorrelationStore as ICorrelationStoreDataProvider;
			if (dataProvider == null) throw new ApplicationException ("CorrelationStore '" + destinationCorrelationInfo.CorrelationStoreName +  "' is no data provider.");
			DataTable sourceData = sourceCorrelationDataProvider.GetCorrelationData();
			dataProvider.SetCorrelationData (destinationCorrelationName, sourceData, destinationCorrelationInfo.SourceType, destinationCorrelationInfo.SourceIdentityProviderName, destinationCorrelationInfo.TargetType, destinationCorrelationInfo.TargetIdentityProviderName, destinationCorrelationInfo.Bidirectional);
		}
	}
}
