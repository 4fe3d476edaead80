/*
 * Drives the snap-in's application nodes against the shared running server fixture. It adds an
 * application through the New Application wizard, renames it on its property sheet, deletes it,
 * and checks that an empty or existing name is refused. Each result is read back from the server's
 * own services as well as from the node tree. All tests share one server and collaboration, so
 * each works on an application name of its own.
 */
using System.Linq;
using System.Windows.Forms;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models;
using Xunit;
using static SnapInAdapters.Tests.AdapterServer;

namespace SnapInAdapters.Tests
{
	[Collection("Server")]
	/// <summary>The applications of a collaboration: new (wizard), pages, rename, delete.</summary>
	public class ApplicationTests
	{
		readonly AdapterServer server;

		public ApplicationTests(AdapterServer server)
		{
			this.server = server;
		}

		[Fact]
		public void NewApplicationWizardAddsTheAdapterWithItsConfiguration()
		{
			ApplicationNode node = server.Application("Sales", "FrontOffice", "ops@example.com");
			ApplicationInfo info = server.Info("Sales");
			// The assembly is the FrontOffice adapter chosen in the wizard. IsConfigured is true
			// because the helper sets the database on the adapter's Configuration page.
			Assert.Equal(new object[] { "FrontOffice.Adapter.dll", "ops@example.com", true }, new object[] { info.AssemblyName, info.Email, info.IsConfigured });
			Assert.Equal("Sales", node.DisplayName);
		}

		[Fact]
		public void ApplicationPagesRenameIt()
		{
			ApplicationNode node = server.Application("Ledger", "BackOffice");
			string[] tabs = null;
			Modal(() => node.Snapin.ShowProperties(node.Cookie), sheet =>
			{
				tabs = Tabs(sheet);
				Set(sheet, "tbName", "General ledger");
				Press(sheet, "btnOk");
			});
			Assert.Equal(new[] { "General", "Configuration", "Details" }, tabs);
			Assert.Equal("General ledger", server.Info("Ledger").DisplayName);
			Assert.Equal("General ledger", node.DisplayName);
			// In-place renaming of the node is refused; the name changes only through the General
			// page.
			Assert.False(node.Snapin.Rename(node.Cookie, "Other"));
		}

		[Fact]
		public void DeleteRemovesTheApplication()
		{
			ApplicationNode node = server.Application("Spare", "BackOffice");
			Delete(node);
			Assert.DoesNotContain("Spare", server.Demo.ApplicationInfoServices.GetApplicationInfos().Cast<ApplicationInfo>().Select(info => info.Name));
			Assert.DoesNotContain(node, Child<ApplicationsNode>(server.Collaboration).Children.Cast<BaseNode>());
		}

		[Fact]
		public void EmptyOrDuplicateApplicationNameIsRefused()
		{
			// BackOffice must exist already, so typing the same name in the wizard meets the
			// duplicate check.
			server.Application("BackOffice");
			bool nextWhenEmpty = true, mailGoesOn = false;
			var messages = Modal(() => server.Menu(Child<ApplicationsNode>(server.Collaboration), "New Application..."), form =>
			{
				WizardFormBase wizard = (WizardFormBase) form;
				wizard.PressNext();
				Pick(wizard, "BackOfficeAdapter");
				wizard.PressNext();
				// Next is read before any name is typed, so false means an empty name disables it.
				nextWhenEmpty = (wizard.CurrentPage.Flags & WizardButton.Next) != 0;
				Type(wizard, "BackOffice");
				wizard.PressNext();
				mailGoesOn = wizard.CurrentPage.Flags == (WizardButton.Back | WizardButton.Next);
				wizard.PressNext();
				wizard.PressFinish();
				wizard.Close();
			}, Close);
			Assert.False(nextWhenEmpty);
			// The e-mail page leads on to the completion page, which adds the application.
			Assert.True(mailGoesOn);
			Assert.Equal(new[] { "An application with this name already exists. Please choose another name." }, messages);
		}
	}
}
