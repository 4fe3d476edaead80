/*
 * Fetches one correlation's values as a DataTable. It resolves a remote collaboration service from
 * a stored URL, asks that service for the named correlation store, and reads the named correlation
 * from the store. The constructor rejects null or empty arguments. GetCorrelationData repeats
 * every lookup on each call and turns each failed step into an ApplicationException that names the
 * missing piece. Instances are marked serializable and hold only the three strings.
 */
using System;
using System.Data;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;

namespace LANSANIA.Server.Services
{
	/// <summary>
	/// Acts as a data provider for GUI Tools.
	/// </summary>
	[Serializable]
	public class CorrelationDataProvider : ICorrelationDataProvider
	{
		/// <summary>
		/// These three fields are set only by the constructor and are read only by
		/// GetCorrelationData.
		/// </summary>
		private string collaborationServerUrl;
		private string correlationStoreName;
		private string correlationName;

		/// <summary>
		/// Creates a new data provider for a correlation.
		/// </summary>
		/// <param name="collaborationServerUrl">URL to Collaboration services.</param>
		/// <param name="correlationStoreName">Name of CorrelationStore.</param>
		/// <param name="correlationName">Correlation name.</param>
		public CorrelationDataProvider(string collaborationServerUrl, string correlationStoreName, string correlationName)
		{
			// Empty strings are rejected as well as null, and both cases raise
			// ArgumentNullException.
			if (string.IsNullOrEmpty(collaborationServerUrl)) throw new ArgumentNullException("collaborationServerUrl");
			if (string.IsNullOrEmpty(correlationStoreName)) throw new ArgumentNullException("correlationStoreName");
			if (string.IsNullOrEmpty(correlationName)) throw new ArgumentNullException("correlationName");
			this.collaborationServerUrl = collaborationServerUrl;
			this.correlationStoreName = correlationStoreName;
			this.correlationName = correlationName;
		}

		/// <summary>
		/// Gets a datatable containing corelated values.
		/// </summary>
		public DataTable GetCorrelationData()
		{
			// Activator.GetObject returns a remoting proxy for the URL. The as cast gives null
			// instead of throwing when the result is not an ICollaborationService, and the next
			// check handles that null.
			ICollaborationService service = Activator.GetObject(typeof(ICollaborationService), this.collaborationServerUrl)
				as ICollaborationService;
			if (service == null)
				throw new ApplicationException("Problem getting CollaborationService from URL: " + this.collaborationServerUrl);
			
			CorrelationStoreBase correlationStore = service.CorrelationStoreInfoServices.GetCorrelationStoreInstance(this.correlationStoreName);
			if (correlationStore == null)
				throw new ApplicationException("Problem getting CorrelationStore '" + this.correlationStoreName + "'.");
			
			// The store must also implement ICorrelationStoreDataProvider. Stores that do not are
			// rejected instead of being read.
			ICorrelationStoreDataProvider dataAccessProvider = correlationStore as ICorrelationStoreDataProvider;
			if (dataAccessProvider == null)
				throw new ApplicationException("CorrelationStore '" + this.correlationStoreName + "'is no data provider.");
			
			DataTable correlationTable = dataAccessProvider.GetCorrelationData(this.correlationName);
			// Only a null table counts as a failure, so an empty table is returned unchanged.
			if (correlationTable == null)
				throw new ApplicationException("Problem getting correlation data for correlation '" + this.correlationName + "'.'");
			return correlationTable;
		}
	}
}
