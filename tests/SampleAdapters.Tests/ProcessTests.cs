/*
 * Tests the Accounts2CustomersSync process and its settings against a collaboration built in
 * memory. Two adapters are registered under the names "FO" and "BO", and no transformation is
 * added. The test changes the adapter and transformation names in the config and checks which
 * missing piece ValidateContextObjects reports.
 */
using System;
using FrontOffice.Processes;
using FrontOffice.Processes.Configuration;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Models;
using Xunit;

namespace SampleAdapters.Tests
{
	public class ProcessTests
	{
		/// <summary>
		/// Running the processes needs the server's transformations and correlation/sync-log stores;
		/// here the sync process checks its collaboration: both adapters found, the transformation missing.
		/// </summary>
		[Fact]
		public void SyncProcessFindsBothAdaptersAndReportsTheMissingTransformation()
		{
			CollaborationInfo info = new CollaborationInfo();
			// The collaboration object takes its context from the info, and that context is what
			// Sample.Add hands to each adapter below.
			CollaborationBase collaboration = new CollaborationBase { Context = (LANSANIA.Adapter.Integration.Runtime.Context.ICollaborationContext)info.Context };
			ApplicationInfo app;
			info.ApplicationInfos.Add(app = new ApplicationInfo());
			// The collection argument is null because the application was already added on the
			// line above. "FO" is the name that the config's FrontOfficeAdapterName must match.
			Sample.Add(null, app, "FO", () => new FrontOffice.Adapter.FrontOfficeAdapter(collaboration));
			info.ApplicationInfos.Add(app = new ApplicationInfo());
			Sample.Add(null, app, "BO", () => new BackOffice.Adapter.BackOfficeAdapter(collaboration));

			Accounts2CustomersSync process = new Accounts2CustomersSync(collaboration);
			Accounts2CustomersSyncConfig config = new Accounts2CustomersSyncConfig { FrontOfficeAdapterName = "FO", BackOfficeAdapterName = "BO", Transformation = "Accounts2Customers" };
			string message;
			// Both adapter names resolve, so the failure comes from the transformation, which was
			// never added to info.
			Assert.False(process.ValidateContextObjects(config, out message));
			Assert.Equal("The transformation was not found.", message);
			// "ERP" is not a registered name. The transformation is still missing, yet the back
			// office adapter failure is what gets reported.
			config.BackOfficeAdapterName = "ERP";
			Assert.False(process.ValidateContextObjects(config, out message));
			Assert.Equal("The back office adapter was not found.", message);
		}

		[Fact]
		public void SyncSettingsReadBackTheirJournalToken()
		{
			// The token is built from a DateTime and gives back the same instant through Value.
			Accounts2CustomersSyncConfig config = new Accounts2CustomersSyncConfig { LastInsertedAccountsToken = new FrontOffice.Adapter.Tools.JournalToken(new DateTime(2024, 6, 1, 14, 0, 0)) };
			Assert.Equal(new DateTime(2024, 6, 1, 14, 0, 0), config.LastInsertedAccountsToken.Value);
		}
	}
}
