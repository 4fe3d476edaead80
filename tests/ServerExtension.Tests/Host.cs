/*
 * Builds a collaboration on stub context services, so extension tests can run the Jet correlation
 * and sync log stores against a temporary folder. The context's store collections answer only for
 * the name "Default" and return the stores created after it. Log entry and composite reportlet
 * lookups are forwarded to the Logs and CompositeReportlets delegates, which tests can replace.
 */
using System;
using System.IO;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Server.Extension.CorrelationStore.Jet;
using LANSANIA.Server.Extension.SyncLogStore.Jet;
using AdapterIntegration.Tests;

namespace ServerExtension.Tests
{
	/// <summary>
	/// A collaboration as the server sets it up: its context (extension path in a fresh folder, log entries
	/// from Logs) and the default stores it creates from this assembly for every collaboration.
	/// </summary>
	class Host
	{
		public readonly CollaborationBase Collaboration = new CollaborationBase();
		/// <summary>
		/// A GUID-named folder per host keeps the store files of different tests apart.
		/// </summary>
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "se" + Guid.NewGuid().ToString("N"));
		public CorrelationJetStore CorrelationStore;
		public SyncLogJetStore SyncLogStore;
		public Func<object[], object> Logs = a => null;
		public Func<object[], object> CompositeReportlets = a => null;

		public Host()
		{
			Directory.CreateDirectory(Folder);
			// The lambdas read the store fields when they are called, not now, so they return the
			// stores assigned below even though the context is built first.
			Collaboration.Context = Stub.Of<ICollaborationContext>(
				"get_Name", "Orders",
				"get_ExtensionPath", Folder,
				"get_CorrelationStores", Stub.Of<ICorrelationStores>("get_Item", (Func<object[], object>)(a => "Default".Equals(a[0]) ? CorrelationStore : null)),
				"get_SyncLogStores", Stub.Of<ISyncLogStores>("get_Item", (Func<object[], object>)(a => "Default".Equals(a[0]) ? SyncLogStore : null)),
				"get_CompositeReportlets", Stub.Of<ICompositeReportlets>("get_Item", (Func<object[], object>)(a => CompositeReportlets(a))),
				"GetLogEntries", (Func<object[], object>)(a => Logs(a)));
			// Each store gets a context named "Default", the one key the collaboration context's
			// store lookups answer for.
			CorrelationStore = Stub.Set(new CorrelationJetStore(Collaboration), Stub.Of<ICorrelationStoreContext>("get_Name", "Default"));
			SyncLogStore = Stub.Set(new SyncLogJetStore(Collaboration), Stub.Of<ISyncLogStoreContext>("get_Name", "Default"));
		}

		public static IIdentityProvider Provider(string name, Type valueType)
		{
			return Stub.Of<IIdentityProvider>("get_IdentityProviderName", IdentityProviderName.Parse(name), "get_IdentityValueType", valueType);
		}
	}
}
