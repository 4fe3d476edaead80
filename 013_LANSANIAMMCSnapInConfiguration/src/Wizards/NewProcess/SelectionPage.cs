/*
 * Gives ComponentSelectionPage the process components from two kinds of assemblies, reached
 * through the CollaborationModel of the ProcessesModel kept in Settings.
 */
using System.Collections;

using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewProcess
{
	/// <summary>
	/// Lists the processes of the collaboration's and the server's assemblies; the chosen one is
	/// "Process".
	/// </summary>
	public class SelectionPage : ComponentSelectionPage
	{
		public SelectionPage() : base("Process", Resource_Wizard_Process_SelectionPage_Title.GetString(), Resource_Wizard_Process_SelectionPage_SubTitle.GetString())
		{
			this.headerPicture.Image = Resource_Image_Process_Large.GetImage();
		}

		protected override AssemblyComponentProxy[] GetComponents()
		{
			AssembliesProxy assembliesProxy = ((ProcessesModel)Settings["ProcessesModel"]).CollaborationModel.GetAssembliesProxy();
			ArrayList components = new ArrayList();
			// Collaboration assemblies are added first, so their processes come before the system
			// ones in the returned array.
			components.AddRange(assembliesProxy.GetAssemblyComponentProxies(AssemblyType.Collaboration, "", ComponentType.Process, "", true));
			components.AddRange(assembliesProxy.GetAssemblyComponentProxies(AssemblyType.System, "", ComponentType.Process, "", true));
			// ToArray with the element type yields a typed AssemblyComponentProxy[]; a plain
			// ToArray would give object[], which cannot be cast to it.
			return (AssemblyComponentProxy[])components.ToArray(typeof(AssemblyComponentProxy));
		}
	}
}
