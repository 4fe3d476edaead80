/*
 * Gives ComponentSelectionPage the adapter components of the CollaborationModel held in Settings;
 * the base class receives the settings key, title and subtitle, and the header image is set after
 * its constructor has run.
 */
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewApplication
{
	/// <summary>
	/// Lists the adapters of the server's application assemblies; the chosen one is "Adapter".
	/// </summary>
	public class SelectionPage : ComponentSelectionPage
	{
		public SelectionPage() : base("Adapter", Resource_Wizard_Application_SelectionPage_Title.GetString(), Resource_Wizard_Application_SelectionPage_SubTitle.GetString())
		{
			this.headerPicture.Image = Resource_Image_Application_Large.GetImage();
		}

		protected override AssemblyComponentProxy[] GetComponents()
		{
			return ((CollaborationModel)Settings["CollaborationModel"]).GetAssembliesProxy().GetAdapterAssemblyComponentProxies();
		}
	}
}
