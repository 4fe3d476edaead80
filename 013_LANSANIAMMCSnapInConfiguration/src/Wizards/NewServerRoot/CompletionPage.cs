using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewServerRoot
{
	/// <summary>
	/// Last page of the server connection wizard: shows the connection the earlier pages chose
	/// (the default one, or server, port and URI from ServerDetailsPage).
	/// </summary>
	public class CompletionPage : SummaryPage
	{
		public CompletionPage() : base(LANSANIA.Branding.BrandingResource_Image_AIS_Large.GetImage(), Resource_Wizard_NewServerRoot_CompletionPage_Title.GetString(),
			Resource_Wizard_NewServerRoot_CompletionPage_Description.GetString(), 100)
		{
		}

		protected override string Summary()
		{
			if ((bool)Settings["UseDefault"])
				return Resource_Wizard_NewServerRoot_CompletionPage_Default.GetString();
			return Resource_Wizard_NewServerRoot_CompletionPage_Details.GetString(Settings["ServerName"], Settings["Channel"], Settings["Uri"]);
		}
	}
}
