/*
 * Exercises the New Transformation Map wizard in the shared server's console. One test walks the
 * source and target pages and lets the designer open before closing it. It then checks Demo.xml
 * and reopens the map through Edit. The other test adds an application without entities to each
 * page's combo box and records whether Next follows the selection. Both register WhenOpen
 * callbacks before running the command, since the wizard and the designer open modally inside it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation;
using LANSANIA.Server.Definition.Models;
using Xunit;
using NewTransformation = LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation;

namespace SnapInRules.Tests
{
	[Collection("server")]
	public class TransformationTests
	{
		readonly Server server;
		public TransformationTests(Server server) { this.server = server; }


		/// <summary>New Transformation Map wizard; the designer opens on both entities' documents (entity assemblies from the server's
		/// ConfigurationRootPath) and, closed, builds the map and saves it; Edit opens it again.</summary>
		[Fact]
		public void NewTransformationOpensInTheDesignerAndIsSaved()
		{
			TransformationsNode transformations = server.Node<TransformationsNode>("Rules", "Transformation maps");
			Server.WhenOpen<NewTransformation.WizardForm>(wizard =>
			{
				wizard.PressNext();
				// Runs once for the source page and once for the target page; each Next moves to
				// the following page.
				foreach (string application in new[] { "BackOfficeAdapter", "FrontOfficeAdapter" })
				{
					ComboBox applications = Server.On<ComboBox>(wizard);
					applications.SelectedIndex = applications.FindStringExact(application);
					// The entity list may be a ListBox or a ListView, so the first control of
					// either kind is taken and its first entry selected.
					Control entities = Server.All(wizard.CurrentPage).First(c => c is ListBox || c is ListView);
					if (entities is ListBox) ((ListBox) entities).SelectedIndex = 0; else ((ListView) entities).Items[0].Selected = true;
					Server.Shot("transformation-" + application);
					wizard.PressNext();
				}
				Server.On<TextBox>(wizard).Text = "ProductMap";
				wizard.PressNext();
				Server.Shot("transformation-complete");
				// Any visible form other than the console is taken to be the designer; it is
				// registered before Finish because finishing opens it.
				Server.WhenOpen<Form>(designer => { Server.Shot("designer"); designer.Close(); }, server.Form);
				wizard.PressFinish();
			});
			server.Command(transformations, "New Transformation Map...");
			string saved = File.ReadAllText(Path.Combine(server.Dir, "Configuration/Collaborations/Demo/Demo.xml"));
			Assert.Contains("<DisplayName>ProductMap</DisplayName>", saved);
			// The map is stored as escaped XML text inside Demo.xml, hence &lt;.
			Assert.Contains("&lt;Transformation", saved);
			// Edit opens the saved map again (Designer.OpenTransformation).
			TransformationNode map = transformations.Children.OfType<TransformationNode>().Single(node => node.DisplayName == "ProductMap");
			bool opened = false;
			// Command returns only after the designer closes, so opened is already set when the
			// assertion reads it.
			Server.WhenOpen<Form>(designer => { opened = designer.Text.Contains("ProductMap"); Server.Shot("designer-again"); designer.Close(); }, server.Form);
			server.Command(map, "Edit Transformation Map...");
			Assert.True(opened);
		}

		/// <summary>On the source and the target page, an application without entities leaves Next disabled; one with entities
		/// enables it again.</summary>
		[Fact]
		public void NextIsDisabledForAnApplicationWithoutEntities()
		{
			List<bool> enabled = new List<bool>();
			Server.WhenOpen<NewTransformation.WizardForm>(wizard =>
			{
				wizard.PressNext();
				// Matched by its exact text, mnemonic ampersand included.
				Button next = Server.All(wizard).OfType<Button>().First(button => button.Text == "&Next >");
				for (int page = 0; page < 2; page++)
				{
					ComboBox applications = Server.On<ComboBox>(wizard);
					// Items.Add returns the new index, so the entity-less item is selected at
					// once.
					applications.SelectedIndex = applications.Items.Add(new ApplicationItem(new ApplicationInfo { Name = "Empty", DisplayName = "Empty" }));
					enabled.Add(next.Enabled);
					// Back to the first listed application, which the expected values require to
					// have entities.
					applications.SelectedIndex = 0;
					enabled.Add(next.Enabled);
					wizard.PressNext();
				}
				// Closed without finishing, so nothing is saved.
				wizard.Close();
			});
			server.Command(server.Node<TransformationsNode>("Rules", "Transformation maps"), "New Transformation Map...");
			// For each page, false for the empty application and true after going back to the
			// first one.
			Assert.Equal(new[] { false, true, false, true }, enabled);
		}
	}
}
