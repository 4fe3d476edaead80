/*
 * These tests drive the New Correlation wizard and the correlation's property sheet through the
 * helpers of the shared Server fixture. Each window handler is registered with Server.WhenOpen
 * before the command or button that opens that window. New then checks that the collaboration file
 * in the server's directory contains the correlation's name. Correlations added by one test stay
 * on the server for the rest.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANSANIA.Controls.CodeEditor.Controls;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Extension.Correlation.UI.TableBased;
using Xunit;
using NewCorrelation = LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation;

namespace SnapInRules.Tests
{
	/// <summary>
	/// xUnit passes in the fixture of the "server" collection, so every test here uses the same
	/// server and console.
	/// </summary>
	[Collection("server")]
	public class CorrelationTests
	{
		readonly Server server;
		public CorrelationTests(Server server) { this.server = server; }

		/// <summary>New Correlation wizard from the back office's products to the front office's, opened for editing at its end.</summary>
		void New(string name, string kind, Action<PropertySheet> edit)
		{
			CorrelationsNode correlations = server.Node<CorrelationsNode>("Rules", "Correlations");
			// The handler is registered before server.Command opens the wizard.
			Server.WhenOpen<NewCorrelation.WizardForm>(wizard =>
			{
				ToCharacteristics(wizard);
				// kind is the name of the radio button for table-based or expression-based
				// matching.
				Server.Find<RadioButton>(wizard, kind).Checked = true;
				wizard.PressNext();
				Server.On<TextBox>(wizard).Text = name;
				wizard.PressNext();
				// With this box checked, the correlation's property sheet opens after finish, so
				// its handler is registered before PressFinish.
				Server.Find<CheckBox>(wizard, "cbCorrelationEdititingCall").Checked = true;
				Server.Shot(name + "-complete");
				Server.WhenOpen<PropertySheet>(sheet => { edit(sheet); Server.Find<Button>(sheet, "btnOk").PerformClick(); });
				wizard.PressFinish();
			});
			server.Command(correlations, "New Correlation...");
			// Checks the file on disk, so the correlation must really have been saved, not only
			// shown in the console.
			Assert.Contains("<Name>" + name + "</Name>", File.ReadAllText(Path.Combine(server.Dir, "Configuration/Collaborations/Demo/Demo.xml")));
		}

		/// <summary>The wizard's start and source pages, from the front office's products, up to the characteristics page.</summary>
		static void ToCharacteristics(NewCorrelation.WizardForm wizard)
		{
			// The first Next leaves the start page, the second opens the source page with its
			// application list.
			wizard.PressNext();
			wizard.PressNext();
			ComboBox applications = Server.On<ComboBox>(wizard);
			applications.SelectedIndex = applications.FindStringExact("FrontOfficeAdapter");
			Server.On<ListView>(wizard).Items[0].Selected = true;
			wizard.PressNext();
		}

		/// <summary>Back from the name page, the characteristics page still shows expression-driven matching.</summary>
		[Fact]
		public void CharacteristicsPageKeepsExpressionMatchingOnReturn()
		{
			// This stays null if the handler never runs, and the assertion then fails.
			bool[] expression = null;
			Server.WhenOpen<NewCorrelation.WizardForm>(wizard =>
			{
				ToCharacteristics(wizard);
				Server.Find<RadioButton>(wizard, "rbExpressionBasedCorrelation").Checked = true;
				wizard.PressNext();
				// The step returns from the name page to the characteristics page, whose radio
				// buttons are read next.
				wizard.PressBack();
				expression = new[] { "rbExpressionBasedCorrelation", "rbTableBasedCorrelation" }.Select(name => Server.Find<RadioButton>(wizard, name).Checked).ToArray();
				// The wizard is closed without finishing, so no correlation is saved.
				wizard.Close();
			});
			server.Command(server.Node<CorrelationsNode>("Rules", "Correlations"), "New Correlation...");
			Assert.Equal(new[] { true, false }, expression);
		}

		[Fact]
		public void TableBasedCorrelationsPageFiltersAndApplies()
		{
			// Both start at -1, so a sheet handler that never ran fails the assertion.
			int added = -1, shown = -1;
			New("Products", "rbTableBasedCorrelation", sheet =>
			{
				Server.All(sheet).OfType<TabControl>().First().SelectedIndex = 1;
				// Registered before btnAdd opens the dialog; index 0 picks the first value each
				// provider lists.
				Server.WhenOpen<AddCorrelation>(dialog =>
				{
					// Identities are chosen from the values each identity provider lists.
					Server.Find<ComboBox>(dialog, "cbxSource").SelectedIndex = 0;
					Server.Find<ComboBox>(dialog, "cbxTarget").SelectedIndex = 0;
					Server.Find<Button>(dialog, "btnOk").PerformClick();
				});
				Server.Find<Button>(sheet, "btnAdd").PerformClick();
				added = Server.All(sheet).OfType<ListView>().First().Items.Count;
				// The filter on "none" must hide the one row added: 1 row before Apply and 0
				// after, as the test asserts.
				Server.WhenOpen<AddFilter>(dialog => { Server.Find<TextBox>(dialog, "txtSourceElement").Text = "none"; Server.Find<Button>(dialog, "btnOK").PerformClick(); });
				Server.Find<Button>(sheet, "btnFilter").PerformClick();
				Server.Find<Button>(sheet, "btnApply").PerformClick();
				Server.Shot("Products-filtered");
				shown = Server.All(sheet).OfType<ListView>().First().Items.Count;
			});
			Assert.Equal(new[] { 1, 0 }, new[] { added, shown });
		}

		[Fact]
		public void ExpressionBasedCorrelationsCodeIsEditedInTheEditor()
		{
			New("Prices", "rbExpressionBasedCorrelation", sheet =>
			{
				TabControl tabs = Server.All(sheet).OfType<TabControl>().First();
				tabs.SelectedIndex = 1;
				Server.WhenOpen<EditorForm>(editor =>
				{
					Server.Find<RichTextBox>(editor, "codeBox").Text = "return source;";
					Server.Find<Button>(editor, "okButton").PerformClick();
				});
				// The code tab's first button opens the editor, whose handler was registered just
				// above.
				Server.All(tabs.TabPages[1]).OfType<Button>().First().PerformClick();
				Server.Shot("Prices-code");
				Assert.Equal("return source;", Server.All(tabs.TabPages[1]).OfType<TextBox>().First().Text);
			});
		}
	}
}
