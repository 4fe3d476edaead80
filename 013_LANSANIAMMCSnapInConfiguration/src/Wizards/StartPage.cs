using System;
using System.Text;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards
{
	/// <summary>
	/// Welcome page of a wizard. Its texts are the welcome-page resources of the wizard type:
	/// "Wizard.{type}.WelcomePage.Title", ".Description" and the lines ".L1" to ".L3" that exist.
	/// </summary>
	public class StartPage : WizardPageExterior
	{
		private string wizardType;
		private bool adapterExtension;

		public StartPage(string wizardType)
		{
			this.wizardType = wizardType;
			this.Name = "StartPage";
			this.Size = new System.Drawing.Size(497, 313);
			this.watermarkPicture.Image = LANSANIA.Branding.BrandingResource_Image_AIS_Large.GetImage();
		}

		/// <summary>
		/// The adapter-extension wizard names its welcome page after the kind of node it adds; that
		/// name is also the component type its SelectionPage lists ("nodeTypeSelection") and the
		/// header image it shows ("nodeTypeCapital").
		/// </summary>
		public StartPage(AdapterExtensionType adapterExtensionType) : this(WizardType(adapterExtensionType))
		{
			this.adapterExtension = true;
		}

		private static string WizardType(AdapterExtensionType adapterExtensionType)
		{
			switch (adapterExtensionType)
			{
				case AdapterExtensionType.AssociationJournalNode:
				case AdapterExtensionType.EntityJournalNode:
					return "Journal";
				case AdapterExtensionType.AssociationServiceNode:
				case AdapterExtensionType.EntityServiceNode:
					return "Service";
				case AdapterExtensionType.AssociationQueryNode:
				case AdapterExtensionType.EntityQueryNode:
					return "Query";
				case AdapterExtensionType.AssociationNode:
					return "Association";
				case AdapterExtensionType.EntityReportNode:
					return "Reportlet";
				case AdapterExtensionType.EntityNode:
					return "Entity";
				case AdapterExtensionType.EventAgentNode:
					return "EventAgent";
				default:
					return "Identity";
			}
		}

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

			string prefix = "Wizard." + wizardType + ".WelcomePage.";
			titleLabel.Text = WelcomePageResourceFormatter.GetString(prefix + "Title");
			StringBuilder description = new StringBuilder(WelcomePageResourceFormatter.GetString(prefix + "Description"));
			for (int line = 1; line <= 3; line++)
			{
				string text = WelcomePageResourceFormatter.GetString(prefix + "L" + line);
				if (text != null)
					description.Append(Environment.NewLine).Append(Environment.NewLine).Append(text);
			}
			lblDescription.Text = description.ToString();
			if (adapterExtension)
				Settings["nodeTypeSelection"] = Settings["nodeTypeCapital"] = wizardType;

			SetWizardButtons(WizardButton.Next | WizardButton.Cancel);
			return true;
		}
	}
}
