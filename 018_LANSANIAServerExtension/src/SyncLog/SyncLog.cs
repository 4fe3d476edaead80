/*
 * Detects whether a document has changed since it was last recorded by keeping one CRC per
 * identity in a sync log store. SetAffectedProperties sets which property paths feed the checksum.
 * IsModified compares a freshly computed CRC with the stored one, and Update writes the new CRC
 * with the current time. The store is looked up by name in the parent context and the connection
 * is opened for this component's name. Both are fetched lazily and cached in fields. Reset,
 * removal and rename pass the component name on to the store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections.Specialized;
using System.Globalization;
using LANSANIA.Adapter;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Common;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;

namespace LANSANIA.Server.Extension.SyncLog
{
	[Component("SyncLog")]
	public class SyncLog : SyncLogBase
	{
		private SyncLogConfig syncLogConfig;
		private SyncLogStoreBase syncLogStore;
		private ISyncLogStoreConnection syncLogConnection;
		private string[] propertiesInTransformation;
		/// <summary>
		/// Keys are full property paths such as "/Order/Total"; the values are empty strings
		/// because only membership is tested.
		/// </summary>
		Hashtable hashTablePropertiesInTransformation = new Hashtable();
		private crc32 crc;
		private const char dividerOfPathElements = '/';

		public SyncLog(CollaborationBase collaborationBase)
			: base(collaborationBase)
		{
			this.syncLogConfig = new SyncLogConfig();
			this.syncLogConfig.SyncLogStoreName = "Default";
			this.syncLogStore = null;
			this.syncLogConnection = null;
			this.crc = new crc32();
		}

		public override void SetAffectedProperties(string[] propertiesInTransformation)
		{
			this.propertiesInTransformation = propertiesInTransformation;
			// Filled in a separate table and swapped in afterwards, so a duplicate name makes Add
			// throw and leaves the previous lookup table in use.
			Hashtable hashTableHelper=new Hashtable();
			for (int i = 0; i < this.propertiesInTransformation.Length; i++)
			{
				hashTableHelper.Add(this.propertiesInTransformation[i],"");
			}
			this.hashTablePropertiesInTransformation = hashTableHelper;
		}

		public override AisBoolean IsModified(Identity identity, AisDocument aisDocument)
		{
			AisLong oldCRC, newCRC;

			// The CRC is taken over the concatenated text of the selected values, not over the
			// whole document.
			newCRC = this.crc.CRC(this.ComputeCRC(aisDocument));
			oldCRC = this.GetDataStore().GetCRC(this.GetDataConnection(), this.IdentityValueAsString(identity));
				
			// A null stored CRC means this identity has no entry yet, which is reported as a null
			// result rather than true or false.
			if (oldCRC.IsNull)
			{
				// no entry in the sync log for p_identity
				return AisBoolean.Null;
			}
			if (newCRC != oldCRC)
			{
				// we have an entry in the sync log for p_identity ,but crc is different from document crc
				return AisBoolean.True;
			}
			// we have an entry in the sync log for p_identity , and crc is id to document crc;
			return AisBoolean.False;
		}

		public override void Update(Identity identity, AisDocument aisDocument)
		{
			long crcValue;

			crcValue = this.crc.CRC(this.ComputeCRC(aisDocument));
			this.GetDataStore().SetCRC(this.GetDataConnection(), this.IdentityValueAsString(identity), crcValue, DateTime.Now);
		}

		public override void Reset()
		{
			this.GetDataStore().Remove(this.Name);
			// Clearing the connection makes the next GetDataConnection call initialize it again;
			// the cached store is kept.
			this.syncLogConnection = null;
		}

		public override void OnCreateComponent()
		{
			// Order matters: GetDataConnection reads the syncLogStore field directly, so the store
			// must be resolved first or a null store reaches Initialize.
			this.GetDataStore();
			this.GetDataConnection();
		}

		public override void OnRemoveComponent()
		{
			this.GetDataStore().Remove(this.Name);
		}

		protected override void OnContextChanged(NameValueCollection changes)
		{
			// The "Name" entry carries the previous name; null means the name did not change, so
			// nothing is renamed.
			string oldName = changes["Name"];
			if (oldName == null)
				return;
			this.GetDataStore().Rename(oldName, this.Name);
		}

		private SyncLogStoreBase GetDataStore()
		{
			if (this.syncLogStore == null)
			{
				this.syncLogStore = GetDataStore(this.syncLogConfig.SyncLogStoreName);
			}
			return this.syncLogStore;
		}

		private ISyncLogStoreConnection GetDataConnection()
		{
			if (this.syncLogConnection == null)
			{
				this.syncLogConnection = GetDataConnection(this.syncLogStore, this.Name);
			}
			return this.syncLogConnection;
		}

		private SyncLogStoreBase GetDataStore(string syncLogStoreName)
		{
			if (syncLogStoreName == null)
				throw new ApplicationException("SyncLogStore name is missing !");
			SyncLogStoreBase syncLogStoreBase;
			try
			{
				syncLogStoreBase = this.Parent.Context.SyncLogStores[syncLogStoreName];
			}
			catch (Exception ex)
			{
				syncLogStoreBase = null;
				// Any lookup failure is rethrown with the store name, keeping the original as the
				// inner exception.
				throw new ApplicationException(String.Format("Error getting data store '{0}' !", syncLogStoreName), ex);
			}
			return syncLogStoreBase;
		}

		private ISyncLogStoreConnection GetDataConnection(SyncLogStoreBase syncLogStoreBase, string syncLogName)
		{
			if (syncLogName == null)
				throw new ApplicationException("SyncLog name is missing !");
			ISyncLogStoreConnection syncLogConnection;
			try
			{
				syncLogConnection = syncLogStoreBase.Initialize(syncLogName);
			}
			catch (Exception ex)
			{
				syncLogConnection = null;
				throw new ApplicationException(String.Format("Error initialising synclog table '{0}'!", syncLogName), ex);
			}
			return syncLogConnection;
		}

		private string IdentityValueAsString(Identity identity)
		{
			// Invariant culture keeps the key for numeric identities the same whatever the
			// machine's locale.
			return Convert.ToString(identity.Value, CultureInfo.InvariantCulture);
		}

		private string ComputeCRC(AisDocument document)
		{
			if (document == null)
				return "";
			// For a document named "Order" the root path is "/Order/".
			string currentPath = "" + dividerOfPathElements + document.Name + dividerOfPathElements;
			return ComputeCRC(document, currentPath, this.hashTablePropertiesInTransformation);
		}

		private string ComputeCRC(AisDocument document, string currentPath, Hashtable testPropertiesInTransformation)
		{
			string result = "";
			string newCurrentPath = "";

			foreach (AisProperty p in document.Properties)
			{
				if (p.Value != null)
				{
					switch (p.ValueType)
					{
						case AisType.Collection:
							// need to deal with document collections differently
							AisDocumentCollection documentCollection = p.Value as AisDocumentCollection;
							if (documentCollection == null)
							{
								// some collections cannot be handled , for example AisBinaryCollection . we skip those.
								break;
							}
							// For a collection "Lines" under "/Order/" holding documents named
							// "Line", each item gets "/Order/Lines/Line/". A scalar "Qty" in any
							// item then matches the single key "/Order/Lines/Line/Qty".
							newCurrentPath = currentPath + p.Name + dividerOfPathElements;
							foreach (AisDocument d in documentCollection)
							{
								if (d != null)
									result += ComputeCRC(d, newCurrentPath + d.Name + dividerOfPathElements, testPropertiesInTransformation);
							}
							break;
						case AisType.Unknown:
							// need to deal with documents differently
							newCurrentPath = currentPath + p.Name + dividerOfPathElements;
							// Unknown-typed values are treated as nested documents; the cast
							// throws if the value is not an AisDocument.
							result += ComputeCRC((AisDocument)p.Value,newCurrentPath, testPropertiesInTransformation);
							break;
						default:
							// The key is the path without a trailing divider, so "Total" under
							// "/Order/" is looked up as "/Order/Total".
							if (testPropertiesInTransformation.ContainsKey(currentPath + p.Name))
							{
								result += p.Value.ToString();
							}
							break;
					}
				}
			}
			return result;
		}
		#region ISyncLogComponent Members

		public override void Dispose()
		{
		}

		#endregion
	}
}
